/*
 * Thin wrapper over AddressRepository.Suggest that passes the query and region ids straight
 * through. It returns the outcome as a Result whose error is a string, made from the repository
 * error's ToString().
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Addresses
{
    public class SuggestAddressesUseCase
    {
        private readonly AddressRepository _addressRepository;

        public SuggestAddressesUseCase(AddressRepository addressRepository)
        {
            _addressRepository = addressRepository;
        }

        public async Task<Result<List<DeliveryAddress>>> Execute(string addressQuery, List<string> regionFias)
        {
            // ConfigureAwait(false) lets the continuation run on any thread, and the only work
            // after it is wrapping the result.
            var result = await _addressRepository
                .Suggest(addressQuery, regionFias)
                .ConfigureAwait(false);
            return result.IsFailure ? Result.Failure<List<DeliveryAddress>>(result.Error.ToString()) : Result.Success(result.Value);
        }
    }
}
