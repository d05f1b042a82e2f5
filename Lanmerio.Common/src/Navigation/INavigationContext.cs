namespace Lanmerio.Common.Navigation
{
    public interface INavigationContext
    {
        /// <summary>
        /// Whether the onboardings shown once at start have already been presented.
        /// </summary>
        bool IsStartForExtraOnboardingsShowed { get; set; }
    }
}
