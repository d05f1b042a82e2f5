// Stand-in for Java.Lang.String and ICharSequence (Mono.Android): Java text, as the app passes strings
// and spans where Java takes a CharSequence.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/CharSequence", DoNotGenerateAcw = true)]
    public interface ICharSequence : IJavaObject
    {
        char CharAt(int index);

        int Length();

        ICharSequence SubSequenceFormatted(int start, int end);

        string ToString();
    }

    [Register("java/lang/String", DoNotGenerateAcw = true)]
    public sealed class String : Object, ICharSequence
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/String", typeof(String));

        readonly string value;

        public String(string value)
        {
            this.value = value ?? "";
        }

        /// <summary>
        /// A string wrapped from a handle reads as empty here; in Mono.Android its text is the Java
        /// string's.
        /// </summary>
        internal String(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
            value = "";
        }

        public override JniPeerMembers JniPeerMembers => _members;

        public char CharAt(int index) => value[index];

        public int Length() => value.Length;

        public ICharSequence SubSequenceFormatted(int start, int end) => new String(value.Substring(start, end - start));

        public override string ToString() => value;

        public override bool Equals(object obj) => obj is String other && other.value == value;

        public override int GetHashCode() => value.GetHashCode();
    }
}
