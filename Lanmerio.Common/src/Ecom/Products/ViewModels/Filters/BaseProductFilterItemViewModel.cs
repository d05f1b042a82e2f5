/*
 * Abstract base for one entry in a product filter list. It holds the filter model and an observer.
 * It reports selection changes to that observer and exposes the observer's open commands for
 * binding. Derived classes define how a selection is read, written, reset, restored and copied.
 * Usage objects carry the filter code, plus any state a derived class chooses to add.
 */
using Lanmerio.Common.Ecom.ProducModels.Filters;
using Lanmerio.Common.Common.Binding;
using System;
using System.Collections.Generic;
using Lanmerio.Common.Base;

namespace Lanmerio.Common.Ecom.Products.ViewModels.Filters
{
    public abstract class BaseProductFilterItemViewModel : ElementViewModel
    {
        /// <summary>
        /// Receives change notifications through RaiseFilterChanged and supplies the open commands;
        /// derived copies are built with the same instance.
        /// </summary>
        protected readonly IProductFilterObserver _observer;

        public BaseProductFilterItemViewModel(IProductFilterObserver observer, ProductFilter filter)
        {
            _observer = observer;
            Filter = filter;
        }

        private ProductFilter _filter;

        public ProductFilter Filter
        {
            get => _filter;
            // Skips when Equals reports no change; otherwise it also raises Code and Disabled,
            // because both are computed from Filter.
            private set
            {
                if (Equals(_filter, value)) return;
                _filter = value;

                RaisePropertyChanged(nameof(Code));
                RaisePropertyChanged(nameof(Disabled));
                RaisePropertyChanged(nameof(Filter));
            }
        }

        /// <summary>
        /// Read from the observer on every get, so all items expose whatever command instances the
        /// observer holds at that moment.
        /// </summary>
        public UICommand<ProductMultiCheckFilterItemViewModel> OpenMultiCheckCommand => _observer.OpenMultiCheckCommand;
        public UICommand<ProductRadioFilterItemViewModel> OpenRadioCheckCommand => _observer.OpenRadioCheckCommand;
        public string Code => Filter.Code;
        /// <summary>
        /// A null Disabled on the model is treated as enabled.
        /// </summary>
        public bool Disabled => Filter.Disabled ?? false;

        public abstract Tuple<string, string> GetSelectedFilterText();
        public abstract Tuple<string, object> GetSelectedFilter();
        public abstract void SetSelectedFilter(Tuple<string, object> selectedValues);
        public abstract void ResetFilter(bool raiseFilterChanged = false);
        public abstract BaseProductFilterItemViewModel Copy();
        public abstract void Restore(KeyValuePair<string, object> selectedFilter);

        /// <summary>
        /// Goes through the private setter so the change checks and notifications in Filter still
        /// run.
        /// </summary>
        public virtual void SetFilter(ProductFilter filter)
        {
            Filter = filter;
        }

        public void RaiseFilterChanged()
        {
            // Passes this item so the observer can tell which filter changed.
            _observer.OnFilterChanged(this);
        }

        /// <summary>
        /// By default the usage carries only the filter code, and SetUsage ignores what it is
        /// given; derived classes override both to carry more state.
        /// </summary>
        public virtual Usage GetUsage() => new NoUsage(Filter.Code);
        public virtual void SetUsage(Usage usage) { }

        public abstract class Usage
        {
            protected Usage(string filterCode)
            {
                FilterCode = filterCode;
            }

            public string FilterCode { get; }
        }
        private sealed class NoUsage : Usage
        {
            public NoUsage(string filterCode) : base(filterCode)
            {
            }
        }
    }
}
