/*
 * Takes a started ScreenViewModel through its single Started method.
 */
using Lanmerio.Common.Base;

namespace Lanmerio.Common.Common
{
    public interface IViewModelStateManager
    {
        void Started(ScreenViewModel vm);
    }
}
