/*
 * Row state for the subscriptions list. The first constructor builds a channel row with its
 * subscription type. The second builds the e-receipt row, which has the e-mail and a communication
 * model with id 0 but no subscription type. Enabled raises change notifications through
 * SetProperty, so the bound switch follows the value.
 */
using Lanmerio.Common.Base;
using Lanmerio.Common.PersonalCabinet.DomainModels;

namespace Lanmerio.Common.Profile
{
    /// <summary>
    /// One row of the subscriptions screen: a communication channel, or the e-receipt row with the
    /// profile's e-mail.
    /// </summary>
    public class SubscriptionItemViewModel : NotifyPropertyChanged
    {
        private bool _enabled;

        public SubscriptionItemViewModel(SubscriptionCommunicationModel commType, SubscriptionTypeModel subscriptionType, bool enabled)
        {
            ViewType = SubscriptionViewType.Default;
            CommType = commType;
            SubscriptionType = subscriptionType;
            _enabled = enabled;
        }

        public SubscriptionItemViewModel(string email, bool enabled)
        {
            ViewType = SubscriptionViewType.EReceipt;
            // On this row SubscriptionType stays null, and on channel rows Email stays null.
            CommType = new SubscriptionCommunicationModel(0, "Электронные чеки");
            Email = email;
            _enabled = enabled;
        }

        public SubscriptionViewType ViewType { get; }

        public SubscriptionCommunicationModel CommType { get; }

        public SubscriptionTypeModel SubscriptionType { get; }

        public string Email { get; }

        public string ChangeEmailButton => "Изменить";

        public bool Enabled
        {
            get => _enabled;
            set => SetProperty(ref _enabled, value);
        }
    }
}
