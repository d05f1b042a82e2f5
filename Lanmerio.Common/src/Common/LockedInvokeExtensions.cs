/*
 * Runs a delegate while holding the monitor lock of the instance itself, with or without a result.
 */
using System;

namespace Lanmerio.Common.Common
{
    public static class LockedInvokeExtensions
    {
        /// <summary>
        /// The class constraint is required because lock accepts only reference types.
        /// </summary>
        public static void LockedInvoke<T>(this T instance, Action<T> action) where T : class
        {
            lock (instance)
            {
                action.Invoke(instance);
            }
        }

        public static TResult LockedInvoke<T, TResult>(this T instance, Func<T, TResult> action) where T : class
        {
            lock (instance)
            {
                return action.Invoke(instance);
            }
        }
    }
}
