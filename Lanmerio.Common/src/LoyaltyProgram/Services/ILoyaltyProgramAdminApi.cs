using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.LoyaltyProgram.Dtos;
using Refit;

namespace Lanmerio.Common.LoyaltyProgram.Services
{
    /// <summary>
    /// Loyalty texts kept in the admin tool.
    /// </summary>
    [Headers("Accept: application/json")]
    public interface ILoyaltyProgramAdminApi
    {
        /// <summary>
        /// The greetings for the user's categories, one "slug" query value each.
        /// </summary>
        [Get("/loyalty/greetings")]
        Task<IEnumerable<LoyaltyProgramGreetingDto>> GetGreetingsForTheUser([Header("Authorization")] string authToken, [Query(CollectionFormat.Multi), AliasAs("slug")] string[] slugs, CancellationToken token = default);
    }
}
