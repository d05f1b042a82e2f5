using Android.Content;
using Android.Util;
using Android.Views;

namespace Lanmerio.Android.Common.UiExtensions
{
    public static class LayoutInflateExtension
    {
        /// <summary>
        /// Инфлейтит разметку на основе атрибута layout в XML-разметке
        /// </summary>
        public static void InflateFromLayoutAttribute(this ViewGroup root, Context context, IAttributeSet attrs)
        {
            // The inflated layout is attached as a child of root.
            View.Inflate(context, GetLayoutIdFromAttributes(context, attrs), root);
        }

        /// <summary>
        /// Читает атрибут layout в XML-разметке
        /// Если параметр лейаута не указан, кидает исключение
        /// </summary>
        private static int GetLayoutIdFromAttributes(Context context, IAttributeSet attrs)
        {
            // Reads the attribute with no namespace, so the XML must write layout="..." without a
            // prefix.
            var layoutAttributeName =
                attrs.GetAttributeValue(null, "layout")
                ?? throw new global::Android.Content.Res.Resources.NotFoundException(
                    "layout",
                    new Java.Lang.Exception("attribute not found"));

            var resources = context.Resources
                ?? throw new NullReferenceException("layout");

            // Removes a leading @. For example, "@layout/foo" becomes "layout/foo", which
            // GetIdentifier accepts. An empty value would throw here. An unknown name returns 0.
            var layoutReferenceName = layoutAttributeName[0] == '@'
                ? layoutAttributeName[1..] //delete symbol @
                : layoutAttributeName;

            return resources.GetIdentifier(layoutReferenceName, "layout", context.PackageName);
        }
    }
}
