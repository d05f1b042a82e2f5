/*
 * One subscription in the profile. The id and both dates are nullable, so code that reads them
 * must allow for their absence.
 */
using System;

namespace Lanmerio.Common.PersonalCabinet.DomainModels
{
    public class SubscriptionModel
    {
        public int? Id { get; set; }
        public SubscriptionCommunicationModel CommunicationType { get; set; }
        public SubscriptionTypeModel Type { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
