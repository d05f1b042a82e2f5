/*
 * Backs the first step of the loyalty onboarding flow. It greets the user by first name. On Start
 * it asks the triggers manager for the text items that match the Source in its Parameter, and
 * exposes the list and its count as bindable properties. Two actions leave the screen: the
 * continue button pushes into one subject, and the agreement button pushes an info-page parameter
 * into another. The view subscribes to the debounced commands and performs the navigation.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.PersonalCabinet;
using System.Collections.Generic;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.Triggers
{
    public class LoyaltyStepOneViewModel : ScreenViewModel
    {
        private readonly ILoyaltyTriggersManager _loyaltyTriggersManager;
        private readonly IUserContext _userContext;
        /// <summary>
        /// Supplied at construction and read only in Start.
        /// </summary>
        private readonly Parameter _parameter;

        private readonly Subject<Unit> _continue = new Subject<Unit>();
        private readonly Subject<InfoPageViewModel.Parameter> _goToPrivacyLanmerioPay = new Subject<InfoPageViewModel.Parameter>();

        /// <summary>
        /// Backing fields that stay null and zero until Start runs.
        /// </summary>
        int _itemsCount;
        List<string> _itemsCollection;

        #region Constructors
        public LoyaltyStepOneViewModel(Parameter parameter, ILoyaltyTriggersManager loyaltyTriggersManager, IUserContext userContext)
        {
            _parameter = parameter;
            _loyaltyTriggersManager = loyaltyTriggersManager;
            _userContext = userContext;
        }
        #endregion

        #region Text
        /// <summary>
        /// If Profile is null, the name part is empty and the greeting keeps only its comma and
        /// exclamation mark.
        /// </summary>
        public string WelcomeText => $"Привет, {_userContext.Profile?.FirstName}!";
        public string ContinueButtonTitle => "Понятно";
        public string PrivacyLanmerioPayButtonTitle => "Соглашение об использовании Ашан Пэй";
        #endregion

        #region properties
        public int ItemsCount
        {
            get { return _itemsCount; }
            set
            {
                // Equal values skip the notification, e.g. an empty list leaves the initial 0 in
                // place and raises nothing.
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
                // Equals compares List instances by reference, so only assigning the same instance
                // skips the notification.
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

        public IObservable<InfoPageViewModel.Parameter> GoToPrivacyLanmerioPayCommand =>
             _goToPrivacyLanmerioPay.Debounce();
        #endregion

        #region Lifecycle
        /// <summary>
        /// The order matters: the count is read from the collection just assigned, so the manager
        /// must return a non-null list or Count throws. The two explicit raises notify the view
        /// even when a setter returned early because the instance or the count had not changed.
        /// </summary>
        public override async Task Start()
        {
            await base.Start();
            ItemsCollection = _loyaltyTriggersManager.ShowStepOneLoyalty(_parameter.Source);
            ItemsCount = ItemsCollection.Count;
            RaisePropertyChanged(nameof(ItemsCollection));
            RaisePropertyChanged(nameof(ItemsCount));
        }
        #endregion

        #region Methods
        /// <summary>
        /// Only pushes the event; the subscriber to ContinueCommand decides where to go.
        /// </summary>
        public void ContinueClick()
        {
            _continue.OnNext(Unit.Default);
        }

        /// <summary>
        /// Always opens the info page for the LanmerioPayAgreement type. No other page is reachable
        /// from here.
        /// </summary>
        public void GoToPrivacyLanmerioPay()
        {
            _goToPrivacyLanmerioPay.OnNext(new InfoPageViewModel.Parameter(InfoType.LanmerioPayAgreement));
        }
        #endregion

        #region Nested types
        public class Parameter
        {
            public Parameter(LoyaltyTriggerSource source)
            {
                Source = source;
            }

            public LoyaltyTriggerSource Source { get; private set; }
        }
        #endregion
    }
}
