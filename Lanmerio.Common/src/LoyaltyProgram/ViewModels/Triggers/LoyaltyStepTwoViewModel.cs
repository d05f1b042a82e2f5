/*
 * Backs the second step of the loyalty onboarding flow. Like step one, it greets the user, and on
 * Start it loads text items from the triggers manager, here without a source parameter, exposing
 * the list and its count. The continue button and GoToPersonalProfileCheck both push into the
 * profile-check subject, and the agreement button sends an info-page parameter. The view
 * subscribes to the debounced commands to navigate.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.PersonalCabinet;
using System.Collections.Generic;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.Triggers
{
    public class LoyaltyStepTwoViewModel : ScreenViewModel
    {
        private readonly ILoyaltyTriggersManager _loyaltyTriggersManager;
        private readonly IUserContext _userContext;

        private readonly Subject<Unit> _continue = new Subject<Unit>();
        private readonly Subject<InfoPageViewModel.Parameter> _goToPrivacyLanmerioPay = new Subject<InfoPageViewModel.Parameter>();
        /// <summary>
        /// Feeds GoToPersonalProfileCheckCommand; both the continue button and the direct
        /// profile-check call emit through it.
        /// </summary>
        private readonly Subject<Unit> _goToPersonalProfileCheck = new Subject<Unit>();

        /// <summary>
        /// Null and zero until Start fills them.
        /// </summary>
        int _itemsCount;
        List<string> _itemsCollection;

        #region Constructors
        public LoyaltyStepTwoViewModel(ILoyaltyTriggersManager loyaltyTriggersManager, IUserContext userContext)
        {
            _userContext = userContext;
            _loyaltyTriggersManager = loyaltyTriggersManager;
        }
        #endregion

        #region Text
        /// <summary>
        /// If there is no profile, the first name is empty, leaving just the greeting and the
        /// comma.
        /// </summary>
        public string Name => $"Привет, {_userContext.Profile?.FirstName}!";
        public string ContinueButtonTitle => "Продолжить";
        public string TermsOfUseButtonTitle => "Соглашение об использовании Ашан Пэй";
        public string SkipButtonTitle => "Пропустить";
        public string PrivacyLanmerioPayButtonTitle => "Соглашение об использовании Ашан Пэй";        
        #endregion

        #region properties
        public int ItemsCount
        {
            get { return _itemsCount; }
            set
            {
                // Equal counts raise nothing, which is why Start raises again afterwards.
                if (_itemsCount == value)
                    return;
                _itemsCount = value;
                RaisePropertyChanged(nameof(ItemsCount));
            }
        }

        public List<string> ItemsCollection
        {
            get { return _itemsCollection; }
            set
            {
                // The comparison is by reference, so reassigning the same list instance raises
                // nothing.
                if (Equals(ItemsCollection, value))
                    return;
                _itemsCollection = value;
                RaisePropertyChanged(nameof(ItemsCollection));
            }
        }
        #endregion

        #region Commands
        public IObservable<Unit> ContinueCommand =>
             _continue.Debounce();

        public IObservable<Unit> GoToPersonalProfileCheckCommand =>
             _goToPersonalProfileCheck.Debounce();

        public IObservable<InfoPageViewModel.Parameter> GoToPrivacyLanmerioPayCommand =>
             _goToPrivacyLanmerioPay.Debounce();
        #endregion

        #region Lifecycle
        /// <summary>
        /// The manager must return a non-null list, because its Count is read at once. The explicit
        /// raises make sure the view refreshes even if both setters returned early.
        /// </summary>
        public override async Task Start()
        {
            await base.Start();
            ItemsCollection = _loyaltyTriggersManager.ShowStepTwoLoyalty();
            ItemsCount = ItemsCollection.Count;
            RaisePropertyChanged(nameof(ItemsCollection));
            RaisePropertyChanged(nameof(ItemsCount));
        }
        #endregion

        #region Methods
        /// <summary>
        /// Continue routes through GoToPersonalProfileCheck, so it emits on
        /// GoToPersonalProfileCheckCommand, not on ContinueCommand.
        /// </summary>
        public void ContinueClick()
        {
            GoToPersonalProfileCheck();
        }

        public void GoToPersonalProfileCheck()
        {
            _goToPersonalProfileCheck.OnNext(Unit.Default);
        }

        /// <summary>
        /// Sends the LanmerioPayAgreement info type, the same one step one uses.
        /// </summary>
        public void GoToPrivacyLanmerioPay()
        {
            _goToPrivacyLanmerioPay.OnNext(new InfoPageViewModel.Parameter(InfoType.LanmerioPayAgreement));
        }
        #endregion
    }
}
