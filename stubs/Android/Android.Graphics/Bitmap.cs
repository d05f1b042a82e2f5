// Stand-in for Android.Graphics.Bitmap (Mono.Android): a bitmap of a size; its pixels are not kept.
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Graphics
{
    [Register("android/graphics/Bitmap", DoNotGenerateAcw = true)]
    public sealed class Bitmap : Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/graphics/Bitmap", typeof(Bitmap));

        internal Bitmap(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        Bitmap(int width, int height, Config config)
        {
            Width = width;
            Height = height;
            BitmapConfig = config;
        }

        public override JniPeerMembers JniPeerMembers => _members;

        public int Width { get; }

        public int Height { get; }

        public Config BitmapConfig { get; }

        public bool IsRecycled { get; private set; }

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            // Android throws Java.Lang.IllegalArgumentException here. This stub throws
            // System.ArgumentException, which a catch for the Java type will not take.
            if (width <= 0 || height <= 0)
                throw new ArgumentException("width and height must be > 0");
            return new Bitmap(width, height, config);
        }

        public void Recycle() => IsRecycled = true;

        [Register("android/graphics/Bitmap$Config", DoNotGenerateAcw = true)]
        public sealed class Config : Java.Lang.Object
        {
            public static Config Argb8888 { get; } = new Config();

            public static Config Rgb565 { get; } = new Config();

            public static Config Alpha8 { get; } = new Config();
        }
    }
}
