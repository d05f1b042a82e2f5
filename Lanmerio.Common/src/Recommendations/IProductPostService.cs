/*
 * Posts one product's feed record under its numeric gima id, built from either a Product or a
 * ProductOffer. Both overloads report success as Unit, or a DomainError.
 */
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.ProducModels;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Recommendations
{
    public interface IProductPostService
    {
        Task<Result<Unit, DomainError>> ProductPost(long gimaId, Product product, CancellationToken token);

        Task<Result<Unit, DomainError>> ProductPost(long gimaId, ProductOffer product, CancellationToken token);
    }
}
