using System.Reactive;
using Lanmerio.Android.Base;
using Lanmerio.Android.Ecom.AddressStoreSelection;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels;

namespace Lanmerio.Android.Profile
{
    partial class ProfileFragment
    {
        /// <summary>
        /// The delivery addresses open in the address sheet, on the delivery method, as from the
        /// cart or home they open on the method chosen there.
        /// </summary>
        private void NavigateToUserAddresses(Unit unit)
        {
            Show<AddressFragment, AddressViewModel.Parameter>(new AddressViewModel.Parameter(ReceivingMethod.Delivery));
        }
    }
}
