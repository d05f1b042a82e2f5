/*
 * A domain error that adds a display state and a title, red with an empty title unless set
 * otherwise.
 */
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.Extensions;
using Lanmerio.Common.Ecom.PriceChecker.Dto;
using Lanmerio.Common.Ecom.PriceChecker.Page;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Helpers;

namespace Lanmerio.Common.Ecom.PriceChecker
{
    public class UserMessage : Base.Errors.Domain.DomainError
    {
        /// <summary>
        /// Default is one shared instance whose state is MessageState.Default instead of red.
        /// </summary>
        public static readonly UserMessage Default = new UserMessage { MessageState = MessageState.Default };

        public MessageState MessageState { get; set; } = MessageState.Red;
        public string Title { get; set; } = string.Empty;
    }
}
