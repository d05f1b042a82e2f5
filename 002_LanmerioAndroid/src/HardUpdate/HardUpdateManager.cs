using Lanmerio.Common.HardUpdate;

namespace Lanmerio.Android.HardUpdate
{
    /// <summary>
    /// Keeps the request for a forced update; the parts hold no update page to open for it.
    /// </summary>
    internal class HardUpdateManager : IHardUpdateManager
    {
        public HardUpdateViewModel.Parameter? RequiredUpdate { get; private set; }

        public void OnHardUpdateRequired(HardUpdateViewModel.Parameter parameter) => RequiredUpdate = parameter;
    }
}
