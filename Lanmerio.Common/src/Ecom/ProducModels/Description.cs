/*
 * Wraps a product description's content text in a single settable property.
 */
namespace Lanmerio.Common.Ecom.ProducModels
{
    public class Description
    {
        public string Content { get; set; }
    }
}
