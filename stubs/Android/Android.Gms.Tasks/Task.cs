// Stand-in for Android.Gms.Tasks.Task and Tasks (Play Services Tasks binding) and the awaiting
// extension of Android.Gms.Extensions: the result of a Play Services call, already complete here.
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Android.Gms.Tasks
{
    [Register("com/google/android/gms/tasks/Task", DoNotGenerateAcw = true)]
    public abstract class Task : Java.Lang.Object
    {
        public abstract bool IsComplete { get; }

        public abstract bool IsSuccessful { get; }

        public abstract Java.Lang.Object Result { get; }

        public abstract Java.Lang.Exception Exception { get; }
    }

    public static class Tasks
    {
        public static Task ForResult(Java.Lang.Object result) => new CompletedTask(result, null);

        public static Task ForException(Java.Lang.Exception exception) => new CompletedTask(null, exception);

        sealed class CompletedTask : Task
        {
            readonly Java.Lang.Object result;
            readonly Java.Lang.Exception exception;

            public CompletedTask(Java.Lang.Object result, Java.Lang.Exception exception)
            {
                this.result = result;
                this.exception = exception;
            }

            public override bool IsComplete => true;

            public override bool IsSuccessful => exception == null;

            /// <summary>
            /// On failure this stub throws the task's own exception. Play Services' getResult wraps
            /// it in a RuntimeExecutionException.
            /// </summary>
            public override Java.Lang.Object Result => exception == null ? result : throw exception;

            public override Java.Lang.Exception Exception => exception;
        }
    }
}

namespace Android.Gms.Extensions
{
    public static class TasksExtensions
    {
        /// <summary>
        /// Awaits the task: gives its result, or throws its exception.
        /// </summary>
        public static TaskAwaiter<Java.Lang.Object> GetAwaiter(this Android.Gms.Tasks.Task task)
        {
            return AsAsync(task).GetAwaiter();
        }

        public static System.Threading.Tasks.Task<Java.Lang.Object> AsAsync(this Android.Gms.Tasks.Task task)
        {
            return task.IsSuccessful
                ? System.Threading.Tasks.Task.FromResult(task.Result)
                : System.Threading.Tasks.Task.FromException<Java.Lang.Object>(task.Exception ?? new Exception("The task did not complete."));
        }
    }
}
