/*
 * Builds its two children in code: the text view stretches over the free width and the close icon
 * keeps its own size. A tap on the icon only raises an event; the view itself does not change.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Common.Common;

namespace Lanmerio.Android.Controls
{
    /// <summary>
    /// An inline hint: a text with a close button beside it. The close button raises CloseClicked;
    /// whoever shows the hint decides whether it goes.
    /// </summary>
    [Register("lanmerio.SnackView")]
    public class SnackView : LinearLayout
    {
        private readonly ImageView _closeButton;

        public SnackView(Context context) : this(context, null)
        {
        }

        public SnackView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = Orientation.Horizontal;

            TextView = new TextView(context);
            // Width 0 with weight 1 lets the text take whatever space the close button leaves.
            AddView(TextView, new LayoutParams(0, LayoutParams.WrapContent, 1f));

            _closeButton = new ImageView(context);
            _closeButton.SetImageResource(Resource.Drawable.ic_close_grey);
            _closeButton.Click += (_, _) => CloseClicked?.Invoke(this, EventArgs.Empty);
            AddView(_closeButton, new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent));
        }

        public event EventHandler CloseClicked;

        public TextView TextView { get; }

        public string Text
        {
            // Text reads and writes the inner TextView, which is also exposed directly for
            // styling.
            get => TextView.Text;
            set => TextView.Text = value;
        }

        public void AddLinkedText(LinkedText linkedText) => TextView.AddLinkedText(linkedText);
    }
}
