/*
 * Copies the balance DTO into the CashbackBalance model, renaming the available-balance amount and
 * currency fields to Amount and Currency without converting any value.
 */
using Lanmerio.Common.Cashback.DTO;
using Lanmerio.Common.Cashback.Models;

namespace Lanmerio.Common.Cashback
{
    public static class Mapper
    {
        /// <summary>
        /// A null dto throws on the first property read.
        /// </summary>
        public static CashbackBalance Map(this CashbackBalanceDto dto)
        {
            return new CashbackBalance()
            {
                Amount = dto.AvlBalAmount,
                Code = dto.Code,
                Currency = dto.AvlBalCurrency,
                PanDisplay = dto.PanDisplay,
                TxnRspCode = dto.TxnRspCode
            }; 
        }
    }
}
