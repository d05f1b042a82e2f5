/*
 * Sends a review to the external review service through IReviewsMneniyaApi. AddReviewRequestDto
 * fixes the JSON field names, and ReviewsMneniyaBaseUrlProvider supplies the service's base URL.
 * ReviewsMneniyaService runs the call through IRequestExecutor.Execute without an access token and
 * maps errors to DomainError.
 */
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Reviews
{
    /// <summary>
    /// Each JsonProperty attribute pins the JSON field name, so renaming a C# property does not
    /// change the payload. Recommends is nullable so it can be left unset.
    /// </summary>
    public class AddReviewRequestDto
    {
        [Newtonsoft.Json.JsonProperty("Token")]
        public string Token { get; set; }

        [Newtonsoft.Json.JsonProperty("AuthorName")]
        public string AuthorName { get; set; }

        [Newtonsoft.Json.JsonProperty("AuthorEmail")]
        public string AuthorEmail { get; set; }

        [Newtonsoft.Json.JsonProperty("ReviewText")]
        public string ReviewText { get; set; }

        [Newtonsoft.Json.JsonProperty("Pros")]
        public string Pros { get; set; }

        [Newtonsoft.Json.JsonProperty("Cons")]
        public string Cons { get; set; }

        [Newtonsoft.Json.JsonProperty("Rate")]
        public long Rate { get; set; }

        [Newtonsoft.Json.JsonProperty("Date")]
        public string Date { get; set; }

        [Newtonsoft.Json.JsonProperty("Recommends")]
        public bool? Recommends { get; set; }

        [Newtonsoft.Json.JsonProperty("ProductName")]
        public string ProductName { get; set; }

        [Newtonsoft.Json.JsonProperty("ProductURL")]
        public string ProductUrl { get; set; }
    }
    
    public class ReviewsMneniyaBaseUrlProvider : IEnvironmentBaseUrlProvider
    {
        /// <summary>
        /// Returns the same base URL whatever env is passed.
        /// </summary>
        public string BaseUrlForEnvironment(Environment env)
        {
            return "https://api.mneniya.pro";
        }
    }
    
    public class ReviewsMneniyaService
    {
        private readonly IRequestExecutor _requestExecutor;
        private readonly IReviewsMneniyaApi _reviewsMneniyaApi;

        public ReviewsMneniyaService(IReviewsMneniyaApi reviewsMneniyaApi,
            IRequestExecutor requestExecutor)
        {
            _reviewsMneniyaApi = reviewsMneniyaApi;
            _requestExecutor = requestExecutor;
        }
        
        /// <summary>
        /// Unlike ReviewsEcomService, this method requests no access token. clientId and sku are
        /// forwarded as query values, the response DTO becomes the success value, and errors pass
        /// through ToBaseDomainError.
        /// </summary>
        public async Task<Result<AddReviewResponseDto, DomainError>> AddReview(string clientId, string sku, AddReviewRequestDto addReviewRequestDto)
        {
            	return (await _requestExecutor.Execute(
				    async t => await _reviewsMneniyaApi.AddReview(clientId, sku, addReviewRequestDto)).ConfigureAwait(false))
				.Map(dto => dto,
					err => err.ToBaseDomainError());
        }
    }
}
