/*
 * Posts a ProductPostRequest for the given gimaId. Success carries only Unit, and any failure
 * comes back as a DomainError.
 */
using System.Reactive;
using System.Threading;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Recommendations.API.Requests;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Recommendations.API
{
    public interface IProductPostApiService
    {
        Task<Result<Unit, DomainError>> ProductPost(ProductPostRequest request, string gimaId, CancellationToken token);
    }
}
