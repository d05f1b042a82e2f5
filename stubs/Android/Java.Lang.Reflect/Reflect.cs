// Stand-in for Java.Lang.Reflect.Field and Method (Mono.Android): Java reflection on a class's
// private members. No Java classes are here, so reads give null and writes and calls do nothing.
using Android.Runtime;

namespace Java.Lang.Reflect
{
    [Register("java/lang/reflect/Field", DoNotGenerateAcw = true)]
    public sealed class Field : Object
    {
        internal Field(Class declaringClass, string name)
        {
            DeclaringClass = declaringClass;
            Name = name;
        }

        public Class DeclaringClass { get; }

        public string Name { get; }

        public bool Accessible { get; set; }

        public Object Get(Object obj) => null;

        public void Set(Object obj, Object value)
        {
        }
    }

    [Register("java/lang/reflect/Method", DoNotGenerateAcw = true)]
    public sealed class Method : Object
    {
        internal Method(Class declaringClass, string name)
        {
            DeclaringClass = declaringClass;
            Name = name;
        }

        public Class DeclaringClass { get; }

        public string Name { get; }

        public bool Accessible { get; set; }

        public Object Invoke(Object obj, params Object[] args) => null;
    }
}
