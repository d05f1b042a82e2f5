/*
 * Data holder for an optional promotion value and its start and end dates, kept as strings.
 */
namespace Lanmerio.Common.Ecom.ProducModels
{
    public class PlusOnePromotion
    {
        public int? Value { get; set; }
        public string DateStart { get; set; }
        public string DateEnd { get; set; }
    }
}
