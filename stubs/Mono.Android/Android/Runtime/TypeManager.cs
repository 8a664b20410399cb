// Stand-in for the Android host (Mono.Android): the Java-name to managed-type registry.
using System;

namespace Android.Runtime
{
    public static class TypeManager
    {
        // No JVM hands Java class names over to be mapped, so the registrations are not kept.
        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookup)
        {
        }

        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            var prefix = javaType + ":";
            foreach (var mapping in mappings)
                if (mapping.StartsWith(prefix, StringComparison.Ordinal))
                    return mapping.Substring(prefix.Length);
            return null;
        }
    }
}
