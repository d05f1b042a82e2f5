/*
 * Declares the managed interfaces for the Java interfaces of the Koin dependency-injection
 * library. Three namespaces are used: component access, Android scope holding and the global
 * context. Each member's `Register` attribute ties it to a Java method by name and signature, and
 * to an invoker type that routes Java calls to managed implementations. `IKoinScopeComponent`
 * extends `IKoinComponent`, so any scope component also exposes its `Koin` instance.
 * `IAndroidScopeComponent` declares its own `Scope`, with a getter and a setter, that is separate
 * from `IKoinScopeComponent.Scope`, even though both map to `getScope`.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Org.Koin.Android.Scope;
using Org.Koin.Core.Component;
using Org.Koin.Core.Context;

namespace Org.Koin.Core.Component
{
    /// <summary>
    /// Any type that implements this interface gives access to a `Koin` container through the
    /// `Koin` property.
    /// </summary>
    [Register("org/koin/core/component/KoinComponent", "", "Org.Koin.Core.Component.IKoinComponentInvoker")]
    public interface IKoinComponent : IJavaObject, IDisposable, IJavaPeerable
    {
        Koin Koin
        {
            [Register("getKoin", "()Lorg/koin/core/Koin;", "GetGetKoinHandler:Org.Koin.Core.Component.IKoinComponentInvoker, Binding.Mellelia")]
            get;
        }
    }

    /// <summary>
    /// Adds a scope with a lifetime on top of the container access from `IKoinComponent`.
    /// </summary>
    [Register("org/koin/core/component/KoinScopeComponent", "", "Org.Koin.Core.Component.IKoinScopeComponentInvoker")]
    public interface IKoinScopeComponent : IKoinComponent, IJavaObject, IDisposable, IJavaPeerable
    {
        Org.Koin.Core.Scope.Scope Scope
        {
            [Register("getScope", "()Lorg/koin/core/scope/Scope;", "GetGetScopeHandler:Org.Koin.Core.Component.IKoinScopeComponentInvoker, Binding.Mellelia")]
            get;
        }

        /// <summary>
        /// Closes the scope returned by `Scope`.
        /// </summary>
        [Register("closeScope", "()V", "GetCloseScopeHandler:Org.Koin.Core.Component.IKoinScopeComponentInvoker, Binding.Mellelia")]
        void CloseScope();
    }
}

namespace Org.Koin.Android.Scope
{
    /// <summary>
    /// Holds a scope that can be replaced, unlike `IKoinScopeComponent`, whose `Scope` has only a
    /// getter.
    /// </summary>
    [Register("org/koin/android/scope/AndroidScopeComponent", "", "Org.Koin.Android.Scope.IAndroidScopeComponentInvoker")]
    public interface IAndroidScopeComponent : IJavaObject, IDisposable, IJavaPeerable
    {
        Org.Koin.Core.Scope.Scope Scope
        {
            [Register("getScope", "()Lorg/koin/core/scope/Scope;", "GetGetScopeHandler:Org.Koin.Android.Scope.IAndroidScopeComponentInvoker, Binding.Mellelia")]
            get;
            // The setter maps to `setScope`, which lets the scope be assigned after the object is
            // created.
            [Register("setScope", "(Lorg/koin/core/scope/Scope;)V", "GetSetScope_Lorg_koin_core_scope_Scope_Handler:Org.Koin.Android.Scope.IAndroidScopeComponentInvoker, Binding.Mellelia")]
            set;
        }

        /// <summary>
        /// Returns the scope through a separate Java method from the `Scope` getter.
        /// </summary>
        [Register("requireScope", "()Lorg/koin/core/scope/Scope;", "GetRequireScopeHandler:Org.Koin.Android.Scope.IAndroidScopeComponentInvoker, Binding.Mellelia")]
        Org.Koin.Core.Scope.Scope RequireScope();
    }
}

namespace Org.Koin.Core.Context
{
    /// <summary>
    /// Wraps the context that starts, stops and changes the module set of a Koin container.
    /// </summary>
    [Register("org/koin/core/context/KoinContext", "", "Org.Koin.Core.Context.IKoinContextInvoker")]
    public interface IKoinContext : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// For callers that must cope with no started container; `Get` is the call for when one is
        /// expected to exist.
        /// </summary>
        Koin OrNull
        {
            [Register("getOrNull", "()Lorg/koin/core/Koin;", "GetGetOrNullHandler:Org.Koin.Core.Context.IKoinContextInvoker, Binding.Mellelia")]
            get;
        }

        [Register("get", "()Lorg/koin/core/Koin;", "GetGetHandler:Org.Koin.Core.Context.IKoinContextInvoker, Binding.Mellelia")]
        Koin Get();

        /// <summary>
        /// The list and single-module overloads are told apart by their Java signatures, which map
        /// to `java.util.List` and `Module`.
        /// </summary>
        [Register("loadKoinModules", "(Ljava/util/List;)V", "GetLoadKoinModules_Ljava_util_List_Handler:Org.Koin.Core.Context.IKoinContextInvoker, Binding.Mellelia")]
        void LoadKoinModules(IList<Org.Koin.Core.Module.Module> modules);

        [Register("loadKoinModules", "(Lorg/koin/core/module/Module;)V", "GetLoadKoinModules_Lorg_koin_core_module_Module_Handler:Org.Koin.Core.Context.IKoinContextInvoker, Binding.Mellelia")]
        void LoadKoinModules(Org.Koin.Core.Module.Module module);

        /// <summary>
        /// Takes a configured `KoinApplication` and returns a `KoinApplication` from the Java side.
        /// </summary>
        [Register("startKoin", "(Lorg/koin/core/KoinApplication;)Lorg/koin/core/KoinApplication;", "GetStartKoin_Lorg_koin_core_KoinApplication_Handler:Org.Koin.Core.Context.IKoinContextInvoker, Binding.Mellelia")]
        KoinApplication StartKoin(KoinApplication koinApplication);

        /// <summary>
        /// Stops the container held by this context.
        /// </summary>
        [Register("stopKoin", "()V", "GetStopKoinHandler:Org.Koin.Core.Context.IKoinContextInvoker, Binding.Mellelia")]
        void StopKoin();

        /// <summary>
        /// Mirrors `LoadKoinModules`, removing modules as a list or one at a time.
        /// </summary>
        [Register("unloadKoinModules", "(Ljava/util/List;)V", "GetUnloadKoinModules_Ljava_util_List_Handler:Org.Koin.Core.Context.IKoinContextInvoker, Binding.Mellelia")]
        void UnloadKoinModules(IList<Org.Koin.Core.Module.Module> modules);

        [Register("unloadKoinModules", "(Lorg/koin/core/module/Module;)V", "GetUnloadKoinModules_Lorg_koin_core_module_Module_Handler:Org.Koin.Core.Context.IKoinContextInvoker, Binding.Mellelia")]
        void UnloadKoinModules(Org.Koin.Core.Module.Module module);
    }
}
