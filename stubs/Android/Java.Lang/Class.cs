// Stand-in for Java.Lang.Class and ClassLoader (Mono.Android): a Java class object. Classes made from
// managed types are named as Xamarin names them (the [Register] name, else the lowercased namespace
// and the type name) and map back to their type, so a class name given to a factory finds the type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Java.Interop;
using Java.Lang.Reflect;

namespace Java.Lang
{
    [Register("java/lang/Class", DoNotGenerateAcw = true)]
    public sealed class Class : Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Class", typeof(Class));
        static readonly Dictionary<Type, Class> byType = new Dictionary<Type, Class>();
        static readonly Dictionary<string, Class> byName = new Dictionary<string, Class>();

        readonly string name;

        Class(Type type, string name)
        {
            ManagedType = type;
            this.name = name;
        }

        internal Class(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        /// <summary>
        /// The managed type the class was made from (null for a class that came from Java).
        /// </summary>
        internal Type ManagedType { get; }

        public string Name => name;

        public string SimpleName => name?.Substring(name.LastIndexOfAny(new[] { '.', '$' }) + 1);

        public ClassLoader ClassLoader => ClassLoader.SystemClassLoader;

        public static Class FromType(Type type)
        {
            lock (byType)
            {
                if (byType.TryGetValue(type, out var known))
                    return known;
                var made = new Class(type, JavaName(type));
                byType[type] = made;
                byName[made.name] = made;
                return made;
            }
        }

        /// <summary>
        /// The class of that name among the managed types loaded; throws ClassNotFoundException.
        /// </summary>
        public static Class ForName(string className)
        {
            lock (byType)
            {
                if (byName.TryGetValue(className, out var known))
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
                var type = types.FirstOrDefault(t => !t.ContainsGenericParameters && JavaName(t) == className);
                if (type != null)
                    return FromType(type);
            }
            throw new ClassNotFoundException(className);
        }

        /// <summary>
        /// The managed type behind a class name, or null.
        /// </summary>
        internal static Type TypeOf(string className)
        {
            try
            {
                return ForName(className).ManagedType;
            }
            catch (ClassNotFoundException)
            {
                return null;
            }
        }

        static string JavaName(Type type)
        {
            var registered = type.GetCustomAttribute<RegisterAttribute>(false)?.Name;
            if (registered != null)
                return registered.Replace('/', '.');
            var simple = type.Name;
            for (var outer = type.DeclaringType; outer != null; outer = outer.DeclaringType)
                simple = outer.Name + "_" + simple;
            return string.IsNullOrEmpty(type.Namespace) ? simple : type.Namespace.ToLowerInvariant() + "." + simple;
        }

        public Field GetDeclaredField(string name)
        {
            return new Field(this, name);
        }

        public Method GetMethod(string name, params Class[] parameterTypes)
        {
            return new Method(this, name);
        }

        public override string ToString() => "class " + name;
    }

    [Register("java/lang/ClassLoader", DoNotGenerateAcw = true)]
    public class ClassLoader : Object
    {
        internal static readonly ClassLoader SystemClassLoader = new ClassLoader();

        public Class LoadClass(string name)
        {
            return Class.ForName(name);
        }
    }

    [Register("java/lang/ClassNotFoundException", DoNotGenerateAcw = true)]
    public class ClassNotFoundException : ReflectiveOperationException
    {
        public ClassNotFoundException(string message) : base(message)
        {
        }
    }

    [Register("java/lang/ReflectiveOperationException", DoNotGenerateAcw = true)]
    public class ReflectiveOperationException : Exception
    {
        public ReflectiveOperationException(string message) : base(message)
        {
        }
    }
}
