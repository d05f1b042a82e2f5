/*
 * Handles the quantity dialog: a quantity typed by hand together with its alias, and the press of
 * the done button.
 */
using System.Threading.Tasks;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;

namespace Lanmerio.Common.Ecom
{
	public interface IShowQtyDialog
	{
		void OnQtyEnteredManually(ProductItemViewModel itemViewModel, string newQtyWithAlias);

		Task OnChangeQtyDoneButtonClick(ProductItemViewModel cartItemViewModel);
	}
}
