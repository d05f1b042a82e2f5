/*
 * Holds the replacement options and exposes the chosen one as SelectedItem, which is derived from
 * the items' IsSelected flags rather than stored separately.
 */
using System.ComponentModel;
using System.Linq;
using Lanmerio.Common.Extensions;
using PropertyChanged;
using Lanmerio.Common.Ecom.Replacements;

namespace Lanmerio.Common.Ecom.Cart.ViewModels.Replacements
{
	[AddINotifyPropertyChangedInterface]
    public class ReplacementsViewModel : INotifyPropertyChanged
    {
        public ObservableRangeCollection<ReplacementItemViewModel> ReplacementItemViewModels { get; } = new ObservableRangeCollection<ReplacementItemViewModel>();

        public static string Header => "Если товара нет в наличии";

        /// <summary>
        /// Needs two or more options; one option or none hides the block.
        /// </summary>
        public bool IsVisible => ReplacementItemViewModels.Count > 1;

        public ReplacementItemViewModel SelectedItem { get => GetSelectedItem() ; set => SetSelectedItem(value);}

        public ReplacementsViewModel()
        {
            ReplacementItemViewModels.CollectionChanged += CollectionChangedHandler;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// IsVisible is computed, so any collection change raises its notification here.
        /// </summary>
        private void CollectionChangedHandler(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsVisible)));
        }

        private ReplacementItemViewModel GetSelectedItem()
        {
            // With duplicate Ids, several items can be selected; the first one is returned.
            return ReplacementItemViewModels.FirstOrDefault(x => x.IsSelected);
        }

        /// <summary>
        /// Matches by Id, not by reference, and restores the defaults if nothing matches. For
        /// example, with options 1, 2 and 3 where 2 is the default, setting an option with Id 5
        /// clears all flags and then reselects 2. A null value leaves the selection untouched.
        /// </summary>
        private void SetSelectedItem(ReplacementItemViewModel paymentItemViewModel)
        {
            var isSelected = false;
            if (paymentItemViewModel == null)
                return;
            foreach (var replacementItemViewModel in ReplacementItemViewModels)
            {
                replacementItemViewModel.IsSelected = paymentItemViewModel.Id == replacementItemViewModel.Id;
                isSelected = isSelected || replacementItemViewModel.IsSelected;
            }

            if (!isSelected)
            {
                foreach (var replacementItemViewModel in ReplacementItemViewModels)
                {
                    replacementItemViewModel.IsSelected = replacementItemViewModel.IsDefault;
                }
            }
        }
    }
}
