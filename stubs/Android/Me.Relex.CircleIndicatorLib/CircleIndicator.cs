// Stand-in for Me.Relex.CircleIndicatorLib (the CircleIndicator binding): the page dots, keeping how
// many there are and which is selected.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Me.Relex.CircleIndicatorLib
{
    [Register("me/relex/circleindicator/CircleIndicator", DoNotGenerateAcw = true)]
    public class CircleIndicator : LinearLayout
    {
        public CircleIndicator(Context context) : base(context)
        {
        }

        public CircleIndicator(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int IndicatorCount { get; private set; }

        public int SelectedPosition { get; private set; } = -1;

        /// <summary>
        /// Only stores the numbers here; the library also adds one dot view per page.
        /// </summary>
        public void CreateIndicators(int count, int currentPosition)
        {
            IndicatorCount = count;
            SelectedPosition = count > 0 ? currentPosition : -1;
        }

        public void AnimatePageSelected(int position)
        {
            if (position >= 0 && position < IndicatorCount)
                SelectedPosition = position;
        }
    }
}
