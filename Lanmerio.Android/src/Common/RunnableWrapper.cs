/*
 * Adapts a .NET action to Java's Runnable. Run calls the action directly, so a null action throws.
 */
using System;
using Java.Interop;

namespace Lanmerio.Android.Common
{
    public class RunnableWrapper : Java.Lang.Object, Java.Lang.IRunnable
    {
        private readonly Action _callback;
        
        public RunnableWrapper(Action callback) {
            _callback = callback;
        }

        public void Run()
        {
            _callback();
        }
    }
}
