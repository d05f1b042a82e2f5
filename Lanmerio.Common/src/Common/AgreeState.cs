namespace Lanmerio.Common.Common
{
    /// <summary>
    /// The answer a question dialog resolves with.
    /// </summary>
    public enum AgreeState
    {
        None,
        Agree,
        Yes,
        No,
        Cancel,
        OkButtonClick,
        Approved,
        Declined,
        Rejected,
        Skip
    }
}
