/*
 * The form fields are filled from IUserContext.Profile in the constructor, and again once Start
 * has synced the profile. Every field setter re-evaluates IsSaveEnabled. If the phone changed, a
 * save only opens the code sheet through OpenEnterPinToUpdatePhoneCommand. Otherwise the trimmed
 * fields are written onto the context's profile object, sent with UpdateProfile, and the form is
 * refilled whether the save succeeds or fails. State blocks saving while a request runs.
 */
using System;
using System.Globalization;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Helpers;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.Interactors;

namespace Lanmerio.Common.Profile
{
    /// <summary>
    /// The signed-in user's personal data: name, birthday and e-mail can be changed and saved on
    /// the server; a new phone is confirmed with the code sent to it (EnterPinToUpdatePhone) before
    /// it is stored. Signing out is offered here as well.
    /// </summary>
    public class UserDataViewModel : ScreenViewModel
    {
        /// <summary>
        /// Used both to show the stored birthday and to parse the typed one, with the invariant
        /// culture. The text must match exactly: 05.03.1990 parses, but 5.3.1990 does not.
        /// </summary>
        public const string BirthdayFormat = "dd.MM.yyyy";

        private readonly IUserContext _userContext;
        private readonly ProfileInteractor _profileInteractor;
        private readonly ILogoutService _logoutService;
        private readonly IInfoMessageService _messageService;
        private VisualState _state = VisualState.Default;
        private string _firstName = string.Empty;
        private string _lastName = string.Empty;
        private string _email = string.Empty;
        private string _birthday = string.Empty;
        private string _phone = string.Empty;
        /// <summary>
        /// Sends the new phone's digits to whoever subscribes, so that the code sheet can be
        /// opened.
        /// </summary>
        private readonly Subject<EnterPinToUpdatePhoneViewModel.Parameter> _openEnterPinToUpdatePhone = new Subject<EnterPinToUpdatePhoneViewModel.Parameter>();

        public UserDataViewModel(
            IUserContext userContext,
            ProfileInteractor profileInteractor,
            ILogoutService logoutService,
            IInfoMessageService messageService)
        {
            _userContext = userContext;
            _profileInteractor = profileInteractor;
            _logoutService = logoutService;
            _messageService = messageService;
            FillFromProfile();
        }

        public string Title => "Мои данные";
        public string FirstNamePlaceholder => "Имя";
        public string LastNamePlaceholder => "Фамилия";
        public string EmailPlaceholder => "E-mail";
        public string BirthdayPlaceholder => "Дата рождения (ДД.ММ.ГГГГ)";
        public string PhonePlaceholder => "Телефон";
        public string SaveButtonTitle => "Сохранить";
        public string LogoutButtonTitle => "Выйти из аккаунта";

        public string Phone
        {
            get => _phone;
            set => SetField(ref _phone, value);
        }

        public IObservable<EnterPinToUpdatePhoneViewModel.Parameter> OpenEnterPinToUpdatePhoneCommand => _openEnterPinToUpdatePhone;

        /// <summary>
        /// The digits of the typed phone after PhoneHelper.TryFix. Saving with a changed phone
        /// needs exactly 11 of them.
        /// </summary>
        private string NewPhone => PhoneHelper.GetPhoneDigits(PhoneHelper.TryFix(Phone));

        /// <summary>
        /// Both sides go through GetPhoneDigits, so formatting that helper discards does not count
        /// as a change.
        /// </summary>
        private bool IsPhoneChanged => NewPhone != PhoneHelper.GetPhoneDigits(_userContext.Profile?.Phone);

        public VisualState State
        {
            get => _state;
            private set
            {
                // Saving is blocked while InProgress, so every state change also refreshes
                // IsSaveEnabled.
                if (SetProperty(ref _state, value))
                {
                    RaisePropertyChanged(nameof(IsSaveEnabled));
                }
            }
        }

        public string FirstName
        {
            get => _firstName;
            set => SetField(ref _firstName, value);
        }

        public string LastName
        {
            get => _lastName;
            set => SetField(ref _lastName, value);
        }

        public string Email
        {
            get => _email;
            set => SetField(ref _email, value);
        }

        public string Birthday
        {
            get => _birthday;
            set => SetField(ref _birthday, value);
        }

        /// <summary>
        /// Saving needs a first name, an e-mail that is empty or well-formed, a birthday that is
        /// empty or a past date, and a change from the stored profile.
        /// </summary>
        public bool IsSaveEnabled => State != VisualState.InProgress
            && !string.IsNullOrWhiteSpace(FirstName)
            && (string.IsNullOrWhiteSpace(Email) || AuthValidationHelper.IsValidEmail(Email))
            && (string.IsNullOrWhiteSpace(Birthday) || ParseBirthday(Birthday) is { } date && date < DateTime.Today)
            && (!IsPhoneChanged || NewPhone.Length == 11)
            && IsChanged;

