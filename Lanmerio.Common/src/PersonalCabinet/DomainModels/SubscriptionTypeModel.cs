/*
 * A subscription type with a numeric id and a title.
 */
namespace Lanmerio.Common.PersonalCabinet.DomainModels
{
    public class SubscriptionTypeModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
    }
}
