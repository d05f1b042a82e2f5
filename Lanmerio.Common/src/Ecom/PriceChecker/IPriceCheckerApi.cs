using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Refit;

namespace Lanmerio.Common.Ecom.PriceChecker
{
    /// <summary>
    /// Looks a scanned barcode up in the store's assortment.
    /// </summary>
    public interface IPriceCheckerApi
    {
        [Post("/price-checker/products")]
        Task<List<PriceCheckerResponseDto>> ProductByEan([Body] PriceCheckerRequestDto requestDto, CancellationToken token = default);
    }
}
