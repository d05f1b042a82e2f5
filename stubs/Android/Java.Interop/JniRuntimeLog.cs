// Stand-in for the Java VM's side of JNI (no counterpart in Mono.Android): the calls that reached the
// host, kept so a run or a test can see what the app asked of the Java SDKs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Java.Interop
{
    /// <summary>
    /// One call that reached the host through JniPeerMembers or JNIEnv.
    /// </summary>
    public sealed class JniCall
    {
        public JniCall(string kind, string jniType, string memberId, object target, IReadOnlyList<object> arguments)
        {
            Kind = kind;
            JniType = jniType;
            MemberId = memberId;
            Target = target;
            Arguments = arguments;
        }

        /// <summary>
        /// The stand-in method that took the call: "InvokeNonvirtualVoidMethod", "StartCreateInstance",
        /// "GetObjectValue", "CallVoidMethod", "GetMethodID", ….
        /// </summary>
        public string Kind { get; }

        /// <summary>
        /// The Java class the member is looked up on, e.g. "cloud/mellelia/mobile_sdk/Mellelia".
        /// </summary>
        public string JniType { get; }

        /// <summary>
        /// The member as the binding names it: "name.(signature)" for methods, "NAME.Ltype;" for
        /// fields, the constructor signature for StartCreateInstance.
        /// </summary>
        public string MemberId { get; }

        /// <summary>
        /// The peer the instance call was made on; null for static calls and constructors.
        /// </summary>
        public object Target { get; }

        /// <summary>
        /// The argument values: primitives as themselves, object handles as their peers, Java strings
        /// as C# strings, Java arrays and collections as their managed contents, null handles as null.
        /// </summary>
        public IReadOnlyList<object> Arguments { get; }

        public override string ToString()
        {
            return $"{JniType}.{MemberId}({string.Join(", ", Arguments.Select(a => a ?? "null"))})";
        }
    }

    public static class JniRuntimeLog
    {
        static readonly List<JniCall> calls = new List<JniCall>();

        /// <summary>
        /// The calls recorded so far, oldest first (a copy).
        /// </summary>
        public static IReadOnlyList<JniCall> Calls
        {
            get
            {
                lock (calls)
                    return calls.ToArray();
            }
        }

        public static void Clear()
        {
            lock (calls)
                calls.Clear();
        }

        internal static void Record(JniCall call)
        {
            lock (calls)
                calls.Add(call);
        }
    }
}