        /// <summary>
        /// True when any field differs from the stored profile after trimming, compared ordinally
        /// and case-sensitively. The birthday is compared as parsed dates, so an empty field
        /// against no stored birthday counts as equal. A missing profile always counts as changed.
        /// </summary>
        private bool IsChanged
        {
            get
            {
                var profile = _userContext.Profile;
                return profile == null
                    || !string.Equals(FirstName.Trim(), profile.FirstName ?? string.Empty, StringComparison.Ordinal)
                    || !string.Equals(LastName.Trim(), profile.LastName ?? string.Empty, StringComparison.Ordinal)
                    || !string.Equals(Email.Trim(), profile.Email ?? string.Empty, StringComparison.Ordinal)
                    || ParseBirthday(Birthday) != profile.Birthday?.Date
                    || IsPhoneChanged;
            }
        }

        protected override string ScreenName => "user_data";

        public override async Task Start()
        {
            await base.Start();

            // The form first shows the cached profile; while the sync refreshes it, InProgress
            // keeps saving off.
            State = VisualState.InProgress;
            await _profileInteractor.SyncProfile();
            FillFromProfile();
            State = VisualState.Default;
        }

        public async Task OnSaveClick()
        {
            // Applies the same rules as the button, so a call made from elsewhere cannot save
            // invalid input.
            if (!IsSaveEnabled)
            {
                return;
            }

            // A new phone is confirmed first; the other fields are saved with the next tap.
            if (IsPhoneChanged)
            {
                _openEnterPinToUpdatePhone.OnNext(new EnterPinToUpdatePhoneViewModel.Parameter(NewPhone));
                return;
            }

            // Written onto the context's profile object itself before the request; an empty or
            // unparsable birthday becomes null.
            var profile = _userContext.Profile;
            profile.FirstName = FirstName.Trim();
            profile.LastName = LastName.Trim();
            profile.Email = Email.Trim();
            profile.Birthday = ParseBirthday(Birthday);

            // Set around the request so that IsSaveEnabled stays false until the reply arrives.
            State = VisualState.InProgress;
            var result = await _profileInteractor.UpdateProfile(profile);
            State = VisualState.Default;

            if (result.IsFailure)
            {
                ShowError(result.Error);
                // The stored profile is reloaded so the form shows what the server holds.
                await _profileInteractor.SyncProfile();
                FillFromProfile();
                return;
            }

            // Refilled so the form shows the trimmed, stored values, which makes IsChanged false
            // again.
            FillFromProfile();
            _messageService.ShowSnackbar("Данные сохранены", SnackbarImage.Succesful);
        }

        /// <summary>
        /// Signing out clears the session and restarts the app, so no screen keeps the old user.
        /// </summary>
        public void OnLogoutClick() => _logoutService.Logout();

        /// <summary>
        /// The code sheet closed: the phone shown is the stored one, the new one when it was confirmed.
        /// </summary>
        public void OnPhoneUpdateClosed() => Phone = PhoneHelper.FormatPhone(_userContext.Profile?.Phone ?? string.Empty);

        private void FillFromProfile()
        {
            var profile = _userContext.Profile;
            FirstName = profile?.FirstName ?? string.Empty;
            LastName = profile?.LastName ?? string.Empty;
            Email = profile?.Email ?? string.Empty;
            Birthday = profile?.Birthday?.ToString(BirthdayFormat, CultureInfo.InvariantCulture) ?? string.Empty;
            // The phone is always filled from the stored number in PhoneHelper's format, never
            // from what was typed.
            OnPhoneUpdateClosed();
        }

        private void SetField(ref string field, string value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Null is stored as an empty string, so the Trim calls in IsChanged and OnSaveClick
            // always get a string. Any real change refreshes IsSaveEnabled.
            if (SetProperty(ref field, value ?? string.Empty, propertyName))
            {
                RaisePropertyChanged(nameof(IsSaveEnabled));
            }
        }

        private void ShowError(DomainError error)
        {
            // A ConnectionError gets a fixed no-connection text; any other error shows its own
            // Message.
            _messageService.ShowSnackbar(
                error is ConnectionError ? "Нет соединения с интернетом" : error.Message,
                SnackbarImage.Error);
        }

        /// <summary>
        /// Trims the text first and returns null for null, empty or malformed input. The format has
        /// no time part, so a parsed date is at midnight and compares directly with
        /// profile.Birthday?.Date.
        /// </summary>
        private static DateTime? ParseBirthday(string text) =>
            DateTime.TryParseExact(text?.Trim(), BirthdayFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                ? date
                : (DateTime?)null;
    }
}
