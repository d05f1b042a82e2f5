// Stand-in for AsyncAwaitBestPractices' SafeFireAndForgetExtensions (the package is not served
// here). Only the overload the code calls: Task.SafeFireAndForget() with no arguments.
using System;
using System.Threading.Tasks;

namespace AsyncAwaitBestPractices
{
    public static class SafeFireAndForgetExtensions
    {
        /// <summary>
        /// Runs the task without awaiting it in the caller. The task is observed here, so a
        /// fault is swallowed instead of going unobserved or crashing the process; the
        /// continuation does not return to the captured context.
        /// </summary>
        public static async void SafeFireAndForget(this Task task)
        {
            try
            {
                await task.ConfigureAwait(false);
            }
            catch (Exception)
            {
                // No handler is given by any caller, so the exception is dropped.
            }
        }
    }
}
