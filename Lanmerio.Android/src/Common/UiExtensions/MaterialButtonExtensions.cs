/*
 * Sets a MaterialButton's checked state even when the button is not checkable, by making it
 * checkable only for the assignment and then restoring that setting.
 */
using Google.Android.Material.Button;

namespace Lanmerio.Android.Common.UiExtensions
{
    public static class MaterialButtonExtensions
    {
        public static void ForceChecked(this MaterialButton button, bool check)
        {
            if (button.Checkable)
            {
                button.Checked = check;
                return;
            }

            button.Checkable = true;
            button.Checked = check;
            button.Checkable = false;
        }
    }
}
