using Android.Util;

namespace Lanmerio.Android.Helpers
{
    public static class LogHelper
    {
        /// <summary>
        /// Writes the message to the device log: as an error, or else as a debug line.
        /// </summary>
        public static void Log(string tag, string message, bool isError)
        {
            if (isError)
            {
                global::Android.Util.Log.Error(tag, message);
            }
            else
            {
                global::Android.Util.Log.Debug(tag, message);
            }
        }
    }
}
