/*
 * Observer that gets the started ScreenViewModel through OnViewModelStarted.
 */
using Lanmerio.Common.Base;

namespace Lanmerio.Common.Common
{
    public interface IViewModelStateObserver
    {
        void OnViewModelStarted(ScreenViewModel vm);
    }
}
