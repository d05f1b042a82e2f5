/*
 * Converts the shop's JSON DTOs into app model objects through a static class of Map extension
 * methods, one overload for each source type. The product mappers call the smaller Price, Stock,
 * Discount, image and shop mappers for their nested parts, and the category mapper calls a product
 * Map for each item. Missing optional values become empty strings, -1 or the type default. Nested
 * parts mapped with ?. stay null when absent, while Discount and Modifications are mapped without
 * ?., so their Map overloads receive null.
 */
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Ecom.Reviews.Model;
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.DTO
{
     public static class Mapper
     {
          /// <summary>
          /// A null dto or a null product list is accepted and gives empty names, an empty product
          /// list and IsAdult false. The category is flagged adult when any product has IsAdult
          /// equal to true; with three products where only the second is flagged, IsAdult is true.
          /// </summary>
          public static CategoryWithProduct Map(this CategoryWithProductDto dto)
          {
               var isAdult = false;
               var products = new List<Product>(dto?.Products?.Count ?? default);
               if (dto?.Products != null)
                    foreach (var product in dto.Products)
                    {
                         // The flag only ever goes from false to true, so later products cannot
                         // clear it.
                         if (product.IsAdult == true)
                              isAdult = true;
                         products.Add(product.Map());
                    }
               return new CategoryWithProduct
               {
                    Name = dto?.Name ?? string.Empty,
                    ParentCategoryCode = dto?.ParentCategoryCode ?? string.Empty,
                    ParentCategoryName = dto?.ParentCategoryName ?? string.Empty,
                    Products = products,
                    IsAdult = isAdult
               };
          }

          /// <summary>
          /// Missing identifiers and steps become -1 rather than being left out: a null Id gives
          /// -1, a null GimaId gives the string "-1", and a null CatalogImageId gives an image with
          /// Id -1. Name and Title both take the dto's Title. The dto is read directly, so it must
          /// not be null.
          /// </summary>
          public static Product Map(this Profile.FavoriteProductDto dto)
          {
               return new Product
               {
                    CategoryCodes = dto.CategoryCodes,
                    Code = dto.Code,
                    Id = System.Convert.ToInt32(dto.Id ?? -1),
                    GimaId = (dto.GimaId ?? -1).ToString(),
                    IsAdult = dto.IsAdult ?? default,
                    IsNew = dto.IsNew,
                    IsSaleActive = dto.SaleActive ?? default,
                    Name = dto.Title,
                    Title = dto.Title,
                    BasketStep = dto.BasketStep ?? -1,
                    Image = new ProductImage { Id = System.Convert.ToInt32(dto.CatalogImageId ?? -1) },
                    Price = dto.Price?.Map(),
                    OldPrice = dto.OldPrice?.Map(),
                    Stock = dto.Stock?.Map(),
                    Discount = dto.Discount.Map(),
                    Cashback = dto.Cashback?.Map(),
                    Collectible = dto.Collectible?.Map(),
                    PlusOnePromotion = dto.PlusOnePromotion?.Map(),
                    Rate = dto.Rate?.Map()
               };
          }

          /// <summary>
          /// Copies the search result almost field for field, with Title repeating Name and a null
          /// IsAdult read as false.
          /// </summary>
          public static Product Map(this ProductSearchDto dto)
          {
               return new Product
               {
                    BrandName = dto.BrandName,
                    CategoryName = dto.CategoryName,
                    Code = dto.Code,
                    Icon = dto.Icon,
                    Id = dto.Id,
                    GimaId = dto.GimaId,
                    IsActive = dto.IsActive,
                    IsAdult = dto.IsAdult.GetValueOrDefault(),
                    IsNew = dto.IsNew,
                    IsSaleActive = dto.IsSaleActive,
                    Name = dto.Name,
                    Title = dto.Name,
                    ProductId = dto.ProductId,
                    Rating = dto.Rating,
                    Tags = dto.Tags,
                    Type = dto.Type,
                    Weight = dto.Weight,
                    BasketStep = dto.BasketStep,
                    Image = dto.Image?.Map(),
                    Price = dto.Price?.Map(),
                    OldPrice = dto.OldPrice?.Map(),
                    Stock = dto.Stock?.Map(),

                    Discount = dto.Discount.Map(),

                    Cashback = dto.Cashback?.Map(),
                    Modifications = dto.Modifications.Map(),
                    Rate = dto.Rate?.Map(),
                    Collectible = dto.Collectible?.Map(),
                    PlusOnePromotion = dto.PlusOnePromotion?.Map()
               };
          }

          /// <summary>
          /// Derives the display fields from Qty with a threshold of 2. Qty 2 gives
          /// IsLessOrEqualTwo true and the text "Осталось 2 шт" (2 pcs left), while Qty 5 gives
          /// false and "В наличии: 5 шт" (in stock: 5 pcs). Zero and negative quantities also take
          /// the "left" wording.
          /// </summary>
          public static AvailableShop Map(this AvailableShopsDto dto)
          {
               return new AvailableShop
               {
                    Name = dto.Name,
                    Id = dto.Id,
                    AddressString = dto.AddressString,
                    Applied = dto.Applied,
                    Qty = dto.Qty,
                    Working = dto.Working,
                    IsLessOrEqualTwo = dto.Qty <= 2,
                    QtyText = dto.Qty <= 2 ? $"Осталось {dto.Qty} шт" : $"В наличии: {dto.Qty} шт",
               };
          }

          /// <summary>
          /// Takes only identity, flags, weight and image from the cart offer, so price, stock and
          /// promotions stay unset. Weight is cast to float, and a null ImageId gives an image with
          /// Id -1.
          /// </summary>
          public static Product Map(this Cart.ProductOffer dto)
          {
               return new Product
               {
                    CategoryCodes = dto.CategoryCodes,
                    Code = dto.Code,
                    GimaId = dto.GimaId,
                    IsAdult = dto.IsAdult,
                    IsSaleActive = dto.IsSaleActive,
                    Name = dto.Name,
                    Title = dto.Name,
                    Weight = (float)dto.Weight,
                    BasketStep = dto.BasketStep,
                    Image = new ProductImage { Id = System.Convert.ToInt32(dto.ImageId ?? -1) },
               };
          }

          /// <summary>
          /// A null dto gives an empty ProductImage rather than null.
          /// </summary>
          public static ProductImage Map(this ProductImageDto dto) => dto == null ? new ProductImage() : new ProductImage { Id = dto.Id };

          /// <summary>
          /// A null dto gives an empty Price. Otherwise Value and UnitType must both be set,
          /// because reading .Value on an empty nullable throws InvalidOperationException.
          /// </summary>
          public static Price Map(this PriceDto dto) => dto == null ? new Price() : new Price
          {
               Value = dto.Value.Value,
               Currency = dto.Currency,
               UnitType = dto.UnitType.Value
          };

          /// <summary>
          /// Unlike the PriceDto mapper, this one falls back on missing fields: Value becomes -1
          /// and UnitType its default.
          /// </summary>
          public static Price Map(this Profile.FavoritePriceDto dto) => dto == null ? new Price() : new Price
          {
               Value = dto.Value ?? -1,
               Currency = dto.Currency,
               UnitType = dto.UnitType ?? default
          };

          /// <summary>
          /// A null dto gives an empty Stock, and a null Shops list gives an empty list. Qty and
          /// StoreId must be set, or .Value throws InvalidOperationException.
          /// </summary>
          public static Stock Map(this StockDto dto)
          {
               if (dto == null)
                    return new Stock();
               var shops = new List<AvailableShop>();
               if (dto?.Shops != null)
                    foreach (var shop in dto.Shops)
                         shops.Add(shop.Map());
               return new Stock
               {
                    Qty = dto.Qty.Value,
                    StoreId = dto.StoreId.Value,
                    PriceFrom = dto.PriceFrom,
                    NotAvailable = dto.NotAvailable,
                    Shops = shops
               };
          }

          /// <summary>
          /// Returns null for a null dto, and also when DateTime.TryParse rejects EndDate under the
          /// current culture, so a discount without a readable end date is dropped. When the date
          /// parses, Value and ValueInPercent must be set, and Value is cast to float.
          /// </summary>
          public static Discount Map(this DiscountDto dto)
          {
               if (dto == null)
                    return null;
               if (System.DateTime.TryParse(dto.EndDate, out var endDate))
                    return new Discount((float)dto.Value.Value, dto.ValueInPercent.Value, endDate, dto.IsLoyaltyProgramDiscount);
               else
                    return null;
          }
     }
}
