/*
 * Reads and sets the user's current delivery address through the address API. Each call runs via
 * the request executor with a token at level L80, and API errors are converted to DomainError.
 */
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Addresses;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using CSharpFunctionalExtensions;
using System.Reactive;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Ecom.Address
{
    public class UserAddressService : IUserAddressService
    {
        private readonly IAddressApi _api;
        private readonly IRequestExecutor _requestExecutor;

        public UserAddressService(IAddressApi api,
                                  IRequestExecutor requestExecutor)
        {
            _api = api;
            _requestExecutor = requestExecutor;
        }

        public async Task<Result<DeliveryAddress, DomainError>> CurrentAddress()
        {
            var response = await _requestExecutor.ExecuteWithToken(
                                (cancellationToken, tokenModel) => _api.Addresses(tokenModel.Token, cancellationToken),
                                TokenLevel.L80)
                .ConfigureAwait(false);
            // Only the first address in the response is used; an empty list yields a successful
            // result whose value is null, not an error.
            return response.Map(dto =>
                                   {
                                       var address = dto.Addresses.FirstOrDefault();
                                       return address == null ? null : AddressMapper.ToAddress(address);
                                   },
                                error => error.ToBaseDomainError());
        }

        public async Task<Result<Unit, DomainError>> UpdateCurrentAddress(DeliveryAddress address)
        {
            var addressDto = AddressMapper.ToUserAddress(address);
            // IsDefault is forced to true after mapping, whatever the mapper set, so the sent
            // address is always marked as the default.
            addressDto.IsDefault = true;

            var response = await _requestExecutor.ExecuteWithToken(
                                (cancellationToken, tokenModel) => _api.UpdateAddress(tokenModel.Token,
                                                                          new SetAddressRequest(addressDto), cancellationToken),
                                TokenLevel.L80)
                .ConfigureAwait(false);
            // Success carries no data; only whether the request succeeded is reported.
            return response.Map(_ => Unit.Default,
                                error => error.ToBaseDomainError());
        }
    }
}
