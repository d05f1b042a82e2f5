using System.Threading.Tasks;

namespace Lanmerio.Common.Profile.Stores.Repositories
{
    /// <summary>
    /// The store repositories' in-memory copies of what they loaded.
    /// </summary>
    public interface IMemoryCache
    {
        Task RemoveAll();
    }
}
