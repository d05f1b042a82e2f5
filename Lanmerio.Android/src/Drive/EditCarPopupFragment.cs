/*
 * Reuses the shared car form popup for editing a car and passes its view-model factory straight to
 * the base class.
 */
using System;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Common.Drive;

namespace Lanmerio.Android.Drive
{
    class EditCarPopupFragment : CarFormPopupFragment<EditCarViewModel>
    {
        public EditCarPopupFragment(Func<CarFormViewModel.Parameter, EditCarViewModel> newViewModel) 
            : base(newViewModel)
        {
        }
    }
}
