/*
 * Maps admin-tool DTOs to models. There is one overload each for promotions, extra promotions and
 * the app config. Promotions get their positions converted from DTO to model values. The app
 * config's nested sections are either rebuilt or passed through.
 */
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.AdminTool.DTO;
using Lanmerio.Common.AdminTool.Models;
using Lanmerio.Common.Common.Models;

namespace Lanmerio.Common.AdminTool
{
    public static class PromotionMapper
    {
        /// <summary>
        /// The positions come from position_multiple; without it, from position_single alone.
        /// </summary>
        public static Promotion ToModel(PromotionDto dto)
        {
            // Only a null Position falls back to PositionSingle. A DTO with Position null and
            // PositionSingle P gives a one-element list [P]. An empty Position list gives no
            // positions, and PositionSingle is then ignored.
            var positions = (dto.Position ?? new List<PromotionPosition> { dto.PositionSingle })
                .Select(position => PromotionPositionConverter.FromDTOToModel(position))
                .ToList();

            return new Promotion(
                dto.Id,
                dto.Name,
                dto.Picture,
                dto.BeginsOn,
                dto.EndsOn,
                dto.CategoryCode,
                dto.CategoryTitle,
                dto.CategoryDescription,
                dto.CategoryLinkText,
                dto.CategoryLink,
                dto.Description,
                dto.Url,
                dto.Kind,
                dto.Deeplink,
                dto.DeeplinkId,
                positions,
                dto.GimaId);
        }

        /// <summary>
        /// Copies the six fields one to one, with no conversion.
        /// </summary>
        public static ExtraPromotion ToModel(ExtraPromotionDto dto) => new ExtraPromotion
        {
            Id = dto.Id,
            Name = dto.Name,
            Picture = dto.Picture,
            Url = dto.Url,
            Deeplink = dto.Deeplink,
            DeeplinkId = dto.DeeplinkId,
        };

        /// <summary>
        /// YandexMaps and RocketRetail are rebuilt into new models, and each stays null when the
        /// DTO lacks it. Game, Stamps and Loyalty are assigned directly rather than rebuilt.
        /// </summary>
        public static AppConfig ToModel(AppConfigDto dto) => new AppConfig
        {
            IsChatEnabled = dto.IsChatEnabled,
            GiftCardsEnabled = dto.GiftCardsEnabled,
            AutohintsEnabled = dto.AutohintsEnabled,
            MaintenanceStatus = dto.MaintenanceStatus,
            MaintenanceTitle = dto.MaintenanceTitle,
            MaintenanceMessage = dto.MaintenanceMessage,
            MaintenanceButtonTitle = dto.MaintenanceButtonTitle,
            YandexMapsModel = dto.YandexMaps == null ? null : new YandexMapsModel { ApiKey = dto.YandexMaps.ApiKey },
            RocketRetail = dto.RocketRetail == null ? null : new RocketRetailConfig { ApiKey = dto.RocketRetail.ApiKey, PartnerId = dto.RocketRetail.PartnerId },
            GameConfig = dto.Game,
            StampsConfig = dto.Stamps,
            LoyaltyConfig = dto.Loyalty,
            NewAppVersion = dto.NewAppVersion,
        };
    }
}
