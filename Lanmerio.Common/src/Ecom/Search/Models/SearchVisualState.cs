/*
 * Which of three states a search screen is in: results, loading, or nothing found.
 */
namespace Lanmerio.Common.Ecom.Search.Models
{
    public enum SearchVisualState
    {
        Content,
        InProgress,
        NotFound
    }
}
