/*
 * The maps section of AppConfig; PromotionMapper copies its ApiKey from the DTO's YandexMaps.
 */
namespace Lanmerio.Common.AdminTool.Models
{
    public class YandexMapsModel
    {
        public string ApiKey { get; set; }
    }
}
