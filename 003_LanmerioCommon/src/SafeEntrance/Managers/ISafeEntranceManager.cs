namespace Lanmerio.Common.SafeEntrance.Managers
{
    /// <summary>
    /// The safe entrance: a PIN (or biometry) asked when the app is opened again after it went to
    /// the background. The platform holds the PIN and implements this.
    /// </summary>
    public interface ISafeEntranceManager
    {
        bool IsSafeEntranceEnabled { get; set; }

        /// <summary>
        /// Notes that the app went to the background, so the next return asks for the PIN.
        /// </summary>
        void MarkBackgroundTransitionForSafeEntrance();
    }
}
