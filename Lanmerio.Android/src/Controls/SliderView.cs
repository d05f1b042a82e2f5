using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.ViewPager2.Widget;
using Lanmerio.Android.Common.UiUtils;
using Me.Relex.CircleIndicatorLib;

namespace Lanmerio.Android.Controls
{
    /// <summary>
    /// A banner carousel: the pager inside a container that passes touches to its listeners (an
    /// auto-scroller pauses on them), and the page dots below it.
    /// </summary>
    [Register("lanmerio.SliderView")]
    public class SliderView : LinearLayout
    {
        public SliderView(Context context) : this(context, null)
        {
        }

        public SliderView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = Orientation.Vertical;

            TouchListener = new TouchListenerViewGroup(context);
            ViewPager = new ViewPager2(context);
            TouchListener.AddView(ViewPager, new FrameLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent));
            AddView(TouchListener, new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));

            Indicator = new CircleIndicator(context);
            AddView(Indicator, new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent));
        }

        public TouchListenerViewGroup TouchListener { get; }

        public ViewPager2 ViewPager { get; }

        public CircleIndicator Indicator { get; }
    }
}
