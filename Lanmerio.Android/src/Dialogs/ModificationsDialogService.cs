using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Android.Catalog;
using Lanmerio.Android.Common;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.Products.Modifications;
using Lanmerio.Common.Managers.Dialogs;

namespace Lanmerio.Android.Dialogs
{
    /// <summary>
    /// Answers the basket's modification questions. Each modification of a product put into the
    /// cart is picked in its sheet over the current activity (ModificationDropDownFragment), which
    /// starts on the first value; the other questions get the answer their dialog starts with:
    /// deleted lines are dropped. A message is an alert with its one button.
    /// </summary>
    internal class ModificationsDialogService : IModificationsDialogService
    {
        private readonly IInfoMessageService _infoMessageService;

        public ModificationsDialogService(IInfoMessageService infoMessageService)
        {
            _infoMessageService = infoMessageService;
        }

        public Task ShowMessage(string message, string title, string buttonText) =>
            _infoMessageService.ShowAlertAsync(title, message, new[] { new AlertButton { Title = buttonText, Type = ActionType.Positive } });

        public Task<DeletedContentSelection> Show(IReadOnlyList<ProductOffer> products) =>
            Task.FromResult(new DeletedContentSelection(products, new List<ProductOffer>()));

        public async Task<List<SelectedModification>> Show(IReadOnlyList<ProductModification> modifications)
        {
            var selected = new List<SelectedModification>();
            foreach (var modification in modifications.Where(m => m.Values.Count > 0))
            {
                var first = modification.Values[0];
                var sheet = CurrentActivity.ShowDialog<ModificationDropDownFragment>(
                    new ModificationDropDownViewModel.Parameter(modification.Name, modification.Values, first.Key));
                var value = sheet == null ? first : await sheet.Execute() ?? first;
                selected.Add(new SelectedModification(modification.Code, modification.Name, value));
            }
            return selected;
        }

        public List<SelectedModification> CreateModificationsCollection(IEnumerable<ProductOffer> changedProducts) =>
            changedProducts.SelectMany(p => p.SelectedModifications).ToList();
    }
}
