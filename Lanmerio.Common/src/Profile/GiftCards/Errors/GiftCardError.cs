/*
 * Defines the gift-card domain error and converts service errors from gift-card requests into it.
 * A failed response typed with gift-card content becomes a GiftCardError carrying the HTTP status.
 * Any other error, or an exception while reading one, falls back to the generic domain-error
 * conversion.
 */
using System.Net;
using System.Runtime.CompilerServices;
using Lanmerio.Common.Analytics.AppCenter;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Base.Errors.Service;
using Lanmerio.Common.Profile.GiftCards.Infrastructure;
using Newtonsoft.Json;

namespace Lanmerio.Common.Profile.GiftCards.Errors
{
    public class GiftCardError : DomainError
    {
        /// <summary>
        /// ErrorCode and ErrorText map the JSON fields errorCode and errorText and default to -1
        /// and empty. StatusCode is skipped by JSON and set in code.
        /// </summary>
        [JsonProperty("errorCode")]
        public int ErrorCode { get; set; } = -1;
        [JsonProperty("errorText")]
        public string ErrorText { get; set; } = "";
        
        [JsonIgnore]
        public HttpStatusCode StatusCode { get; set; }
    }
    
    public static class GiftCardsErrorExtensions
    {
        
        public static DomainError ToGiftCardError(this ServiceError serviceError)
        {
            try
            {
                if (serviceError is IUnsuccessfulStatusCodeError<GiftCardDataDTO> unsuccessfull)
                {
                    // For a 400 response the message comes from the body's ErrorText. Other
                    // statuses use the error's own Message.
                    if (unsuccessfull.StatusCode == HttpStatusCode.BadRequest)
                    {
                        return new GiftCardError
                        {
                            Message = unsuccessfull.Content.ErrorText,
                            StatusCode = unsuccessfull.StatusCode,
                        };  
                    }
                    
                    return new GiftCardError
                    {
                        Message = unsuccessfull.Message,
                        StatusCode = unsuccessfull.StatusCode,
                    };
                }
            }
            catch (System.Exception e){
                DevAnalytics.Report("Gift cart error", e, null);
            }
            return serviceError.ToBaseDomainError();
        }
    }
}
