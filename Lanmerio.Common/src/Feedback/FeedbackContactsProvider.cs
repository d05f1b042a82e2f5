namespace Lanmerio.Common.Feedback
{
    /// <summary>
    /// No configuration or endpoint in the app carries the call centre number, so none is given.
    /// </summary>
    public class FeedbackContactsProvider : IFeedbackContactsProvider
    {
        public string Phone => string.Empty;
    }
}
