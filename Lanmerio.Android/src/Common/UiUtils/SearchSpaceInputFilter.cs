using Android.Text;
using Java.Lang;
using static System.String;
using String = Java.Lang.String;

namespace Lanmerio.Android.Common.UiUtils
{
    public class SearchSpaceInputFilter : Java.Lang.Object, IInputFilter
    {
        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            // Builds the text as it would be after the edit: the replaced range dstart..dend is
            // removed and the source is inserted in its place.
            string resultingText = dest.ToString().Remove(dstart, dend - dstart).Insert(dstart, source.ToString());

            // Rejects an edit that would leave a leading space or two spaces in a row. Returning
            // an empty string drops the input, and returning null accepts it.
            if (resultingText.StartsWith(" ") || resultingText.Contains("  "))
            {
                return new String(Empty);
            }
            return null;
        }
    }
}
