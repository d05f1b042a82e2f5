using Lanmerio.Common.Analytics;
using Lanmerio.Common.Ecom.ProducModels;

namespace Lanmerio.Common.Ecom
{
	/// <summary>
	/// Reports what the shopper sees in the shop to analytics.
	/// </summary>
	public class EcomTracker : IEcomTracker
	{
		public void ViewProductCellInListing(Product product) => AppAnalytics.Ecom.ViewItemInList(product);
	}
}
