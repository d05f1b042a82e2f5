using System.Collections.Generic;
using Lanmerio.Common.AdminTool.Models;
using Lanmerio.Common.AppConfigError;
using Lanmerio.Common.Feedback.DTO;
using Newtonsoft.Json;

namespace Lanmerio.Common.AdminTool.DTO
{
    /// <summary>
    /// The remote app config. The game, stamps and loyalty sections are read straight into their
    /// models; a section the server leaves out stays null.
    /// </summary>
    public class AppConfigDto
    {
        [JsonProperty("is_chat_enabled")]
        public bool IsChatEnabled { get; set; }

        [JsonProperty("gift_cards_enabled")]
        public bool GiftCardsEnabled { get; set; }

        [JsonProperty("autohints_enabled")]
        public bool AutohintsEnabled { get; set; }

        [JsonProperty("maintenance_status")]
        public MaintenanceType MaintenanceStatus { get; set; }

        [JsonProperty("maintenance_title")]
        public string MaintenanceTitle { get; set; }

        [JsonProperty("maintenance_message")]
        public string MaintenanceMessage { get; set; }

        [JsonProperty("maintenance_button_title")]
        public string MaintenanceButtonTitle { get; set; }

        [JsonProperty("yandex_maps")]
        public YandexMapsDto YandexMaps { get; set; }

        [JsonProperty("rocket_retail")]
        public RocketRetailDto RocketRetail { get; set; }

        [JsonProperty("game")]
        public GameConfig Game { get; set; }

        [JsonProperty("stamps")]
        public StampsConfig Stamps { get; set; }

        [JsonProperty("loyalty")]
        public LoyaltyConfig Loyalty { get; set; }

        /// <summary>
        /// The newest version of the app in the store; one newer than the app's is offered once.
        /// </summary>
        [JsonProperty("new_app_version")]
        public string NewAppVersion { get; set; }

        /// <summary>
        /// Filled on a refused request, e.g. a leading "update_required" when the app is too old.
        /// </summary>
        [JsonProperty("errors")]
        public List<FeedbackErrorDto> Errors { get; set; } = new List<FeedbackErrorDto>();
    }
}
