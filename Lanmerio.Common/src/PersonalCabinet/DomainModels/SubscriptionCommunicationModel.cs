namespace Lanmerio.Common.PersonalCabinet.DomainModels
{
    /// <summary>
    /// A channel subscriptions go through, e.g. 1 "e-mail" or 3 "mobile_push".
    /// </summary>
    public class SubscriptionCommunicationModel
    {
        public SubscriptionCommunicationModel(int id, string title)
        {
            Id = id;
            Title = title;
        }

        public int Id { get; }
        public string Title { get; }
    }
}
