using Lanmerio.Common.Base;

namespace Lanmerio.Common.Profile.Orders
{
    /// <summary>
    /// The sheet shown when an order can no longer be cancelled in the app; the customer can call
    /// support instead.
    /// </summary>
    public class OrderCannotBeCanceledViewModel : ScreenViewModel
    {
        public string ScreenTitle => "Заказ нельзя отменить";

        public string DescriptionText => "Заказ уже собирается. Чтобы отменить его, позвоните в службу поддержки";

        public string CallSupportButtonText => "Позвонить в поддержку";
    }
}
