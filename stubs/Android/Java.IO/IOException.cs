// Stand-in for Java.IO.IOException, FileNotFoundException and ISerializable (Mono.Android): Java I/O errors and serializable values.
using Android.Runtime;

namespace Java.IO
{
    [Register("java/io/IOException", DoNotGenerateAcw = true)]
    public class IOException : Java.Lang.Exception
    {
        /// <summary>
        /// Only the message constructor; Mono.Android also offers parameterless and cause-taking
        /// ones.
        /// </summary>
        public IOException(string message) : base(message)
        {
        }
    }

    [Register("java/io/FileNotFoundException", DoNotGenerateAcw = true)]
    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message)
        {
        }
    }
}

namespace Java.IO
{
    [Register("java/io/Serializable", DoNotGenerateAcw = true)]
    public interface ISerializable : IJavaObject
    {
    }
}
