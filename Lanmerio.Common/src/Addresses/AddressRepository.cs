/*
 * Wraps the suggestions API behind Result-returning calls. Each request goes through
 * IRequestExecutor, which supplies a cancellation token and yields a result whose errors are
 * converted to domain errors. Responses are mapped into DeliveryAddress objects.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Addresses.DTO;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using AsyncAwaitBestPractices;
using CSharpFunctionalExtensions;
using CSharpFunctionalExtensions.ValueTasks;
using Polly;
using Polly.Timeout;

namespace Lanmerio.Common.Addresses
{
    public class AddressRepository
    {
        private readonly IAddressSuggestionsApi _suggestionsApi;
        private readonly IRequestExecutor _requestExecutor;

        public AddressRepository(IAddressSuggestionsApi suggestionsApi, IRequestExecutor requestExecutor)
        {
            _suggestionsApi = suggestionsApi;
            _requestExecutor = requestExecutor;
        }

        public async Task<Result<DeliveryAddress, DomainError>> Locate(Coordinate coordinates)
        {
            // The response must hold exactly one suggestion. Zero or several give ApiContractError
            // rather than a guessed address. The single suggestion is mapped with its DTO's
            // ToAddress, and request errors go through ToBaseDomainError.
            return (await _requestExecutor.Execute(ct => _suggestionsApi.Geolocate(coordinates.Lat, coordinates.Lon, 1, 100, ct)).ConfigureAwait(false))
                .Ensure(response => response.Suggestions.Count == 1,
                    new ApiContractError())
                .Map(response => response.Suggestions.Select(dto => dto.ToAddress()).First(),
                    err => err.ToBaseDomainError());
        }

        public async Task<Result<List<DeliveryAddress>, DomainError>> Suggest(string addressQuery, List<string> regionFias = null)
        {
            var suggestRequest = new SuggestRequest(addressQuery);

            // With null, no Locations are set. An empty list still sets Locations, to an empty
            // list. Each string is wrapped in its own LocationDto.
            if (regionFias != null)
            {
                suggestRequest.Locations = regionFias.Select(x => new LocationDto(x)).ToList();
            }

            // Every suggestion is mapped in response order. An empty response yields a successful
            // empty list.
            return (await _requestExecutor.Execute(ct =>
                        _suggestionsApi.Suggest(suggestRequest,
                            ct)).ConfigureAwait(false))
                .Map(response => response.Suggestions.Select(dto => dto.ToAddress()).ToList(),
                    err => err.ToBaseDomainError());
        }
    }
}
