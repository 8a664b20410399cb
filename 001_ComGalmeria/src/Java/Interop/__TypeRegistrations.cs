/*
 * Registers the com/galmeria Java package with the Android type manager, along with a lookup that
 * resolves its Java class names to managed types when asked.
 */
using System;
using System.Linq;
using Android.Runtime;

namespace Java.Interop {
	class __TypeRegistrations {

		static string[]   package_com_galmeria_mappings;

		public static void RegisterPackages ()
		{
			var __registered_packages = new []{ 
				"com/galmeria" 
			};
			TypeManager.RegisterPackages (__registered_packages, new Converter<string, Type>[] {
				new Converter<string, Type> (lookup_com_galmeria_package),
			});
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			var type = TypeManager.LookupTypeMapping (mappings, javaType);
			// A Java name with no mapping yields null instead of throwing.
			if (type == null)
				return null;
			return Type.GetType (type);
		}

		static Type lookup_com_galmeria_package (string klass)
		{
			// The mapping table is built on the first lookup and reused afterwards.
			if (package_com_galmeria_mappings == null) {
				package_com_galmeria_mappings = new string [] {
					"com/galmeria/Galmeria:Com.Galmeria.GalmeriaService",
				};
			}
			return Lookup (package_com_galmeria_mappings, klass);
		}
	}
}
