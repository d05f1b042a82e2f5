/*
 * Holds only the image id; the popup view model turns it into a preview link.
 */
namespace Lanmerio.Common.Ecom.ProducModels
{
    public class ProductImage
    {
        public int Id { get; set; }
    }
}
