/*
 * Store kinds; None is the enum's default value.
 */
namespace Lanmerio.Common.Profile.Stores.Models
{
    public enum StoreType
    {
        None,
        Supermarket,
        Hypermarket
    }
}
