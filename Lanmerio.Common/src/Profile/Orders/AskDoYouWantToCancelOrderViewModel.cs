using Lanmerio.Common.Base;

namespace Lanmerio.Common.Profile.Orders
{
    /// <summary>
    /// The sheet that asks whether the customer really wants to cancel the order; the answer goes
    /// back to the caller through the sheet itself.
    /// </summary>
    public class AskDoYouWantToCancelOrderViewModel : ScreenViewModel
    {
        public string ScreenTitle => "Вы действительно хотите отменить заказ?";

        public string CancelButtonText => "Нет, оставить";

        public string ProceedButtonText => "Да, отменить";
    }
}
