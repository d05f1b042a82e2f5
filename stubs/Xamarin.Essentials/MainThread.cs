// Stand-in for Xamarin.Essentials.MainThread (the served package only throws off a device): off a
// device there is no UI thread, so the calling thread counts as the main thread and work runs on
// it at once; work from another thread waits while the host runs the app's lifecycle (the Android
// stand-in holds Gate then), as a post to the main looper waits for the message in hand.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class MainThread
    {
        internal static readonly object Gate = new object();

        public static bool IsMainThread => true;

        public static void BeginInvokeOnMainThread(Action action)
        {
            lock (Gate)
                action();
        }

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<T> func)
        {
            try
            {
                lock (Gate)
                    return Task.FromResult(func());
            }
            catch (Exception e)
            {
                return Task.FromException<T>(e);
            }
        }

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask)
        {
            return funcTask();
        }
    }
}
