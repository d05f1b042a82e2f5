/*
 * Amount option for a selectable list with a currency label. Selected is a plain property and
 * raises no change notification.
 */
namespace Lanmerio.Common.LanmerioPay.ViewModels
{
    public class RefillAmountItemViewModel
    {
        public int Amount { get; }
        public string AmountString => $"{Amount} ₽";
        public bool Selected { get; set; }

        public RefillAmountItemViewModel(int amount)
        {
            Amount = amount;
        }
    }
}
