using Android.Runtime;
using Java.Lang;
using Java.Lang.Reflect;
using Object = Java.Lang.Object;

namespace Lanmerio.Android.Extensions
{
    /// <summary>
    /// Reaches a Java object's non-public fields and methods through Java reflection.
    /// </summary>
    public static class JavaReflectionExtensions
    {
        /// <summary>
        /// The value of the object's declared field of that name, or null.
        /// </summary>
        public static T GetField<T>(this Object obj, string name) where T : Object
        {
            var field = obj.Class.GetDeclaredField(name);
            field.Accessible = true;
            return field.Get(obj)?.JavaCast<T>();
        }

        /// <summary>
        /// The object's method of that name and parameter types, made accessible.
        /// </summary>
        public static Method GetMethod(this Object obj, string name, params Class[] parameterTypes)
        {
            var method = obj.Class.GetMethod(name, parameterTypes);
            method.Accessible = true;
            return method;
        }
    }
}
