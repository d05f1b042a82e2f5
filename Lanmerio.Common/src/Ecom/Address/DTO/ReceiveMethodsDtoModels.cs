using Lanmerio.Common.Ecom.AddressStoreSelection;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.Address.DTO
{
    public class ReceiveMethodsRequestDTO
    {
        /// <summary>
        /// Starts empty, so a request with nothing added serializes as [] rather than null.
        /// </summary>
        [JsonProperty("include")]
        public List<string> Include { get; set; } = new List<string>();
    }

    public class ReceiveMethodsResponseDTO
    {
        /// <summary>
        /// Null when the response has no "data" key.
        /// </summary>
        [JsonProperty("data")]
        public ReceiveMethodsResponseDataDTO Data { get; set; }
    }

    public class ReceiveMethodsResponseDataDTO
    {
        /// <summary>
        /// true если метод получения заказа выбран
        /// </summary>
        [JsonProperty("purchase_method")]
        public bool IsReceiveMethodSet { get; set; }

        [JsonProperty("shop")]
        public ReceiveMethodsResponseShopDTO Store { get; set; }

        /// <summary>
        /// This key is camelCase while the other keys here are snake_case. Keep that spelling if
        /// the property is renamed.
        /// </summary>
        [JsonProperty("receiveMethods")]
        public List<ReceiveMethodsResponseReceiveMethodDTO> ReceiveMethods { get; set; }

        [JsonProperty("confines")]
        public ReceiveMethodsResponseConfinesDTO Confines { get; set; }
    }

    public class ReceiveMethodsResponseShopDTO
    {
        [JsonProperty("name")]
        public string Name { get; set; } = string.Empty;

        [JsonProperty("region_id")]
        public int RegionId { get; set; }

        /// <summary>
        /// Идентификатор магазина
        /// </summary>
        [JsonProperty("merchant_id")]
        public int MerchantId { get; set; }
    }

    /// <summary>
    /// Способ получения заказа (экспресс-доставка, доставка, забор заказа
    /// в торговой точке или через автомобиль и т.д.)
    /// </summary>
    public class ReceiveMethodsResponseReceiveMethodDTO
    {
        /// <summary>
        /// Идентификатор способа получения заказа
        /// </summary>
        [JsonProperty("method_id")]
        public ReceivingMethod ReceiveMethod { get; set; }

        /// <summary>
        /// Выбран ли этот способ получения заказа
        /// </summary>
        [JsonProperty("applied")]
        public bool IsSelectedMethod { get; set; }

        /// <summary>
        /// Информация о доставке
        /// </summary>
        [JsonProperty("delivery_info")]
        public ReceiveMethodsResponseDeliveryInfoDTO DeliveryInfo { get; set; }
    }

    /// <summary>
    /// String properties default to empty, so absent keys give "" rather than null. An explicit
    /// JSON null still sets null.
    /// </summary>
    public class ReceiveMethodsResponseDeliveryInfoDTO
    {
        /// <summary>
        /// Адрес доставки если выбран способ получения
        /// экспресс-доставка или доставка
        /// </summary>
        [JsonProperty("address_string")]
        public string Address { get; set; } = string.Empty;

        /// <summary>
        /// Диапазон времени доставки если выбран способ получения
        /// экспресс-доставка или доставка, формат "{steps} {timeUnit}"
        /// steps - Натуральное число (1, 2, 3...)
        /// timeUnit - Строка обозначающая (мин., ч, дн.)
        /// </summary>
        [JsonProperty("time")]
        public string Time { get; set; } = string.Empty;

        [JsonProperty("express_time")]
        public string ExpressTime { get; set; } = string.Empty;

        /// <summary>
        /// Стоимость доставки если выбран способ получения
        /// экспресс-доставка или доставка
        /// </summary>
        [JsonProperty("price")]
        public decimal? Price { get; set; }
    }
}
