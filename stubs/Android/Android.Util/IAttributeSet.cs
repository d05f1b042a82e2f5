// Stand-in for Android.Util.IAttributeSet (Mono.Android): a view's XML attributes.
using Android.Runtime;

namespace Android.Util
{
    [Register("android/util/AttributeSet")]
    public interface IAttributeSet : IJavaObject
    {
        int AttributeCount { get; }

        string GetAttributeValue(string namespaceURI, string name);
    }
}
