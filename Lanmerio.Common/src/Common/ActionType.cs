namespace Lanmerio.Common.Common
{
    /// <summary>
    /// The role of a dialog button.
    /// </summary>
    public enum ActionType
    {
        Positive,
        Negative,
        Destructive,
        Normal,
        /// <summary>
        /// The confirming button, as Yes/No dialogs name it.
        /// </summary>
        Yes = Positive
    }
}
