/*
 * Bottom-sheet callback that sends the sheet back to expanded whenever it settles collapsed or
 * half-expanded.
 */
using Android.Views;
using Google.Android.Material.BottomSheet;
using static Google.Android.Material.BottomSheet.BottomSheetBehavior;

namespace Lanmerio.Android.Common
{
    /// <summary>
    /// Keeps the bottom sheet expanded when it would collapse or half-expand
    /// </summary>
    public class LockableBottomSheetCallback : BottomSheetCallback
    {
        private readonly BottomSheetBehavior _behavior;
        
        public LockableBottomSheetCallback(BottomSheetBehavior behavior)
        {
            _behavior = behavior;
        }
        
        /// <summary>
        /// Slide progress is ignored. Only settled states matter here.
        /// </summary>
        public override void OnSlide(View bottomSheet, float newState) {  }

        public override void OnStateChanged(View bottomSheet, int state)
        {
            // Hidden, dragging and settling states are left unchanged.
            if(state == StateHalfExpanded || state == StateCollapsed) {
                _behavior.State = StateExpanded;
            }
        }
    }
}
