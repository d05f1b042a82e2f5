/*
 * The loyalty section of AppConfig, holding one flag, EPointsBalanceEnabled.
 */
namespace Lanmerio.Common.AdminTool.Models
{
    public class LoyaltyConfig
    {
        public bool EPointsBalanceEnabled { get; set; }
    }
}
