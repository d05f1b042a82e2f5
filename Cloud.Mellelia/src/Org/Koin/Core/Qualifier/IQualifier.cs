/*
 * Exposes a Java interface to .NET through an Android binding; its one member reads the
 * qualifier's string value from the Java side.
 */
using System;
using Android.Runtime;

namespace Org.Koin.Core.Qualifier
{
    /// <java-name>org/koin/core/qualifier/Qualifier</java-name>
    [global::Android.Runtime.Register("org/koin/core/qualifier/Qualifier", "", "Org.Koin.Core.Qualifier.IQualifierInvoker")]
    public interface IQualifier : global::Android.Runtime.IJavaObject
    {

        /// <summary>
        /// Bound to the Java getter getValue, which takes no arguments and returns a Java string;
        /// the named handler on the invoker type routes the call.
        /// </summary>
        string Value
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.qualifier']/interface[@name='Qualifier']/method[@name='getValue' and count(parameter)=0]"
            [global::Android.Runtime.Register("getValue", "()Ljava/lang/String;", "GetGetValueHandler:Org.Koin.Core.Qualifier.IQualifierInvoker, Binding.Mellelia")]
            get;
        }

    }
}
