/*
 * Plain settable model filled by PromotionMapper from AppConfigDto. Flags the server omits read as
 * false and omitted strings as null. Readers must therefore check the nested sections for null
 * before using them.
 */
using Lanmerio.Common.AppConfigError;

namespace Lanmerio.Common.AdminTool.Models
{
    /// <summary>
    /// The remote app configuration held by AdminContext. Sections the server leaves out stay
    /// null.
    /// </summary>
    public class AppConfig
    {
        public bool IsChatEnabled { get; set; }
        public bool GiftCardsEnabled { get; set; }
        public bool AutohintsEnabled { get; set; }

        /// <summary>
        /// The status and the three maintenance texts are copied from the DTO as they are, with no
        /// check that they agree.
        /// </summary>
        public MaintenanceType MaintenanceStatus { get; set; }
        public string MaintenanceTitle { get; set; }
        public string MaintenanceMessage { get; set; }
        public string MaintenanceButtonTitle { get; set; }

        public YandexMapsModel YandexMapsModel { get; set; }
        public RocketRetailConfig RocketRetail { get; set; }
        public GameConfig GameConfig { get; set; }
        public StampsConfig StampsConfig { get; set; }
        public LoyaltyConfig LoyaltyConfig { get; set; }

        public string NewAppVersion { get; set; }
    }
}
