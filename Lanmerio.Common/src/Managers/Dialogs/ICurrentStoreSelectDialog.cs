namespace Lanmerio.Common.Managers.Dialogs
{
    /// <summary>
    /// The platform's dialog for choosing the current store.
    /// </summary>
    public interface ICurrentStoreSelectDialog
    {
    }
}
