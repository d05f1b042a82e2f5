/*
 * Drives an on-screen element that shows the user's current way of receiving an order, with the
 * address or store it applies to, and lets the user switch methods. LoadReceiveMethods fills
 * ReceiveMethods from the store service, picks the selected item, and sets AddressText and State.
 * UpdateReceivingMethod rebuilds the same fields from the shared ecom context and then queues a
 * server reload. The constructor wires the commands and Start subscribes to context changes, so
 * context updates reach this element only after Start has run. Tapping a method either saves a
 * switch between two delivery methods directly or asks the view to open address selection.
 */
namespace Lanmerio.Common.Ecom.Address
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive;
    using System.Reactive.Linq;
    using System.Threading.Tasks;
    using Lanmerio.Common.Base;
    using Lanmerio.Common.Base.Errors.Domain;
    using Lanmerio.Common.Common.Binding;
    using Lanmerio.Common.Ecom.Address.DTO;
    using Lanmerio.Common.Ecom.AddressStoreSelection;
    using Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels;
    using Lanmerio.Common.Ecom.Cart;
    using Lanmerio.Common.Extensions;
    using CSharpFunctionalExtensions;
    using EBind;
    using static Lanmerio.Common.Ecom.AddressStoreSelection.ViewModels.AddressViewModel;

    /// <summary>
    /// The concrete type of the parent screen sets NavigatedFrom. That value changes the
    /// empty-state text, the favorites icon and the filter sent to the store service.
    /// </summary>
    public class ReceiveMethodSelectElementViewModel : ElementViewModel
    {
        private readonly IEcomContext _ecomContext;
        private readonly IStoreService _storeService;
        private readonly Cart _cart;
        /// <summary>
        /// Starts as Empty, so the element shows its empty state until a load finds a selected
        /// method with non-empty address text.
        /// </summary>
        private VisualState state = VisualState.Empty;
        private GlobalVisualState globalState;
        private string addressText = string.Empty;
        private ReceiveMethodSelectElementItemViewModel selectedReceiveMethod;

        public ReceiveMethodSelectElementViewModel(
            ScreenViewModel parentViewModel,
            IEcomContext ecomContext,
            IStoreService storeService,
            Cart cart) : base(parentViewModel)
        {
            _ecomContext = ecomContext;
            _storeService = storeService;
            _cart = cart;

            // Chosen once, from the parent's runtime type. Any other parent gives Unknown, which
            // behaves like Catalog: the non-Home empty text, no favorites icon and no filter in
            // LoadReceiveMethods.
            NavigatedFrom =
                ParentViewModel is global::Lanmerio.Common.Home.HomeViewModel ? NavigatedFrom.Home :
                ParentViewModel is global::Lanmerio.Common.Ecom.Cart.ViewModels.CartScreenViewModel ? NavigatedFrom.Cart :
                ParentViewModel is global::Lanmerio.Common.Ecom.Products.ViewModels.CatalogViewModel ? NavigatedFrom.Catalog :
                NavigatedFrom.Unknown;
            // Taps on an item go through Debounce(2000) before OnMethodSelected handles them.
            // Every subscription here is added to Disposables, so it ends when the element is
            // disposed.
            this.SelectReceiveMethodCommand
                .Debounce(2000)
                .PerformDebouncingTask(OnMethodSelected)
                .Subscribe()
                .AddTo(this.Disposables);

            // Unlike a tapped item, the default open uses whatever method the context currently
            // holds.
            this.OpenAddressSelectionDefaultCommand
                .PerformDebouncingTask(_ =>
                {
                    OpenAddressSelectionCommand.Trigger(new Parameter(_ecomContext.ReceivingMethod, NavigatedFrom));
                    return Task.CompletedTask;
                })
                .Subscribe()
                .AddTo(this.Disposables);
            this.LoadReceiveMethodsCommand
                .PerformDebouncingTask(_ => LoadReceiveMethods())
                .Subscribe()
                .AddTo(this.Disposables);

            // Sample emits at most once per second, taking the latest trigger. Bursts from
            // ReceivingMethod, ActiveStore and AfterAddressSet therefore collapse into one
            // UpdateReceivingMethod run, which can arrive up to a second late.
            this.UpdateReceiveMethodsCommand
                .Sample(TimeSpan.FromSeconds(1))
                .PerformDebouncingTask(_ => UpdateReceivingMethod())
                .Subscribe()
                .AddTo(this.Disposables);
        }

        private NavigatedFrom NavigatedFrom { get; }

        /// <summary>
        /// Static, so all instances share it. Every exit of LoadReceiveMethods triggers it, whether
        /// the result is empty or not, so listeners can react after each load.
        /// </summary>
        public static UICommand ReceiveMethodsSelectUpdated { get; } = new UICommand();

        public VisualState State
        {
            get => this.state;
            private set
            {
                if (this.state == value)
                {
                    return;
                }

                this.state = value;
                // IsReceiveMethodSelected is computed from State, so its change is raised here
                // too. Equal values return early and raise nothing.
                this.RaisePropertyChanged(nameof(this.IsReceiveMethodSelected));
                this.RaisePropertyChanged(nameof(this.State));
            }
        }

        public GlobalVisualState GlobalState
        {
            get => this.globalState;
            private set
            {
                if (this.globalState == value)
                {
                    return;
                }

                this.globalState = value;
                this.RaisePropertyChanged(nameof(this.GlobalState));
            }
        }

        public string EmptyText => this.NavigatedFrom == NavigatedFrom.Home
            ? "Чтобы смотреть актуальные цены,\nукажите адрес доставки или магазин самовывоза"
            : "Чтобы смотреть актуальные цены,\nукажите адрес и способ доставки";
        public string EmptyButtonText = "Выбрать адрес";

        public string AddressText
        {
            get => this.addressText;
            private set
            {
                // Ordinal comparison: a change in case alone still counts as a new value.
                if (string.Equals(this.addressText, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.addressText = value;
                this.RaisePropertyChanged(nameof(this.AddressText));
            }
        }

        public bool FavoritesIconVisible => this.NavigatedFrom == NavigatedFrom.Home;

        public ObservableRangeCollection<ReceiveMethodSelectElementItemViewModel> ReceiveMethods { get; } = new ObservableRangeCollection<ReceiveMethodSelectElementItemViewModel>();

        public bool IsReceiveMethodSelected => this.State == VisualState.Default;

        public ReceiveMethodSelectElementItemViewModel SelectedReceiveMethod
        {
            get => this.selectedReceiveMethod;
            private set
            {
                // The item class does not override Equals, so this compares references. Each load
                // creates new items, so reselecting the same method after a reload still raises a
                // change.
                if (Equals(this.selectedReceiveMethod, value))
                {
                    return;
                }

                this.selectedReceiveMethod = value;
                this.RaisePropertyChanged(nameof(this.SelectedReceiveMethod));
            }
        }

        public UICommand OpenAddressSelectionDefaultCommand { get; } = new UICommand();

        public UICommand<Parameter> OpenAddressSelectionCommand { get; } = new UICommand<Parameter>();

        public UICommand<ReceiveMethodSelectElementItemViewModel> SelectReceiveMethodCommand { get; } =
            new UICommand<ReceiveMethodSelectElementItemViewModel>();

        public UICommand OpenFavoritesCommand { get; } = new UICommand();

        public UICommand LoadReceiveMethodsCommand { get; } = new UICommand();

        public UICommand UpdateReceiveMethodsCommand { get; } = new UICommand();

        public UICommand<ReceiveMethodSelectElementItemViewModel> ShowReceiveMethodCommand { get; } =
            new UICommand<ReceiveMethodSelectElementItemViewModel>();

        public UICommand ShowLastReceiveMethodCommand { get; } = new UICommand();

        /// <summary>
        /// Loading finishes before the context subscriptions are made, so context changes during
        /// the first load do not queue updates.
        /// </summary>
        public override async Task Start()
        {
            await base.Start();
            await this.LoadReceiveMethods();

            this._ecomContext.OnPropertyChanges(_ => _ecomContext.ReceivingMethod)
              .Subscribe(a => this.UpdateReceiveMethodsCommand.Trigger())
              .AddTo(this.Disposables);
            this._ecomContext.OnPropertyChanges(_ => _ecomContext.ActiveStore)
             .Subscribe(a => this.UpdateReceiveMethodsCommand.Trigger())
             .AddTo(this.Disposables);
            // The second lambda removes the handler from AfterAddressSet. Putting the wrapper in
            // Disposables ties that removal to the element's lifetime.
            this._ecomContext.AfterAddressSet += new DisposableDelegate<Func<Task>>(
                () =>
                {
                    this.UpdateReceiveMethodsCommand.Trigger();
                    return Task.CompletedTask;
                },
                d => this._ecomContext.AfterAddressSet -= d)
            .AddTo(this.Disposables);
        }

        public override async Task OnResumed()
        {
            await base.OnResumed();
            // Goes through the command rather than calling LoadReceiveMethods directly, so the
            // command's task handling applies.
            this.LoadReceiveMethodsCommand.Trigger();
        }

        public async Task LoadReceiveMethods()
        {
            // Only a cart parent sends a one-item list holding "confines". Every other parent
            // passes null.
            var dto = await this._storeService.ReceiveMethods(NavigatedFrom == NavigatedFrom.Cart ? new List<string>() { "confines" } : null);

            // On failure, or when the server reports no method set, only State changes. The list
            // and AddressText keep their previous values.
            if (dto.IsFailure || !dto.Value.Data.IsReceiveMethodSet)
            {
                this.State = VisualState.Empty;
                ReceiveMethodsSelectUpdated.Trigger();

                return;
            }

            // The server's flag decides the selection. If no item is flagged, the element goes
            // Empty.
            var selectedRM = dto.Value.Data.ReceiveMethods.FirstOrDefault(rm => rm.IsSelectedMethod);

            if (selectedRM == null)
            {
                this.State = VisualState.Empty;
                ReceiveMethodsSelectUpdated.Trigger();
                return;
            }

            if (selectedRM.ReceiveMethod.IsDelivery())
            {
                // Prefers the server's delivery address, then the context's address line, then an
                // empty string. An empty string later forces the Empty state.
                AddressText = selectedRM.DeliveryInfo?.Address ?? this._ecomContext.DeliveryAddress?.AddressLine ?? string.Empty;
            }
            else
            {
                // Only the two pickup methods produce text here. Any other non-delivery method
                // gets an empty string and falls to Empty below.
                AddressText = StoreNameToAddressText(selectedRM.ReceiveMethod, dto.Value.Data.Store.Name);
            }

            // OrderBy is stable, so express delivery moves to the front and the rest keep the
            // server's order. For example, [Delivery, Pickup, ExpressDelivery] becomes
            // [ExpressDelivery, Delivery, Pickup].
            var result = dto.Value.Data.ReceiveMethods
                .Select(rm =>
                    new ReceiveMethodSelectElementItemViewModel(
                        ReceiveMethodToTitle(rm.ReceiveMethod),
                        ReceiveMethodToDescription(rm),
                        rm.ReceiveMethod))
                .OrderBy(n => n.ReceiveMethod == ReceivingMethod.ExpressDelivery ? 0 : 1);
            
            this.ReceiveMethods.ReplaceRange(result);
            
            // Matched by method against the freshly built items, not against the DTO object.
            this.SelectedReceiveMethod = ReceiveMethods.FirstOrDefault(rm => rm.ReceiveMethod == selectedRM.ReceiveMethod);

            if (string.IsNullOrEmpty(AddressText) || SelectedReceiveMethod == null)
            {
                this.State = VisualState.Empty;
                ReceiveMethodsSelectUpdated.Trigger();
                return;
            }

            this.State = VisualState.Default;

            // Only the success path shows the selected item, after State has become Default.
            this.ShowReceiveMethodCommand.Trigger(SelectedReceiveMethod);
            ReceiveMethodsSelectUpdated.Trigger();
        }

        private async Task UpdateReceivingMethod()
        {
            // With no method in the context, the element goes Empty and relies on the server
            // reload to restore it.
            if (this._ecomContext.ReceivingMethod == ReceivingMethod.Undefined)
            {
                this.State = VisualState.Empty;
                LoadReceiveMethodsCommand.Trigger();
                return;
            }

            if (this._ecomContext.ReceivingMethod.IsDelivery())
            {
                AddressText = this._ecomContext.DeliveryAddress?.AddressLine ?? string.Empty;
            }
            else
            {
                AddressText = StoreNameToAddressText(this._ecomContext.ReceivingMethod, this._ecomContext.ActiveStore.Name);
            }

            // Looks the method up in the current list, which may be stale until the reload queued
            // below completes.
            this.SelectedReceiveMethod = ReceiveMethods.FirstOrDefault(rm => rm.ReceiveMethod == _ecomContext.ReceivingMethod);

            // Same rule as in LoadReceiveMethods: Default requires both a matching item and
            // non-empty address text.
            this.State = this.SelectedReceiveMethod == null || string.IsNullOrEmpty(AddressText) ? VisualState.Empty : VisualState.Default;
            // Always queued, so titles, descriptions and the server's selection refresh after
            // every local update.
            this.LoadReceiveMethodsCommand.Trigger();
        }

        private async Task OnMethodSelected(ReceiveMethodSelectElementItemViewModel newSelectedMethodItemViewModel)
        {
            // Доставка - доставка без переоткрытия адресных окон при условии сохранения адресного окна
            if (this._ecomContext.ReceivingMethod.IsDelivery() &&
                newSelectedMethodItemViewModel.ReceiveMethod.IsDelivery() &&
                this._ecomContext.ReceivingMethod != newSelectedMethodItemViewModel.ReceiveMethod)
            {
                // Stays InProgress for the whole save and returns to Default afterwards, whether
                // or not the save succeeded.
                this.GlobalState = GlobalVisualState.InProgress;

                if ((await this._ecomContext.SaveOnServer(this._ecomContext.ActiveStore, newSelectedMethodItemViewModel.ReceiveMethod)).IsSuccess)
                {
                    // Setting ReceivingMethod also fires the property subscription made in Start.
                    // The direct call below updates the element without waiting for the sampled
                    // command.
                    _ecomContext.ReceivingMethod = newSelectedMethodItemViewModel.ReceiveMethod;
                    _ecomContext.UpdateDeliveryAddressWithNotify(this._ecomContext.DeliveryAddress);
                    // Adult products are removed from the cart whenever the switch between
                    // delivery methods succeeds.
                    await _cart.ClearAllAdultProducts();
                    await this.UpdateReceivingMethod();
                }

                this.GlobalState = GlobalVisualState.Default;
            }
            else
            {
                // Covers every other case: a pickup method is involved, or the tapped delivery
                // method is the one already active. The view then opens address selection for the
                // tapped method.
                OpenAddressSelectionCommand.Trigger(new Parameter(newSelectedMethodItemViewModel.ReceiveMethod, NavigatedFrom));
            }
        }

        /// <summary>
        /// Unknown methods fall back to the same title as Delivery.
        /// </summary>
        private string ReceiveMethodToTitle(ReceivingMethod receiveMethod)
        {
            switch (receiveMethod)
            {
                case ReceivingMethod.ExpressDelivery:
                    return "Экспресс";
                case ReceivingMethod.Delivery:
                    return "Доставка";
                case ReceivingMethod.Pickup:
                    return "Самовывоз";
                case ReceivingMethod.CarPickup:
                    return "Авто";
                default:
                    return "Доставка";
            }
        }

        private string ReceiveMethodToDescription(ReceiveMethodsResponseReceiveMethodDTO dto)
        {
            switch (dto.ReceiveMethod)
            {
                case ReceivingMethod.ExpressDelivery:
                    // Text appears only when ExpressTime is present. For example, ExpressTime 30
                    // gives "за 30 мин".
                    return dto.DeliveryInfo?.ExpressTime == null ? string.Empty : $"за {dto.DeliveryInfo.ExpressTime} мин";
                case ReceivingMethod.Delivery:
                    return dto.DeliveryInfo?.Time ?? "";
                case ReceivingMethod.Pickup:
                    // When the server sends no time, the two pickup methods fall back to fixed
                    // labels, while plain delivery falls back to an empty string.
                    return dto.DeliveryInfo?.Time ?? "бесплатно";
                case ReceivingMethod.CarPickup:
                    return dto.DeliveryInfo?.Time ?? "с парковки";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Any method other than the two pickups returns an empty string. Both load and update then
        /// treat that as the Empty state.
        /// </summary>
        private string StoreNameToAddressText(ReceivingMethod receivingMethod, string storeName)
        {
            switch (receivingMethod)
            {
                case ReceivingMethod.Pickup:
                    return "Самовывоз: МАРКЕТ " + storeName;
                case ReceivingMethod.CarPickup:
                    return "МАРКЕТ Авто: " + storeName;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// InProgress marks a save of a delivery-method switch that is still running in
        /// OnMethodSelected.
        /// </summary>
        public enum GlobalVisualState
        {
            Default,
            InProgress
        }

        /// <summary>
        /// Default means a selected item exists and its address text is non-empty. Empty covers
        /// every other outcome.
        /// </summary>
        public enum VisualState
        {
            Default,
            Empty
        }

        /// <summary>
        /// An immutable row in ReceiveMethods. IconVisible is true only for express delivery.
        /// </summary>
        public class ReceiveMethodSelectElementItemViewModel
        {
            public ReceiveMethodSelectElementItemViewModel(string title, string description, ReceivingMethod receiveMethod)
            {
                this.Title = title;
                this.Description = description;
                this.ReceiveMethod = receiveMethod;
                this.IconVisible = receiveMethod == ReceivingMethod.ExpressDelivery;
            }

            public string Title { get; }

            public string Description { get; }

            public ReceivingMethod ReceiveMethod { get; }

            public bool IconVisible { get; }
        }
    }
}
