/*
 * Backs the profile screen: it exposes labels, visibility flags and navigation streams for the
 * view to bind to, and turns the view's click handlers into emissions on private subjects or
 * UICommand triggers. The constructor watches the user context's Profile to rebuild the customer
 * number and re-notify the name and authorization bindings. Start loads the cashback balance, the
 * gift-card flag and the info-page slugs, then attaches a support-chat unread-count handler.
 * OnResumed refreshes the unread count and the car and social-status visibility, and resets the
 * version tap counter. The version label is also a hidden control: ten taps open the developer
 * menu and a held press sends logs.
 */
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Cashback.Cache;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.DynamicFeedback;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Ecom.Drive;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.InfoPages.Models;
using Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase;
using Lanmerio.Common.Logs;
using Lanmerio.Common.Navigation;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.Authorization.Managers;
using Lanmerio.Common.SupportChat;
using AsyncAwaitBestPractices;
using CSharpFunctionalExtensions;
using EBind;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Lanmerio.Common.Profile
{
    public sealed class ProfileViewModel : ScreenViewModel
    {
        /// <summary>
        /// Stored as a boolean in Xamarin.Essentials preferences, so it outlives this view model;
        /// changing the key text would make the car onboarding appear again on existing installs.
        /// </summary>
        private const string IS_ONBOARDING_SHOWED_CACHE_KEY = "IS_ONBOARDING_SHOWED_CACHE_KEY ";
        /// <summary>
        /// Base text of both failure snackbars in SendLogs; when the error carries a message it is
        /// appended on a new line.
        /// </summary>
        private const string _errorMessage = "Не удалось отправить логи, повторите попытку";
        /// <summary>
        /// Seconds the version label must be held down, measured by the timer in OnVersionDown,
        /// before a log send is queued.
        /// </summary>
        public const int VersionLongPressDuration = 5;

        private readonly IEcomContext _ecomContext;
        private readonly IUserContext _userContext;
        private readonly IAdminContext _adminContext;
        private readonly IInfoMessageService _infoMessageService;
        private readonly ILogService _logService;
        private readonly IInfoPagesRepository _infoPagesRepository;
        private readonly ICashbackCacheService _cashbackCacheService;
        private readonly ILoginManager _loginManager;
        private readonly INavigationService _navigationService;
        private readonly ICarsRepository _carsRepository;
        private readonly SupportChatMessageManager _supportChatMessageManager;

        /// <summary>
        /// Loading is the same value as InProgress and Content the same as Default, so the State
        /// setter treats each pair as equal and sets no notification when switching between them.
        /// </summary>
        public enum VisualState { Default, InProgress, Loading = InProgress, Content = Default }

        /// <summary>
        /// Each click handler pushes into one of these subjects, and the view observes them through
        /// the matching Command properties below rather than directly.
        /// </summary>
        private readonly Subject<Unit> _navigateToUserData = new Subject<Unit>();
        private readonly Subject<Unit> _navigateToUserOrders = new Subject<Unit>();
        private readonly Subject<Unit> _navigateToUserFavorites = new Subject<Unit>();
        private readonly Subject<Unit> _navigateToUserCars = new Subject<Unit>();
        private readonly Subject<Unit> _navigateToAutoOnboarding = new Subject<Unit>();
        private readonly Subject<bool> _navigateToSocialStatus = new Subject<bool>();
        private readonly Subject<Unit> _navigateToUserAddresses = new Subject<Unit>();
        private readonly Subject<Unit> _navigateToUserCards = new Subject<Unit>();
        private readonly Subject<Unit> _navigateToUserSubscriptions = new Subject<Unit>();
        private readonly Subject<Unit> _navigateToLanmerioPay = new Subject<Unit>();
        private readonly Subject<Unit> _navigateToStores = new Subject<Unit>();
        private readonly Subject<InfoPageIntermediateViewModel.Parameter> _navigateToInfoPages = new Subject<InfoPageIntermediateViewModel.Parameter>();
        private readonly Subject<FAQViewModel.Parameter> _navigateToFAQ = new Subject<FAQViewModel.Parameter>();
        private readonly Subject<Unit> _navigateToTutorials = new Subject<Unit>();
        private readonly Subject<Unit> _navigateToDevMenu = new Subject<Unit>();
        private readonly Subject<Unit> _navigateToSafeEntrance = new Subject<Unit>();
        private readonly Subject<Unit> _sendLogs = new Subject<Unit>();

        /// <summary>
        /// Slugs of the info pages grouped by position, filled by LoadInfoPages and passed to the
        /// intermediate info-page screen when a section is tapped; they start empty, so the
        /// sections stay hidden until a successful load.
        /// </summary>
        private List<string> _paymentAndDeliverySlugs { get; set; } = new List<string>();
        private List<string> _refundAndExchangeSlugs { get; set; } = new List<string>();
        private List<string> _documentsSlugs { get; set; } = new List<string>();
        /// <summary>
        /// Taps on the version label since the last OnResumed or the last developer-menu opening;
        /// OnVersionClick opens the menu when it reaches 10.
        /// </summary>
        private int _versionClickCount { get; set; }
        /// <summary>
        /// Replaced on each OnVersionDown and cancelled by OnVersionUp; it only gates the log send
        /// that the pending timer would make.
        /// </summary>
        private CancellationTokenSource _versionTimerTokenSource { get; set; }
        private Task _versionTimerTask { get; set; }

        private VisualState state;
        public VisualState State
        {
            get => state;
            set
            {
                // The setters in this class return early on an equal value, so bindings get a
                // PropertyChanged only on a real change.
                if (state == value)
                    return;

                state = value;
                RaisePropertyChanged(nameof(State));
            }
        }

        private string errorTitle = "";
        public string ErrorTitle
        {
            get => errorTitle;
            private set
            {
                if (string.Equals(errorTitle, value, StringComparison.Ordinal))
                    return;

                errorTitle = value;
                RaisePropertyChanged(nameof(ErrorTitle));
            }
        }

        private string errorMessage = "";
        public string ErrorMessage
        {
            get => errorMessage;
            private set
            {
                if (string.Equals(errorMessage, value, StringComparison.Ordinal))
                    return;

                errorMessage = value;
                RaisePropertyChanged(nameof(ErrorMessage));
            }
        }

        public string UnauthorizedUserLabelText => "Авторизуйтесь\nили зарегистрируйтесь";
        public string AuthorizeButtonText => "Авторизация";

        /// <summary>
        /// A guest gets the sign-in header instead of the user's.
        /// </summary>
        public bool IsAuthorized => _userContext.Authorized;

        public string UserDataText => "Мои данные";
        public string UserOrdersText => "Мои заказы";
        public string UserFavoritesText => "Избранное";
        public string UserGiftCardsText => "Подарочные карты";
        public string SalesAndNewsText => "Акции и новости";
        public string UserCarsText => "Мои автомобили";
        public string SocialStatusText => "Социальный Статус";
        public string LoyaltyPurchaseHistoryText => "Мои покупки";
        public string UserAddressesText => "Адреса доставки";
        public string UserCardsText => "Мои карты";
        public string LanmerioPayText => "АШАН Pay";
        public string AboutStoresText => "Магазины рядом";
        public string AboutDeliveryText => "Доставка и оплата";
        public string AboutRefundText => "Обмен и возврат товаров";
        public string AboutVacancyText => "Вакансии АШАН";

        public string HelpSectionHeaderText => "Помощь";
        public string HelpFAQText => "Вопросы и ответы";
        public string HelpTutorialsText => "Обучающие инструкции";

        public string FeedbackSectionHeaderText => "Связаться с нами";
        public string FeedbackChatText => "Чат-бот";
        public string FeedbackWriteText => "Обращение";
        public string FeedbackCallText => "Горячая линия";
        public string DocumentsText => "Документы";
        public string SafeEntranceText => "Безопасный вход";

        private bool isPaymentAndDeliveryVisible;
        public bool IsPaymentAndDeliveryVisible
        {
            get => isPaymentAndDeliveryVisible;
            private set
            {
                if (isPaymentAndDeliveryVisible == value)
                    return;

                isPaymentAndDeliveryVisible = value;
                RaisePropertyChanged(nameof(IsPaymentAndDeliveryVisible));
            }
        }

        private bool isCarsViewVisible;
        public bool IsCarsViewVisible
        {
            get => isCarsViewVisible;
            private set
            {
                if (isCarsViewVisible == value)
                    return;

                isCarsViewVisible = value;
                RaisePropertyChanged(nameof(IsCarsViewVisible));
            }
        }

        private bool isSocialStatusViewVisible;
        public bool IsSocialStatusViewVisible
        {
            get => isSocialStatusViewVisible;
            private set
            {
                if (isSocialStatusViewVisible == value)
                    return;

                isSocialStatusViewVisible = value;
                RaisePropertyChanged(nameof(IsSocialStatusViewVisible));
            }
        }

        private bool isRefundAndExchangeVisible;
        public bool IsRefundAndExchangeVisible
        {
            get => isRefundAndExchangeVisible;
            private set
            {
                if (isRefundAndExchangeVisible == value)
                    return;

                isRefundAndExchangeVisible = value;
                RaisePropertyChanged(nameof(IsRefundAndExchangeVisible));
            }
        }

        private bool isDocumentsVisible;
        public bool IsDocumentsVisible
        {
            get => isDocumentsVisible;
            private set
            {
                if (isDocumentsVisible == value)
                    return;

                isDocumentsVisible = value;
                RaisePropertyChanged(nameof(IsDocumentsVisible));
            }
        }

        private bool isGiftCardsVisible;
        public bool IsGiftCardsVisible
        {
            get => isGiftCardsVisible;
            private set
            {
                if (isGiftCardsVisible == value)
                    return;

                isGiftCardsVisible = value;
                RaisePropertyChanged(nameof(IsGiftCardsVisible));
            }
        }

        /// <summary>
        /// Computed on each read with no change notification; a missing AppConfig counts as chat
        /// disabled.
        /// </summary>
        public bool IsChatEnabled => _adminContext.AppConfig?.IsChatEnabled ?? false;

        private bool isLanmerioPayVisible;
        public bool IsLanmerioPayVisible
        {
            get => isLanmerioPayVisible;
            private set
            {
                if (isLanmerioPayVisible == value)
                    return;

                isLanmerioPayVisible = value;
                RaisePropertyChanged(nameof(IsLanmerioPayVisible));
            }
        }

        /// <summary>
        /// Concatenates first and last name around a space, so a null profile yields a single space
        /// rather than an empty string; re-notified from the constructor's profile subscription.
        /// </summary>
        public string UserName => _userContext.Profile?.FirstName + " " + _userContext.Profile?.LastName;

        /// <summary>
        /// Android shows the version string with the build in parentheses, other platforms the
        /// reverse; the value is computed once when the view model is created.
        /// </summary>
        private string appVersion =
            DeviceInfo.Platform == DevicePlatform.Android ?
                $"Версия {AppInfo.VersionString} ({AppInfo.BuildString})" :
                $"Версия {AppInfo.BuildString} ({AppInfo.VersionString})";

        public string AppVersion
        {
            get => appVersion;
            private set
            {
                if (string.Equals(appVersion, value, StringComparison.Ordinal))
                    return;

                appVersion = value;
                RaisePropertyChanged(nameof(AppVersion));
            }
        }

        /// <summary>
        /// Holds the formatted customer-number line, set from the constructor and on every profile
        /// change.
        /// </summary>
        private string userMuid;
        public string UserMuid
        {
            get => userMuid;
            private set
            {
                if (string.Equals(userMuid, value, StringComparison.Ordinal))
                    return;

                userMuid = value;
                RaisePropertyChanged(nameof(UserMuid));
            }
        }

        /// <summary>
        /// Written both from the support-chat event handler, marshalled to the main thread, and
        /// from UpdateUnreadMessageCount after each resume.
        /// </summary>
        private int unreadMessageCount;

        public int UnreadMessageCount
        {
            get => unreadMessageCount;
            private set
            {
                if (unreadMessageCount == value)
                    return;

                unreadMessageCount = value;
                RaisePropertyChanged(nameof(UnreadMessageCount));
            }
        }

        /// <summary>
        /// Each read of these properties builds a new Debounce wrapper with an argument of 300 over
        /// the same subject, so the view should subscribe once and keep that subscription.
        /// </summary>
        public IObservable<Unit> NavigateToUserDataCommand => _navigateToUserData.Debounce(300);
        public IObservable<Unit> NavigateToUserOrdersCommand => _navigateToUserOrders.Debounce(300);
        public IObservable<Unit> NavigateToUserFavoritesCommand => _navigateToUserFavorites.Debounce(300);

        /// <summary>
        /// Created once with a default MyPurchasesViewModel.Parameter; OnPurchaseHistoryClick
        /// triggers it without an argument.
        /// </summary>
        public UICommand<MyPurchasesViewModel.Parameter> NavigateToPurchaseHistoryCommand { get; } =
            new UICommand<MyPurchasesViewModel.Parameter>(new MyPurchasesViewModel.Parameter());

        UICommand navigateToGiftCardsCommand = new UICommand();
        public UICommand NavigateToGiftCardsCommand
        {
            get => navigateToGiftCardsCommand;
            private set
            {
                if (Equals(navigateToGiftCardsCommand, value))
                    return;

                navigateToGiftCardsCommand = value;
                RaisePropertyChanged(nameof(NavigateToGiftCardsCommand));
            }
        }

        public IObservable<Unit> NavigateToUserCarsCommand => _navigateToUserCars.Debounce(300);
        public IObservable<Unit> NavigateToAutoOnboardingCommand => _navigateToAutoOnboarding.Debounce(300);
        public IObservable<bool> NavigateToSocialStatusCommand => _navigateToSocialStatus.Debounce(300);
        public IObservable<Unit> NavigateToUserAddressesCommand => _navigateToUserAddresses.Debounce(300);
        public IObservable<Unit> NavigateToUserCardsCommand => _navigateToUserCards.Debounce(300);
        public IObservable<Unit> NavigateToUserSubscriptionsCommand => _navigateToUserSubscriptions.Debounce(300);
        public IObservable<Unit> NavigateToLanmerioPayCommand => _navigateToLanmerioPay.Debounce(300);
        public IObservable<Unit> NavigateToStoresCommand => _navigateToStores.Debounce(300);
        public IObservable<InfoPageIntermediateViewModel.Parameter> NavigateToInfoPagesCommand => _navigateToInfoPages.Debounce(300);

        UICommand<InfoPageViewModel.Parameter> navigateToInfoPageCommand = new UICommand<InfoPageViewModel.Parameter>();
        /// <summary>
        /// Unlike the other command properties, this setter is public, so a caller can replace the
        /// command and bindings are notified through RaisePropertyChanged.
        /// </summary>
        public UICommand<InfoPageViewModel.Parameter> NavigateToInfoPageCommand
        {
            get => navigateToInfoPageCommand;
            set
            {
                if (Equals(NavigateToInfoPageCommand, value))
                    return;

                navigateToInfoPageCommand = value;
                RaisePropertyChanged(nameof(NavigateToInfoPageCommand));
            }
        }

        UICommand navigateToSalesAndNewsCommand = new UICommand();
        public UICommand NavigateToSalesAndNewsCommand
        {
            get => navigateToSalesAndNewsCommand;
            private set
            {
                if (Equals(navigateToSalesAndNewsCommand, value))
                    return;

                navigateToSalesAndNewsCommand = value;
                RaisePropertyChanged(nameof(NavigateToSalesAndNewsCommand));
            }
        }

        public IObservable<FAQViewModel.Parameter> NavigateToFAQCommand => _navigateToFAQ.Debounce(300);
        public IObservable<Unit> NavigateToTutorialsCommand => _navigateToTutorials.Debounce(300);
        public IObservable<Unit> NavigateToDevMenuCommand => _navigateToDevMenu.Debounce(300);

        /// <summary>
        /// Triggered only by OnFeedbackWriteClick, which passes a parameter asking for the
        /// topic-and-category form.
        /// </summary>
        public UICommand<DynamicFeedbackViewModel.Parameter> NavigateToFeedbackCommand { get; } =
           new UICommand<DynamicFeedbackViewModel.Parameter>();

        public UICommand NavigateToChatCommand { get; } = new UICommand();

        public IObservable<Unit> NavigateToSafeEntranceCommand => _navigateToSafeEntrance.Debounce(300);

        public ProfileViewModel(IUserContext userContext,
                                IEcomContext ecomContext,
                                IAdminContext adminContext,
                                IInfoMessageService infoMessageService,
                                ILogService logService,
                                ICarsRepository carsRepository,
                                IInfoPagesRepository infoPagesRepository,
                                ICashbackCacheService cashbackCacheService,
                                ILoginManager loginManager,
                                INavigationService navigationService,
                                SupportChatMessageManager supportChatMessageManager)
        {
            _userContext = userContext;
            _adminContext = adminContext;
            _infoMessageService = infoMessageService;
            _logService = logService;
            _carsRepository = carsRepository;
            _ecomContext = ecomContext;
            _infoPagesRepository = infoPagesRepository;
            _cashbackCacheService = cashbackCacheService;
            _loginManager = loginManager;
            _navigationService = navigationService;
            _supportChatMessageManager = supportChatMessageManager;

            // UserMuid is formatted here and rebuilt on every later profile change.
            UserMuid = $"Номер клиента: {_userContext.Profile?.MagentoAccountId}";

            // StartWith runs the handler once at subscription with the current profile, then again
            // on every Profile change; UserName and IsAuthorized are computed, so they are
            // re-notified here explicitly.
            _userContext
                .OnPropertyChanges(x => x.Profile)
                .StartWith(_userContext.Profile)
                .Subscribe((profile) =>
                {
                    UserMuid = $"Номер клиента: {profile?.MagentoAccountId}";
                    RaisePropertyChanged(nameof(UserName));
                    RaisePropertyChanged(nameof(IsAuthorized));
                }).AddTo(CloseDisposable);

            // Log-send requests from the long-press paths are routed through
            // PerformDebouncingTask, which runs SendLogs; the subscription lives until
            // CloseDisposable is disposed.
            _sendLogs
                .PerformDebouncingTask(SendLogs, null)
                .Subscribe().AddTo(CloseDisposable);
        }

        public void OnModifyClick()
        {
            _navigateToUserData.OnNext(Unit.Default);
        }

        public void OnUserOrdersClick()
        {
            _navigateToUserOrders.OnNext(Unit.Default);
        }

        public void OnUserFavoritesClick()
        {
            _navigateToUserFavorites.OnNext(Unit.Default);
        }

        public void OnUserCarsClick()
        {
            // Onboarding is shown once per install, and only when the active store has car
            // pickup and the user has no cars; the flag is saved before navigating so it is not
            // shown twice.
            var showOnboarding = !Xamarin.Essentials.Preferences.Get(IS_ONBOARDING_SHOWED_CACHE_KEY, false)
                                 && _ecomContext.ActiveStore.HasCarPickup
                                 && _carsRepository.Cars.Count == 0;

            // Example: first tap on a store with car pickup and zero cars sets the flag and emits
            // onboarding; a second tap finds the flag true and skips it.
            if (showOnboarding)
            {
                Xamarin.Essentials.Preferences.Set(IS_ONBOARDING_SHOWED_CACHE_KEY, true);

                _navigateToAutoOnboarding.OnNext(Unit.Default);
            }

            // Emitted after the onboarding emission when that one fires, so the cars screen is
            // requested on every tap regardless of onboarding.
            _navigateToUserCars.OnNext(Unit.Default);
        }

        public void OnPurchaseHistoryClick()
        {
            // Each tracked click logs its button name to analytics before navigating, so the event
            // is recorded even if the navigation is later dropped.
            AppAnalytics.Firebase.ButtonClick("auth_purchase_history");

            NavigateToPurchaseHistoryCommand.Trigger();
        }

        public void OnUserAddressesClick()
        {
            _infoMessageService.ShowNotImplementedMessage();
        }

        public void OnUserCardsClick()
        {
            _navigateToUserCards.OnNext(Unit.Default);
        }

        public void OnUserSubscriptionsClick()
        {
            _navigateToUserSubscriptions.OnNext(Unit.Default);
        }

        public void OnLanmerioPayClick()
        {
            _navigateToLanmerioPay.OnNext(Unit.Default);
        }

        public void OnStoresClick()
        {
            AppAnalytics.Firebase.ButtonClick("info_stores");

            _navigateToStores.OnNext(Unit.Default);
        }

        public void OnFAQClick()
        {
            AppAnalytics.Firebase.ButtonClick("info_faq");

            // A null profile counts as a non-employee and gets the default FAQ.
            if (_userContext.Profile?.IsLanmerioEmployee ?? false)
                _navigateToFAQ.OnNext(new FAQViewModel.Parameter(FAQType.Employees));
            else
                _navigateToFAQ.OnNext(new FAQViewModel.Parameter(FAQType.Default));
        }

        public void OnTutorialsClick()
        {
            AppAnalytics.Firebase.ButtonClick("info_instructions");

            _navigateToTutorials.OnNext(Unit.Default);
        }

        public void OnNavigateToPaymentAndDelivery()
        {
            AppAnalytics.Firebase.ButtonClick("info_dostavka_oplata");

            // The slug list reflects the last successful LoadInfoPages; the button is only shown
            // when that list is non-empty.
            OnNavigateToInfoPagesClick(InfoPagePosition.PaymentDelivery, _paymentAndDeliverySlugs);
        }

        public void OnNavigateToExchangeAndRefund()
        {
            AppAnalytics.Firebase.ButtonClick("info_obmen_vozvrat");

            OnNavigateToInfoPagesClick(InfoPagePosition.RefundExchange, _refundAndExchangeSlugs);
        }

        public void OnNavigateToVacancy()
        {
            // Vacancies open a single info page by type directly, bypassing the slug lists and the
            // intermediate screen.
            NavigateToInfoPageCommand.Trigger(new InfoPageViewModel.Parameter(InfoType.Vacancy));
        }

        public void OnNavigateToDocuments()
        {
            AppAnalytics.Firebase.ButtonClick("info_documents");

            OnNavigateToInfoPagesClick(InfoPagePosition.Documents, _documentsSlugs);
        }

        public void OnVersionClick()
        {
            _versionClickCount++;

            // Example: taps one to nine do nothing, the tenth resets the counter to 0 and opens
            // the developer menu, and the eleventh starts counting again at 1.
            if (_versionClickCount >= 10)
            {
                _versionClickCount = 0;
                _navigateToDevMenu.OnNext(Unit.Default);
            }
        }

        public void OnVersionDown()
        {
            // A new token source is created on each press, so OnVersionUp cancels only the timer
            // of the most recent press.
            _versionTimerTokenSource = new CancellationTokenSource();
            CancellationToken token = _versionTimerTokenSource.Token;

            _versionTimerTask = Task.Run(async () =>
            {
                try
                {
                    // The delay itself is not given the token, so it always runs its full five
                    // seconds; cancellation is checked only after it ends.
                    await Task.Delay(TimeSpan.FromSeconds(VersionLongPressDuration));

                    // Set when OnVersionUp arrives before the delay finishes, which is how a short
                    // tap avoids sending logs.
                    if (token.IsCancellationRequested)
                        return;

                    // Reached only when the label was held for the full duration without release.
                    _sendLogs.OnNext(Unit.Default);
                }
                catch (TaskCanceledException)
                {
                }
            }, token);
            // The timer task is not awaited; SafeFireAndForget lets the press handler return at
            // once.
            _versionTimerTask.SafeFireAndForget();
        }

        public void OnVersionUp()
        {
            // The release stops any pending timer and then counts as a tap, so every press, short
            // or long, adds to the developer-menu counter.
            _versionTimerTokenSource?.Cancel();
            OnVersionClick();
        }

        public void OnVersionLongPress()
        {
            // A direct path for a platform long-press gesture; it requests a log send immediately
            // with no timer.
            _sendLogs.OnNext(Unit.Default);
        }

        public void OnSocialStatusClick()
        {
            AppAnalytics.Firebase.ButtonClick("auth_social_status");

            // A null profile is sent as not confirmed; the navigation target receives this flag as
            // its only input.
            var isConfirmedSocialStatus = _userContext.Profile?.IsConfirmedSocialStatus ?? false;

            _navigateToSocialStatus.OnNext(isConfirmedSocialStatus);
        }

        public void OnFeedbackCallClick()
        {
            AppAnalytics.Firebase.ButtonClick("info_call");

            // Starts the support call through the navigation service rather than through a
            // subject, so there is no debouncing on this path.
            _navigationService.CallToLanmerioSupport();
        }

        public void OnFeedbackWriteClick()
        {
            AppAnalytics.Firebase.ButtonClick("info_send_feedback");

            NavigateToFeedbackCommand.Trigger(new DynamicFeedbackViewModel.Parameter(FeedbackState.WithTopicAndCategory));
        }

        public void OnFeedbackChatClick()
        {
            NavigateToChatCommand.Trigger();
        }

        public override async Task Start()
        {
            // Start shows the loading state while it awaits base start, the cashback refresh and
            // the info-page load, then returns to Default.
            State = VisualState.InProgress;

            await base.Start();

            // Awaited first so that CashbackBalance is current when the pay entry's visibility is
            // computed.
            await _cashbackCacheService.UpdateOrCacheAsync();
            // A null balance reads as 0 and hides the entry; any non-zero value, positive or
            // negative, shows it, for example 150 shows it and 0 hides it.
            IsLanmerioPayVisible = _cashbackCacheService.CashbackBalance.GetValueOrDefault() != 0;

            IsGiftCardsVisible = _adminContext.AppConfig?.GiftCardsEnabled ?? false;

            // LoadInfoPages sets InProgress and Default itself, so the state already returns to
            // Default here before the chat handler is attached.
            await LoadInfoPages();

            // Cleared once the profile screen has started, so the login manager does not redirect
            // here again.
            _loginManager.ShouldNavigateToProfile = false;

            // The wrapper pairs the handler with its removal, so disposing CloseDisposable
            // unsubscribes it; each Start call adds one more handler.
            _supportChatMessageManager.OnUnreadMessagesCountChanged += new DisposableDelegate<EventHandler<int>>(
                (o, e) =>
                {
                    // The count can arrive off the UI thread, so the property is set on the main
                    // thread before bindings see it.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        UnreadMessageCount = e;
                    });
                },
                eh => _supportChatMessageManager.OnUnreadMessagesCountChanged -= eh).AddTo(CloseDisposable);

            State = VisualState.Default;
        }

        public override async Task OnResumed()
        {
            await base.OnResumed();

            // Not awaited; the fetch runs alongside the rest of the resume work.
            UpdateUnreadMessageCount().SafeFireAndForget();
            _logService.LogInfo("ProfileViewModel", "Открыт экран профиля", LogType.UserAction, SystemType.MobileApp);
            // Resetting here means the ten developer-menu taps must all happen during one visit to
            // the screen.
            _versionClickCount = 0;
            AppAnalytics.Firebase.Screen("profile_auth", "Профиль");

            // Read on each resume because the active store may have changed while another screen
            // was open.
            IsCarsViewVisible = _ecomContext.ActiveStore.HasCarPickup;
            // A null profile counts as a non-employee.
            IsSocialStatusViewVisible = !(_userContext.Profile?.IsLanmerioEmployee ?? false);
        }

        public void OnEmailClientsNotFound()
        {
            // Shown as an error snackbar when the view reports that no email client is available.
            _infoMessageService.ShowSnackbar("Почтовые клиенты не найдены.", SnackbarImage.Error);
        }

        public void OnNavigateToSafeEntranceClick()
        {
            _navigateToSafeEntrance.OnNext(Unit.Default);
        }

        private async Task SendLogs()
        {
            // The loading state covers the whole send, including the snackbar choice, and is
            // returned to Default at the end.
            State = VisualState.InProgress;

            // The result carries either Unit on success or a DomainError whose message may be
            // empty.
            Result<Unit, Base.Errors.Domain.DomainError> byLastNoNull = await _logService.SendLogs();

            if (byLastNoNull.IsFailure)
            {
                // Example: a failure with message "timeout" shows the base error text, a new line
                // and the reply with "timeout"; a failure with a null or empty message shows only
                // the base text.
                if (!string.IsNullOrEmpty(byLastNoNull.Error?.Message))
                {
                    _infoMessageService.ShowSnackbar(_errorMessage + $"\nОтвет: {byLastNoNull.Error.Message}", SnackbarImage.Error);
                }
                else
                {
                    _infoMessageService.ShowSnackbar(string.Format(_errorMessage), SnackbarImage.Error);
                }
            }
            else
            {
                // The success snackbar is shown only when the result is not a failure.
                _infoMessageService.ShowSnackbar(string.Format("Логи успешно отправлены"), SnackbarImage.Success);
            }

            State = VisualState.Default;
        }

        private async Task LoadInfoPages()
        {
            // Sets the loading state on its own, so it is safe to call outside Start as well.
            State = VisualState.InProgress;

            var result = await _infoPagesRepository.InfoPages();

            // On failure all three sections are hidden, while the slug lists keep their previous
            // contents.
            if (result.IsFailure)
            {
                IsDocumentsVisible = false;
                IsPaymentAndDeliveryVisible = false;
                IsRefundAndExchangeVisible = false;
                State = VisualState.Default;
                return;
            }

            // The lists are refilled in place, since the sections already opened hold them.
            _documentsSlugs.Clear();
            _paymentAndDeliverySlugs.Clear();
            _refundAndExchangeSlugs.Clear();
            // Each page goes into at most one list by its Position; pages with any other position
            // are ignored.
            _documentsSlugs.AddRange(result.Value
                                        .Where(x => x.Position == InfoPagePosition.Documents)
                                        .Select(x => x.Slug));
            _paymentAndDeliverySlugs.AddRange(result.Value
                                                    .Where(x => x.Position == InfoPagePosition.PaymentDelivery)
                                                    .Select(x => x.Slug));
            _refundAndExchangeSlugs.AddRange(result.Value
                                                   .Where(x => x.Position == InfoPagePosition.RefundExchange)
                                                   .Select(x => x.Slug));

            // Example: pages at Documents, Documents and RefundExchange give two document slugs
            // and one refund slug, so payment and delivery stays hidden.
            IsDocumentsVisible = _documentsSlugs.Any();
            IsPaymentAndDeliveryVisible = _paymentAndDeliverySlugs.Any();
            IsRefundAndExchangeVisible = _refundAndExchangeSlugs.Any();

            State = VisualState.Default;
        }

        private async Task UpdateUnreadMessageCount()
        {
            // Yields first so that the fire-and-forget call from OnResumed returns to its caller
            // before the fetch starts.
            await Task.Yield();

            var result = await _supportChatMessageManager.GetUnreadMessageCount();

            // A failed fetch resets the badge to 0 instead of keeping the previous count.
            UnreadMessageCount = result.IsSuccess ? result.Value : 0;
        }

        private void OnNavigateToInfoPagesClick(InfoPagePosition position, List<string> slugs)
        {
            // The category title is derived from the position, and the slug list is passed as the
            // pages the intermediate screen offers.
            _navigateToInfoPages.OnNext(
                new InfoPageIntermediateViewModel.Parameter(
                    slugs,
                    InfoPagesConverter.PositionToCategoryTitle(position)));
        }
    }
}
