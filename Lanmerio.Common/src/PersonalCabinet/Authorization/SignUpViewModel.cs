/*
 * Runs a sign-up form. It holds the entered name, birth date, gender, e-mail, subscription choice
 * and optional plastic loyalty card, works out whether each field is valid and whether the sign-up
 * button is enabled, and turns user actions into navigation through subjects the view subscribes
 * to. Start fills the form from the signed-in profile. Outside loyalty-triggered registration it
 * also fills the form from a saved cache, which is rewritten as fields change. SignUp pushes into
 * a subject that runs SignUpAsync: it sends the profile, enrolls or reissues a loyalty card, logs
 * in and navigates. Start must run first, because the subscriptions that react to SignUp and
 * OnResumed are created there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Analytics.Loymax;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.LoyaltyProgram;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Managers;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.LoyaltyProgram.ViewModels.Component;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using Lanmerio.Common.PersonalCabinet.Errors;
using Lanmerio.Common.PersonalCabinet.Interactors;
using Lanmerio.Common.Profile.DateOfBirthSelection;
using Lanmerio.Common.Profile.EditProfile;
using AsyncAwaitBestPractices;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.PersonalCabinet.Authorization
{
  /// <summary>
  /// Every subscription made in Start is added to CloseDisposable, so they all end together with
  /// the screen.
  /// </summary>
  public class SignUpViewModel : ScreenViewModel
  {
    /// <summary>
    /// Decides whether the form starts blank and posts a fresh profile (IsNewRegistration), whether
    /// the cache and deleted-profile check are used (IsLoyaltyTrigger), and the initial card
    /// rollout type.
    /// </summary>
    private readonly Parameter _parameter;
    private readonly Subject<InfoPageViewModel.Parameter> _onShowInfoPage = new Subject<InfoPageViewModel.Parameter>();
    private readonly Subject<AuthOrRegisterViewModel.Parameter> _restartAuthSubject = new Subject<AuthOrRegisterViewModel.Parameter>();
    private readonly Subject<Unit> _showCvcHintPopup = new Subject<Unit>();
    private readonly Subject<DateOfBirthSelectionViewModel.Parameter> _onDataOfBirthChange = new Subject<DateOfBirthSelectionViewModel.Parameter>();
    private readonly Subject<LoginViewModel.Parameter> _onLoginByEmail = new Subject<LoginViewModel.Parameter>();
    
    /// <summary>
    /// OnResumed pushes into this subject and Start drains it through CheckProfile, so resuming the
    /// screen can end the session if the profile was deleted.
    /// </summary>
    private readonly Subject<Unit> _verifyProfileSubject = new Subject<Unit>();
    
    /// <summary>
    /// SignUp only pushes here; the actual work runs in SignUpAsync through the
    /// PerformDebouncingTask pipeline set up in Start.
    /// </summary>
    private readonly Subject<Unit> _signUpSubject = new Subject<Unit>();
    private readonly Subject<Unit> _showRegistrationWarning = new Subject<Unit>();

    private readonly Subject<Unit> _showSuccessfulLoyalty = new Subject<Unit>();

    private readonly Subject<Unit> _openCardScanner = new Subject<Unit>();

    private readonly Subject<Unit> _navigateAskForExtraSafe = new Subject<Unit>();

    private readonly IInfoMessageService _infoMessageService;
    private readonly IDeviceService _deviceService;
    private readonly IUserContext _userContext;
    private readonly ProfileInteractor _profileInteractor;
    private readonly DefaultPersonalCabinetErrorHandler _defaultPersonalCabinetErrorHandler;
    private readonly AuthorizationCacheInteractor _authorizationCacheInteractor;
    private readonly ILoyaltyCardManager _loyaltyCardManager;
    private readonly ILoyaltyPersonalizedGreetingsManager _loyaltyPersonalizedGreetingsManager;
    private readonly LoymaxPushTokenService _loymaxPushTokenService;
    /// <summary>
    /// Holds the typed card number and CVC and their validity. After a successful sign-up its
    /// Entity is stored as the user's loyalty card.
    /// </summary>
    private readonly AttachCardInfoViewModelComponent _cardInfoComponent = new AttachCardInfoViewModelComponent();
    
    public UICommand FocusFirstNameInputCommand { get;} = new UICommand();
    private VisualState _state = VisualState.Default;

    /// <summary>
    /// Taken from the user context in Start. If it is still null when sign-up runs, SignUpAsync
    /// stops without sending anything.
    /// </summary>
    private ProfileModel _profileModel = null;
    private bool _isSignupCalled;
    /// <summary>
    /// Set once a new profile has been created, so a retry after a later failure in the same screen
    /// does not call CreateNewProfile a second time.
    /// </summary>
    private bool _newProfileWasCreated;

    public SignUpViewModel(
      Parameter parameter,
      IInfoMessageService infoMessageService,
      IDeviceService deviceService,
      IUserContext userContext,
      ProfileInteractor profileInteractor,
      DefaultPersonalCabinetErrorHandler defaultPersonalCabinetErrorHandler,
      AuthorizationCacheInteractor authorizationCacheInteractor,
      ILoyaltyCardManager loyaltyCardManager,
      ILoyaltyPersonalizedGreetingsManager loyaltyPersonalizedGreetingsManager,
      LoymaxPushTokenService loymaxPushTokenService)
    {
      _parameter = parameter;
      _infoMessageService = infoMessageService;
      _deviceService = deviceService;
      _userContext = userContext;
      _profileInteractor = profileInteractor;
      _defaultPersonalCabinetErrorHandler = defaultPersonalCabinetErrorHandler;
      _authorizationCacheInteractor = authorizationCacheInteractor;
      _loyaltyCardManager = loyaltyCardManager;
      _loyaltyPersonalizedGreetingsManager = loyaltyPersonalizedGreetingsManager;
      _loymaxPushTokenService = loymaxPushTokenService;
      // CardRolloutType is assigned before the checkbox. The checkbox setter therefore only
      // changes anything when the parameter asks for Plastic: it flips false to true, sends the
      // activation analytics event and keeps Plastic. For any other type the checkbox stays false
      // and the parameter's type is kept as is.
      CardRolloutType = _parameter.CardRolloutType;
      IsPlasticCardOwnershipChecked = _parameter.CardRolloutType == LoyaltyCardRolloutType.Plastic;
    }

    public VisualState State
    {
      get => _state;
      private set
      {
        // Equal values are ignored, so repeated InProgress/Default assignments raise no extra
        // notifications.
        if (_state == value) return;
        _state = value;
        RaisePropertyChanged(nameof(State));
      }
    }

    public string DoneString => "Готово";

    public string CloseString => "Закрыть";

    public bool IsCloseButtonEnabled => false;

    public string NextString => "Далее";

    private string _phoneText;

    public string PhoneText
    {
      get => _phoneText;
      set
      {
        if (string.Equals(_phoneText, value, StringComparison.Ordinal))
        {
          return;
        }

        _phoneText = value;
        RaisePropertyChanged(nameof(PhoneText));
      }
    }

    public string PhonePlaceholder => "Телефон";

    public string PhoneMask => PersonalCabinetConstants.PhoneMask;

    private string _firstNameText = string.Empty;

    public string FirstNameText
    {
      get => _firstNameText;
      set
      {
        if (string.Equals(_firstNameText, value, StringComparison.Ordinal))
        {
          return;
        }

        _firstNameText = value;
        // Every derived property that reads the first name is re-raised here, so validity hints
        // and the sign-up button follow each keystroke.
        RaisePropertyChanged(nameof(IsFirstNameNotEmptyAndValid));
        RaisePropertyChanged(nameof(IsSignUpButtonEnabled));
        RaisePropertyChanged(nameof(IsFirstNameValid));
        RaisePropertyChanged(nameof(FirstNameText));
      }
    }

    public string FirstNamePlaceholder => "Имя *";

    public string FirstNameError => "Имя не может содержать в себе цифры или специальные символы.";

    /// <summary>
    /// Unlike IsFirstNameValid, an empty name fails here. This is what makes the first name
    /// required for the button, while the error hint stays hidden on an empty field.
    /// </summary>
    public bool IsFirstNameNotEmptyAndValid =>AuthValidationHelper.IsValidFirstName(FirstNameText);

    public bool IsFirstNameValid => string.IsNullOrEmpty(FirstNameText) || AuthValidationHelper.IsValidFirstName(FirstNameText);

    private string _lastNameText = string.Empty;

    public string LastNameText
    {
      get => _lastNameText;
      set
      {
        if (string.Equals(_lastNameText, value, StringComparison.Ordinal))
        {
          return;
        }

        _lastNameText = value;
        RaisePropertyChanged(nameof(IsLastNameValid));
        RaisePropertyChanged(nameof(IsSignUpButtonEnabled));
        RaisePropertyChanged(nameof(LastNameText));
      }
    }

    public string LastNamePlaceholder => "Фамилия";

    public string LastNameError => "Фамилия не может содержать в себе цифры или специальные символы.";

    public bool IsLastNameValid => string.IsNullOrEmpty(LastNameText) || AuthValidationHelper.IsValidLastName(LastNameText);

    private DateTime? _dateOfBirth;

    public DateTime? DateOfBirth
    {
      get => _dateOfBirth;
      set
      {
        // Nullable comparison, so switching between null and a date counts as a change, while the
        // same date twice does not.
        if (DateOfBirth == value)
          return;

        _dateOfBirth = value;
        RaisePropertyChanged(nameof(DateOfBirthText));
        RaisePropertyChanged(nameof(IsDateOfBirthValid));
        RaisePropertyChanged(nameof(IsSignUpButtonEnabled));
        RaisePropertyChanged(nameof(IsDateOfBirthNull));
        RaisePropertyChanged(nameof(DateOfBirth));
      }
    }

    public DateTime MaxDateOfBirth
    {
      get
      {
        // Starts from today's UTC date, steps back with YearsAgo(18) and then one more day, giving
        // the latest birth date the picker should allow.
        var max = DateTime.UtcNow; 
        max = max.Date.YearsAgo(18);
        return max.AddDays(-1);
      }
    }

    public string DateOfBirthText
    {
      get { return DateOfBirth.HasValue ? DateOfBirth.Value.ToShortDate() : string.Empty; }
      set
      {
        if (string.Equals(DateOfBirthText, value, StringComparison.Ordinal))
        {
          return;
        }

        // Any text that differs from the formatted date clears the date rather than parsing it. A
        // date can only be set through DateOfBirth, for example from OnDateOfBirthSelected.
        DateOfBirth = default;
        RaisePropertyChanged(nameof(DateOfBirthText));
      }
    }

    /// <summary>
    /// The required-field marker is added only on Android, which matches IsDateOfBirthValid letting
    /// an empty date through on iOS.
    /// </summary>
    public string DateOfBirthPlaceholder => "Дата рождения" + (_deviceService.IsAndroid ? " *" : string.Empty);
    public string DateOfBirthHelperText => "Регистрация возможна для пользователей\nстарше 18 лет";
    
    /// <summary>
    /// Read as (iOS and no date) ? true : helper check. An empty date passes on iOS; on other
    /// platforms, and for any entered date, AuthValidationHelper decides.
    /// </summary>
    public bool IsDateOfBirthValid => _deviceService.IsiOS && !DateOfBirth.HasValue ? true : AuthValidationHelper.IsValidDateOfBirth(DateOfBirth);

    public bool IsDateOfBirthNull => !DateOfBirth.HasValue;

    public string GenderTitle => "Пол";

    private Gender _gender;

    public Gender SelectedGender
    {
      get => _gender;
      set
      {
        if (_gender == value)
        {
          return;
        }

        _gender = value;
        RaisePropertyChanged(nameof(IsGenderValid));
        RaisePropertyChanged(nameof(IsSignUpButtonEnabled));
        RaisePropertyChanged(nameof(SelectedGender));
      }
    }

    /// <summary>
    /// Gender has no empty-check exemption, so the default enum value counts as valid only if
    /// IsValidGender accepts it.
    /// </summary>
    public bool IsGenderValid => AuthValidationHelper.IsValidGender(SelectedGender);

    public string MaleGenderTitle => Gender.Male.GetDescription();
    public string FemaleGenderTitle => Gender.Female.GetDescription();

    private string _emailText = string.Empty;

    public string EmailText
    {
      get => _emailText;
      set
      {
        if (string.Equals(_emailText, value, StringComparison.Ordinal))
        {
          return;
        }

        _emailText = value;
        RaisePropertyChanged(nameof(IsEmailValid));
        RaisePropertyChanged(nameof(IsSignUpButtonEnabled));
        RaisePropertyChanged(nameof(EmailText));
      }
    }

    public string EmailPlaceholder => "E-mail";

    public string EmailError => "Проверьте формат почты";

    /// <summary>
    /// E-mail is optional: an empty field is valid, and only non-empty text is checked for format.
    /// </summary>
    public bool IsEmailValid => string.IsNullOrEmpty(EmailText) || AuthValidationHelper.IsValidEmail(EmailText);

    public string RegisteredEmail =>
      "Данный e-mail уже существует в системе. Попробуйте войти по e-mail и паролю. Если не помните пароль, восстановите его";

    public string SuccessButton => "Войти по E-mail";

    public string CancelButton => "Отменить";

    private LoyaltyCardRolloutType _cardRolloutType;

    public LoyaltyCardRolloutType CardRolloutType
    {
      get => _cardRolloutType;
      set
      {
        if (_cardRolloutType == value)
        {
          return;
        }

        _cardRolloutType = value;
        RaisePropertyChanged(nameof(IsLoyaltyCardInfoNeeded));
        RaisePropertyChanged(nameof(CardRolloutType));
      }
    }

    /// <summary>
    /// Derived only from CardRolloutType, so toggling the plastic-card checkbox shows or hides the
    /// card fields through the rollout type it sets.
    /// </summary>
    public bool IsLoyaltyCardInfoNeeded => CardRolloutType == LoyaltyCardRolloutType.Plastic;

    public string IHavePlasticCardTitle => "У меня есть пластиковая карта АШАН";

    private bool _isPlasticCardOwnershipChecked;

    public bool IsPlasticCardOwnershipChecked
    {
      get => _isPlasticCardOwnershipChecked;
      set
      {
        if (_isPlasticCardOwnershipChecked == value)
        {
          return;
        }

        _isPlasticCardOwnershipChecked = value;
        RaisePropertyChanged(nameof(IsPlasticCardValidationPassed));
        RaisePropertyChanged(nameof(IsSignUpButtonEnabled));
        RaisePropertyChanged(nameof(IsPlasticCardOwnershipChecked));
        

        // Checking the box selects Plastic; unchecking always selects Virtual, whatever type the
        // screen was opened with.
        if (_isPlasticCardOwnershipChecked)
        {
          AppAnalytics.AppMetrica.ActivateLoyaltyPlasticCard();
          CardRolloutType = LoyaltyCardRolloutType.Plastic;
        }
        else
        {
          CardRolloutType = LoyaltyCardRolloutType.Virtual;
        }
        RaisePropertyChanged(nameof(IsLoyaltyCardInfoNeeded));
      }
    }

    public string CardNumberTitle => _cardInfoComponent.CardNumberTitle;

    public string CardNumberText
    {
      get => _cardInfoComponent.CardNumberText;
      set
      {
        if (string.Equals(CardNumberText, value, StringComparison.Ordinal))
        {
          return;
        }

        // Only the text is forwarded here. IsCardNumberValid and the button state are re-raised in
        // OnFinishCardNumberInput, so validation shows once input is finished.
        _cardInfoComponent.CardNumberText = value;
        RaisePropertyChanged(nameof(CardNumberText));
      }
    }
 
    public string CardNumberValidationHint => _cardInfoComponent.CardNumberValidationHint;

    public bool IsCardNumberValid => _cardInfoComponent.IsCardNumberValid;

    public string LoyaltyCardNumberMask => PersonalCabinetConstants.LoyaltyCardNumberMask;

    public string CardCvcTitle => _cardInfoComponent.CardCvcTitle;

    public string CardCvcText
    {
      get => _cardInfoComponent.CardCvcText;
      set
      {
        if (string.Equals(CardCvcText, value, StringComparison.Ordinal))
        {
          return;
        }

        _cardInfoComponent.CardCvcText = value;
        RaisePropertyChanged(nameof(CardCvcText));
      }
    }

    public string CardCvcValidationHint => _cardInfoComponent.CardCvcValidationHint;

    public bool IsCardCvcValid => _cardInfoComponent.IsCardCvcValid;

    public int LoyaltyCardCvcLength => 3;

    public string CardCvcHintPopupTitle => _cardInfoComponent.CardCvcHintPopupTitle;

    public string WantToReceiveSuggestionsText => "Согласен на получение рекламных сообщений";

    /// <summary>
    /// Starts checked, so the subscriptions are added unless the user opts out.
    /// </summary>
    private bool _isWantToReceiveSuggestions = true;

    public bool IsWantToReceiveSuggestions
    {
      get => _isWantToReceiveSuggestions;
      set
      {
        if(_isWantToReceiveSuggestions == value)
          return;

        _isWantToReceiveSuggestions = value;
        RaisePropertyChanged(nameof(IsWantToReceiveSuggestions));
      }
    }

    public string SignUpButtonTitle => "Зарегистрироваться";

    public string EmailAlreadyRegistredError => "Пользователь с таким e-mail уже существует";
    
    public bool IsLoyaltyAgreementsPassed => IsAgreeWithLoyaltyProgram && IsPersonalDataProcessingPolicy;

    /// <summary>
    /// When the box is unchecked the card is ignored. When it is checked, both number and CVC must
    /// be entered and valid, so a blank but unchecked-by-validator field still blocks sign-up.
    /// </summary>
    public bool IsPlasticCardValidationPassed =>
      !IsPlasticCardOwnershipChecked ||
      IsCardNumberValid && IsCardCvcValid && _cardInfoComponent.IsCardNumberEntered && _cardInfoComponent.IsCardCvcEntered;

    /// <summary>
    /// Required: a non-empty valid first name, a passing birth date, a valid gender, both
    /// agreements and, when chosen, a valid plastic card. Last name and e-mail may be empty but
    /// must be valid if filled.
    /// </summary>
    public bool IsSignUpButtonEnabled => IsFirstNameNotEmptyAndValid && IsLastNameValid && IsDateOfBirthValid && IsEmailValid && IsGenderValid && IsLoyaltyAgreementsPassed && IsPlasticCardValidationPassed;

    /// <summary>
    /// Builds a new LinkedText on every read. The action array follows the order of the phrase
    /// array: the first phrase opens the Offerta page, the second the privacy policy.
    /// </summary>
    public LinkedText LegalString => new LinkedText("Нажимая на кнопку \"Зарегистрироваться\", вы даете согласие с \"Политикой конфиденциальности\" и \"Публичной офертой\"", new[] { "Публичной офертой", "Политикой конфиденциальности" }, new[]
    {
      new Action(() =>
      {
        _onShowInfoPage.OnNext(new InfoPageViewModel.Parameter(InfoType.Offerta));
      }),
      new Action(() =>
      {
        _onShowInfoPage.OnNext(new InfoPageViewModel.Parameter(InfoType.PrivacyPolicy));
      })
    });

    private bool _isAgreeWithLoyaltyProgram;

    public bool IsAgreeWithLoyaltyProgram
    {
      get => _isAgreeWithLoyaltyProgram;
      set
      {
        if (_isAgreeWithLoyaltyProgram == value)
        {
          return;
        }

        _isAgreeWithLoyaltyProgram = value;
        RaisePropertyChanged(nameof(IsLoyaltyAgreementsPassed));
        RaisePropertyChanged(nameof(IsSignUpButtonEnabled));
        RaisePropertyChanged(nameof(IsAgreeWithLoyaltyProgram));
      }
    }

    public LinkedText LoyaltyPolicyString => new LinkedText("Согласен с правилами программы лояльности", "правилами программы лояльности", ShowLoyatyPolicy);

    private bool _isPersonalDataProcessingPolicy;

    public bool IsPersonalDataProcessingPolicy
    {
      get => _isPersonalDataProcessingPolicy;
      set
      {
        if (_isPersonalDataProcessingPolicy == value)
        {
          return;
        }

        _isPersonalDataProcessingPolicy = value;
        RaisePropertyChanged(nameof(IsLoyaltyAgreementsPassed));
        RaisePropertyChanged(nameof(IsSignUpButtonEnabled));
        RaisePropertyChanged(nameof(IsPersonalDataProcessingPolicy));
      }
    }

    public LinkedText PersonalDataProcessingPolicyString => new LinkedText("Согласен с обработкой персональных данных", "с обработкой персональных данных", ShowPersonalDataProcessingPolicy);

    public string Title => "Регистрация";

    public bool IsLoyaltyProgramRegistration => _parameter.IsLoyaltyTrigger;

    /// <summary>
    /// Each of these getters wraps its subject in Debounce(300) on every read, so a view should
    /// subscribe once and keep that observable.
    /// </summary>
    public IObservable<InfoPageViewModel.Parameter> OpenInfoPageCommand => _onShowInfoPage.Debounce(300);

    public IObservable<Unit> ShowCvcHintPopupCommand => _showCvcHintPopup.Debounce(300);

    public IObservable<Unit> ShowRegistrationWarningCommand => _showRegistrationWarning.Debounce(300);

    public IObservable<Unit> ShowSuccessfulLoyaltyCommand => _showSuccessfulLoyalty.Debounce(300);

    public IObservable<Unit> OpenCardScannerCommand => _openCardScanner.Debounce(300);
    
    public IObservable<DateOfBirthSelectionViewModel.Parameter> OnDateOfBirthChangeCommand => _onDataOfBirthChange.Debounce(300);

    public IObservable<LoginViewModel.Parameter> OnLoginByEmailCommand => _onLoginByEmail.Debounce(300);

    public IObservable<Unit> NavigateToAskForExtraSafeCommand => _navigateAskForExtraSafe.Debounce(300);

    /// <summary>
    /// Does nothing outside loyalty-triggered registration.
    /// </summary>
    public void GoToPersonalProfileCheck()
    {
      if (IsLoyaltyProgramRegistration)
      {
        _showRegistrationWarning.OnNext(Unit.Default);
      }
    }

    /// <summary>
    /// Unlike the other commands this exposes the subject directly, with no Debounce.
    /// </summary>
    public IObservable<AuthOrRegisterViewModel.Parameter> RestartAuthCommand => _restartAuthSubject;
    
    protected override string ScreenName => "entry_reg";
    
    public override async Task Start()
    {
      // The screen shows progress while the base start, subscriptions and cache read finish; it is
      // reset to Default at the end of Start.
      State = VisualState.InProgress;
      await base.Start();
      
      // Each gender change, including ones made while restoring the profile or cache below, sends
      // a tap analytics event.
      this.OnPropertyChanges(x => x.SelectedGender)
        .Subscribe(TapOnGender)
        .AddTo(CloseDisposable);
      
      // Sign-up requests go through PerformDebouncingTask, so each SignUp call is handed to
      // SignUpAsync by that pipeline rather than called directly.
      _signUpSubject
        .PerformDebouncingTask(SignUpAsync)
        .Subscribe()
        .AddTo(CloseDisposable);
      
      // CheckProfile runs only for the emissions that pass SkipFirst and the sampling pipeline,
      // not on every resume.
      _verifyProfileSubject.SkipFirst().PerformSamplingTask(CheckProfile).Subscribe().AddTo(CloseDisposable);
      
      // The phone is always copied from the profile. The other fields are prefilled only when
      // editing an existing profile; a new registration keeps them blank.
      var profile = _userContext.Profile;
      if (profile != null)
      {
        _profileModel = profile;

        PhoneText = _profileModel.Phone;
        if (!_parameter.IsNewRegistration)
        {
          FirstNameText = _profileModel.FirstName ?? string.Empty;
          LastNameText = _profileModel.LastName ?? string.Empty;
          DateOfBirth = _profileModel.Birthday;
          SelectedGender = _profileModel.Gender;
          EmailText = _profileModel.Email ?? string.Empty;
        }
      }

      // Loyalty-triggered registration neither caches the form nor reads the cache.
      if (!IsLoyaltyProgramRegistration)
      {
        // CombineLatest yields a SignUpCachedData only after each of the seven sources has
        // produced a value, then again on any later change. The three text fields are throttled by
        // 500 ms, so a snapshot follows a pause in typing rather than each keystroke.
        var observeCache = Observable.CombineLatest(
          this.OnPropertyChanges(x => x.PhoneText),
          this.OnPropertyChanges(x => x.FirstNameText).Throttle(TimeSpan.FromMilliseconds(500)),
          this.OnPropertyChanges(x => x.LastNameText).Throttle(TimeSpan.FromMilliseconds(500)),
          this.OnPropertyChanges(x => x.EmailText).Throttle(TimeSpan.FromMilliseconds(500)),
          this.OnPropertyChanges(x => x.SelectedGender),
          this.OnPropertyChanges(x => x.DateOfBirth),
          this.OnPropertyChanges(x => x.IsWantToReceiveSuggestions),
          (p, f, l, e, g, d, i) => new SignUpCachedData(p, f, l, e, g, d, i));

        // Subscribed before the cache is read, so restoring values below also feeds new snapshots
        // back into SaveData.
        observeCache
          .PerformSamplingTask(SaveData)
          .Subscribe()
          .AddTo(CloseDisposable);

        
        // Read after the profile prefill, so for an existing profile the cached values override
        // those taken from the profile.
        var cachedData = await _authorizationCacheInteractor.GetSignUpCache();

        if (cachedData != null)
        {
          // Fills the phone only when the profile left it null.
          PhoneText ??= cachedData.PhoneText;
          // Cached personal fields are skipped for a new registration, so the form stays blank
          // apart from the phone.
          if (!_parameter.IsNewRegistration)
          {
            FirstNameText = cachedData.FirstName;
            LastNameText = cachedData.LastName;
            EmailText = cachedData.EmailText;
            SelectedGender = cachedData.SelectedGender;
            DateOfBirth = cachedData.Birthday;
            IsWantToReceiveSuggestions = cachedData.SubscriptionFlag;
          }
        }
      }

      State = VisualState.Default;
    }

    public override async Task OnResumed()
    {
      await base.OnResumed();
      // Sent on every resume, not only the first display.
      AppAnalytics.AppMetrica.TrackEvent("registrationNewAccScreenView");
      
      // The deleted-profile check is skipped for loyalty-triggered registration, the same case
      // that skips the cache.
      if (!IsLoyaltyProgramRegistration)
      {
        _verifyProfileSubject.OnNext(Unit.Default);  
      }

      // Fired after the optional verification, on every resume.
      FocusFirstNameInputCommand.Trigger();
    }

    public void SignUp()
    {
      // The analytics event is sent for every tap, even when the request that follows is filtered
      // out by the sign-up pipeline.
      AppAnalytics.AppMetrica.TrackEvent("registrationNewAccScreenButtonReg");
      _signUpSubject.OnNext(Unit.Default);
    }

    public void TapOnFirstName() => AppAnalytics.Firebase.ButtonClick("entry_reg_tap_on_name");

    public void TapOnLastName() => AppAnalytics.Firebase.ButtonClick("entry_reg_tap_on_2_name");

    public void TapOnDate()
    {
      AppAnalytics.Firebase.ButtonClick("entry_reg_tap_on_date");
      // Opens the date picker preset with the current value, which may be null.
      _onDataOfBirthChange.OnNext(new DateOfBirthSelectionViewModel.Parameter(DateOfBirth));
    }

    public void GoToLogin(string email)
    {
      // The cached phone is cleared and the user logged out before the e-mail login screen is
      // requested with the given address.
      _authorizationCacheInteractor.ClearPhone();
      Logout();
      _onLoginByEmail.OnNext(new LoginViewModel.Parameter(EnterBy.Email, email: email));
    }

    public void TapOnEmail() => AppAnalytics.Firebase.ButtonClick("entry_reg_tap_on_email");

    public void TapOnEmailNotifications() => AppAnalytics.Firebase.ButtonClick("entry_reg_tap_on_checkbox_notifications");

    public void TapOnCardNumber() => AppAnalytics.Firebase.ButtonClick("loyality_reg_tap_on_card_number", "entry");

    public void TapOnCvv() => AppAnalytics.Firebase.ButtonClick("loyality_reg_tap_on_card_cvv", "entry");

    public void OnFinishCardNumberInput()
    {
      // The component validates the finished input first, then the number, its text and the button
      // state are re-raised so the view sees the result.
      _cardInfoComponent.OnFinishCardNumberInput();
      RaisePropertyChanged(nameof(IsCardNumberValid));
      RaisePropertyChanged(nameof(CardNumberText));
      RaisePropertyChanged(nameof(IsSignUpButtonEnabled));
    }

    public void OnOpenCardScanner()
    {
      _openCardScanner.OnNext(Unit.Default);
    }

    public void OnFinishCardCvcInput()
    {
      _cardInfoComponent.OnFinishCardCvcInput();
      RaisePropertyChanged(nameof(IsCardCvcValid));
      RaisePropertyChanged(nameof(CardCvcText));
      RaisePropertyChanged(nameof(IsSignUpButtonEnabled));
    }

    public void TapOnCvcHintIcon() => _showCvcHintPopup.OnNext(Unit.Default);

    public void OnDateOfBirthSelected(DateTime selectedDate)
    {
      DateOfBirth = selectedDate;
      RaisePropertyChanged(nameof(DateOfBirthText));
    }
    
    public void Logout()
    {
      _userContext.LogOut();
    }

    private void NavigateToLoginAsk()
    {
      // Asks the user to switch to e-mail login. The positive button calls GoToLogin with the
      // current EmailText; the negative button has no action.
      _infoMessageService.ShowAlert(
        string.Empty,
        RegisteredEmail,
        new AlertButton
        {
          Title = SuccessButton,
          Type = ActionType.Positive,
          Action = () => GoToLogin(EmailText)
        },
        new AlertButton
        {
          Title = CancelButton,
          Type = ActionType.Negative
        });
    }

    private async Task SaveData(SignUpCachedData arg)
    {
      // ConfigureAwait(false) lets the cache write continue off the captured context; nothing
      // after it touches the view model.
      await _authorizationCacheInteractor.SaveSignUpCache(arg).ConfigureAwait(false);
    }

    private async Task CheckProfile()
    {
      // If the check itself fails, nothing is shown and the session continues.
      var (_, isFailure, isDeleted, error) = await _profileInteractor.CheckIfProfileIsDeleted();
      if(isFailure)
        return;
      
      // A deleted profile shows a session-ended snackbar and asks the view to restart
      // authorization in its default state.
      if (isDeleted)
      {
        _infoMessageService.ShowSnackbar("Сессия завершена", SnackbarImage.Error);
        _restartAuthSubject.OnNext(new AuthOrRegisterViewModel.Parameter(AuthOrRegisterViewModel.VisualState.Default));
      }
    }

    private void ShowPrivacyPolicy()
    {
      _onShowInfoPage.OnNext(new InfoPageViewModel.Parameter(InfoType.PrivacyPolicy));
    }

    /// <summary>
    /// Any value other than Male, including the default, is logged as the female-gender tap.
    /// </summary>
    private void TapOnGender(Gender gender) => AppAnalytics.Firebase.ButtonClick(gender == Gender.Male ? "entry_reg_tap_on_male_gender" : "entry_reg_tap_on_female_gender");

    private void ShowLoyatyPolicy()
    {
      _onShowInfoPage.OnNext(new InfoPageViewModel.Parameter(InfoType.LoyaltyPolicy));
    }

    private void ShowPersonalDataProcessingPolicy()
    {
      _onShowInfoPage.OnNext(new InfoPageViewModel.Parameter(InfoType.PersonalDataProcessingPolicy));
    }
    
    private async Task SignUpAsync()
    {
      _isSignupCalled = true;

      State = VisualState.InProgress;

      AppAnalytics.Firebase.ButtonClick("loyality_tap_on_reg_button");

      // Without a profile from Start there is nothing to update or merge, so the request ends with
      // the form unchanged and no message.
      if (_profileModel == null)
      {
        State = VisualState.Default;

        return;
      }

      // A new registration posts a blank ProfileModel, so only the form's fields are sent.
      // Otherwise the loaded profile object itself is filled and sent.
      var requestProfile = _parameter.IsNewRegistration ? new ProfileModel() : _profileModel;
      var sendProfileResult = await SendProfileInfoAsync(requestProfile);
      if (sendProfileResult.IsFailure)
      {
        State = VisualState.Default;

        // An e-mail taken by another account gets its own snackbar. Every other error goes to the
        // shared handler, then the generic snackbar.
        if (sendProfileResult.Error is EmailOfAnotherAccountError)
        {
          _infoMessageService.ShowSnackbar(EmailAlreadyRegistredError, SnackbarImage.Error);
        }
        else
        {
          HandleProfileSendError(sendProfileResult.Error);
        }

        // Every send failure is reported with the error's type name and message; a null message
        // becomes empty text.
        AppAnalytics.AppMetrica.TrackEvent(
          "registrationNewAccScreenNieventError",
          ("errorId",$"{sendProfileResult.Error.GetType().Name}: {sendProfileResult.Error.Message ?? string.Empty}")
          );

        return;
      }
      
      // The card step runs only after the profile was accepted. If it fails the user stays on the
      // form with progress cleared, and the profile changes already sent are not rolled back.
      var saveLoyaltyCardNumber = await RolloutLoyaltyCardIfNeeded(sendProfileResult);

      if (!saveLoyaltyCardNumber)
      {
        State = VisualState.Default;
        
        return;
      }

      AppAnalytics.AppMetrica.TrackEvent("registrationNewAccScreenNieventSuccess");
      SendProfileInfoToAnalytics();

      // Login is awaited before the user context is updated and navigation starts, so the next
      // screen sees a logged-in user.
      await _userContext.LogIn();
      
      State = VisualState.Default;
      // Stores the card entity from the entry component whichever rollout branch ran, including
      // the virtual branches that never used it.
      _userContext.LoyaltyCard = _cardInfoComponent.Entity;
      _userContext.IsAuthorizedAcrossRegistration = true;
      _loyaltyPersonalizedGreetingsManager.SetGreetingShouldBeShown(isShouldBeShown: true);

      NavigateAfterSignup();
    }

    private void TrimOddSpace()
    {
    }

    private async Task<Result<ProfileModel, Lanmerio.Common.Base.Errors.Domain.DomainError>> SendProfileInfoAsync(ProfileModel requestProfile)
    {
      // The trimmed values are written back through the setters, so the form shows and
      // re-validates exactly what is sent.
      FirstNameText = FirstNameText.RemoveOddWhiteSpaceInTheEndIfExists();
      LastNameText = LastNameText.RemoveOddWhiteSpaceInTheEndIfExists();
      EmailText = EmailText.RemoveOddWhiteSpaceInTheEndIfExists();
      
      requestProfile.FirstName = FirstNameText;
      requestProfile.LastName = LastNameText;
      requestProfile.Email = EmailText;
      requestProfile.Gender = SelectedGender;
      requestProfile.Birthday = DateOfBirth;
      
      // Subscriptions are only ever added here. With the box unchecked, existing entries in the
      // profile are left as they are.
      if (IsWantToReceiveSuggestions)
      {
        var subscriptionsResult = await _profileInteractor.GetSubscriptionTypes();
        if (subscriptionsResult.IsSuccess)
        {
          // A profile without a subscription list gets an empty one so AddRange has a target.
          requestProfile.Subscribes ??= new List<SubscriptionModel>();
          // Add to profile Subscribes each sub type in subscriptionsResult.SubscriptionCommTypes if not exist
          requestProfile.Subscribes.AddRange(subscriptionsResult.Value
            .SubscriptionCommTypes
            .Where(commType =>
              requestProfile.Subscribes.Any(x => x.CommunicationType.Id == commType.Id) == false)
            .Select(commType => new SubscriptionModel()
            {
              Id = null,
              Type = subscriptionsResult.Value.SubscriptionTypes.FirstOrDefault(x => x.Id == 1)?? new SubscriptionTypeModel()
              {
              Id =1,
              Title = "Общая"},
              StartDate = DateTime.UtcNow,
              EndDate = null,
              CommunicationType = new SubscriptionCommunicationModel(commType.Id, commType.Title)
            }));
        }
      }

      // The loyalty flag is only ever set to true here, never cleared.
      if (IsLoyaltyProgramRegistration)
      {
        requestProfile.LoyaltyFlag = true;
      }

      if (_parameter.IsNewRegistration)
      {
        // Example: creation succeeds but the merge fails; the next attempt skips creation because
        // the flag is already true and retries only the merge.
        if (_newProfileWasCreated == false)
        {
          var createResult = await _profileInteractor.CreateNewProfile();
          if (createResult.IsFailure)
          {
            return Result.Failure<ProfileModel, Lanmerio.Common.Base.Errors.Domain.DomainError>(createResult.Error);
          }
        }
        _newProfileWasCreated = true;

        // The filled request is merged with the profile currently in the user context, which
        // CreateNewProfile may have replaced.
        var editProfileResult = await _profileInteractor.MergeAndUpdateNewEmptyAndFilledProfile(requestProfile, _userContext.Profile);
        if (editProfileResult.IsFailure)
        {
          return editProfileResult.MapError(x => x as Lanmerio.Common.Base.Errors.Domain.DomainError);
        }

        return editProfileResult;
      }

      // Editing an existing profile goes straight to UpdateProfile, and its result is re-wrapped
      // with the same value or error.
      var updateResult = await _profileInteractor.UpdateProfile(requestProfile);
      return updateResult.IsSuccess
        ? Result.Success<ProfileModel, Lanmerio.Common.Base.Errors.Domain.DomainError>(updateResult.Value)
        : Result.Failure<ProfileModel, Lanmerio.Common.Base.Errors.Domain.DomainError>(updateResult.Error);
    }

    private void NavigateAfterSignup()
    {
      // A missing profile or missing employee flag counts as not an employee.
      var isEmployee = _userContext.Profile?.IsLanmerioEmployee ?? false; 
      if (isEmployee)
      {
        // Employees skip the success screen: they are sent home and then to the extra-safety
        // prompt.
        _infoMessageService.ShowHomePage();
        _navigateAskForExtraSafe.OnNext(Unit.Default);
        
        return;
      }
      // Everyone else sees the success screen, which is told whether a plastic card was chosen.
      _infoMessageService.ShowSuccessfulSignUp(new SuccessfulSignUpViewModel.Parameter
      {
        ExistsPlasticCard = _isPlasticCardOwnershipChecked
      });
    }

    private void HandleProfileSendError(Lanmerio.Common.Base.Errors.Domain.DomainError error)
    {
      // The shared personal-cabinet handler gets the first chance; the generic retry snackbar is
      // shown only if it declines.
      if (_defaultPersonalCabinetErrorHandler.TryHandleError(error))
      {
        return;
      }
      _infoMessageService.ShowSnackbar("Произошла ошибка. Пожалуйста, повторите попытку позже.", SnackbarImage.Error);
    }
    
    private async Task<bool> RolloutLoyaltyCardIfNeeded(Result<ProfileModel, Lanmerio.Common.Base.Errors.Domain.DomainError> sendProfileResult)
    {
      Result<Unit, Lanmerio.Common.Base.Errors.Domain.DomainError> rolloutLoyaltyCardResult;
      // Read once before the awaits, so the card-specific error message below matches the plastic
      // branch that actually ran.
      var isPlasticRollout = CardRolloutType == LoyaltyCardRolloutType.Plastic;
      switch (CardRolloutType)
      {
        // Plastic with an existing card whose status is not the enum default: that card is blocked
        // and reissued onto the entered number and CVC instead of enrolling anew.
        case LoyaltyCardRolloutType.Plastic when _userContext.LoyaltyCard != null && _userContext.LoyaltyCard.CardStatus != default:
          {
            rolloutLoyaltyCardResult = await _loyaltyCardManager.BlockAndReissueCardAsync(
              _cardInfoComponent.CardNumberText, 
              _cardInfoComponent.CardCvcText);

            break;
          }
        // Plastic with no usable existing card enrolls the entered card. The enrollment result is
        // passed to the push-token service together with the subscription choice, whether it
        // succeeded or not.
        case LoyaltyCardRolloutType.Plastic:
          { 
            Result<LoyaltyEnrollmentModel, Lanmerio.Common.Base.Errors.Domain.DomainError> enrollPlasticReuslt =
              await _loyaltyCardManager.EnrollPlasticCard(_cardInfoComponent.Entity);
            _loymaxPushTokenService.SaveLoyaltyIdFromEnrollment(enrollPlasticReuslt, IsWantToReceiveSuggestions);

            rolloutLoyaltyCardResult = enrollPlasticReuslt.IsSuccess
              ? Result.Success<Unit, Lanmerio.Common.Base.Errors.Domain.DomainError>(Unit.Default)
              : Result.Failure<Unit, Lanmerio.Common.Base.Errors.Domain.DomainError>(enrollPlasticReuslt.Error);
            break;
          }
        default:
          {
            // Virtual, or any non-plastic type: an existing card with a status other than default
            // and None is reissued without card details; otherwise a virtual card is enrolled.
            if (_userContext.LoyaltyCard != null && _userContext.LoyaltyCard.CardStatus != default && _userContext.LoyaltyCard.CardStatus != LoyaltyCardStatus.None)
            {
              rolloutLoyaltyCardResult = await _loyaltyCardManager.BlockAndReissueCardAsync();
            }
            else
            {
              Result<LoyaltyEnrollmentModel, Lanmerio.Common.Base.Errors.Domain.DomainError> enrollVirtualReuslt = await _loyaltyCardManager.EnrollVirtualCard();
              _loymaxPushTokenService.SaveLoyaltyIdFromEnrollment(enrollVirtualReuslt, IsWantToReceiveSuggestions);
              rolloutLoyaltyCardResult = enrollVirtualReuslt.IsSuccess
                ? Result.Success<Unit, Lanmerio.Common.Base.Errors.Domain.DomainError>(Unit.Default)
                : Result.Failure<Unit, Lanmerio.Common.Base.Errors.Domain.DomainError>(enrollVirtualReuslt.Error);
            }

            break;
          }
      }

      // The invalid-number-or-CVC message is shown only for plastic rollouts. Any other failure,
      // or this error on a virtual path, gets the generic snackbar; both paths return false.
      if (isPlasticRollout && rolloutLoyaltyCardResult.IsFailure && rolloutLoyaltyCardResult.Error is Base.Errors.Domain.CvvOrCardNumberInvalid)
      {
        _infoMessageService.ShowSnackbar(
          "Некорректный номер карты или CVV-код", 
          SnackbarImage.Error);
        
        return false;
      }
      else if (rolloutLoyaltyCardResult.IsFailure)
      {
        _infoMessageService.ShowSnackbar(
          "Произошла ошибка. Пожалуйста, повторите попытку позже.", 
          SnackbarImage.Error);

        return false;
      }

      return true;
    }
    
    private void SendProfileInfoToAnalytics()
    {
      if (_userContext.Profile == null)
      {
        return;
      }
      
      // Skipped when the user context has no profile. The registration call is not awaited, and
      // SafeFireAndForget keeps its failure from reaching the sign-up flow.
      AppAnalytics.MelleliaSdk.RegisterClientAsync(_userContext, IsWantToReceiveSuggestions).SafeFireAndForget();
    }
    
    /// <summary>
    /// Carries the screen's options. CardRolloutType is read once in the view model's constructor;
    /// later changes to it do not reach the form.
    /// </summary>
    public class Parameter
    {
      public Parameter(bool isNewRegistration, bool isLoyaltyTrigger = false)
      {
        IsNewRegistration = isNewRegistration;
        IsLoyaltyTrigger = isLoyaltyTrigger;
      }
      
      public bool IsNewRegistration { get; }
      public bool IsLoyaltyTrigger { get; }
      public LoyaltyCardRolloutType CardRolloutType { get; set; }
      public LoyaltyCardReattachType ReattachType { get; set; }
    }
  }
}
