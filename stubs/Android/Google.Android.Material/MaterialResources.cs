// Stand-in for the Material library's resource ids as Android merges them into the app's Resource
// class: an id of the library's own views (design_bottom_sheet, ...) is read from the app's
// Resource.Id by name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Google.Android.Material
{
    internal static class MaterialResources
    {
        static readonly Dictionary<string, int> found = new Dictionary<string, int>();

        /// <summary>
        /// The app's Resource.Id field of that name, or 0 (View.NoId) when no app declares it.
        /// </summary>
        internal static int Id(string name)
        {
            lock (found)
            {
                if (found.TryGetValue(name, out var known))
                    return known;
            }
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (var type in types)
                {
                    if (type.Name == "Id" && type.DeclaringType?.Name == "Resource"
                        && type.GetField(name, BindingFlags.Public | BindingFlags.Static) is FieldInfo field
                        && field.FieldType == typeof(int))
                    {
                        int id = (int)field.GetValue(null);
                        lock (found)
                            found[name] = id;
                        return id;
                    }
                }
            }
            return 0;
        }
    }
}
