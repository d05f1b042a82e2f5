// Stand-in for Android.Util.IAttributeSet (Mono.Android): a view's XML attributes, and the host's
// set made from a layout element's attributes (names without their namespace prefix).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Runtime;

namespace Android.Util
{
    [Register("android/util/AttributeSet")]
    public interface IAttributeSet : IJavaObject
    {
        int AttributeCount { get; }

        string GetAttributeName(int index);

        string GetAttributeValue(int index);

        string GetAttributeValue(string namespaceURI, string name);

        int GetAttributeResourceValue(string namespaceURI, string attribute, int defaultValue);

        int GetAttributeIntValue(string namespaceURI, string attribute, int defaultValue);

        bool GetAttributeBooleanValue(string namespaceURI, string attribute, bool defaultValue);
    }

    /// <summary>
    /// The attributes of one layout element, by local name, in document order.
    /// </summary>
    internal sealed class AttributeSet : Java.Lang.Object, IAttributeSet
    {
        readonly List<KeyValuePair<string, string>> attributes;

        public AttributeSet(IEnumerable<KeyValuePair<string, string>> attributes)
        {
            this.attributes = attributes.ToList();
        }

        public int AttributeCount => attributes.Count;

        public string GetAttributeName(int index) => attributes[index].Key;

        public string GetAttributeValue(int index) => attributes[index].Value;

        /// <summary>
        /// namespaceURI is ignored and the first attribute with this local name wins, whereas
        /// Android also matches the namespace. The typed getters below all look values up through
        /// this method.
        /// </summary>
        public string GetAttributeValue(string namespaceURI, string name) => attributes.FirstOrDefault(a => a.Key == name).Value;

        public int GetAttributeResourceValue(string namespaceURI, string attribute, int defaultValue)
        {
            var value = GetAttributeValue(namespaceURI, attribute);
            if (value == null || !value.StartsWith("@"))
                return defaultValue;
            int id = Android.App.AndroidHost.Resources.GetIdentifier(value.TrimStart('@', '+'), null, null);
            return id == 0 ? defaultValue : id;
        }

        public int GetAttributeIntValue(string namespaceURI, string attribute, int defaultValue)
        {
            return int.TryParse(GetAttributeValue(namespaceURI, attribute), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;
        }

        public bool GetAttributeBooleanValue(string namespaceURI, string attribute, bool defaultValue)
        {
            return bool.TryParse(GetAttributeValue(namespaceURI, attribute), out var value) ? value : defaultValue;
        }
    }
}
