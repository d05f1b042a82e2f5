// Stand-in for the online shop's cars service (under /ecom): the signed-in shopper's cars for pickup
// by car, read, and replaced as a whole list. A list is refused when a car lacks its number, colour
// or make, when two cars have one number, or when it names a car id the shopper does not have; new
// cars get their ids, and only the first car marked default stays default. Needs an L80 token.
using Lanmerio.Common.Ecom.DTO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Lanmerio.Backend
{
    internal static class CarsRoutes
    {
        public static void Map(WebApplication app)
        {
            app.MapGet(StoreRoutes.Base + "/cars", (HttpRequest request, AccountState accounts, ShopState shop) =>
            {
                var phone = accounts.AccountOf(request.Headers.Authorization.ToString())?.Phone;
                if (phone == null)
                    return Results.Unauthorized();
                var cars = CarsState.Of(shop).Cars.GetOrAdd(phone, _ => new List<CarDto>());
                lock (cars)
                    return Routes.Json(new CarsResponse { Cars = cars.ToList() });
            });

            app.MapPut(StoreRoutes.Base + "/cars", async (HttpRequest request, AccountState accounts, ShopState shop) =>
            {
                var phone = accounts.AccountOf(request.Headers.Authorization.ToString())?.Phone;
                if (phone == null)
                    return Results.Unauthorized();
                var sent = (await Routes.Body<CarsResponse>(request))?.Cars ?? new List<CarDto>();
                var state = CarsState.Of(shop);
                var cars = state.Cars.GetOrAdd(phone, _ => new List<CarDto>());
                lock (cars)
                {
                    if (sent.Any(c => string.IsNullOrWhiteSpace(c.CarNumber) || string.IsNullOrWhiteSpace(c.CarColor) || string.IsNullOrWhiteSpace(c.CarMark)))
                        return Refused("Укажите номер, цвет и марку автомобиля");
                    if (sent.GroupBy(c => Normalized(c.CarNumber)).Any(g => g.Count() > 1))
                        return Refused("Автомобиль с этим номером уже добавлен");
                    if (sent.Any(c => c.Id != null && cars.All(known => known.Id != c.Id)))
                        return Refused("Автомобиль не найден", 404);
                    var firstDefault = sent.FirstOrDefault(c => c.Default);
                    var saved = sent.Select(c => new CarDto
                    {
                        Id = c.Id ?? state.NewId(),
                        CarNumber = c.CarNumber.Trim(),
                        CarMark = c.CarMark.Trim(),
                        CarColor = c.CarColor.Trim(),
                        Default = c == firstDefault,
                    }).ToList();
                    cars.Clear();
                    cars.AddRange(saved);
                    return Routes.Json(new CarsResponse { Cars = saved });
                }
            });
        }

        private static string Normalized(string number) => new string(number.Where(ch => !char.IsWhiteSpace(ch)).ToArray()).ToUpperInvariant();

        private static IResult Refused(string message, int status = 400) => Routes.Json(new { message }, status);
    }
}
