using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;

namespace Lanmerio.Android.Controls
{
    /// <summary>
    /// A tappable row with one text. Children declared in the layout are added after the text, so
    /// a cell may carry extra views (a badge) that its screen looks up by id.
    /// </summary>
    public class NavigationCellView : FrameLayout
    {
        private readonly TextView _textView;

        protected NavigationCellView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            _textView = new TextView(Context);
        }

        public NavigationCellView(Context context) : this(context, null)
        {
        }

        public NavigationCellView(Context context, IAttributeSet? attrs) : base(context, attrs)
        {
            Clickable = true;
            _textView = new TextView(context);
            AddView(_textView, new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));
            // A row its screen gives no text carries it in the layout.
            _textView.Text = attrs?.GetAttributeValue("http://schemas.android.com/apk/res/android", "text");
        }

        public string? Text
        {
            get => _textView.Text;
            set => _textView.Text = value;
        }
    }
}
