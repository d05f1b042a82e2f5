/*
 * Chains a value or a task through a follow-up function or side-effecting action so pipelines read
 * left to right. Every await uses ConfigureAwait(false), so continuations do not return to the
 * caller's synchronization context. The Do variants hand back the original value after the action
 * completes.
 */
using System;
using System.Threading.Tasks;

namespace Lanmerio.Common.Extensions
{
    public static class FunctionalExtensions
    {
        public static async Task<TResult> ToAsync<TSource, TResult>(
            this Task<TSource> sourceTask,
            Func<TSource, Task<TResult>> function)
        {
            var source = await sourceTask.ConfigureAwait(false);
            return await function.Invoke(source).ConfigureAwait(false);
        }

        public static async Task<TResult> ToAsync<TSource, TResult>(
            this Task<TSource> sourceTask,
            Func<TSource, TResult> function)
        {
            var source = await sourceTask.ConfigureAwait(false);
            // The function runs synchronously on the awaited result, and an exception it throws
            // surfaces through the returned task.
            return function.Invoke(source);
        }

        public static async Task<TResult> ToAsync<TSource, TResult>(
            this TSource source,
            Func<TSource, Task<TResult>> function)
        {
            return await function.Invoke(source).ConfigureAwait(false);
        }

        public static async Task<TSource> DoAsync<TSource>(
            this TSource source,
            Func<TSource, Task> asyncAction)
        {
            await asyncAction.Invoke(source).ConfigureAwait(false);
            return source;
        }
        public static async Task<TSource> DoAsync<TSource>(
            this Task<TSource> sourceTask,
            Func<TSource, Task> asyncAction)
        {
            var source = await sourceTask.ConfigureAwait(false);
            await asyncAction.Invoke(source).ConfigureAwait(false);
            // sourceTask has already completed by this point, so awaiting it again yields the same
            // result without running anything a second time.
            return await sourceTask.ConfigureAwait(false);
        }
    }
}
