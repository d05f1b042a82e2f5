// Stand-in for Android.Gms.Tasks.Task (Play Services tasks) and the Android.Gms.Extensions awaiter
// that lets C# await one: a task made already finished, with a result or an exception.
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Android.Gms.Extensions
{
    public static class TasksExtensions
    {
        public static System.Threading.Tasks.Task<Java.Lang.Object> AsAsync(this Android.Gms.Tasks.Task task)
        {
            return task.IsSuccessful
                ? System.Threading.Tasks.Task.FromResult(task.Result)
                : System.Threading.Tasks.Task.FromException<Java.Lang.Object>(task.Exception);
        }

        public static TaskAwaiter<Java.Lang.Object> GetAwaiter(this Android.Gms.Tasks.Task task)
        {
            return task.AsAsync().GetAwaiter();
        }
    }
}
