/*
 * Compact store card view model built from one FullStoreListModel. Most display properties read
 * straight through to that store, and the button captions are constants. BuildRoute and
 * OpenStoreDetails push values into private subjects. The view subscribes to the public debounced
 * observables to open a route or go to the full store details. DistanceText is the only value
 * worked out in advance, once in the constructor.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Profile.Stores.Models;
using CSharpFunctionalExtensions;
using Xamarin.Essentials;
using Location = Xamarin.Essentials.Location;

namespace Lanmerio.Common.Profile.Stores
{
    public partial class StoreDetailsMiniViewModel : ScreenViewModel
    {
        public class Parameter
        {
            public Parameter(FullStoreListModel fullStoreListModel)
            {
                FullStoreListModel = fullStoreListModel;
            }

            public FullStoreListModel FullStoreListModel { get; }
        }

        private readonly FullStoreListModel _store;

        public string MoreButtonText => "Подробнее о магазине";
        public string ExternalAppChooseText => "Открыть с помощью приложения";
        public string BuildRouteText => "Построить\nмаршрут";
        public string CloseButtonText => "Свернуть";

        public int Id => _store.Id;
        public string NameText => _store.Name;
        public string AddressText => _store.Address;
        public string ScheduleText => _store.Schedule;
        public string DistanceText { get; }
        public double Latitude => _store.Latitude;
        public double Longitude => _store.Longitude;
        /// <summary>
        /// False for both a null and an empty schedule.
        /// </summary>
        public bool IsScheduleExist => !string.IsNullOrEmpty(ScheduleText);
        public bool IsDistanceExist => !string.IsNullOrEmpty(DistanceText);

        private readonly Subject<Location> _buildRouteCommand = new Subject<Location>();
        /// <summary>
        /// Each read of this property calls Debounce on the subject again. A plain Subject keeps no
        /// values, so anything pushed before a subscription exists is lost.
        /// </summary>
        public IObservable<Location> BuildRouteCommand =>
            _buildRouteCommand.Debounce(300);

        private readonly Subject<StoreDetailsViewModel.Parameter> _openStoreDetails = new Subject<StoreDetailsViewModel.Parameter>();
        public IObservable<StoreDetailsViewModel.Parameter> OnNavigateStoreDetails =>
            _openStoreDetails.Debounce(300);

        public StoreDetailsMiniViewModel(StoreDetailsMiniViewModel.Parameter parameter)
        {
            _store = parameter.FullStoreListModel;
            // DistanceText has no setter, so this single call during construction fixes its value
            // for the object's lifetime.
            DistanceText = GetDistanceText();
        }

        public void OpenStoreDetails() => _openStoreDetails.OnNext(new StoreDetailsViewModel.Parameter(Id));

        public void BuildRoute()
        {
            _buildRouteCommand.OnNext(new Location(_store.Latitude, _store.Longitude));
        }
    }
}
