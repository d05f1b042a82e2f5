/*
 * Describes the product card JSON read by Json.NET: the product with its price, stock, brand,
 * category codes, characteristics, nutrition, collectible info, modifications and gluings. Nearly
 * every key is optional. Nullable types keep an absent value apart from false or 0, while
 * non-nullable ones fall back to false or 0. The modification and gluing lists, and the gluing
 * string fields, start out empty, so a payload that omits them still gives non-null values.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Lanmerio.Common.Ecom.DTO
{
     public class PriceDto
     {
          [JsonProperty("value")] public double? Value { get; set; }

          [JsonProperty("currency")] public string Currency { get; set; }

          /// <summary>
          /// StringEnumConverter reads "per" as the name of a ProductUnitType member, and a name
          /// that matches no member makes deserialization fail.
          /// </summary>
          [JsonProperty("per")]
          [JsonConverter(typeof(StringEnumConverter))]
          public Products.ProductUnitType? UnitType { get; set; }
     }

     public class ProductDto
     {
          [JsonProperty("id")] public int? Id { get; set; }

          [JsonProperty("productId")] public string ProductId { get; set; }

          [JsonProperty("code")] public string Code { get; set; }

          [JsonProperty("categoryCodes")] public List<CategoryCodeDto> CategoryCodes { get; set; }

          [JsonProperty("title")] public string Title { get; set; }

          [JsonProperty("vendorCode")] public string VendorCode { get; set; }

          [JsonProperty("price")] public PriceDto Price { get; set; }

          [JsonProperty("stock")] public StockDto Stock { get; set; }

          [JsonProperty("active")] public bool IsActive { get; set; }

          /// <summary>
          /// Required.Default is the normal behaviour. Because the property is nullable, a missing
          /// isAdult stays null, which is kept apart from false.
          /// </summary>
          [JsonProperty("isAdult", Required = Required.Default)]
          public bool? IsAdult { get; set; }
          
          /// <summary>
          /// is_new and active are plain bools, so missing keys read as false.
          /// </summary>
          [JsonProperty("is_new")] public bool IsNew { get; set; }

          [JsonProperty("saleActive")] public bool? IsSaleActive { get; set; }

          [JsonProperty("oldPrice")] public PriceDto OldPrice { get; set; }

          [JsonProperty("media")] public List<int> Media { get; set; }

          [JsonProperty("description")] public DescriptionDto Description { get; set; }

          [JsonProperty("characteristics")] public List<CharacteristicDto> Characteristics { get; set; }

          [JsonProperty("brand")] public BrandDto Brand { get; set; }

          [JsonProperty("gimaId")] public string GimaId { get; set; }

          [JsonProperty("cashback")] public CashbackDto Cashback { get; set; }

          [JsonProperty("plus_one_promotion")] public PlusOnePromotionDto PlusOnePromotion { get; set; }

          /// <summary>
          /// A missing basketStep reads as 0.
          /// </summary>
          [JsonProperty("basketStep")] public double BasketStep { get; set; }

          [JsonProperty("discount")] public DiscountDto Discount { get; set; }

          [JsonProperty("energy_value")] public EnergyValueDto EnergyValue { get; set; }

          [JsonProperty("regional_category")] public bool? RegionalCategory { get; set; }

          [JsonProperty("collectible")] public CollectibleInfoDto Collectible { get; set; }

          /// <summary>
          /// NullValueHandling.Ignore skips an explicit null in the JSON, so Rate keeps its current
          /// value, which is null unless set earlier.
          /// </summary>
          [JsonProperty("rate", NullValueHandling = NullValueHandling.Ignore)]
          public Reviews.DTO.RateDto Rate { get; set; }

          [JsonProperty("reviewing_is_allowed")] public bool ReviewingIsAllowed { get; set; }

          [JsonProperty("channel")] public string Channel { get; set; }

          /// <summary>
          /// Starts empty, and a missing key keeps the empty list. An explicit null in the JSON
          /// still replaces it with null, because default null handling applies here.
          /// </summary>
          [JsonProperty("modifications", Required = Required.Default)]
          public List<ProductModificationDto> Modifications { get; set; } = new List<ProductModificationDto>();

          [JsonProperty("gluings")] public List<GluingDto> Gluings { get; set; } = new List<GluingDto>();
     }

     /// <summary>
     /// Nutrition figures, each nullable so an unlisted nutrient stays null instead of 0. The key
     /// "carbohydrates" maps to Carbs.
     /// </summary>
     public class EnergyValueDto
     {
          [JsonProperty("proteins")] public float? Proteins { get; set; }

          [JsonProperty("fats")] public float? Fats { get; set; }

          [JsonProperty("carbohydrates")] public float? Carbs { get; set; }

          [JsonProperty("calories")] public float? Calories { get; set; }
     }

     /// <summary>
     /// The initialisers keep Code, Properties and each property's strings from being null when
     /// their keys are absent.
     /// </summary>
     public class GluingDto
     {
          [JsonProperty("id")] public int Id { get; set; }

          [JsonProperty("code")] public string Code { get; set; } = "";

          [JsonProperty("props")]
          public List<GluingPropDto> Properties { get; set; } = new List<GluingPropDto>();
     }

     public class GluingPropDto
     {
          [JsonProperty("sort")] public int SortOrder { get; set; }

          [JsonProperty("name")] public string Name { get; set; } = "";

          [JsonProperty("code")] public string Code { get; set; } = "";

          [JsonProperty("value")] public string Value { get; set; } = "";
     }

     /// <summary>
     /// Keys "stamp" and "informer" map to Stamps and InformerText, and the numeric fields read as
     /// 0 when absent.
     /// </summary>
     public class CollectibleInfoDto
     {
          [JsonProperty("stamp")] public int Stamps { get; set; }

          [JsonProperty("limit")] public int Limit { get; set; }

          [JsonProperty("limit_type")] public string LimitType { get; set; }

          [JsonProperty("informer")] public string InformerText { get; set; }
     }

     public class DescriptionDto
     {
          [JsonProperty("content")] public string Content { get; set; }
     }

     public class BrandDto
     {
          [JsonProperty("name")] public string Name { get; set; }

          [JsonProperty("code")] public string Code { get; set; }
     }

     public class CategoryCodeDto
     {
          /// <summary>
          /// The category id is a long, unlike the int ids on characteristics and gluings.
          /// </summary>
          [JsonProperty("id")] public long Id { get; set; }

          [JsonProperty("name")] public string Name { get; set; }

          [JsonProperty("code")] public string Code { get; set; }
     }

     public class CharacteristicDto
     {
          [JsonProperty("id")] public int Id { get; set; }

          [JsonProperty("title")] public string Title { get; set; }

          [JsonProperty("value")] public string Value { get; set; }
     }
}
