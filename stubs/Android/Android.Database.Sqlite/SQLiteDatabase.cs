// Stand-in for Android.Database.Sqlite.SQLiteDatabase (Mono.Android), as the binding signatures name it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Database.Sqlite
{
    [Register("android/database/sqlite/SQLiteDatabase", DoNotGenerateAcw = true)]
    public sealed class SQLiteDatabase : Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/database/sqlite/SQLiteDatabase", typeof(SQLiteDatabase));

        internal SQLiteDatabase(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;
    }
}
