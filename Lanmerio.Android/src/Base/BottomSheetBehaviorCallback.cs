/*
 * A bottom sheet callback that ignores slide offsets. As soon as the sheet enters the dragging
 * state, it sets the sheet back to expanded, which stops a drag from carrying it toward collapsed
 * or hidden.
 */
using Android.Views;
using Google.Android.Material.BottomSheet;

namespace Lanmerio.Android.Base
{
    public class BottomSheetBehaviorCallback : BottomSheetBehavior.BottomSheetCallback
    {
        public override void OnSlide(View bottomSheetView, float newState)
        {
            return;
        }

        public override void OnStateChanged(View bottomSheetView, int newState)
        {
            if (newState != BottomSheetBehavior.StateDragging)
            {
                return;
            }

            var bottomSheetBehavior = BottomSheetBehavior.From(bottomSheetView);
            bottomSheetBehavior.State = BottomSheetBehavior.StateExpanded;
        }
    }
}
