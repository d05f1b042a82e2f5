using Lanmerio.Common.Base;

namespace Lanmerio.Common.Common
{
    /// <summary>
    /// Told by each screen when it becomes the current one.
    /// </summary>
    public interface IViewModelStateManager
    {
        void Started(ScreenViewModel vm);
    }
}
