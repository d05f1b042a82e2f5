// Stand-in for Android.OS.Handler, Looper and Process (Mono.Android). The thread holding the host's
// gate counts as the main thread (Xamarin.Essentials.MainThread): posting from it runs the work at
// once, from another thread it goes to the main looper; delayed posts run there after their delay
// unless removed first.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Runtime;
using Java.Lang;

namespace Android.OS
{
    [Register("android/os/Looper", DoNotGenerateAcw = true)]
    public sealed class Looper : Java.Lang.Object
    {
        static readonly Looper main = new Looper();

        Looper()
        {
        }

        public static Looper MainLooper => main;

        /// <summary>
        /// This always gives the main looper, even on threads that never called Prepare. On
        /// Android, such threads get null.
        /// </summary>
        public static Looper MyLooper() => main;

        public static void Prepare()
        {
        }
    }

    [Register("android/os/Handler", DoNotGenerateAcw = true)]
    public class Handler : Java.Lang.Object
    {
        readonly HashSet<object> pending = new HashSet<object>();

        public Handler() : this(Looper.MainLooper)
        {
        }

        public Handler(Looper looper)
        {
            Looper = looper;
        }

        public Looper Looper { get; }

        public bool Post(Action action)
        {
            Xamarin.Essentials.MainThread.Invoke(action);
            return true;
        }

        public bool Post(IRunnable r)
        {
            Xamarin.Essentials.MainThread.Invoke(r.Run);
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            return Schedule(action, action, delayMillis);
        }

        public bool PostDelayed(IRunnable r, long delayMillis)
        {
            return Schedule(r, r.Run, delayMillis);
        }

        /// <summary>
        /// Pending entries are a set keyed by the callback. If the same callback is posted twice
        /// with a delay, only the first timer to fire runs it, and one RemoveCallbacks cancels
        /// both; Android would run each post.
        /// </summary>
        bool Schedule(object key, Action work, long delayMillis)
        {
            if (delayMillis <= 0)
            {
                Xamarin.Essentials.MainThread.Invoke(work);
                return true;
            }
            lock (pending)
                pending.Add(key);
            Task.Delay(TimeSpan.FromMilliseconds(delayMillis)).ContinueWith(_ =>
            {
                bool due;
                lock (pending)
                    due = pending.Remove(key);
                if (due)
                    Xamarin.Essentials.MainThread.Invoke(work);
            });
            return true;
        }

        public void RemoveCallbacks(Action action)
        {
            lock (pending)
                pending.Remove(action);
        }

        public void RemoveCallbacks(IRunnable r)
        {
            lock (pending)
                pending.Remove(r);
        }

        /// <summary>
        /// The token is ignored, so every pending delayed post is dropped. Android removes only
        /// those posted with the given token, and clears everything only for a null token.
        /// </summary>
        public void RemoveCallbacksAndMessages(Java.Lang.Object token)
        {
            lock (pending)
                pending.Clear();
        }
    }

    public static class Process
    {
        public static int MyPid() => System.Environment.ProcessId;

        public static void KillProcess(int pid)
        {
            if (pid == MyPid())
                Android.App.AndroidHost.KillProcess(0);
        }
    }
}
