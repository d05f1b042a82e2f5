// Stand-in for Akavache's static BlobCache (the package is not served here): the app's three
// caches, each an in-memory store of its own, and the date kind that cached objects are read
// back with.
using System;

namespace Akavache
{
    public static class BlobCache
    {
        public static IBlobCache LocalMachine { get; } = new InMemoryBlobCache();

        public static IBlobCache Secure { get; } = new InMemoryBlobCache();

        public static IBlobCache UserAccount { get; } = new InMemoryBlobCache();

        /// <summary>
        /// When set, dates in cached objects are stored and read back as this kind (Utc converts
        /// them to UTC); when null, each date keeps the kind it was written with.
        /// </summary>
        public static DateTimeKind? ForcedDateTimeKind { get; set; }
    }
}
