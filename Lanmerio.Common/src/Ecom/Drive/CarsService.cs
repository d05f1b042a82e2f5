/*
 * Reads and writes the user's car list through the cars API. Both calls go through the request
 * executor with a token of level L80, which supplies the cancellation token and the access token.
 * Both replies are mapped to Car models by the same ToCars. The update sends the full list and
 * treats the reply as the new list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom.Drive
{
    public class CarsService : ICarsService
    {
        private readonly ICarsApi _api;
        private readonly IRequestExecutor _requestExecutor;

        public CarsService(ICarsApi api, IRequestExecutor requestExecutor)
        {
            _api = api;
            _requestExecutor = requestExecutor;
        }

        public async Task<Result<List<Car>, DomainError>> Cars()
        {
            // The executor passes in the cancellation token and a token object whose Token string
            // the API call needs.
            var response = await _requestExecutor.ExecuteWithToken((ct, token) => _api.Cars(token.Token, ct), TokenLevel.L80)
                .ConfigureAwait(false);
            return response.Map(ToCars, error => error.ToBaseDomainError());
        }

        public async Task<Result<List<Car>, DomainError>> UpdateCars(IEnumerable<Car> cars)
        {
            // Null text fields are sent as empty strings, and the flag goes out under Default.
            var request = new SetCarsRequest(cars.Select(c => new CarDto
            {
                Id = c.Id,
                CarNumber = c.CarNumber ?? string.Empty,
                CarMark = c.CarMark ?? string.Empty,
                CarColor = c.CarColor ?? string.Empty,
                Default = c.IsDefault
            }).ToList());
            var response = await _requestExecutor.ExecuteWithToken((ct, token) => _api.UpdateCars(token.Token, request, ct), TokenLevel.L80)
                .ConfigureAwait(false);
            return response.Map(ToCars, error => error.ToBaseDomainError());
        }

        /// <summary>
        /// A reply with null Cars gives an empty list, not a failure.
        /// </summary>
        private static List<Car> ToCars(CarsResponse dto) =>
            (dto.Cars ?? new List<CarDto>()).Select(c => new Car
            {
                Id = c.Id,
                CarNumber = c.CarNumber,
                CarMark = c.CarMark,
                CarColor = c.CarColor,
                IsDefault = c.Default
            }).ToList();
    }
}
