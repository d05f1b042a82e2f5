namespace Lanmerio.Common.Feedback
{
    /// <summary>
    /// The support contacts shown to the user.
    /// </summary>
    public interface IFeedbackContactsProvider
    {
        /// <summary>
        /// The call centre phone number, digits only.
        /// </summary>
        string Phone { get; }
    }
}
