/*
 * Refit client contract. Suggest posts a SuggestRequest as the JSON body, while Geolocate sends
 * coordinates as lat and lon query parameters and by default asks for up to 5 addresses within 100
 * meters.
 */
using Lanmerio.Common.Addresses.DTO;
using Refit;
using System.Threading;
using System.Threading.Tasks;

namespace Lanmerio.Common.Addresses
{
    public interface IAddressSuggestionsApi
    {
        [Post("/suggest/address")]
        Task<SuggestResponse> Suggest([Body] SuggestRequest request, CancellationToken cancellationToken = default);

        [Get("/geolocate/address")]
        Task<SuggestResponse> Geolocate(
            [AliasAs("lat")] float lat,
            [AliasAs("lon")] float lon,
            [AliasAs("count")] int maxSuggestions = 5,
            [AliasAs("radius_meters")] int searchRadiusMeters = 100,
            CancellationToken cancellationToken = default);
    }
}
