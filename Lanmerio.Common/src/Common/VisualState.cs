namespace Lanmerio.Common.Common
{
    /// <summary>
    /// What a screen shows. View models without their own nested VisualState use this one.
    /// </summary>
    public enum VisualState
    {
        Default,
        InProgress,
        Error,
        Empty,
        Loading,
        Content,
        Normal,
        NormalWithNoAction,
        Success,
        Preloader,
        Preparing
    }
}
