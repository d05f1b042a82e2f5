// Stand-in for Android.OS.Bundle and IParcelable (Mono.Android): a map of typed values by key, as
// intents' extras, fragments' arguments and saved state carry them.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Java.Interop;

namespace Android.OS
{
    [Register("android/os/Parcelable", DoNotGenerateAcw = true)]
    public interface IParcelable : IJavaObject
    {
    }

    [Register("android/os/Bundle", DoNotGenerateAcw = true)]
    public sealed class Bundle : Java.Lang.Object, IParcelable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/os/Bundle", typeof(Bundle));

        /// <summary>
        /// Dictionary rejects null keys, so any Put or Remove with a null key throws
        /// ArgumentNullException. Android's Bundle accepts a null key.
        /// </summary>
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Bundle()
        {
        }

        public Bundle(Bundle b)
        {
            if (b != null)
                PutAll(b);
        }

        internal Bundle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        public int Size() => values.Count;

        public bool IsEmpty => values.Count == 0;

        /// <summary>
        /// This returns a snapshot list, so removing from it leaves the bundle unchanged. Android's
        /// KeySet is backed by the bundle's own map.
        /// </summary>
        public ICollection<string> KeySet() => values.Keys.ToList();

        public bool ContainsKey(string key) => key != null && values.ContainsKey(key);

        public void Remove(string key) => values.Remove(key);

        public void Clear() => values.Clear();

        public void PutAll(Bundle bundle)
        {
            foreach (var pair in bundle.values)
                values[pair.Key] = pair.Value;
        }

        /// <summary>
        /// The value as a Java object: numbers, booleans and strings boxed as Java.Lang kinds.
        /// </summary>
        public Java.Lang.Object Get(string key)
        {
            if (key == null || !values.TryGetValue(key, out var value))
                return null;
            switch (value)
            {
                case null: return null;
                case Java.Lang.Object peer: return peer;
                case string text: return new Java.Lang.String(text);
                case int number: return new Java.Lang.Integer(number);
                case long number: return new Java.Lang.Long(number);
                case float number: return new Java.Lang.Float(number);
                case double number: return new Java.Lang.Double(number);
                case bool flag: return new Java.Lang.Boolean(flag);
                default: return new JavaHolder(value);
            }
        }

        T Read<T>(string key, T defaultValue)
        {
            return key != null && values.TryGetValue(key, out var value) && value is T typed ? typed : defaultValue;
        }

        public void PutString(string key, string value) => values[key] = value;

        public string GetString(string key) => Read<string>(key, null);

        public string GetString(string key, string defaultValue) => Read(key, defaultValue);

        public void PutInt(string key, int value) => values[key] = value;

        public int GetInt(string key) => Read(key, 0);

        public int GetInt(string key, int defaultValue) => Read(key, defaultValue);

        public void PutLong(string key, long value) => values[key] = value;

        public long GetLong(string key) => Read(key, 0L);

        public long GetLong(string key, long defaultValue) => Read(key, defaultValue);

        public void PutFloat(string key, float value) => values[key] = value;

        public float GetFloat(string key) => Read(key, 0f);

        public void PutDouble(string key, double value) => values[key] = value;

        public double GetDouble(string key) => Read(key, 0d);

        public void PutBoolean(string key, bool value) => values[key] = value;

        public bool GetBoolean(string key) => Read(key, false);

        public bool GetBoolean(string key, bool defaultValue) => Read(key, defaultValue);

        public void PutBundle(string key, Bundle value) => values[key] = value;

        public Bundle GetBundle(string key) => Read<Bundle>(key, null);

        public void PutParcelable(string key, IParcelable value) => values[key] = value;

        public Java.Lang.Object GetParcelable(string key) => Read<IParcelable>(key, null) as Java.Lang.Object;

        public void PutParcelableArray(string key, IParcelable[] value) => values[key] = value;

        public IParcelable[] GetParcelableArray(string key) => Read<IParcelable[]>(key, null);

        public void PutStringArray(string key, string[] value) => values[key] = value;

        public string[] GetStringArray(string key) => Read<string[]>(key, null);

        public void PutStringArrayList(string key, IList<string> value) => values[key] = value;

        /// <summary>
        /// Because string[] implements IList&lt;string&gt;, a value stored with PutStringArray
        /// comes back here as that array. Android returns null for that type mismatch.
        /// </summary>
        public IList<string> GetStringArrayList(string key) => Read<IList<string>>(key, null);

        public void PutIntArray(string key, int[] value) => values[key] = value;

        public int[] GetIntArray(string key) => Read<int[]>(key, null);

        public void PutSerializable(string key, Java.IO.ISerializable value) => values[key] = value;

        public Java.IO.ISerializable GetSerializable(string key) => Read<Java.IO.ISerializable>(key, null);

        public override string ToString() => "Bundle[{" + string.Join(", ", values.Select(v => v.Key + "=" + v.Value)) + "}]";

        /// <summary>
        /// A value of a kind the Java.Lang boxes don't cover (an array, a list), handed out as a Java object.
        /// </summary>
        sealed class JavaHolder : Java.Lang.Object
        {
            public JavaHolder(object value)
            {
                Value = value;
            }

            public object Value { get; }

            public override string ToString() => Value.ToString();
        }
    }
}
