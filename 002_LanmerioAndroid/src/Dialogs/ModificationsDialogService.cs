using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Managers.Dialogs;

namespace Lanmerio.Android.Dialogs
{
    /// <summary>
    /// Answers the basket's modification questions. No picker page for them is in the parts, so
    /// each question gets the answer its dialog starts with: deleted lines are dropped and every
    /// modification keeps its first value.
    /// </summary>
    internal class ModificationsDialogService : IModificationsDialogService
    {
        public Task ShowMessage(string message, string title, string buttonText) => Task.CompletedTask;

        public Task<DeletedContentSelection> Show(IReadOnlyList<ProductOffer> products) =>
            Task.FromResult(new DeletedContentSelection(products, new List<ProductOffer>()));

        public Task<List<SelectedModification>> Show(IReadOnlyList<ProductModification> modifications) =>
            Task.FromResult(modifications
                .Where(m => m.Values.Count > 0)
                .Select(m => new SelectedModification(m.Code, m.Name, m.Values[0]))
                .ToList());

        public List<SelectedModification> CreateModificationsCollection(IEnumerable<ProductOffer> changedProducts) =>
            changedProducts.SelectMany(p => p.SelectedModifications).ToList();
    }
}
