/*
 * Tells the runtime type manager how to map Java class names in two packages to managed types.
 * RegisterPackages pairs each package path with a lookup function by array position, so the two
 * arrays must stay in the same order. Each lookup fills its mapping table on first use and
 * resolves names through Lookup.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			global::Android.Runtime.TypeManager.RegisterPackages (
					new string [] {
						"com/google/analytics/tracking/android",
						"com/google/android/gms/analytics/internal",
					},
					new Converter<string, Type> [] {
						lookup_com_google_analytics_tracking_android_package,
						lookup_com_google_android_gms_analytics_internal_package,
					}
				);
		}

		/// <summary>
		/// Returns null both when the Java name has no entry and when Type.GetType cannot find the
		/// mapped managed type name.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			string type = global::Android.Runtime.TypeManager.LookupTypeMapping (mappings, javaType);
			return type == null ? null : Type.GetType (type);
		}

		/// <summary>
		/// Each entry joins a Java class name and a managed type name with a colon. The array stays
		/// null until the first lookup in this package.
		/// </summary>
		static string[] package_com_google_analytics_tracking_android_mappings;

		/// <summary>
		/// Builds the table on the first call and reuses it on later calls.
		/// </summary>
		static Type lookup_com_google_analytics_tracking_android_package (string klass)
		{
			if (package_com_google_analytics_tracking_android_mappings == null)
				package_com_google_analytics_tracking_android_mappings = new string[] {
						"com/google/analytics/tracking/android/Logger$LogLevel:Com.Google.Analytics.Tracking.Android.LoggerLogLevel",
				};
			return Lookup (package_com_google_analytics_tracking_android_mappings, klass);
		}

		static string[] package_com_google_android_gms_analytics_internal_mappings;

		static Type lookup_com_google_android_gms_analytics_internal_package (string klass)
		{
			if (package_com_google_android_gms_analytics_internal_mappings == null)
				package_com_google_android_gms_analytics_internal_mappings = new string[] {
						"com/google/android/gms/analytics/internal/IAnalyticsService$Stub:Com.Google.Android.Gms.Analytics.Internal.AnalyticsServiceStub",
						"com/google/android/gms/analytics/internal/IAnalyticsService$Stub$Proxy:Com.Google.Android.Gms.Analytics.Internal.AnalyticsServiceStub/Proxy",
				};
			return Lookup (package_com_google_android_gms_analytics_internal_mappings, klass);
		}
	}
}
