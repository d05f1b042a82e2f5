/*
 * Text span that runs the given action when its text is tapped. The action is called without a
 * null check, so it must not be null.
 */
using System;
using Android.Text.Style;
using Android.Views;

namespace Lanmerio.Android.Common
{
    public class ClickableActionSpan : ClickableSpan
    {
        readonly Action _onClick;

        public ClickableActionSpan(Action onClick)
        {
            _onClick = onClick;
        }

        public override void OnClick(View widget)
        {
            _onClick();
        }
    }
}
