/*
 * Runs address suggestions while the user types: changes to Query are throttled and passed to
 * Suggest, which updates Suggestions and the visual state. Start must be called for suggestions to
 * run, and the subscription is tied to CloseDisposable. Picking a suggestion publishes it on the
 * subject and closes the screen.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Addresses;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels
{
    /// <summary>
    /// Address input with suggestions limited to the region's FIAS ids. The chosen address goes
    /// out through AddressSelectedCommand (the address screen then calls
    /// OnAddressSuggestionSelected with it).
    /// </summary>
    public class AddressSuggestionViewModel : ScreenViewModel
    {
        private const int MinQueryLength = 3;

        private readonly Parameter _parameter;
        private readonly SuggestAddressesUseCase _suggestAddressesUseCase;
        private readonly Subject<DeliveryAddress> _addressSelectedSubject = new Subject<DeliveryAddress>();
        private string _query;
        private VisualState _state;

        public AddressSuggestionViewModel(Parameter parameter, SuggestAddressesUseCase suggestAddressesUseCase)
        {
            _parameter = parameter;
            _suggestAddressesUseCase = suggestAddressesUseCase;
            // A prefilled address becomes the starting query, so suggestions for it appear once
            // Start runs.
            _query = parameter.Address ?? string.Empty;
        }

        public ObservableRangeCollection<DeliveryAddress> Suggestions { get; } = new ObservableRangeCollection<DeliveryAddress>();

        public string Title => "Адрес доставки";

        public string Placeholder => "Улица, дом";

        public string Query
        {
            get => _query;
            set => SetProperty(ref _query, value);
        }

        public VisualState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public IObservable<DeliveryAddress> AddressSelectedCommand => _addressSelectedSubject;

        public UICommand CloseCommand { get; } = new UICommand();

        public override async Task Start()
        {
            await base.Start();
            // StartWith emits the current query at once; Throttle then waits until 300 ms pass
            // with no further change before the value moves on.
            this.OnPropertyChanges(x => x.Query)
                .StartWith(Query)
                .Throttle(TimeSpan.FromMilliseconds(300))
                .PerformSamplingTask(Suggest)
                .Subscribe()
                .AddTo(CloseDisposable);
        }

        public void OnSuggestionSelected(DeliveryAddress address)
        {
            // Subscribers receive the address before the close command fires.
            _addressSelectedSubject.OnNext(address);
            CloseCommand.Trigger();
        }

        public void Close() => CloseCommand.Trigger();

        private async Task Suggest(string query)
        {
            // A query shorter than three characters after trimming, such as "ab ", clears the list
            // without sending a request.
            if (string.IsNullOrWhiteSpace(query) || query.Trim().Length < MinQueryLength)
            {
                Suggestions.Clear();
                State = VisualState.Default;
                return;
            }

            State = VisualState.InProgress;
            // The untrimmed query goes to the use case together with the region's FIAS ids.
            var result = await _suggestAddressesUseCase.Execute(query, _parameter.RegionFiasIds);
            if (result.IsFailure)
            {
                // On failure the previous suggestions stay on screen under the Error state.
                State = VisualState.Error;
                return;
            }

            Suggestions.ReplaceRange(result.Value);
            // A successful empty result shows the Empty state instead of Default.
            State = result.Value.Count == 0 ? VisualState.Empty : VisualState.Default;
        }

        public class Parameter
        {
            public Parameter(string address, List<string> regionFiasIds)
            {
                Address = address;
                RegionFiasIds = regionFiasIds;
            }

            public string Address { get; }

            public List<string> RegionFiasIds { get; }
        }
    }
}
