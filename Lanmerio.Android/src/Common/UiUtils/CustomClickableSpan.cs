using System;
using Android.Text;
using Android.Text.Style;
using Android.Views;

namespace Lanmerio.Android.Common.UiUtils
{
    /// <summary>
    /// A clickable span that runs an action with the clicked view, underlined or not.
    /// </summary>
    public class CustomClickableSpan : ClickableSpan
    {
        readonly Action<View> _onClick;

        public CustomClickableSpan(Action<View> onClick)
        {
            _onClick = onClick;
        }

        public bool Underline { get; set; } = true;

        public override void OnClick(View widget)
        {
            _onClick(widget);
        }

        public override void UpdateDrawState(TextPaint ds)
        {
            base.UpdateDrawState(ds);
            ds.UnderlineText = Underline;
        }
    }
}
