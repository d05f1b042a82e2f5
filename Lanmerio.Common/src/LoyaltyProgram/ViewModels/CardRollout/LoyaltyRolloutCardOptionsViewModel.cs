/*
 * Drives the choice between activating an existing plastic loyalty card and creating a virtual
 * one, and sends the user on to the matching next screen. The shared SignUpViewModel.Parameter
 * carries the reattach type that selects each branch, and the button handlers write the chosen
 * rollout type into that same object before passing it on. For block-and-reattach flows, creating
 * a virtual card first calls BlockAndReissueCardAsync without card data and reports the outcome
 * through State. Before moving on to sign-up, existing users with a known name and birthday are
 * first asked to check their date of birth.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Managers;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.Authorization;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.CardRollout
{
    public class LoyaltyRolloutCardOptionsViewModel : ScreenViewModel
    {
        private readonly IInfoMessageService _infoMessageService;
        private readonly ILoyaltyPersonalizedGreetingsManager _loyaltyPersonalizedGreetingsManager;
        private readonly IUserContext _userContext;
        /// <summary>
        /// This instance is mutated by the button handlers and then passed as is to the sign-up
        /// navigation, so the chosen rollout type goes with it.
        /// </summary>
        private readonly SignUpViewModel.Parameter _parameter;
        private readonly ILoyaltyCardManager _loyaltyCardManager;
        private readonly ILoyaltyManager _loyaltyManager;
        private VisualState _state;

        public LoyaltyRolloutCardOptionsViewModel(
            SignUpViewModel.Parameter parameter,
            ILoyaltyCardManager loyaltyCardManager,
            IInfoMessageService infoMessageService,
            ILoyaltyPersonalizedGreetingsManager loyaltyPersonalizedGreetingsManager,
            IUserContext userContext,
            ILoyaltyManager loyaltyManager)
        {
            _parameter = parameter;
            _loyaltyCardManager = loyaltyCardManager;
            _infoMessageService = infoMessageService;
            _loyaltyPersonalizedGreetingsManager = loyaltyPersonalizedGreetingsManager;
            _userContext = userContext;
            _loyaltyManager = loyaltyManager;
        }

        private readonly Subject<SignUpViewModel.Parameter> _navigateToSignUp = new Subject<SignUpViewModel.Parameter>();
        private readonly Subject<LoyaltyCardReattachPlasticCardNavigationParameter> _navigateToReattachPlasticCard = new Subject<LoyaltyCardReattachPlasticCardNavigationParameter>();
        private readonly Subject<AuthOrRegisterViewModel.Parameter> _navigateToAuthorization = new Subject<AuthOrRegisterViewModel.Parameter>();
        private readonly Subject<LoyaltyCardReattachPlasticCardNavigationParameter> _showSuccessfullyReattached = new Subject<LoyaltyCardReattachPlasticCardNavigationParameter>();

        public VisualState State
        {
            get => _state;
            private set
            {
                if (_state == value) return;

                _state = value;
                RaisePropertyChanged(nameof(State));
            }
        }

        public string ScreenTitle => "Карта ВЕРАМАРТ";
        public string DoYouHaveACardMessage => "У вас уже есть\nпластиковая карта ВЕРАМАРТ?";
        public string ActivatePlasticCardButtonText => "Да";
        public string CreateVirtualCardButtonText => "Нет";

        /// <summary>
        /// True only for BlockAndReatach, the one case where the plastic button leads to the
        /// reattach screen instead of sign-up.
        /// </summary>
        public bool ItRolloutCardOptionsDialog => _parameter.ReattachType == LoyaltyCardReattachType.BlockAndReatach;

        public IObservable<SignUpViewModel.Parameter> GoToPersonalProfileCommand =>
            _navigateToSignUp.Debounce(300);

        public IObservable<LoyaltyCardReattachPlasticCardNavigationParameter> GoToReattachPlasticCardCommand =>
            _navigateToReattachPlasticCard.Debounce(300);

        public IObservable<AuthOrRegisterViewModel.Parameter> NavigateToAuthorization =>
            _navigateToAuthorization.Debounce(300);

        public IObservable<LoyaltyCardReattachPlasticCardNavigationParameter> ShowSuccessfullyReattachedCommand =>
            _showSuccessfullyReattached.Debounce(300);

        /// <summary>
        /// Used both as the screen name for the base class and as the screen argument of the
        /// button-click analytics events below.
        /// </summary>
        protected override string ScreenName => "loyality_new_card_activation_screen";

        public override async Task Start()
        {
            await base.Start();
            _loyaltyPersonalizedGreetingsManager.TrySetupGreetingForOldUsers();
        }

        public async void OnActivatePlastic()
        {
            AppAnalytics.Firebase.ButtonClick("loyality_activate_plastic_card", ScreenName);
            // The rollout type is written before branching, so it is set even on the reattach
            // path, which does not forward this parameter.
            _parameter.CardRolloutType = LoyaltyCardRolloutType.Plastic;

            if (_parameter.ReattachType == LoyaltyCardReattachType.BlockAndReatach)
            {
                // The reattach screen is opened with AfterBlock, so its subtitle, shown only for
                // ReattachVirtual, stays hidden.
                _navigateToReattachPlasticCard.OnNext(new LoyaltyCardReattachPlasticCardNavigationParameter
                    {ReattachType = LoyaltyCardReattachType.AfterBlock});
            }
            else
            {
                // The reminder dialog is awaited, so sign-up navigation happens only after the
                // dialog has completed.
                await RemindToReviewDateOfBirthIfNeededAsync();
                _navigateToSignUp.OnNext(_parameter);
            }
        }
        
        public void GoToAuthorization()
        {
            // The user context is logged out before the authorization screen is requested.
            Logout();

            _navigateToAuthorization.OnNext(new AuthOrRegisterViewModel.Parameter(AuthOrRegisterViewModel.VisualState.Default));
        }

        public async void OnCreateVirtual()
        {
            AppAnalytics.Firebase.ButtonClick("loyality_create_virtual_card", ScreenName);
            AppAnalytics.AppMetrica.CreateLoyaltyVirtualCard();
            _parameter.CardRolloutType = LoyaltyCardRolloutType.Virtual;

            // Both block-and-reattach types reissue the card first; for AfterBlock the flow then
            // continues to sign-up like a fresh registration.
            if (_parameter.ReattachType == LoyaltyCardReattachType.BlockAndReatach ||
                _parameter.ReattachType == LoyaltyCardReattachType.AfterBlock)
            {
                await BlockAndReissueVirtualCardAsync();
            }
            
            if (_parameter.ReattachType == LoyaltyCardReattachType.BlockAndReatach)
            {
                // State is read after the reissue has finished: Default when it succeeded, Error
                // when it failed, so the next screen receives that outcome in its parameter.
                _showSuccessfullyReattached.OnNext(new LoyaltyCardReattachPlasticCardNavigationParameter{
                    ReattachType = _parameter.ReattachType,
                    State = State
                });
            }
            else
            {
                await RemindToReviewDateOfBirthIfNeededAsync();
                _navigateToSignUp.OnNext(_parameter);
            }
        }
        
        private Task RemindToReviewDateOfBirthIfNeededAsync()
        {
            // The reminder is skipped for new registrations and for profiles missing a first name
            // or a birthday; a null profile also skips through the null-conditional checks.
            if (_parameter.IsNewRegistration) return Task.CompletedTask;
            if (string.IsNullOrEmpty(_userContext.Profile?.FirstName)) return Task.CompletedTask;
            if (_userContext.Profile?.Birthday is null) return Task.CompletedTask;
            
            return _infoMessageService.ShowDialogAsync(
                "Проверьте дату рождения",
                "Вы сможете изменить ее только\nодин раз во время регистрации",
                new AlertButton{
                    Title = "OK",
                    Type = ActionType.Positive
                });
        }

        public void Logout()
        {
            _userContext.LogOut();
        }
        
        private async Task BlockAndReissueVirtualCardAsync()
        {
            State = VisualState.InProgress;
            
            // Passing null number and CVC asks for a reissue without plastic card data, unlike the
            // reattach screen, which sends the entered values.
            var isSuccess = await _loyaltyCardManager.BlockAndReissueCardAsync(null, null);

            if (isSuccess.IsSuccess)
            {
                // Balance and card data are refreshed in parallel only after a successful reissue,
                // and State becomes Default only after both have finished.
                await Task.WhenAll(
                    _loyaltyManager.GetBalanceAsync(15),
                    _loyaltyCardManager.GetLoyaltyCard(System.Threading.CancellationToken.None, true, 15)
                );
            }
            
            // On failure, a snackbar is shown and State stays Error; the caller still goes on to
            // its navigation step.
            if (isSuccess.IsFailure) {
                _infoMessageService.ShowSnackbar("Произошла неизвестная ошибка", SnackbarImage.Error);
                State = VisualState.Error;
                return;
            }
            
            State = VisualState.Default;
        }
    }
}
