namespace Lanmerio.Common.DynamicFeedback
{
    /// <summary>
    /// Which feedback form is opened: with topic and category choice, a return, or the chat.
    /// </summary>
    public enum FeedbackState
    {
        WithTopicAndCategory,
        Return,
        Chat
    }
}
