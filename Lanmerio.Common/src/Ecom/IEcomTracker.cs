using Lanmerio.Common.Ecom.ProducModels;

namespace Lanmerio.Common.Ecom
{
	/// <summary>
	/// Reports what the shopper sees in the shop to analytics.
	/// </summary>
	public interface IEcomTracker
	{
		void ViewProductCellInListing(Product product);
	}
}
