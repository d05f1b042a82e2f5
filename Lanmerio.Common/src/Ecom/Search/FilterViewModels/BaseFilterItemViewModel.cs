using System;
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.Search.Infrastructure;
using Lanmerio.Common.Ecom.Search.Models;

namespace Lanmerio.Common.Ecom.Search.FilterViewModels
{
    /// <summary>
    /// Base for one search filter entry. The selection is exchanged as (key, value) pairs, the same
    /// shape the search request carries, and every change by the user is reported to the
    /// repository.
    /// </summary>
    public abstract class BaseFilterItemViewModel : ElementViewModel
    {
        protected readonly SearchProductsRepository _repository;
        private SearchFilter _filter;

        protected BaseFilterItemViewModel(SearchProductsRepository repository, SearchFilter filter)
        {
            _repository = repository;
            _filter = filter;
        }

        public SearchFilter Filter
        {
            get => _filter;
            private set
            {
                if (Equals(_filter, value)) return;
                _filter = value;

                RaisePropertyChanged(nameof(Code));
                RaisePropertyChanged(nameof(Disabled));
                RaisePropertyChanged(nameof(Filter));
            }
        }

        public string Code => Filter.Code;

        /// <summary>
        /// A null Disabled counts as enabled.
        /// </summary>
        public bool Disabled => Filter.Disabled ?? false;

        public abstract Tuple<string, object> GetSelectedFilter();

        /// <summary>
        /// Takes over a selection without reporting a change.
        /// </summary>
        public abstract void SetSelectedFilter(Tuple<string, object> selectedValues);

        public abstract BaseFilterItemViewModel Copy();

        public virtual void SetFilter(SearchFilter filter)
        {
            Filter = filter;
        }

        public void RaiseFilterChanged()
        {
            _repository.OnFilterChanged(this);
        }
    }
}
