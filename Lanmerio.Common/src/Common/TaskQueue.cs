/*
 * Runs async operations one at a time. A single-slot semaphore makes each Enqueue call wait until
 * the previous operation has finished.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Lanmerio.Common.Common
{
    public class TaskQueue
    {
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);
        private const int InitialCount = 1;

        /// <summary>
        /// True while an operation holds the only slot, meaning the count has dropped from 1 to 0.
        /// </summary>
        public bool HasRunningTasks => _semaphore.CurrentCount < InitialCount;

        public async Task<T> Enqueue<T>(Func<Task<T>> taskGenerator)
        {
            await _semaphore.WaitAsync();
            // The generator is invoked inside try, so a synchronous or asynchronous failure still
            // releases the slot. The exception then reaches the caller.
            try
            {
                return await taskGenerator();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task Enqueue(Func<Task> taskGenerator)
        {
            await _semaphore.WaitAsync();
            try
            {
                await taskGenerator();
            }
            finally
            {
                _semaphore.Release();
            }
        }
    }
}
