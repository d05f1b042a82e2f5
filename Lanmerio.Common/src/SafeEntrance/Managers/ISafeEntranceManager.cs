namespace Lanmerio.Common.SafeEntrance.Managers
{
    /// <summary>
    /// The safe entrance: a PIN (or biometry) asked when the app is opened again after it went to
    /// the background. The platform holds the PIN and implements this.
    /// </summary>
    public interface ISafeEntranceManager
    {
        /// <summary>
        /// Turning it off forgets the PIN.
        /// </summary>
        bool IsSafeEntranceEnabled { get; set; }

        /// <summary>
        /// Notes that the app went to the background, so the next return asks for the PIN.
        /// </summary>
        void MarkBackgroundTransitionForSafeEntrance();

        /// <summary>
        /// Keeps the PIN the next entries are checked against.
        /// </summary>
        void SetPin(string pin);

        /// <summary>
        /// True when the PIN is the one kept.
        /// </summary>
        bool CheckPin(string pin);
    }
}
