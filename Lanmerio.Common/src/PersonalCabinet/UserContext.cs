/*
 * Holds the signed-in user's state and persists most of it in Xamarin.Essentials Preferences under
 * the shared store name "UserContextPreferences". Each setter raises PropertyChanged only when the
 * value actually changes. LogIn and LogOut drive the session lifecycle and notify subscribers
 * through three async events, whose handlers run concurrently and are awaited together. Profile is
 * also kept in a field that is loaded once in the constructor, so its getter does not read
 * storage, while LoyaltyCard and LoyaltyProgramSegments are read back from Preferences on every
 * get. LogOut wipes the shared store, the cache and all saved tokens.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Lanmerio.Common.Cache;
using Lanmerio.Common.DependencyInjection;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using DryIoc;
using Xamarin.Essentials;

namespace Lanmerio.Common.PersonalCabinet
{
    public class UserContext : IUserContext, INotifyPropertyChanged
    {
        /// <summary>
        /// These keys live in the default Preferences store, outside the shared store. LogOut
        /// resets them explicitly because clearing the shared store does not reach them.
        /// </summary>
        private const string IS_DRIVE_ONBOARDING_SHOWED_CACHE_KEY = "IS_DRIVE_ONBOARDING_SHOWED_CACHE_KEY";
        private const string IS_ONBOARDING_SHOWED_CACHE_KEY = "IS_ONBOARDING_SHOWED_CACHE_KEY";

        private readonly ICache _cache;
        private ProfileModel _profile;

        /// <summary>
        /// Each event starts with a no-op handler, so GetInvocationList in LogIn and LogOut always
        /// has at least one entry and never runs on null.
        /// </summary>
        public event Func<Task> BeforeLoggedOut = () => Task.CompletedTask;
        public event Func<Task> AfterLoggedIn = () => Task.CompletedTask;
        public event Func<Task> AfterLoggedOut = () => Task.CompletedTask;

        public UserContext(ICache cache)
        {
            _cache = cache;
            // Every construction starts a new session id and replaces any stored one.
            GenerateSessionId();
            _profile = PreferencesEx.Get<ProfileModel>(nameof(Profile), $"{nameof(UserContext)}Preferences");
        }

        public bool Authorized
        {
            get => Preferences.Get(nameof(Authorized), false, $"{nameof(UserContext)}Preferences");
            set
            {
                if (Authorized == value) return;

                Preferences.Set(nameof(Authorized), value, $"{nameof(UserContext)}Preferences");
                OnPropertyChanged();
            }
        }

        public bool IsSignupWasShown
        {
            get => Preferences.Get(nameof(IsSignupWasShown), false, $"{nameof(UserContext)}Preferences");
            set
            {
                if (IsSignupWasShown == value) return;

                Preferences.Set(nameof(IsSignupWasShown), value, $"{nameof(UserContext)}Preferences");
                OnPropertyChanged();
            }
        }

        public bool IsFirstTimeLogin
        {
            // Stored in the default store with a default of true, so LogOut's Preferences.Clear
            // does not reset it and it stays false once set.
            get => Preferences.Get(nameof(IsFirstTimeLogin), true);
            set
            {
                if (IsFirstTimeLogin == value) return;

                Preferences.Set(nameof(IsFirstTimeLogin), value);
                OnPropertyChanged();
            }
        }

        private bool _isJustRegistered;

        public bool IsJustRegistered
        {
            get => _isJustRegistered;
            set
            {
                if (_isJustRegistered == value) return;

                _isJustRegistered = value;
                OnPropertyChanged();
            }
        }

        public ProfileModel Profile
        {
            get => _profile;
            set
            {
                if (Equals(_profile, value)) return;

                _profile = PreferencesEx.Set(nameof(Profile), value, $"{nameof(UserContext)}Preferences");
                OnPropertyChanged();
            }
        }

        public int LoyaltyTriggersTimesShown
        {
            get => Preferences.Get(nameof(LoyaltyTriggersTimesShown), 0, $"{nameof(UserContext)}Preferences");
            set
            {
                if (LoyaltyTriggersTimesShown == value) return;

                Preferences.Set(nameof(LoyaltyTriggersTimesShown), value, $"{nameof(UserContext)}Preferences");
                OnPropertyChanged();
            }
        }

        public int PhoneStatus
        {
            // -1 is the value read when nothing is stored.
            get => Preferences.Get(nameof(PhoneStatus), -1, $"{nameof(UserContext)}Preferences");
            set
            {
                if (PhoneStatus == value) return;

                Preferences.Set(nameof(PhoneStatus), value, $"{nameof(UserContext)}Preferences");
                OnPropertyChanged();
            }
        }

        public LoyaltyCardEntity LoyaltyCard
        {
            get => PreferencesEx.Get<LoyaltyCardEntity>(nameof(LoyaltyCard), $"{nameof(UserContext)}Preferences");
            set
            {
                if (Equals(LoyaltyCard, value)) return;

                PreferencesEx.Set<LoyaltyCardEntity>(nameof(LoyaltyCard), value, $"{nameof(UserContext)}Preferences");
                OnPropertyChanged();
            }
        }

        public List<string> LoyaltyProgramSegments
        {
            get => PreferencesEx.Get<List<string>>(nameof(LoyaltyProgramSegments), $"{nameof(UserContext)}Preferences");
            set
            {
                if (Equals(LoyaltyProgramSegments, value)) return;

                PreferencesEx.Set<List<string>>(nameof(LoyaltyProgramSegments), value, $"{nameof(UserContext)}Preferences");
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// When the stored value reads as null, a new one is generated, saved and returned, so
        /// neither property returns null from this path. The 365-day and 30-minute spans are passed
        /// to PreferencesEx.Set along with the values.
        /// </summary>
        public string UserGUID => PreferencesEx.Get<string>(nameof(UserGUID), $"{nameof(UserContext)}Preferences") ?? GenerateUserGUID();
        public string SessionId => PreferencesEx.Get<string>(nameof(SessionId), $"{nameof(UserContext)}Preferences") ?? GenerateSessionId();

        private bool _isAuthorizedAcrossRegistration;

        public bool IsAuthorizedAcrossRegistration
        {
            get => _isAuthorizedAcrossRegistration;
            set
            {
                if (_isAuthorizedAcrossRegistration == value) return;

                _isAuthorizedAcrossRegistration = value;
                OnPropertyChanged();
            }
        }

        public void UpdateProfileWithNotify(ProfileModel profile, bool needUpdateEmployeeStatus = false)
        {
            // Once the stored profile is marked as an employee, the flag is copied onto the
            // incoming profile unless needUpdateEmployeeStatus is true. For example, a stored true
            // and an incoming false with the default argument give true. Unlike the Profile
            // setter, this always saves and always raises the change, even for an equal or null
            // profile.
            if(_profile?.IsLanmerioEmployee == true && profile != null && !needUpdateEmployeeStatus)
                profile.IsLanmerioEmployee = true;
            
            _profile = PreferencesEx.Set(nameof(Profile), profile, $"{nameof(UserContext)}Preferences");
            OnPropertyChanged(nameof(Profile));
        }

        public async Task LogIn()
        {
            // Authorized is set before the handlers run, so AfterLoggedIn subscribers already see
            // the user as signed in, with a fresh session id.
            Authorized = true;
            GenerateSessionId();

            // Invoking a multicast Func<Task> directly would return only the last handler's task.
            // Expanding the invocation list lets every handler start and be awaited together.
            await Task.WhenAll(AfterLoggedIn.GetInvocationList()
                                            .OfType<Func<Task>>()
                                            .Select(t => t()))
                      .ConfigureAwait(false);

            await CleanCache()
               .ConfigureAwait(false);
        }

        public async Task LogOut()
        {
            Preferences.Set(IS_DRIVE_ONBOARDING_SHOWED_CACHE_KEY, false);
            Preferences.Set(IS_ONBOARDING_SHOWED_CACHE_KEY, false);

            // Runs before anything is cleared, so these handlers still see the profile, the
            // authorized flag and the saved tokens.
            await Task.WhenAll(BeforeLoggedOut.GetInvocationList()
                                              .OfType<Func<Task>>()
                                              .Select(t => t()))
                      .ConfigureAwait(false);

            Authorized = false;
            // Subscribers are notified with an empty card. The Clear below then removes this
            // stored entry as well.
            LoyaltyCard = new LoyaltyCardEntity()
                          {
                              CardNumber = null,
                              CardStatus = LoyaltyCardStatus.None,
                              Cvc = null,
                              EPointsAmount = 0,
                              MarksAmount = 0,
                              PointsAmount = 0,
                              QrCode = null
                          };

            // Removes every value in the shared store, including UserGUID and SessionId, so the
            // next read of either generates a new one.
            Preferences.Clear($"{nameof(UserContext)}Preferences");

            await CleanCache();

            // TokenService takes IUserContext in its constructor, so the token service is resolved
            // from the container here at call time instead of being injected.
            await DI.ResolverBecauseConstructorInjectionIsNotPossible
                    .Resolve<ITokenService>()
                    .ClearTokens();

            // The field is reset by hand because the Profile getter reads only the field and does
            // not see the Clear. No PropertyChanged is raised for Profile here.
            _profile = null;
            IsJustRegistered = false;

            // Runs last, after storage, cache and tokens are cleared. TokenService subscribes here
            // to remove its saved tokens.
            await Task.WhenAll(AfterLoggedOut.GetInvocationList()
                                             .OfType<Func<Task>>()
                                             .Select(t => t()))
                      .ConfigureAwait(false);
        }

        private Task CleanCache()
        {
            // The same five keys are removed on login and logout, so data cached for one account
            // does not carry over to the next.
            return _cache.Remove("CachedPhone", "CachedEmail", "CachedSignUpData", "CachedPurchaseHistory", "CachedLoyaltyCardEntity");
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string GenerateUserGUID()
        {
            // The value is "0", the current Unix time in seconds in base 36, and a new GUID,
            // joined by colons.
            return PreferencesEx.Set(nameof(UserGUID), $"0:{DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToBase36()}:{Guid.NewGuid()}",
                                     TimeSpan.FromDays(365), $"{nameof(UserContext)}Preferences");
        }

        private string GenerateSessionId()
        {
            return PreferencesEx.Set(nameof(SessionId), $"{Guid.NewGuid()}",
                                     TimeSpan.FromMinutes(30), $"{nameof(UserContext)}Preferences");
        }
    }
}
