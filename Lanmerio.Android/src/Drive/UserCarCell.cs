/*
 * A clickable vertical layout of two text views built in code, filled only when ForceChangeData is
 * called.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Lanmerio.Android.Drive
{
    /// <summary>
    /// The user's car: its number above its description. Setting CarNumber and CarDescription
    /// keeps the values; ForceChangeData shows them.
    /// </summary>
    [Register("lanmerio.UserCarCell")]
    public class UserCarCell : LinearLayout
    {
        private readonly TextView _carNumberLabel;
        private readonly TextView _carDescriptionLabel;

        public UserCarCell(Context context) : this(context, null)
        {
        }

        public UserCarCell(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = Orientation.Vertical;
            // Clickable lets the whole cell receive taps, which the adapter binds to the car
            // click.
            Clickable = true;

            _carNumberLabel = new TextView(context);
            AddView(_carNumberLabel);
            _carDescriptionLabel = new TextView(context);
            AddView(_carDescriptionLabel);
        }

        /// <summary>
        /// Setting this alone does not change the screen; ForceChangeData copies it to the label.
        /// </summary>
        public string CarNumber { get; set; }

        public string CarDescription { get; set; }

        /// <summary>
        /// Call this after setting both properties so the labels show the current values.
        /// </summary>
        public void ForceChangeData()
        {
            _carNumberLabel.Text = CarNumber;
            _carDescriptionLabel.Text = CarDescription;
        }
    }
}
