/*
 * Cashback balance model; CashbackCacheService caches the whole object but exposes only Amount.
 */
namespace Lanmerio.Common.Cashback.Models
{
    public class CashbackBalance
    {
        public decimal Amount { get; set; }
        public string Currency { get; set; }
        public string Code { get; set; }
        public string PanDisplay { get; set; }
        public string TxnRspCode { get; set; }
    }
}
