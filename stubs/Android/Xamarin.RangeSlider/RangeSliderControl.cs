// Stand-in for Xamarin.RangeSlider (the range slider control): the range, the two selected values
// kept inside it, and the events raised when a value is changed with notification (as a drag does).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Xamarin.RangeSlider
{
    /// <summary>
    /// Draws nothing and takes no touches here; the library's control draws the bar and thumbs and
    /// raises these events as they are dragged.
    /// </summary>
    [Register("xamarin/rangeslider/RangeSliderControl", DoNotGenerateAcw = true)]
    public class RangeSliderControl : View
    {
        float absoluteMin;
        float absoluteMax = 100f;
        float selectedMin;
        float selectedMax = 100f;

        public RangeSliderControl(Context context) : base(context)
        {
        }

        public RangeSliderControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler LowerValueChanged;

        public event EventHandler UpperValueChanged;

        public void SetRangeValues(float minValue, float maxValue)
        {
            absoluteMin = minValue;
            absoluteMax = maxValue;
            selectedMin = Math.Clamp(selectedMin, absoluteMin, absoluteMax);
            selectedMax = Math.Clamp(selectedMax, selectedMin, absoluteMax);
        }

        public float GetSelectedMinValue()
        {
            return selectedMin;
        }

        public float GetSelectedMaxValue()
        {
            return selectedMax;
        }

        public void SetSelectedMinValue(float value, bool notify)
        {
            selectedMin = Math.Clamp(value, absoluteMin, Math.Max(absoluteMin, selectedMax));
            if (notify)
                LowerValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SetSelectedMaxValue(float value, bool notify)
        {
            selectedMax = Math.Clamp(value, Math.Min(selectedMin, absoluteMax), absoluteMax);
            if (notify)
                UpperValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
