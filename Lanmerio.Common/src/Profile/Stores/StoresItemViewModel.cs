/*
 * Wraps one store list model for display: it exposes the store's fields as text and coordinates,
 * and when BuildRoute is called it emits the store's location on BuildRouteCommand.
 */
using System;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Profile.Stores.Models;
using Xamarin.Essentials;

namespace Lanmerio.Common.Profile.Stores
{
    public partial class StoresItemViewModel : BaseItemViewModel
    {
        private readonly Subject<Location> _buildRouteCommand = new Subject<Location>();
        
        private readonly FullStoreListModel _store;

        private string _distanceText;

        public StoresItemViewModel(FullStoreListModel store)
        {
            _store = store;
            // The distance text is set once here, when the item is built.
            DistanceText = GetDistanceText();
        }

        public FullStoreListModel FullStoreListModel => _store;

        public string BuildRouteText => "Построить\nмаршрут";
        public string ExternalAppChooseText => "Открыть с помощью приложения";

        public int Id => _store.Id;
        public string NameText => _store.Name;
        public string AddressText => _store.Address;
        public string ScheduleText => _store.Schedule;
        public double Latitude => _store.Latitude;
        public double Longitude => _store.Longitude;
        public string DistanceText {
            get => _distanceText;
            private set
            {
                if (string.Equals(_distanceText, value))
                {
                    return;
                }

                _distanceText = value;
                // IsDistanceExist is derived from DistanceText, so it is notified along with it; a
                // null or empty text makes it false.
                RaisePropertyChanged(nameof(IsDistanceExist));
                RaisePropertyChanged(nameof(DistanceText));
            }
        }
        public bool IsScheduleExist => !string.IsNullOrEmpty(ScheduleText);
        
        public IObservable<Location> BuildRouteCommand { get => _buildRouteCommand.Debounce(); }
        public bool IsDistanceExist => !string.IsNullOrEmpty(DistanceText);

        public void BuildRoute()
        {
            // The coordinates are read from the wrapped model at call time and sent as a new
            // Location to the subscribers of BuildRouteCommand.
            _buildRouteCommand.OnNext(new Location(_store.Latitude, _store.Longitude));
        }
    }
}
