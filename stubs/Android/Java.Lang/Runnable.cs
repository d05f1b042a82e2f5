// Stand-in for Java.Lang.IRunnable, Runnable and Thread (Mono.Android): work handed to Java to run.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Runnable", DoNotGenerateAcw = true)]
    public interface IRunnable : IJavaObject
    {
        void Run();
    }

    [Register("java/lang/Runnable", DoNotGenerateAcw = true)]
    internal sealed class IRunnableInvoker : Object, IRunnable
    {
        public IRunnableInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        /// <summary>
        /// Does nothing in this stub; in Mono.Android the invoker calls the Java object's run()
        /// through JNI.
        /// </summary>
        public void Run()
        {
        }
    }

    [Register("mono/java/lang/Runnable", DoNotGenerateAcw = true)]
    public sealed class Runnable : Object, IRunnable
    {
        readonly Action handler;

        public Runnable(Action handler)
        {
            this.handler = handler;
        }

        public void Run()
        {
            handler?.Invoke();
        }
    }

    [Register("java/lang/Thread", DoNotGenerateAcw = true)]
    public class Thread : Object, IRunnable
    {
        readonly Action handler;

        public Thread(Action runnable)
        {
            handler = runnable;
        }

        public Thread(IRunnable runnable)
        {
            handler = runnable.Run;
        }

        public virtual void Run()
        {
            handler?.Invoke();
        }

        public void Start()
        {
            new System.Threading.Thread(() => Run()) { IsBackground = true }.Start();
        }
    }
}
