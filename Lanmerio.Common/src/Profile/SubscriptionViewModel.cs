/*
 * View model for the subscription settings screen. It loads the available communication types and
 * the user's profile, and shows one switch item per type plus a final e-receipt item. Switch
 * toggles go through a Subject and a debounce pipeline into OnChanged. E-receipt toggles update
 * the profile, asking for an e-mail first if the profile has none; other toggles go through
 * SubscriptionUpdateUseCase. Each path ends either by reloading the list or by putting State into
 * Error. The retry button and each resume also reload the list, and State drives which of the
 * progress, content or error views is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Analytics.Loymax;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.Authorization;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using Lanmerio.Common.PersonalCabinet.Interactors;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Profile
{
    public class SubscriptionViewModel : ScreenViewModel
    {
        private readonly IUserContext _userContext;
        private readonly ProfileInteractor _profileInteractor;
        private readonly IInfoMessageService _messageService;
        private readonly IErrorTranslator _errorTranslator;
        private readonly IInfoMessageService _infoMessageService;

        private readonly SubscriptionUpdateUseCase _subscriptionUpdateUseCase;
        private readonly LoymaxPushTokenService _loymaxPushTokenService;

        /// <summary>
        /// Carries each switch toggle as the item plus the requested on/off value. Only the
        /// constructor's pipeline consumes it, so OnChanged never runs directly from the UI call.
        /// </summary>
        private readonly Subject<(SubscriptionItemViewModel Item, bool IsSubscribed)> _onSubscriptionChanged = new Subject<(SubscriptionItemViewModel, bool)>();
        /// <summary>
        /// Fed by OnRetry; its pipeline calls LoadSubscriptions.
        /// </summary>
        private readonly Subject<Unit> _onRetry = new Subject<Unit>();

        /// <summary>
        /// Starts as InProgress, so the screen shows progress until the first LoadSubscriptions
        /// finishes.
        /// </summary>
        private VisualState _state = VisualState.InProgress;
        private string _errorTitle = "";
        private string _errorMessage = "";
        private string _errorButtonText = "Повторить";
        private string _settingsDialogTitle = "Включите уведомления в настройках телефона";
        private string _settingsDialogText = "И вы сможете получать полезные push-уведомления";
        private string _settingsButton = "Настройки";
        private string _cancelButton = "Отмена";

        private bool _isPromoSubscriptionEnabled;
        private ObservableRangeCollection<SubscriptionItemViewModel> _subscriptions = new ObservableRangeCollection<SubscriptionItemViewModel>();
        /// <summary>
        /// Copy of the communication types from the last successful load. It is passed to
        /// SubscriptionUpdateUseCase and to the profile analytics calls, so it must be refilled
        /// before either is used.
        /// </summary>
        private readonly List<SubscriptionCommunicationModel> _availableSubscriptions = new List<SubscriptionCommunicationModel>();
        
        private bool _isLocked;

        public SubscriptionViewModel(
            IUserContext userContext,
            ProfileInteractor profileInteractor,
            IInfoMessageService messageService,
            IInfoMessageService infoMessageService,
            DefaultErrorTranslator defaultErrorTranslator,
            SubscriptionUpdateUseCase subscriptionUpdateUseCase,
            LoymaxPushTokenService loymaxPushTokenService)
        {
            _userContext = userContext;
            _infoMessageService = infoMessageService;
            _profileInteractor = profileInteractor;
            _messageService = messageService;
            _errorTranslator = defaultErrorTranslator;
            _subscriptionUpdateUseCase = subscriptionUpdateUseCase;
            _loymaxPushTokenService = loymaxPushTokenService;

            // Toggles pass through Debounce(1000) and then PerformDebouncingTask, which awaits
            // OnChanged for each emitted pair. The subscription is added to CloseDisposable, so it
            // lives only as long as the base class keeps that container.
            _onSubscriptionChanged
                .Debounce(1000)
                .PerformDebouncingTask(data => OnChanged(data.Item, data.IsSubscribed))
                .Subscribe()
                .AddTo(CloseDisposable);

            // Retry requests use the same task pipeline without the Debounce step.
            _onRetry
                .PerformDebouncingTask(_ => LoadSubscriptions())
                .Subscribe()
                .AddTo(CloseDisposable);
        }

        public string Title => "Подписки";

        public string PromoTitle => "Согласен на получение рекламных сообщений";

        /// <summary>
        /// Like the other bindable properties below, the setter skips assignment and
        /// RaisePropertyChanged when the value is unchanged. String properties compare ordinally,
        /// so a case-only change still notifies.
        /// </summary>
        public VisualState State
        {
            get => _state;
            set
            {
                if (_state == value)
                    return;

                _state = value;
                RaisePropertyChanged();
            }
        }

        public string ErrorTitle
        {
            get => _errorTitle;
            set
            {
                if (string.Equals(_errorTitle, value, StringComparison.Ordinal))
                    return;

                _errorTitle = value;
                RaisePropertyChanged();
            }
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                if (string.Equals(_errorMessage, value, StringComparison.Ordinal))
                    return;

                _errorMessage = value;
                RaisePropertyChanged();
            }
        }

        public string ErrorButtonText
        {
            get => _errorButtonText;
            set
            {
                if (string.Equals(_errorButtonText, value, StringComparison.Ordinal))
                    return;

                _errorButtonText = value;
                RaisePropertyChanged();
            }
        }

        public string SettingsDialogTitle
        {
            get => _settingsDialogTitle;
            set
            {
                if (string.Equals(_settingsDialogTitle, value, StringComparison.Ordinal))
                    return;

                _settingsDialogTitle = value;
                RaisePropertyChanged();
            }
        }

        public string SettingsDialogText
        {
            get => _settingsDialogText;
            set
            {
                if (string.Equals(_settingsDialogText, value, StringComparison.Ordinal))
                    return;

                _settingsDialogText = value;
                RaisePropertyChanged();
            }
        }

        public string SettingsButton
        {
            get => _settingsButton;
            set
            {
                if (string.Equals(_settingsButton, value, StringComparison.Ordinal))
                    return;

                _settingsButton = value;
                RaisePropertyChanged();
            }
        }

        public string CancelButton
        {
            get => _cancelButton;
            set
            {
                if (string.Equals(_cancelButton, value, StringComparison.Ordinal))
                    return;

                _cancelButton = value;
                RaisePropertyChanged();
            }
        }

        public bool IsPromoSubscriptionEnabled
        {
            get => _isPromoSubscriptionEnabled;
            set
            {
                if (_isPromoSubscriptionEnabled == value)
                    return;

                _isPromoSubscriptionEnabled = value;
                RaisePropertyChanged();
            }
        }

        public bool IsLocked
        {
            get => _isLocked;
            private set
            {
                if (_isLocked == value)
                    return;

                _isLocked = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// False when there is no profile or its Email is null. An empty string still counts as
        /// having an e-mail here.
        /// </summary>
        public bool HasUserEmail => _userContext.Profile?.Email != null;

        public ObservableRangeCollection<SubscriptionItemViewModel> Subscriptions
        {
            get => _subscriptions;
            set
            {
                // Uses Equals on the current and new collection, so assigning the same instance
                // raises no notification.
                if (Equals(Subscriptions, value))
                    return;

                _subscriptions = value;
                RaisePropertyChanged();
            }
        }

        public override async Task Start()
        {
            await base.Start();
        }

        /// <summary>
        /// Reloads on every resume, not just on start, so changes made elsewhere show up. The
        /// screen analytics event is sent only after the load has completed.
        /// </summary>
        public override async Task OnResumed()
        {
            await base.OnResumed();
            await LoadSubscriptions();

            AppAnalytics.Firebase.Screen("auth_notifications");
        }

        public void OnRetry()
        {
            _onRetry.OnNext(Unit.Default);
        }

        /// <summary>
        /// With needDisableValue set, both item.Enabled and the value sent on are forced to false.
        /// For example, (item, true, true) sets Enabled to false and emits (item, false).
        /// </summary>
        public void OnSwitchSubscription(SubscriptionItemViewModel item, bool isSubscribed, bool needDisableValue)
        {
            if (needDisableValue)
                isSubscribed = item.Enabled = false;

            _onSubscriptionChanged.OnNext((item, isSubscribed));
        }        

        /// <summary>
        /// Reloads whether or not the e-mail was saved, so the e-receipt item always reflects the
        /// current profile.
        /// </summary>
        public async Task OnChangeEmailClicked()
        {
            await AskForEmail();
            await LoadSubscriptions();
        }

        /// <summary>
        /// Returns true only when the positive button was pressed, the text is non-empty, it passes
        /// IsValidEmail, and UpdateEmail succeeds. A rejected address shows an error snackbar and
        /// returns false without calling the server.
        /// </summary>
        private async Task<bool> AskForEmail()
        {
            var (action, text) = await _messageService.ShowTextFieldAlertAsync(
                title: "Укажите ваш e-mail",
                message: "Электронные чеки будут приходить на указанный адрес почты",
                buttons: new[]
                {
                    new AlertButton {Title = "Отмена", Type = ActionType.Negative},
                    new AlertButton {Title = "Сохранить", Type = ActionType.Positive}
                });

            // A null action, such as a dismissed dialog, is treated the same as pressing the
            // negative button.
            if (action?.Type != ActionType.Positive)
                return false;

            var result = false;

            if (!string.IsNullOrEmpty(text) && AuthValidationHelper.IsValidEmail(text))
                result = await UpdateEmail(text);
            else
                _messageService.ShowSnackbar("E-mail введен некорректно", SnackbarImage.Error);

            return result;
        }

        private async Task<bool> UpdateEmail(string newEmail)
        {
            // Email is set on the object returned by _userContext.Profile before the update call,
            // and that object is what is sent.
            var profile = _userContext.Profile;
            profile.Email = newEmail;

            State = VisualState.InProgress;

            var (isSuccess, _, _, error) = await _profileInteractor.UpdateProfile(profile);

            // State goes back to Default even on failure. In that case the error is reported only
            // as a snackbar through HandleError, not as the error view.
            State = VisualState.Default;

            if (!isSuccess)
            {
                HandleError(error);
                return false;
            }

            // Not awaited. It runs with the subscription list from the last load.
            AppAnalytics.MelleliaSdk.CustomerEditProfileAsync(profile, _availableSubscriptions)
                .SafeFireAndForget();
            
            return true;
        }
        
        /// <summary>
        /// Same flow as UpdateEmail, but it sets EReceiptEnabled instead of Email.
        /// </summary>
        private async Task<bool> UpdateEReceiptSubscription(bool enabled)
        {
            var profile = _userContext.Profile;
            profile.EReceiptEnabled = enabled;

            State = VisualState.InProgress;

            var (isSuccess, _, _, error) = await _profileInteractor.UpdateProfile(profile);

            State = VisualState.Default;

            if (!isSuccess)
            {
                HandleError(error);
                return false;
            }
            
            AppAnalytics.MelleliaSdk.CustomerEditProfileAsync(profile, _availableSubscriptions)
                .SafeFireAndForget();

            return true;
        }

        private async Task LoadSubscriptions()
        {
            State = VisualState.InProgress;

            var typesTask = _profileInteractor.GetSubscriptionTypes();
            var profileTask = _profileInteractor.GetProfile();

            // Both requests run concurrently. After WhenAll, reading .Result does not block.
            await Task.WhenAll(typesTask, profileTask);
            
            // On failure the previous items stay in Subscriptions, and only the error view's title
            // and message are filled in from the translator.
            if (typesTask.Result.IsFailure)
            {
                State = VisualState.Error;
                (ErrorTitle, ErrorMessage) = _errorTranslator.Translate(typesTask.Result.Error);
                return;
            }

            var result = typesTask.Result.Value;
            _availableSubscriptions.Clear();
            
            _availableSubscriptions.AddRange(result.SubscriptionCommTypes);

            Subscriptions.ReplaceRange(result
                .SubscriptionCommTypes
                .Select(commType =>
                {
                    // Every item is paired with the type whose Id is 1. If the server list has no
                    // such type, a local one with Id 1 is built instead.
                    var subscriptionType = result.SubscriptionTypes.FirstOrDefault(type => type.Id == 1) ??
                                           new SubscriptionTypeModel { Id = 1, Title = "Общая" };
                    // The switch starts on when any profile subscription has the same
                    // communication type Id. With no profile it starts off.
                    var hasActiveSubscription = _userContext.Profile?.Subscribes.Any(sub => sub.CommunicationType.Id == commType.Id) ?? false;

                    return new SubscriptionItemViewModel(commType, subscriptionType, hasActiveSubscription);
                }));
            // The e-receipt item is always appended after the server-provided types. For example,
            // two communication types give three items, the last built from the profile's e-mail
            // and EReceiptEnabled, with empty and false when there is no profile.
            Subscriptions.Add(new SubscriptionItemViewModel(_userContext.Profile?.Email ?? string.Empty, _userContext.Profile?.EReceiptEnabled ?? false));

            State = VisualState.Default;
        }

        /// <summary>
        /// Runs from the debounced pipeline. It sends two click events, one of them chosen by the
        /// requested value, before any server work.
        /// </summary>
        private async Task OnChanged(SubscriptionItemViewModel item, bool isSubscribed)
        {
            AppAnalytics.Firebase.ButtonClick("auth_my_info_tap_on_checkbox_notifications");
            AppAnalytics.Firebase.ButtonClick(isSubscribed ? "auth_notifications_turn_on" : "auth_notifications_turn_off");

            if (item.ViewType == SubscriptionViewType.EReceipt)
            {
                // An e-receipt needs an e-mail, so one is requested first. If that fails or is
                // cancelled, reloading puts the switch back to the server's value.
                if (!_userContext.Profile.HasEmail)
                {
                    if (!await AskForEmail()) // Клиент нажал отмену или указал пустой email
                    {
                        await LoadSubscriptions();
                        return;
                    }
                }

                // On failure the snackbar from HandleError has already been shown, and the full
                // error view is then set on top of it.
                if (await UpdateEReceiptSubscription(isSubscribed))
                    await LoadSubscriptions();
                else
                {
                    State = VisualState.Error;
                    ErrorTitle = "Упс! Что-то пошло не так.";
                    ErrorMessage = "Небольшие технические проблемы,\nпопробуйте обновить экран.";
                }

                return;
            }
            
            State = VisualState.InProgress;
            
            // Non-e-receipt items go through the use case with the communication types from the
            // last load.
            var result = await _subscriptionUpdateUseCase.UpdateSubscription(item, _availableSubscriptions, isSubscribed);
            
            // Push registration runs only after a successful subscribe to the type whose title and
            // Id both match these literals. Unsubscribing or any other type skips it.
            if (result.IsSuccess && item.CommType.Title == "mobile_push" && item.CommType.Id == 3 && isSubscribed)
                _loymaxPushTokenService.RegisterUserInLoymaxOnSubscriptionChange();

            // On failure the list is not reloaded. State stays Error until OnRetry or a resume
            // loads again.
            if (result.IsFailure)
            {
                State = VisualState.Error;
                ErrorTitle = "Упс! Что-то пошло не так.";
                ErrorMessage = "Небольшие технические проблемы,\nпопробуйте обновить экран.";
                return;
            }
            
            await LoadSubscriptions();
        }

        /// <summary>
        /// Shows the settings dialog using the current SettingsDialog* and button properties, so
        /// changing those properties changes the dialog. It returns true only for the positive
        /// button; a null result or the negative button gives false.
        /// </summary>
        public async Task<bool> GetIsUserAgreedToPerformAnActionAsync()
        {
            var result = await _infoMessageService.ShowDialogAsync(SettingsDialogTitle, SettingsDialogText,
                new[]
                {
                    new AlertButton { Title = CancelButton, Type = ActionType.Negative },
                    new AlertButton { Title = SettingsButton, Type = ActionType.Positive }
                });
			
            if (result?.Type != ActionType.Positive)
                return false;

            return true;
        }
        
        /// <summary>
        /// ConnectionError gets a fixed message. Any other error shows its own Message.
        /// </summary>
        private void HandleError(DomainError error)
        {
            switch (error)
            {
                case ConnectionError _:
                    _messageService.ShowSnackbar("Нет соединения с интернетом", SnackbarImage.Error);
                    break;
                default:
                    _messageService.ShowSnackbar(error.Message, SnackbarImage.Error);
                    break;
            }
        }

        /// <summary>
        /// Default shows the content, InProgress shows a request in flight, and Error shows the
        /// error view with ErrorTitle and ErrorMessage.
        /// </summary>
        public enum VisualState
        {
            Default,
            InProgress,
            Error
        }
    }
}
