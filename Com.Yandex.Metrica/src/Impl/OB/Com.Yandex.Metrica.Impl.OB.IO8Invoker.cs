/*
 * Binds a Java interface whose two a overloads move an Android SQLiteDatabase in opposite
 * directions: one returns a database, the other takes one.
 */
namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/O8", "", "Com.Yandex.Metrica.Impl.OB.IO8Invoker")]
	public interface IO8 : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// The return type is declared without ?, unlike the parameter of the next overload, so
		/// nullable analysis will not warn when the result is used directly.
		/// </summary>
		[global::Android.Runtime.Register ("a", "()Landroid/database/sqlite/SQLiteDatabase;", "GetAHandler:Com.Yandex.Metrica.Impl.OB.IO8Invoker, Appmetrica")]
		global::Android.Database.Sqlite.SQLiteDatabase A ();

		[global::Android.Runtime.Register ("a", "(Landroid/database/sqlite/SQLiteDatabase;)V", "GetA_Landroid_database_sqlite_SQLiteDatabase_Handler:Com.Yandex.Metrica.Impl.OB.IO8Invoker, Appmetrica")]
		void A (global::Android.Database.Sqlite.SQLiteDatabase? p0);
	}
}
