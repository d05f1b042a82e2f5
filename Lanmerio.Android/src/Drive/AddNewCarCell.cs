using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Lanmerio.Android.Drive
{
    /// <summary>
    /// The cell offering to add a car, shown when the user has none; a tap on it adds one.
    /// </summary>
    [Register("lanmerio.AddNewCarCell")]
    public class AddNewCarCell : LinearLayout
    {
        public AddNewCarCell(Context context) : this(context, null)
        {
        }

        public AddNewCarCell(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Clickable = true;
            AddView(new TextView(context) { Text = "Добавить автомобиль" });
        }
    }
}
