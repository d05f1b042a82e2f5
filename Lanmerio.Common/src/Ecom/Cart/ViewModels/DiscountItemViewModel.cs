/*
 * Holds a discount line's title and already formatted amount, fixed at construction.
 */
namespace Lanmerio.Common.Ecom.Cart.ViewModels
{
	public class DiscountItemViewModel
	{
		public DiscountItemViewModel(string title, string amount)
		{
			Title = title;
			Amount = amount;
		}

		public string Title { get; private set; }
		public string Amount { get; private set; }
	}
}
