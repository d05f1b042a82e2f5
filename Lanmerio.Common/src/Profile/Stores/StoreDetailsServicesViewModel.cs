/*
 * Popup view model that lists a store's services. The constructor builds the title from the store
 * format and maps each FullStoreServiceModel to an item view model through the injected factory,
 * passing it the base class's CloseDisposable collection. Both properties have private setters
 * that raise change notification only when the value really changes. With a null store the
 * defaults stay: the plain title and an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Profile.Stores.Models;

namespace Lanmerio.Common.Profile.Stores
{
    /// <summary>
    /// Модель для popup window со списком услуг в гипере
    /// </summary>
    public class StoreDetailsServicesViewModel : ScreenViewModel
    {
        public class Parameter
        {
            /// <param name="store">Данные магазина</param>
            /// <inheritdoc cref="FullStoreModel"/>
            public Parameter(FullStoreModel store)
            {
                Store = store;
            }

            /// <inheritdoc cref="FullStoreModel"/>
            public FullStoreModel Store { get; }
        }
        
        private readonly Parameter _parameter;
        private readonly Func<FullStoreServiceModel, ICollection<IDisposable>, StoreDetailsServicesItemViewModel> _viewModelFactory;

        private string _titleText = "Услуги";
        
        private IReadOnlyList<StoreDetailsServicesItemViewModel> _services = new List<StoreDetailsServicesItemViewModel>();

        public StoreDetailsServicesViewModel(Parameter parameter, Func<FullStoreServiceModel, ICollection<IDisposable>, StoreDetailsServicesItemViewModel> viewModelFactory)
        {
            _parameter = parameter;
            _viewModelFactory = viewModelFactory;
            
            var store = _parameter.Store;
            if (store is null)
            {
                return;
            }

            // The format is lower-cased with the current culture and a letter is appended for the
            // case ending, so StoreFormat "Гипермаркет" gives "Услуги в гипермаркете"; a null or
            // empty format keeps the default title.
            TitleText = string.IsNullOrEmpty(store.StoreFormat) ? "Услуги" : $"Услуги в {store.StoreFormat.ToLower()}е";
            Services 
                = store.Services
                    .Select(c => _viewModelFactory(c, CloseDisposable))
                    .ToList();
        }

        /// <summary>
        /// Название для popup window
        /// </summary>
        public string TitleText
        {
            get => _titleText;
            private set
            {
                // Ordinal comparison, so assigning the same text raises no notification.
                if (string.Equals(_titleText, value))
                {
                    return;
                }
                
                _titleText = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Кнопка закрытия popup window
        /// </summary>
        public string CloseButtonText => "Закрыть";
        
        /// <summary>
        /// Коллекция услуг
        /// </summary>
        public IReadOnlyList<StoreDetailsServicesItemViewModel> Services
        {
            get => _services;
            private set
            {
                // Equals on lists compares references, so any new list raises notification even
                // when its items are identical.
                if (Equals(Services, value))
                {
                    return;
                }

                _services = value;
                RaisePropertyChanged();
            }
        }
    }
}
