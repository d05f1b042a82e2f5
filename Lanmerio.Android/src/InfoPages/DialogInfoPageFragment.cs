/*
 * Shows an info page inside a bottom sheet dialog; the view model factory goes straight to the
 * base class, and the navigation button closes the surrounding sheet.
 */
using System;
using Android.OS;
using Google.Android.Material.BottomSheet;
using Lanmerio.Android.Controls;
using Lanmerio.Android.Base;
using Lanmerio.Common.InfoPages;
using Lanmerio.Android.Extensions;

namespace Lanmerio.Android.InfoPages
{
    class DialogInfoPageFragment : InfoPageFragment
    {
        public DialogInfoPageFragment(Func<InfoPageViewModel.Parameter, InfoPageViewModel> newViewModel) : base(newViewModel)
        {
        }

        /// <summary>
        /// The `as` cast with `?.` makes the click do nothing when the parent fragment is not a
        /// BottomSheetDialogFragment.
        /// </summary>
        protected override void OnNavigationButtonClick()
        {
            (ParentFragment as BottomSheetDialogFragment)?.Dismiss();
        }
    }
}
