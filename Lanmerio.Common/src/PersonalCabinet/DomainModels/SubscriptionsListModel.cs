/*
 * Both lists of the subscriptions reply; the communication types are kept under the shorter name
 * SubscriptionCommTypes.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.PersonalCabinet.DomainModels
{
    public class SubscriptionsListModel
    {
        public List<SubscriptionTypeModel> SubscriptionTypes { get; set; }
        public List<SubscriptionCommunicationModel> SubscriptionCommTypes { get; set; }
    }
}
