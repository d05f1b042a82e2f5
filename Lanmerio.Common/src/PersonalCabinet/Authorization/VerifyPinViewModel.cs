/*
 * Runs the phone-code verification screen. Start sends the first code request through a
 * retry-limited path, SMS and push codes are accepted only while the screen is resumed, and
 * verification runs whenever the entered code reaches four digits. Verification branches on where
 * the screen was opened from: confirming a phone for an email account binds the phone with the
 * email token, while login and registration exchange phone and code for a token and then act on
 * the returned phone status. Results reach the view through Rx subjects it subscribes to for
 * navigation. A threading timer counts down the resend lockout on the main thread; it is paused in
 * OnPaused and disposed in Dispose.
 */
using static Lanmerio.Common.Analytics.AppAnalytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.HardUpdate;
using Lanmerio.Common.Helpers;
using Lanmerio.Common.LoyaltyProgram;
using Lanmerio.Common.PersonalCabinet.Authorization.AuthPush;
using Lanmerio.Common.PersonalCabinet.Authorization.Managers;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using Lanmerio.Common.PersonalCabinet.Errors;
using Lanmerio.Common.PersonalCabinet.Interactors;
using Lanmerio.Common.Sms;
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Lanmerio.Common.PersonalCabinet.Authorization
{
	public class VerifyPinViewModel : ScreenViewModel, ISmsRetrieverListener
	{
		// MARK: - Parameter type

		public enum CameFrom { Login, Register, ConfirmPhoneForEmail }

		public enum VisualState { Default, InProgress }

		public class Parameter
		{
			public CameFrom Source { get; }
			public string Phone { get; }
			public UserEmailCredentionals UserEmailCredentionals { get; }
			public string Title { get; }
			/// <summary>
			/// The view model's constructor overwrites this from device information, so any value
			/// set by the caller is replaced.
			/// </summary>
			public bool NeedHash { get; set; }

			public Parameter(CameFrom source, string phone, UserEmailCredentionals userEmailCredentionals = null, string title = null)
			{
				Source = source;
				Phone = phone;
				UserEmailCredentionals = userEmailCredentionals;
				Title = title;
			}
		}

		// MARK: - Private Property

		private readonly Parameter _parameter;
		private readonly IInfoMessageService _infoMessageService;
		private readonly PinInteractor _pinInteractor;
		private readonly DefaultPersonalCabinetErrorHandler _defaultPersonalCabinetErrorHandler;
		private readonly IUserContext _userContext;
		private readonly PinRetryFreezeManager _pinRetryFreezeManager;
		private readonly ITokenService _tokenService;
		private readonly IPersonalCabinetService _personalCabinetService;
		private readonly ILoyaltyCardManager _loyaltyCardManager;
		private readonly IHardUpdateManager _hardUpdateManager;
		private readonly ISmsRetriever _smsRetriever;
		private readonly AuthPushListener _authPushListener;
		/// <summary>
		/// Non-null only between OnResumed and OnPaused, so an SMS that arrives while the screen is
		/// paused is ignored.
		/// </summary>
		private Action<string> _onSmsReceivedAction;
		/// <summary>
		/// UTC moment when resending becomes allowed; the default value means no lockout is
		/// running, and the timer tick checks for it.
		/// </summary>
		private DateTime _cantSendSmsDueTime;
		private readonly Subject<DidntReceiveSmsViewModel.Parameter> _openSupportSubject = new Subject<DidntReceiveSmsViewModel.Parameter>();
		private readonly Subject<PhoneNotFoundViewModel.Parameter> _openPhoneNotFound = new Subject<PhoneNotFoundViewModel.Parameter>();
		private readonly Subject<SignUpViewModel.Parameter> _openCardRolloutScreen = new Subject<SignUpViewModel.Parameter>();
		private readonly Subject<Unit> _openCardBlockedScreen = new Subject<Unit>();
		private readonly Subject<Unit> _attachToEmail = new Subject<Unit>();
		private readonly Subject<ReattachAccountViewModel.Parameter> _reattachAccount = new Subject<ReattachAccountViewModel.Parameter>();
		private readonly Subject<Unit> _onGoBack = new Subject<Unit>();
		private readonly Subject<AlreadyRegisteredViewModel.Parameter> _openAlreadyRegisteredScreen = new Subject<AlreadyRegisteredViewModel.Parameter>();
		private readonly Subject<Unit> _requestPinSubject = new Subject<Unit>();
		private readonly Subject<Unit> _resetPin = new Subject<Unit>();
		private readonly Subject<AuthOrRegisterViewModel.Parameter> _openAuthOrRegisterScreen = new Subject<AuthOrRegisterViewModel.Parameter>();
		/// <summary>
		/// The single-argument Timer constructor creates a timer that does not fire until Change is
		/// called.
		/// </summary>
		private Timer _cantSendSmsTimer;

		// MARK: - Observable Property

		public UICommand<string> PinTextChangedCommand { get; } = new UICommand<string>();

		private VisualState _state;
		private bool _canRequestPin;
		private string _pinText = string.Empty;
		private string _timerText = TimeHelper.GetLeftSecondsFormatted(TimeSpan.FromSeconds(0));
		public VerifyPinViewModel(
			Parameter parameter,
			IInfoMessageService infoMessageService,
			PinInteractor pinInteractor,
			DefaultPersonalCabinetErrorHandler defaultPersonalCabinetErrorHandler,
			IUserContext userContext,
			PinRetryFreezeManager pinRetryFreezeManager,
			ITokenService tokenService,
			IPersonalCabinetService personalCabinetService,
			ILoyaltyCardManager loyaltyCardManager,
			IHardUpdateManager hardUpdateManager,
			ISmsRetriever smsRetriever,
			IDeviceService deviceService,
			AuthPushListener authPushListener)
		{
			_parameter = parameter;
			_infoMessageService = infoMessageService;
			_pinInteractor = pinInteractor;
			_defaultPersonalCabinetErrorHandler = defaultPersonalCabinetErrorHandler;
			_userContext = userContext;
			_pinRetryFreezeManager = pinRetryFreezeManager;
			_tokenService = tokenService;
			_personalCabinetService = personalCabinetService;
			_loyaltyCardManager = loyaltyCardManager;
			_hardUpdateManager = hardUpdateManager;
			_smsRetriever = smsRetriever;
			_authPushListener = authPushListener;

			// True only on Android devices that are not Huawei; the value is passed to both
			// SendPin and BeginVerifyPhone.
			_parameter.NeedHash = deviceService.IsAndroid && !deviceService.IsHuawei;

			_cantSendSmsTimer = new Timer(OnResendSmsTimerTick);
		}

		public VisualState State
		{
			get => _state;

			private set => SetProperty(ref _state, value);
		}

		public string Title => _parameter.Title ?? "Введите код";

		public string CloseString => "Закрыть";

		public string Header => "Код подтверждения";

		private string Phone => _parameter.Phone;

		private CameFrom Source => _parameter.Source;

		public AttributedText VerificationLabel => new AttributedText("На номер {0} был отправлен код подтверждения", PhoneHelper.FormatPhone(Phone));

		public string AllowedDigits => "0123456789";

		public string PinText
		{
			get => _pinText;
			set
			{
				// Input longer than PinLength is cut, so "12345" becomes "1234". The equality
				// check stops a repeated value from raising a change, because each change to a
				// four-character value starts a verification in Start.
				value = value.Length > PinLength ? value.Substring(0, PinLength) : value;
				if (_pinText == value)
					return;

				_pinText = value;
				RaisePropertyChanged();
			}
		}

		public bool CanRequestPin
		{
			get => _canRequestPin;
			private set => SetProperty(ref _canRequestPin, value);
		}

		public string RequestCodeButtonTitle
		{
			get => "Отправить код еще раз";
		}

		private string TimerText
		{
			get => _timerText;
			set
			{
				if (String.Equals(_timerText, value))
					return;

				_timerText = value;
				// PinRequestCountDown is built from TimerText, so its binding must be notified as
				// well.
				RaisePropertyChanged(nameof(PinRequestCountDown));
				RaisePropertyChanged();
			}
		}

		public int PinLength => 4;

		public string PinHint => "X";

		public string PinRequestCountDown => $"Выслать повторно через {TimerText}";

		public string UserCantEnter => "Не могу войти";

		/// <summary>
		/// Each navigation stream is passed through Debounce(300) before the view sees it.
		/// </summary>
		public IObservable<SignUpViewModel.Parameter> OpenCardRolloutCommand => _openCardRolloutScreen.Debounce(300);

		public IObservable<Unit> OpenAttachToEmailCommand => _attachToEmail.Debounce(300);

		public IObservable<ReattachAccountViewModel.Parameter> OpenReattachAccountCommand => _reattachAccount.Debounce(300);

		public IObservable<AlreadyRegisteredViewModel.Parameter> OpenAlreadyRegisteredScreenCommand => _openAlreadyRegisteredScreen.Debounce(300);

		public IObservable<DidntReceiveSmsViewModel.Parameter> OpenSupportCommand => _openSupportSubject.Debounce(300);

		public IObservable<PhoneNotFoundViewModel.Parameter> OpenPhoneNotFoundCommand => _openPhoneNotFound.Debounce(300);

		public IObservable<Unit> GoBackCommand => _onGoBack.Debounce(300);

		/// <summary>
		/// Not debounced, so every reset reaches the view.
		/// </summary>
		public IObservable<Unit> ResetPinCommand => _resetPin;

		public IObservable<AuthOrRegisterViewModel.Parameter> OpenAuthOrRegisterCommand => _openAuthOrRegisterScreen.Debounce(300);

		public IObservable<Unit> OpenCardBlockedCommand => _openCardBlockedScreen.Debounce(300);

		// MARK: - Public

		public override async Task Start()
		{
			await base.Start();
			State = VisualState.InProgress;

			if (await _smsRetriever.Prepare())
			{
				// The listener is registered only when Prepare returns true, and the registration
				// is released with CloseDisposable.
				_smsRetriever.AddListener(this).AddTo(CloseDisposable);
			}
			// Called with this screen's phone before the first send request below.
			_pinRetryFreezeManager.CheckAndUpdatePhone(Phone);

			// Verification is triggered only when the entered text reaches exactly PinLength
			// characters.
			this.OnPropertyChanges(p => p.PinText)
				.Where(p => p.Length == PinLength)
				.PerformSamplingTask(() => VerifyPinAsync())
				.Subscribe()
				.AddTo(CloseDisposable);

			// Take(1) records the first-input event once per Start.
			PinTextChangedCommand
				.Take(1)
				.Subscribe(_ => AppMetrica.TrackEvent("phoneVerificationScreenCodeStart"))
				.AddTo(CloseDisposable);

			_requestPinSubject
				.PerformDebouncingTask(() => SendPinAsyncIfRetryCountIsNotExceeded())
				.Subscribe()
				.AddTo(CloseDisposable);

			// This first request comes after the subscription above; a plain Subject drops values
			// sent while it has no subscribers.
			_requestPinSubject.OnNext(Unit.Default);

			State = VisualState.Default;
		}

		public override Task OnResumed()
		{
			// Only the first PinLength characters of the SMS body are used. A push code is
			// assigned whole, and the PinText setter then truncates it.
			_onSmsReceivedAction = sms => PinText = sms.Substring(0, PinLength);
			_authPushListener.OnPinReceivedAction = pin => PinText = pin;

			// Resumes the countdown if a resend lockout is still pending.
			StartCantSendSmsTimerIfNeed();
			AppMetrica.TrackEvent("phoneVerificationScreenView");
			return base.OnResumed();
		}

		public override Task OnPaused()
		{
			// Clearing both handlers keeps codes that arrive while paused from filling the field.
			_onSmsReceivedAction = null;
			_authPushListener.OnPinReceivedAction = null;

			PauseCantSendSmsTimer();

			return base.OnPaused();
		}

		public void OnSmsRecieved(string sms)
		{
			_onSmsReceivedAction?.Invoke(sms);
		}

		// MARK: - User Actions

		public void RequestPin()
		{
			AppMetrica.TrackEvent("phoneVerificationScreenButtonRepeatCode");
			_requestPinSubject.OnNext(Unit.Default);
		}

		public void OnDidntReceiveSmsClicked()
		{
			AppMetrica.TrackEvent("phoneVerificationScreenButtonHelp");
			_openSupportSubject.OnNext(new DidntReceiveSmsViewModel.Parameter(Phone));
		}

		public void OnCodeFieldClicked()
		{
			Firebase.ButtonClick("entry_tap_on_code");
		}

		public void CloseClicked()
		{
			AppMetrica.TrackEvent("phoneVerificationScreenButtonClose");
			_openAuthOrRegisterScreen.OnNext(new AuthOrRegisterViewModel.Parameter(AuthOrRegisterViewModel.VisualState.Default));
		}

		public void CloseClickedAnalytics()
		{
			AppMetrica.TrackEvent("phoneVerificationScreenButtonClose");
		}

		// MARK: - Private

		private async Task VerifyPinAsync()
		{
			await Task.Delay(TimeSpan.FromMilliseconds(200));
			State = VisualState.InProgress;
			// This branch returns without setting State to Default. BindPhoneToAccount resets it
			// on failure, and the navigation it triggers on success handles it.
			if (Source == CameFrom.ConfirmPhoneForEmail)
			{
				// Set by OnVerifyPhoneError when BeginVerifyPhone reported that the phone belongs
				// to another account. The entered code then goes to the reattach flow instead of
				// binding, and the flag is cleared so this happens once.
				if (_phoneFromAnotherAccountBind)
				{
					_phoneFromAnotherAccountBind = false;
					_reattachAccount.OnNext(new ReattachAccountViewModel.Parameter(
						new UserPhoneCredentionals(Phone, PinText, null),
						_parameter.UserEmailCredentionals));
				}
				else
				{
					await BindPhoneToAccount(_parameter.UserEmailCredentionals.EmailToken80,
						Phone,
						PinText);
				}
				return;
			}
			else
			{
				// Two steps: the phone and code are exchanged for a token, and that token is sent
				// to VerifyPin to get the phone status.
				var tokenModelResult = await _tokenService.Token80ByPhone(Phone, PinText);
				if (tokenModelResult.IsSuccess)
				{
					var phoneToken80 = tokenModelResult.Value.Token;
					var phoneStatusResult = await _pinInteractor.VerifyPin(phoneToken80);
					if (phoneStatusResult.IsSuccess)
					{
						// A successful path returns before State is reset here; the navigation
						// branches set State themselves.
						await OnVerifyPinSuccess(phoneStatusResult.Value, phoneToken80);
						AppMetrica.TrackEvent("authorisationPhoneVerification");
						MelleliaSdk.LoginClient(_userContext.Profile);
						return;
					}
					else
					{
						OnVerifyPinError(phoneStatusResult.Error, phoneToken80);
					}
				}
				else
				{
					OnVerifyPinError(tokenModelResult.Error);
				}
			}

			// Reached only after an error in the login or registration branch.
			State = VisualState.Default;
		}

		private async Task OnVerifyPinSuccess(PhoneStatus phoneStatus, string phoneToken80 = null)
		{
			// Example: status New from Login opens the phone-not-found screen with the token,
			// while New from Register continues as a new registration. Registered from Register
			// opens the already-registered screen. MailRequired asks for an email whatever the
			// source. Combinations not listed do nothing.
			switch (phoneStatus)
			{
				case PhoneStatus.New:
					if (Source == CameFrom.Login)
						_openPhoneNotFound.OnNext(
							new PhoneNotFoundViewModel.Parameter(new UserPhoneCredentionals(Phone, PinText, phoneToken80)));
					else if (Source == CameFrom.Register)
						await NavigateAfterLogin(true);
					break;
				case PhoneStatus.Registered:
					if (Source == CameFrom.Login)
						await NavigateAfterLogin(false);
					else if (Source == CameFrom.Register)
						_openAlreadyRegisteredScreen.OnNext(new AlreadyRegisteredViewModel.Parameter(Phone));
					else if (Source == CameFrom.ConfirmPhoneForEmail)
						_reattachAccount.OnNext(
							new ReattachAccountViewModel.Parameter(
								new UserPhoneCredentionals(Phone, PinText, null),
								_parameter.UserEmailCredentionals));
					break;
				case PhoneStatus.MailRequired:
					_attachToEmail.OnNext(Unit.Default);
					break;
			}
		}

		/// <summary>
		/// Handles failures of BeginVerifyPhone in the email-confirmation flow.
		/// </summary>
		private void OnVerifyPhoneError(DomainError error, string phoneToken80 = null)
		{
			switch (error)
			{
				case PhoneOfAnotherAccountError _:
					// In the email flow this error shows nothing; it only sets the flag, so the
					// next entered code starts a reattach.
					if (Source == CameFrom.ConfirmPhoneForEmail)
					{
						_phoneFromAnotherAccountBind = true;
					}
					else if (Source == CameFrom.Register)
					{
						_openAlreadyRegisteredScreen.OnNext(new AlreadyRegisteredViewModel.Parameter(Phone));
					}
					else
					{
						_infoMessageService.ShowSnackbar(
							"Произошла ошибка. Пожалуйста, повторите попытку позже.",
							SnackbarImage.Error);
					}
					break;
				case AdminTool.UpdateRequiredError updateRequiredError:
					_hardUpdateManager.OnHardUpdateRequired(
						new HardUpdateViewModel.Parameter(updateRequiredError.Message));
					break;
				default:
					_infoMessageService.ShowSnackbar(
						"Произошла ошибка. Пожалуйста, повторите попытку позже.",
						SnackbarImage.Error);
					break;
			}
			// Registration failures and all other failures are tracked under different analytics
			// events.
			if (_parameter.Source == CameFrom.Register)
			{
				AppMetrica.TrackEvent("phoneVerificationScreenNieventCodeError");
			}
			else
			{
				AppMetrica.TrackEvent("authorisationError", ("errorId", $"{error.GetType().Name}: {error.Message ?? string.Empty}"));
			}
		}

		private void OnVerifyPinError(DomainError error, string phoneToken80 = null)
		{
			// The view is told to clear the entered code before the error is reported.
			_resetPin.OnNext(Unit.Default);
			// The shared handler gets the first chance; the switch runs only for errors it did not
			// handle.
			if (!_defaultPersonalCabinetErrorHandler.TryHandleError(error))
				switch (error)
				{
					case IncorrectPinError _:
						_infoMessageService.ShowSnackbar("Неверный код. Попробуйте еще раз.", SnackbarImage.Error);
						break;
					case ExpiredPinError _:
						_infoMessageService.ShowSnackbar("Код устарел. Получите новый код подтверждения.", SnackbarImage.Error);
						break;
					case TemporarilyBlockedAccountError _:
						_infoMessageService.ShowSnackbar(error.Message, SnackbarImage.Error);
						break;
					case BlockedAccountError _:
						_infoMessageService.ShowBlockedAccountError();
						break;
					case AdminTool.UpdateRequiredError updateRequiredError:
						_hardUpdateManager.OnHardUpdateRequired(
							new HardUpdateViewModel.Parameter(updateRequiredError.Message));
						break;
					default:
						_infoMessageService.ShowSnackbar(
							"Произошла ошибка. Пожалуйста, повторите попытку позже.",
							SnackbarImage.Error);
						break;
				}
			if (_parameter.Source == CameFrom.Register)
			{
				AppMetrica.TrackEvent("phoneVerificationScreenNieventCodeError");
			}
			else {
				AppMetrica.TrackEvent("authorisationError", ("errorId", $"{error.GetType().Name}: {error.Message ?? string.Empty}"));
            }			
		}

		private async Task SendPinAsyncIfRetryCountIsNotExceeded()
		{
			// While sending is frozen, only the countdown is started and no request is made.
			if (_pinRetryFreezeManager.IsPinSendingBlocked())
			{
				SetRetryPinButtonTimer();
				return;
			}

			CanRequestPin = false;
			State = VisualState.InProgress;
			if (Source == CameFrom.ConfirmPhoneForEmail)
			{
				var emailToken80 = _parameter.UserEmailCredentionals.EmailToken80;
				var result = await _pinInteractor.BeginVerifyPhone(Phone, _parameter.UserEmailCredentionals.EmailToken80, _parameter.NeedHash);
				// The button stays enabled only for failures other than
				// PhoneOfAnotherAccountError. On success or on that error, the retry counter below
				// is increased and the countdown starts.
				CanRequestPin = result.IsFailure && result.Error != null && !(result.Error is PhoneOfAnotherAccountError);
				if (result.IsFailure)
				{
					OnVerifyPhoneError(result.Error, emailToken80);
					State = VisualState.Default;
					return;
				}
			}
			else
			{
				var result = await _pinInteractor.SendPin(Phone, _parameter.NeedHash);
				// Any failure leaves the button enabled; a success disables it, and the counter
				// and timer below then run.
				CanRequestPin = result.IsFailure;

				if (result.IsFailure)
				{
					if (result.Error is AdminTool.UpdateRequiredError updateRequiredError)
					{
						_hardUpdateManager.OnHardUpdateRequired(
							new HardUpdateViewModel.Parameter(updateRequiredError.Message));
						// Returns before the counter and timer logic, so an update-required
						// failure does not count as a send.
						return;
					}
					else
					{
						_ = _defaultPersonalCabinetErrorHandler.HandleError(result.Error);
					}
				}
				else if (_parameter.Source == CameFrom.Register)
				{
					AppMetrica.TrackEvent("registrationScreenNieventCodeSent");
				}
			}
			State = VisualState.Default;

			// Only requests that left the button disabled add to the retry count and start the
			// lockout timer.
			if (!CanRequestPin)
			{
				_pinRetryFreezeManager.PinRequestCountWasIncreased();
				SetRetryPinButtonTimer();
			}
		}

		private async Task BindPhoneToAccount(string emailToken80, string phone, string pin)
		{
			// The email token is saved at level L80 and the profile is reloaded whether or not
			// VerifyPhone succeeded. The profile is stored only if it loads, and navigation
			// happens only if VerifyPhone succeeded.
			var verifyPhoneResult = await _personalCabinetService.VerifyPhone(emailToken80, phone, pin);
			await _tokenService.SaveToken(new TokenModel(emailToken80, TokenLevel.L80));
			var profileResult = await _personalCabinetService.GetProfile((string)new TokenModel(emailToken80, TokenLevel.L80));
			if (profileResult.IsSuccess)
			{
				_userContext.Profile = profileResult.Value;
			}

			if (verifyPhoneResult.IsSuccess)
			{
				AppMetrica.TrackEvent("authorisationPhoneVerification");
				await NavigateAfterLogin(false);
			}
			else
			{
				State = VisualState.Default;

				var error = verifyPhoneResult.Error;
				if (!_defaultPersonalCabinetErrorHandler.TryHandleError(error))
				{
					_infoMessageService.ShowSnackbar(
						"Произошла ошибка. Пожалуйста, повторите попытку позже.",
						SnackbarImage.Error);
				}
			}
		}

		private void OnResendSmsTimerTick(object state)
		{
			// Timer callbacks run off the UI thread, so the bound properties are updated on the
			// main thread.
			Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
			{
				// Example: with the due time 45 seconds away, this shows about 44 seconds left.
				// Once it reaches zero, the button is enabled, the text is zeroed, the timer
				// stops, and the due time is reset to default. That makes later ticks do nothing.
				var leftTime = _cantSendSmsDueTime - DateTime.UtcNow;
				if (leftTime > TimeSpan.Zero)
				{
					TimerText = TimeHelper.GetLeftSecondsFormatted(leftTime);
				}
				else
				{
					if (_cantSendSmsDueTime != default)
					{
						CanRequestPin = true;
						TimerText = TimeHelper.GetLeftSecondsFormatted(TimeSpan.Zero);
						PauseCantSendSmsTimer();
						_cantSendSmsDueTime = default;
					}
				}
			});
		}

		private void StartCantSendSmsTimerIfNeed()
		{
			// With a lockout pending, the timer ticks immediately and then every second. Otherwise
			// one tick is posted so the button and text settle on the finished state.
			if (_cantSendSmsDueTime - DateTime.UtcNow > TimeSpan.Zero)
			{
				_cantSendSmsTimer?.Change(TimeSpan.Zero, TimeSpan.FromSeconds(1));
			}
			else
			{
				OnResendSmsTimerTick(null);
			}
		}

		private void PauseCantSendSmsTimer()
		{
			// A due time of 0 with period -1 schedules one immediate callback and no repeating
			// ones.
			_cantSendSmsTimer?.Change(0, -1);
		}

		/// <summary>
		/// Set only by OnVerifyPhoneError and read and cleared in VerifyPinAsync.
		/// </summary>
		private bool _phoneFromAnotherAccountBind;

		private void SetRetryPinButtonTimer()
		{
			// Example: if GetSecondsToRetry returns 60, the due time becomes now plus 60 seconds,
			// the text shows 60 seconds, and the countdown starts.
			var retryTime = TimeSpan.FromSeconds(_pinRetryFreezeManager.GetSecondsToRetry());
			_cantSendSmsDueTime = DateTime.UtcNow + retryTime;
			TimerText = TimeHelper.GetLeftSecondsFormatted(retryTime);
			StartCantSendSmsTimerIfNeed();
		}
		private async Task NavigateAfterLogin(bool isNewRegistration)
		{
			State = VisualState.InProgress;
			// When a silent card rollout is needed, a virtual card is enrolled. An enrollment
			// failure shows a snackbar, but login still continues as a first login.
			var isCardSilentRolloutNeeded = await _loyaltyCardManager.IsCardSilentRolloutNeeded();
			if (isCardSilentRolloutNeeded)
			{
				var enrollCardResult = await _loyaltyCardManager.EnrollVirtualCard();
				if (enrollCardResult.IsFailure)
				{
					_infoMessageService.ShowSnackbar("Произошла неизвестная ошибка", SnackbarImage.Error);
				}
				await _userContext.LogIn();
				_infoMessageService.ShowSuccessfulLogin(new SuccessfulLoginViewModel.Parameter(isFirstLogin: true));
			}
			else
			{
				var loyaltyCardState = await _loyaltyCardManager.GetCardState();
				// NotRollout marks sign-up as shown and opens the rollout screen, and Blocked
				// opens the blocked-card screen. Only these two branches return State to Default;
				// any other state logs in.
				switch (loyaltyCardState)
				{
					case LoyaltyProgram.Enums.LoyaltyCardState.NotRollout:
						_userContext.IsSignupWasShown = true;
						_openCardRolloutScreen.OnNext(new SignUpViewModel.Parameter(isNewRegistration, true));
						State = VisualState.Default;
						break;
					case LoyaltyProgram.Enums.LoyaltyCardState.Blocked:
						_openCardBlockedScreen.OnNext(Unit.Default);
						State = VisualState.Default;
						break;
					default:
						await _userContext.LogIn();
						_infoMessageService.ShowSuccessfulLogin(new SuccessfulLoginViewModel.Parameter(isFirstLogin: _userContext.IsFirstTimeLogin));
						break;
				}
			}
		}

		public override void Dispose()
		{
			base.Dispose();

			_cantSendSmsTimer?.Dispose();
			// Nulling the field turns later Change calls through ?. into no-ops.
			_cantSendSmsTimer = null;
		}
	}
}
