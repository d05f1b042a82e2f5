// Stand-in for the Java VM behind JNI (no counterpart in Mono.Android): the table of handles and what
// each names (a peer, a Java string, array or collection, a class), method ids, and the static fields
// that hold objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Runtime;

namespace Java.Interop
{
    internal static class JniHost
    {
        internal static readonly object Gate = new object();
        internal static readonly Dictionary<string, JniType> Classes = new Dictionary<string, JniType>();
        static readonly Dictionary<IntPtr, object> values = new Dictionary<IntPtr, object>();
        static readonly Dictionary<IntPtr, (string Type, string Member)> methods = new Dictionary<IntPtr, (string, string)>();
        static readonly Dictionary<string, IntPtr> staticObjects = new Dictionary<string, IntPtr>();
        static readonly Dictionary<(string, Type), Type> boundTypes = new Dictionary<(string, Type), Type>();
        static long lastHandle;

        internal static IntPtr NewHandle()
        {
            return new IntPtr(Interlocked.Increment(ref lastHandle));
        }

        /// <summary>
        /// A fresh handle naming the value (a Java string, array or collection made for a call).
        /// </summary>
        internal static IntPtr Register(object value)
        {
            if (value == null)
                return IntPtr.Zero;
            var handle = NewHandle();
            lock (Gate)
                values[handle] = value;
            return handle;
        }

        internal static void Bind(IntPtr handle, object peer)
        {
            lock (Gate)
                values[handle] = peer;
        }

        internal static void Unbind(IntPtr handle, object peer)
        {
            lock (Gate)
            {
                if (values.TryGetValue(handle, out var value) && value == peer)
                    values.Remove(handle);
            }
        }

        internal static object Resolve(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return null;
            lock (Gate)
                return values.TryGetValue(handle, out var value) ? value : null;
        }

        /// <summary>
        /// Drops a local reference to a string, array or collection; peers and classes live on.
        /// </summary>
        internal static void Release(IntPtr handle)
        {
            lock (Gate)
            {
                if (values.TryGetValue(handle, out var value) && !(value is IJavaPeerable) && !(value is JniType))
                    values.Remove(handle);
            }
        }

        internal static IntPtr MethodId(IntPtr klass, string name, string signature)
        {
            var handle = NewHandle();
            lock (Gate)
                methods[handle] = ((Resolve(klass) as JniType)?.Name, name + "." + signature);
            return handle;
        }

        internal static (string Type, string Member) Method(IntPtr methodId)
        {
            lock (Gate)
                return methods.TryGetValue(methodId, out var method) ? method : (null, null);
        }

        /// <summary>
        /// The JNI descriptors of the parameters in "name.(params)ret" or "(params)V".
        /// </summary>
        internal static List<string> ParameterTypes(string member)
        {
            var types = new List<string>();
            int start = member.IndexOf('(');
            if (start < 0)
                return types;
            int i = start + 1;
            while (i < member.Length && member[i] != ')')
            {
                int begin = i;
                while (member[i] == '[')
                    i++;
                if (member[i] == 'L')
                    i = member.IndexOf(';', i);
                i++;
                types.Add(member.Substring(begin, i - begin));
            }
            return types;
        }

        internal static unsafe object[] DecodeArguments(string member, JniArgumentValue* args)
        {
            var types = ParameterTypes(member);
            if (args == null)
                return new object[types.Count];
            var decoded = new object[types.Count];
            for (int i = 0; i < types.Count; i++)
                decoded[i] = Decode(types[i][0], args[i]);
            return decoded;
        }

        static object Decode(char type, JniArgumentValue value)
        {
            switch (type)
            {
                case 'Z': return value.z;
                case 'I': return value.i;
                case 'J': return value.j;
                case 'D': return value.d;
                case 'L':
                case '[': return value.l == IntPtr.Zero ? null : Resolve(value.l) ?? value.l;
                default: return value.j;
            }
        }

        /// <summary>
        /// The handle held by a static object field: a peer of the field's bound class, made once.
        /// </summary>
        internal static IntPtr StaticObjectField(string jniType, string member)
        {
            string key = jniType + "." + member;
            lock (Gate)
            {
                if (staticObjects.TryGetValue(key, out var existing))
                    return existing;
            }
            string descriptor = member.Substring(member.IndexOf('.') + 1);
            if (!descriptor.StartsWith("L") || !descriptor.EndsWith(";"))
                return IntPtr.Zero;
            var type = FindBoundType(descriptor.Substring(1, descriptor.Length - 2), typeof(IJavaPeerable));
            if (type == null)
                return IntPtr.Zero;
            var handle = NewHandle();
            CreatePeer(type, handle, JniHandleOwnership.DoNotTransfer);
            lock (Gate)
            {
                if (staticObjects.TryGetValue(key, out var raced))
                    return raced;
                staticObjects[key] = handle;
            }
            return handle;
        }

        /// <summary>
        /// The peer of the handle, made through its type's (IntPtr, JniHandleOwnership) constructor
        /// when there is none yet (for an interface or abstract class, through its bound invoker).
        /// </summary>
        internal static object GetObject(IntPtr handle, JniHandleOwnership transfer, Type type)
        {
            if (handle == IntPtr.Zero)
                return null;
            var value = Resolve(handle);
            if (value != null)
            {
                if (!type.IsInstanceOfType(value))
                    throw new InvalidCastException($"Unable to convert instance of type '{value.GetType()}' to type '{type}'.");
                return value;
            }
            var concrete = type.IsInterface || type.IsAbstract
                ? FindBoundType(type.GetCustomAttribute<RegisterAttribute>(false)?.Name, type)
                : type;
            if (concrete == null)
                throw new NotSupportedException($"No bound class to wrap a Java object as '{type}'.");
            return CreatePeer(concrete, handle, transfer);
        }

        /// <summary>
        /// A peer for a new Java object of the named class, made as for one that came from Java, or
        /// null when no assembly binds that class.
        /// </summary>
        internal static object NewBoundPeer(string jniName)
        {
            var type = FindBoundType(jniName, typeof(IJavaPeerable));
            return type == null ? null : CreatePeer(type, NewHandle(), JniHandleOwnership.DoNotTransfer);
        }

        static object CreatePeer(Type type, IntPtr handle, JniHandleOwnership transfer)
        {
            return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, transfer }, null);
        }

        /// <summary>
        /// A class (not abstract) bound to the Java name by [Register] and assignable to the given type,
        /// in the assemblies built on this one; invokers count, since they carry their type's name.
        /// </summary>
        static Type FindBoundType(string jniName, Type assignableTo)
        {
            if (jniName == null)
                return null;
            lock (Gate)
            {
                if (boundTypes.TryGetValue((jniName, assignableTo), out var known))
                    return known;
            }
            var mapped = TypeManager.Lookup(jniName);
            var found = mapped != null && IsPeerClass(mapped, assignableTo) ? mapped : null;
            var self = typeof(JniHost).Assembly;
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (found != null)
                    break;
                if (assembly != self && !assembly.GetReferencedAssemblies().Any(a => a.Name == self.GetName().Name))
                    continue;
                found = LoadableTypes(assembly).FirstOrDefault(t => IsPeerClass(t, assignableTo)
                    && t.GetCustomAttribute<RegisterAttribute>(false)?.Name == jniName);
            }
            if (found != null)
            {
                lock (Gate)
                    boundTypes[(jniName, assignableTo)] = found;
            }
            return found;
        }

        static bool IsPeerClass(Type type, Type assignableTo)
        {
            return type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters && assignableTo.IsAssignableFrom(type);
        }

        static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }
}
