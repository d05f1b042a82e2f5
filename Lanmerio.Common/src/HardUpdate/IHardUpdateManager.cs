namespace Lanmerio.Common.HardUpdate
{
    /// <summary>
    /// Shows the hard-update screen when the server refuses this app version.
    /// </summary>
    public interface IHardUpdateManager
    {
        void OnHardUpdateRequired(HardUpdateViewModel.Parameter parameter);
    }
}
