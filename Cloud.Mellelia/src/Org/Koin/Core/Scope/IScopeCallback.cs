/*
 * Binds a Java callback interface so that .NET code can be told when a scope closes.
 */
using Android.Runtime;
using Java.Interop;

namespace Org.Koin.Core.Scope
{
    /// <java-name>org/koin/core/scope/ScopeCallback</java-name>
    [global::Android.Runtime.Register("org/koin/core/scope/ScopeCallback", "", "Org.Koin.Core.Scope.IScopeCallbackInvoker")]
    public interface IScopeCallback : global::Android.Runtime.IJavaObject
    {

        /// <summary>
        /// Maps to Java onScopeClose, which takes the closing Scope and returns void; the invoker
        /// type supplies the handler.
        /// </summary>
        [global::Android.Runtime.Register("onScopeClose", "(Lorg/koin/core/scope/Scope;)V", "GetOnScopeClose_Lorg_koin_core_scope_Scope_Handler:Org.Koin.Core.Scope.IScopeCallbackInvoker, Binding.Mellelia")]
        void OnScopeClose(global::Org.Koin.Core.Scope.Scope scope);

    }
}
