// Stand-in for Java.Interop.TypeManager (Mono.Android): the Java-name to managed-type maps that binding
// assemblies register per package.
using System;
using System.Collections.Generic;

namespace Java.Interop
{
    public static class TypeManager
    {
        static readonly Dictionary<string, Converter<string, Type>> packages = new Dictionary<string, Converter<string, Type>>();

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            lock (TypeManager.packages)
            {
                for (int i = 0; i < packages.Length; i++)
                    TypeManager.packages[packages[i]] = lookups[i];
            }
        }

        /// <summary>
        /// Each mapping reads "java/Name:Managed.Name"; gives the managed name for the Java name, or null.
        /// </summary>
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            string prefix = javaType + ":";
            foreach (var mapping in mappings)
            {
                if (mapping.StartsWith(prefix, StringComparison.Ordinal))
                    return mapping.Substring(prefix.Length);
            }
            return null;
        }

        /// <summary>
        /// The managed type a registered package maps the Java name to, or null.
        /// </summary>
        internal static Type Lookup(string javaType)
        {
            int slash = javaType.LastIndexOf('/');
            Converter<string, Type> lookup;
            lock (packages)
            {
                if (slash < 0 || !packages.TryGetValue(javaType.Substring(0, slash), out lookup))
                    return null;
            }
            return lookup(javaType);
        }
    }
}
