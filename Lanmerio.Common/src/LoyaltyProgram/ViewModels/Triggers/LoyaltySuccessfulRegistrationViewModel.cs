/*
 * Backs the screen shown once loyalty registration succeeds. Its message text comes from the
 * triggers manager on each read. Two buttons push into separate subjects, and the view subscribes
 * to their debounced streams: one opens the profile and the other starts shopping.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Enums;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.Triggers
{
    public class LoyaltySuccessfulRegistrationViewModel : ScreenViewModel
    {
        private readonly ILoyaltyTriggersManager _loyaltyTriggersManager;

        private readonly Subject<Unit> _goToProfile = new Subject<Unit>();
        private readonly Subject<Unit> _startShoping = new Subject<Unit>();

        #region Constructors
        public LoyaltySuccessfulRegistrationViewModel(ILoyaltyTriggersManager loyaltyTriggersManager)
        {
            _loyaltyTriggersManager = loyaltyTriggersManager;
        }
        #endregion

        #region Text
        /// <summary>
        /// Reads through to the manager on every access; nothing is cached here.
        /// </summary>
        public string RegistrationSuccessfulString => _loyaltyTriggersManager.RegistrationSuccessfulString;
        public string StartShopingButtonTitle => "Начать покупки";
        public string GoToProfileButtonTitle => "Перейти в профиль";
        #endregion

        #region Commands
        public IObservable<Unit> GoToProfileCommand =>
             _goToProfile.Debounce();

        public IObservable<Unit> StartShopingCommand =>
             _startShoping.Debounce();
        #endregion

        #region Methods
        /// <summary>
        /// Only emits to GoToProfileCommand subscribers; the navigation itself happens in the
        /// subscriber.
        /// </summary>
        public void GoToProfile()
        {
            _goToProfile.OnNext(Unit.Default);
        }

        /// <summary>
        /// Only emits to StartShopingCommand subscribers, independent of the profile stream.
        /// </summary>
        public void StartShoping()
        {
            _startShoping.OnNext(Unit.Default);
        }
        #endregion
    }
}
