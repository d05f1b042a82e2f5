// Stand-in for Org.Json.JSONObject (Mono.Android), as the binding signatures name it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Json
{
    /// <summary>
    /// No Put, Get or parsing here, unlike Mono.Android's JSONObject.
    /// </summary>
    [Register("org/json/JSONObject", DoNotGenerateAcw = true)]
    public class JSONObject : Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("org/json/JSONObject", typeof(JSONObject));

        protected JSONObject(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;
    }
}
