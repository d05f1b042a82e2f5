// Stand-in for Android.Resource (Mono.Android): the framework resource ids the app names, with
// the platform's values.
namespace Android
{
    public sealed partial class Resource
    {
        public sealed partial class Color
        {
            public const int Transparent = 0x0106000d;
        }

        public sealed partial class Id
        {
            public const int Content = 0x01020002;
        }
    }
}
