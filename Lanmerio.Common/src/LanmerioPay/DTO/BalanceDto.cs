/*
 * Maps balance response JSON fields onto properties through Newtonsoft attributes. The amount and
 * currency arrive as strings, so any numeric use needs explicit parsing.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.LanmerioPay.DTO
{
    public class BalanceDto
    {
        [JsonProperty("txnRspCode")]
        public string TxnRspCode { get; set; }
        
        [JsonProperty("avlBalCurrency")]
        public string AvlBalCurrency { get; set; }
        
        [JsonProperty("avlBalAmount")]
        public string AvlBalAmount { get; set; }
        
        [JsonProperty("panDisplay")]
        public string PanDisplay { get; set; }
        
        [JsonProperty("code")]
        public string Code { get; set; }
    }
}
