/*
 * Plain data holder for cashback terms: amount, calculation type, limit with its type, and a
 * delayed flag.
 */
namespace Lanmerio.Common.Ecom.ProducModels
{
    public class Cashback
    {
        public int Amount { get; set; }
        public CashbackCalculationType CalculationType { get; set; }
        public LimitType LimitType { get; set; }
        public double Limit { get; set; }
        public bool IsDelayed { get; set; }
    }
}
