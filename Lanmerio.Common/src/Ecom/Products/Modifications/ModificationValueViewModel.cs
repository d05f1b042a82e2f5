/*
 * Wraps one product modification value for display and builds its preview and gallery image links
 * once, through the link provider, at construction. Selection lives in a private flag, and a
 * property change is raised only when that flag really changes. Tap marks the value selected and
 * then pushes this instance onto a subject that subscribers see through OnSelect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.ProducModels;

namespace Lanmerio.Common.Ecom.Products.Modifications
{
    /// <summary>
    /// One selectable value of a modification. Tap selects it and reports it through OnSelect.
    /// </summary>
    public class ModificationValueViewModel : BaseItemViewModel
    {
        /// <summary>
        /// One item is pushed per Tap, even when the value is already selected and Selected raises
        /// no change.
        /// </summary>
        private readonly Subject<ModificationValueViewModel> _onSelect = new Subject<ModificationValueViewModel>();
        private bool _selected;

        public ModificationValueViewModel(
            ProductModificationValue value,
            bool selected,
            ICollection<IDisposable> disposables,
            IEcomImageLinkProvider ecomImageLinkProvider)
        {
            Value = value;
            _selected = selected;
            Preview = ecomImageLinkProvider.BuildLink(value.PreviewImageId);
            // ToList builds the links once here instead of on every enumeration.
            ImageUrls = value.ImageIds.Select(id => ecomImageLinkProvider.BuildLink(id)).ToList();
            // The view model adds itself to the owner's disposables when a collection is given; a
            // null collection skips this.
            disposables?.Add(this);
        }

        public ProductModificationValue Value { get; }

        public string Key => Value.Key;

        public string Text => Value.Description;

        public string Preview { get; }

        public IEnumerable<string> ImageUrls { get; }

        public bool Selected
        {
            get => _selected;
            set
            {
                if (_selected == value) return;
                _selected = value;
                RaisePropertyChanged(nameof(Selected));
            }
        }

        public IObservable<ModificationValueViewModel> OnSelect => _onSelect;

        public void Tap()
        {
            // Selected is set before notifying, so subscribers already see this value marked
            // selected.
            Selected = true;
            _onSelect.OnNext(this);
        }
    }
}
