namespace Lanmerio.Common.Navigation
{
    /// <summary>
    /// Leaves the app for the phone dialer or the feedback channel; implemented per platform.
    /// </summary>
    public interface INavigationService
    {
        void CallTo(string phone);

        void CallToLanmerioSupport();

        void WriteFeedback();
    }
}
