// Stand-in for Android.Util.Log (Mono.Android): logcat, written here to the console's error stream.
using System;

namespace Android.Util
{
    public enum LogPriority
    {
        Verbose = 2,
        Debug = 3,
        Info = 4,
        Warn = 5,
        Error = 6,
        Assert = 7,
    }

    public static class Log
    {
        public static int WriteLine(LogPriority priority, string tag, string msg)
        {
            var line = $"{priority.ToString()[0]}/{tag}: {msg}";
            Console.Error.WriteLine(line);
            // Returns the character count of the composed console line, not the byte count that
            // Android's logcat write returns.
            return line.Length;
        }

        public static int Verbose(string tag, string msg) => WriteLine(LogPriority.Verbose, tag, msg);

        public static int Debug(string tag, string msg) => WriteLine(LogPriority.Debug, tag, msg);

        public static int Info(string tag, string msg) => WriteLine(LogPriority.Info, tag, msg);

        public static int Warn(string tag, string msg) => WriteLine(LogPriority.Warn, tag, msg);

        public static int Error(string tag, string msg) => WriteLine(LogPriority.Error, tag, msg);

        public static int Error(string tag, Java.Lang.Throwable tr, string msg) => WriteLine(LogPriority.Error, tag, msg + "\n" + tr);
    }
}
