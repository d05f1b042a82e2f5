// Stand-in for Java.Interop.ExportAttribute (Mono.Android.Export): a managed method made callable from
// Java (here, from JavaScript in a WebView) under the given name.
using System;

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute()
        {
        }

        public ExportAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
