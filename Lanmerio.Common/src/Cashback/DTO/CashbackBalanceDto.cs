/*
 * Carries the same data as CashbackBalance under the server's JSON names: avlBalAmount holds the
 * amount and avlBalCurrency the currency, mapped through Newtonsoft.Json attributes.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Cashback.DTO
{
    /// <summary>
    /// The payment server's answer to a balance request.
    /// </summary>
    public class CashbackBalanceDto
    {
        [JsonProperty("avlBalAmount")]
        public decimal AvlBalAmount { get; set; }

        [JsonProperty("avlBalCurrency")]
        public string AvlBalCurrency { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("panDisplay")]
        public string PanDisplay { get; set; }

        [JsonProperty("txnRspCode")]
        public string TxnRspCode { get; set; }
    }
}
