/*
 * Read-write flags for screens and dialogs already shown, plus Reset.
 */
namespace Lanmerio.Common.Common
{
    public interface IApplicationSettings
    {
        bool IsEmployeeOnboardingShowed { get; set; }

        bool IsLocationDialogShown { get; set; }

        void Reset();
    }
}
