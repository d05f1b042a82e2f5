using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.ProducModels;

namespace Lanmerio.Common.Managers.Dialogs
{
    /// <summary>
    /// Dialogs shown while a product is put into the cart (the platform implements them).
    /// </summary>
    public interface IModificationsDialogService
    {
        Task ShowMessage(string message, string title, string buttonText);

        /// <summary>
        /// Lets the customer choose what to do with cart lines that changed.
        /// </summary>
        Task<DeletedContentSelection> Show(IReadOnlyList<ProductOffer> products);

        /// <summary>
        /// Lets the customer pick a value of each modification.
        /// </summary>
        Task<List<SelectedModification>> Show(IReadOnlyList<ProductModification> modifications);

        List<SelectedModification> CreateModificationsCollection(IEnumerable<ProductOffer> changedProducts);
    }
}
