/*
 * Wraps one replacement option from a ReplacementDto for selection in a list.
 */
using System.ComponentModel;
using PropertyChanged;
using Lanmerio.Common.Ecom.Replacements;

namespace Lanmerio.Common.Ecom.Cart.ViewModels.Replacements
{
    [AddINotifyPropertyChangedInterface]
    public class ReplacementItemViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;


        public ReplacementItemViewModel(ReplacementDto dto)
        {
            Name = dto.Name;
            Id = dto.Id;
            // Each option starts selected exactly when it is the default, so the list's initial
            // choice is the default one.
            IsSelected = IsDefault = dto.IsDefault;
        }

        public bool IsSelected { get; set; }

        public string Name { get; }

        public int Id { get; }

        public bool IsDefault { get; }
    }
}
