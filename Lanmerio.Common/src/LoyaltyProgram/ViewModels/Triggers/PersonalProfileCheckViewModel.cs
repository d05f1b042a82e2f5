/*
 * Backs the onboarding screen that asks the user to check their personal data. It greets the user
 * by first name and shows the warning text supplied by the triggers manager. On continue it emits
 * a sign-up parameter through the debounced command, which the view uses to open the profile form.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.PersonalCabinet;
using Lanmerio.Common.PersonalCabinet.Authorization;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.Triggers
{
    public class PersonalProfileCheckViewModel : ScreenViewModel
    {
        private readonly IUserContext _userContext;
        private readonly ILoyaltyTriggersManager _loyaltyTriggersManager;

        private readonly Subject<SignUpViewModel.Parameter> _goToPersonalProfile = new Subject<SignUpViewModel.Parameter>();

        #region Constructors
        public PersonalProfileCheckViewModel(IUserContext userContext, ILoyaltyTriggersManager loyaltyTriggersManager)
        {
            _userContext = userContext;
            _loyaltyTriggersManager = loyaltyTriggersManager;
        }
        #endregion

        #region Text
        /// <summary>
        /// The name is empty when the profile is null.
        /// </summary>
        public string Name => $"Привет, {_userContext.Profile?.FirstName}!";
        /// <summary>
        /// Read from the manager on each access, so the view gets whatever text the manager holds
        /// at that moment.
        /// </summary>
        public string PersonalDataWarningString => _loyaltyTriggersManager.PersonalDataWarningString;
        public string ContinueButtonTitle => "Продолжить";
        #endregion

        #region Commands
        public IObservable<SignUpViewModel.Parameter> GoToPersonalProfileCommand =>
             _goToPersonalProfile.Debounce();
        #endregion

        #region Methods
        public void GoToPersonalProfile()
        {
            // Always sends the same fixed arguments (false, true), and each tap creates a new
            // parameter object for the subscriber.
            _goToPersonalProfile.OnNext(new SignUpViewModel.Parameter(false,true));
        }
        #endregion
    }
}
