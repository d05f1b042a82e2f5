// Stand-in for Java.Interop's JniPeerMembers and JniType (Mono.Android): a bound Java class and the
// calls made on its members. There is no Java VM here: each call is recorded in JniRuntimeLog with its
// member id ("name.(signature)") and decoded arguments, and gives the default result.
using System;

namespace Java.Interop
{
    public class JniPeerMembers
    {
        JniType jniPeerType;

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods(this);
            StaticMethods = new JniStaticMethods(this);
            StaticFields = new JniStaticFields(this);
        }

        public string JniPeerTypeName { get; }

        public Type ManagedPeerType { get; }

        public JniType JniPeerType => jniPeerType ??= JniType.Get(JniPeerTypeName);

        public JniInstanceMethods InstanceMethods { get; }

        public JniStaticMethods StaticMethods { get; }

        public JniStaticFields StaticFields { get; }

        unsafe void Record(string kind, string encodedMember, object target, JniArgumentValues parameters)
        {
            JniRuntimeLog.Record(new JniCall(kind, JniPeerTypeName, encodedMember, target, JniHost.DecodeArguments(encodedMember, parameters.Values)));
        }

        public sealed class JniInstanceMethods
        {
            readonly JniPeerMembers members;

            internal JniInstanceMethods(JniPeerMembers members)
            {
                this.members = members;
            }

            /// <summary>
            /// Allocates the Java object: a fresh handle, which the caller then gives to its peer.
            /// </summary>
            public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValues parameters)
            {
                members.Record(nameof(StartCreateInstance), constructorSignature, null, parameters);
                return new JniObjectReference(JniHost.NewHandle());
            }

            /// <summary>
            /// Empty and unlogged here, so nothing more is done to the new object, whereas
            /// Java.Interop uses this step to complete creating the Java instance.
            /// </summary>
            public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValues parameters)
            {
            }

            public void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValues parameters)
            {
                members.Record(nameof(InvokeAbstractVoidMethod), encodedMember, self, parameters);
            }

            public bool InvokeAbstractBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValues parameters)
            {
                members.Record(nameof(InvokeAbstractBooleanMethod), encodedMember, self, parameters);
                return false;
            }

            public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValues parameters)
            {
                members.Record(nameof(InvokeAbstractObjectMethod), encodedMember, self, parameters);
                return default;
            }

            public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValues parameters)
            {
                members.Record(nameof(InvokeVirtualVoidMethod), encodedMember, self, parameters);
            }

            public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValues parameters)
            {
                members.Record(nameof(InvokeVirtualBooleanMethod), encodedMember, self, parameters);
                return false;
            }

            public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValues parameters)
            {
                members.Record(nameof(InvokeVirtualInt32Method), encodedMember, self, parameters);
                return 0;
            }

            public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValues parameters)
            {
                members.Record(nameof(InvokeVirtualObjectMethod), encodedMember, self, parameters);
                return default;
            }

            public void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValues parameters)
            {
                members.Record(nameof(InvokeNonvirtualVoidMethod), encodedMember, self, parameters);
            }

            public bool InvokeNonvirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValues parameters)
            {
                members.Record(nameof(InvokeNonvirtualBooleanMethod), encodedMember, self, parameters);
                return false;
            }

            public long InvokeNonvirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValues parameters)
            {
                members.Record(nameof(InvokeNonvirtualInt64Method), encodedMember, self, parameters);
                return 0;
            }

            public JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValues parameters)
            {
                members.Record(nameof(InvokeNonvirtualObjectMethod), encodedMember, self, parameters);
                return default;
            }
        }

        public sealed class JniStaticMethods
        {
            readonly JniPeerMembers members;

            internal JniStaticMethods(JniPeerMembers members)
            {
                this.members = members;
            }

            public void InvokeVoidMethod(string encodedMember, JniArgumentValues parameters)
            {
                members.Record(nameof(InvokeVoidMethod), encodedMember, null, parameters);
            }

            public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValues parameters)
            {
                members.Record(nameof(InvokeObjectMethod), encodedMember, null, parameters);
                return default;
            }
        }

        public sealed class JniStaticFields
        {
            readonly JniPeerMembers members;

            internal JniStaticFields(JniPeerMembers members)
            {
                this.members = members;
            }

            /// <summary>
            /// A static field whose type is a bound class holds one object of that class (a Kotlin
            /// INSTANCE or Companion, an enum constant): its peer is made on the first read and kept.
            /// Other fields read as null.
            /// </summary>
            public JniObjectReference GetObjectValue(string encodedMember)
            {
                members.Record(nameof(GetObjectValue), encodedMember, null, default);
                return new JniObjectReference(JniHost.StaticObjectField(members.JniPeerTypeName, encodedMember));
            }
        }
    }

    /// <summary>
    /// A Java class: its name and the handle JNI calls name it by.
    /// </summary>
    public sealed class JniType
    {
        JniType(string name)
        {
            Name = name;
            PeerReference = new JniObjectReference(JniHost.Register(this));
        }

        public string Name { get; }

        public JniObjectReference PeerReference { get; }

        internal static JniType Get(string name)
        {
            lock (JniHost.Gate)
            {
                if (!JniHost.Classes.TryGetValue(name, out var type))
                {
                    type = new JniType(name);
                    JniHost.Classes[name] = type;
                }
                return type;
            }
        }
    }
}
