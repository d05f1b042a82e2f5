/*
 * Data holder for a stamp count and a limit, with optional limit type and informer text.
 */
namespace Lanmerio.Common.Ecom.ProducModels
{
    public class CollectibleInfo
    {
        public int Stamps { get; set; }
        public int Limit { get; set; }
        public string? LimitType { get; set; }
        public string? InformerText { get; set; }
    }
}
