/*
 * Declares the nullable-annotation attributes and an empty marker attribute inside this assembly,
 * so that annotations such as string? and Object? above can be recorded in metadata. All three are
 * internal and sealed, and each allows only one instance per target and is not inherited.
 */
namespace System.Runtime.CompilerServices
{
    [global::System.AttributeUsage (global::System.AttributeTargets.Class | global::System.AttributeTargets.Property | global::System.AttributeTargets.Field | global::System.AttributeTargets.Event | global::System.AttributeTargets.Parameter | global::System.AttributeTargets.ReturnValue | global::System.AttributeTargets.GenericParameter, AllowMultiple=false, Inherited=false)]
    internal sealed partial class NullableAttribute
        : global::System.Attribute
    {
        /// <summary>
        /// Wraps the single flag in a one-element array, so NullableFlags has the same array shape
        /// whichever constructor ran.
        /// </summary>
        public NullableAttribute (byte a)
        {
            NullableFlags = new byte[] { a };
        }

        public NullableAttribute (byte[] a)
        {
            // Stores the caller's array reference itself, without copying it.
            NullableFlags = a;
        }
    }
}

namespace System.Runtime.CompilerServices
{
    [global::System.AttributeUsage (global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Method | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate, AllowMultiple=false, Inherited=false)]
    internal sealed partial class NullableContextAttribute
        : global::System.Attribute
    {
        /// <summary>
        /// Unlike NullableAttribute, this keeps a single byte and can target structs, methods,
        /// interfaces and delegates.
        /// </summary>
        public NullableContextAttribute (byte a)
        {
            Flag = a;
        }
    }
}

namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// An empty marker: it carries no data, and its presence on a type is the only signal it gives.
    /// </summary>
    internal sealed class EmbeddedAttribute
        : global::System.Attribute
    {
        public EmbeddedAttribute ()
        {
        }
    }
}
