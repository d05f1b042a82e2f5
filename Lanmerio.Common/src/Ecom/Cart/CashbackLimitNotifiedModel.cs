/*
 * Cached list of product GimaIds whose cashback limit warning has already been shown.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.Cart
{
    public class CashbackLimitNotifiedModel
    {
        public CashbackLimitNotifiedModel(List<string> limitNotifiedGimaIds)
        {
            LimitNotifiedGimaIds = limitNotifiedGimaIds;
        }

        public List<string> LimitNotifiedGimaIds { get; set; }
    }
}
