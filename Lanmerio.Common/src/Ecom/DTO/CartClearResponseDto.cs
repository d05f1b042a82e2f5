/*
 * Has no members, so it maps no fields of a cart-clear response.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class CartClearResponseDto
    {

    }
}
