using System;
using System.Collections.Concurrent;
using System.Threading;
using Android.OS;
using AndroidX.Fragment.App;
using DryIoc;
using Lanmerio.Android.Base;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// Navigation parameters travel in a fragment's arguments bundle. The bundle holds a key; the
    /// object itself stays in this process.
    /// </summary>
    public static class NavigationParameterExtensions
    {
        private const string NavParamKey = "nav_param";
        private const string RequestCodeKey = "nav_request_code";

        private static readonly ConcurrentDictionary<string, object> Parameters = new ConcurrentDictionary<string, object>();
        private static int _lastKey;

        public static Bundle ToNavBundle(this object parameter, Bundle? bundle = null)
        {
            bundle ??= new Bundle();
            var key = Interlocked.Increment(ref _lastKey).ToString();
            Parameters[key] = parameter;
            bundle.PutString(NavParamKey, key);
            return bundle;
        }

        public static T? NavParam<T>(this Fragment fragment) where T : class
        {
            var key = fragment.Arguments?.GetString(NavParamKey);
            return key != null && Parameters.TryGetValue(key, out var parameter) ? parameter as T : null;
        }

        public static T RequireNavParam<T>(this Fragment fragment) where T : class =>
            fragment.NavParam<T>()
            ?? throw new InvalidOperationException($"{fragment.GetType().Name} was opened without a {typeof(T).Name} parameter");

        public static T Instantiate<T>(this FragmentFactory factory) where T : Fragment =>
            (T)factory.Instantiate(Java.Lang.Class.FromType(typeof(T)).ClassLoader, Java.Lang.Class.FromType(typeof(T)).Name);

        /// <summary>
        /// Replaces the fragment in the container of <paramref name="current"/>.
        /// </summary>
        public static FragmentTransaction Replace<T>(this FragmentTransaction transaction, Fragment current, Bundle? arguments = null)
            where T : Fragment =>
            transaction.Replace<T>(((global::Android.Views.View)current.RequireView().Parent).Id, arguments);

        public static FragmentTransaction Replace<T>(this FragmentTransaction transaction, int containerViewId, Bundle? arguments = null)
            where T : Fragment =>
            transaction.Replace(containerViewId, Create<T>(arguments));

        public static FragmentTransaction Replace<T>(this FragmentManager manager, int containerViewId, Bundle? arguments = null)
            where T : Fragment =>
            manager.BeginTransaction().Replace<T>(containerViewId, arguments);

        /// <summary>
        /// Adds a new fragment over <paramref name="current"/>, in its container unless another is
        /// given; a request code makes <paramref name="current"/> the receiver of ReturnResult.
        /// </summary>
        public static FragmentTransaction Add<T>(this FragmentTransaction transaction, Fragment current, Bundle? args = null,
            int? requestCode = null, int? containerId = null)
            where T : Fragment
        {
            var fragment = Create<T>(args);
            if (requestCode != null)
            {
                fragment.Arguments ??= new Bundle();
                fragment.Arguments.PutInt(RequestCodeKey, requestCode.Value);
                fragment.SetTargetFragment(current, requestCode.Value);
            }

            return transaction.Add(containerId ?? ((global::Android.Views.View)current.RequireView().Parent).Id, fragment);
        }

        public static FragmentTransaction Add<T>(this FragmentTransaction transaction, Fragment current, Bundle? arguments,
            int targetHolderId) where T : Fragment =>
            transaction.Add<T>(current, arguments, containerId: targetHolderId);

        /// <summary>
        /// Hands a result to the fragment that opened this one with a request code, or to the
        /// parent fragment, when it receives results of this type.
        /// </summary>
        public static void ReturnResult<T>(this Fragment fragment, T result)
        {
            // A fragment opened with SetTargetFragment carries the request code there.
            var requestCode = fragment.TargetFragment != null ? fragment.TargetRequestCode : fragment.Arguments?.GetInt(RequestCodeKey) ?? 0;
            var receiver = fragment.TargetFragment as IFragmentResultReceiver<T>
                ?? fragment.ParentFragment as IFragmentResultReceiver<T>
                ?? fragment.Activity as IFragmentResultReceiver<T>;
            receiver?.OnResult(requestCode, result);
        }

        private static T Create<T>(Bundle? arguments) where T : Fragment
        {
            var fragment = Lanmerio.Common.DependencyInjection.DI.ResolverBecauseConstructorInjectionIsNotPossible
                .Resolve<FragmentFactory>()
                .Instantiate<T>();
            if (arguments != null)
            {
                fragment.Arguments = arguments;
            }

            return fragment;
        }
    }
}
