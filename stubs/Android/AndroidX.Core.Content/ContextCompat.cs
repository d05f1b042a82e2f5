// Stand-in for AndroidX.Core.Content.ContextCompat (androidx.core): the context helpers, read through the context's
// resources; the main executor runs each task on the calling thread.
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Java.Lang;
using Java.Util.Concurrent;

namespace AndroidX.Core.Content
{
    /// <summary>
    /// Helpers forwarded to the context; here Execute runs each task synchronously, whereas
    /// androidx posts it to the main thread's looper.
    /// </summary>
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id, context.Theme).ToArgb();

        public static ColorStateList GetColorStateList(Context context, int id) =>
            ColorStateList.ValueOf(context.Resources.GetColor(id, context.Theme));

        public static Drawable GetDrawable(Context context, int id) => context.GetDrawable(id);

        public static Permission CheckSelfPermission(Context context, string permission) => context.CheckSelfPermission(permission);

        public static IExecutor GetMainExecutor(Context context) => new CallingThreadExecutor();

        sealed class CallingThreadExecutor : Object, IExecutor
        {
            public void Execute(IRunnable command)
            {
                command.Run();
            }
        }
    }
}
