/*
 * Data holder for one product attribute: id, title and value text.
 */
namespace Lanmerio.Common.Ecom.ProducModels
{
    public class Characteristic
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Value { get; set; }
    }
}
