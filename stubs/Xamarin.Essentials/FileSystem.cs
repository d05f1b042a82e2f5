// Stand-in for Xamarin.Essentials.FileSystem (the served package only throws off a device): the
// app's private data folder is a folder of this process under the system temp folder.
using System;
using System.IO;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        private static readonly Lazy<string> AppData = new Lazy<string>(() =>
            Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), $"lanmerio-appdata-{Environment.ProcessId}")).FullName);

        public static string AppDataDirectory => AppData.Value;
    }
}
