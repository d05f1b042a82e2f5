/*
 * Reuses the shared car form popup for adding a car and passes its view-model factory straight to
 * the base class.
 */
using System;
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;
using Lanmerio.Common.Drive;

namespace Lanmerio.Android.Drive
{
    class AddCarPopupFragment : CarFormPopupFragment<AddCarViewModel>
    {
        public AddCarPopupFragment(Func<CarFormViewModel.Parameter, AddCarViewModel> newViewModel)
            : base(newViewModel)
        {
        }
    }
}
