/*
 * Converts product-catalogue transfer objects into the app's product models through overloaded Map
 * extension methods that call one another. The product-list and single-product overloads hand
 * nested pieces such as characteristics, cashback, energy value, modifications, gluings and
 * promotions to the narrower overloads further down. Missing optional data mostly becomes a
 * neutral default (empty strings, empty lists, -1 ids, fresh Price or Stock objects). A nested
 * block that carries no meaningful values becomes null instead. The methods keep no state and can
 * be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.ProducModels.Filters;
using Lanmerio.Common.Ecom.Reviews.DTO;
using Lanmerio.Common.Ecom.Reviews.Model;

namespace Lanmerio.Common.Ecom.Products
{
    using Cashback = Lanmerio.Common.Ecom.ProducModels.Cashback;
    public static class Mapper
    {
        /// <summary>
        /// Maps a page of products. IsAdult on the result turns true as soon as any single item is
        /// flagged adult, and a null flag counts as not adult. TotalCount comes from the DTO's
        /// Range rather than from the number of items here, so a page of 20 items can report a
        /// total of 340.
        /// </summary>
        public static ProductResult Map(this ProductResultDto dto)
        {
            var isAdult = false;
            // Pre-sized to the incoming count, so dto.Items must not be null at this point.
            var items = new List<Product>(dto.Items.Count);
            foreach (var productDto in dto.Items)
            {
                if (productDto.IsAdult == true)
                {
                    isAdult = true;
                }

                items.Add(productDto.Map());
            }

            return new ProductResult() {Items = items, TotalCount = dto.Range, IsAdult = isAdult};
        }

        public static Product Map(this ProductDto dto)
        {
            var product = new Product();
            // A missing id becomes -1, which marks the product as having no id.
            product.Id = dto.Id ?? -1;
            product.ProductId = dto.ProductId;
            product.Code = dto.Code;
            product.Title = dto.Title;
            product.CategoryCodes = dto.CategoryCodes;
            product.VendorCode = dto.VendorCode ?? "";
            // Absent price and stock blocks become fresh default objects instead of null.
            product.Price = dto.Price?.Map() ?? new Price();
            product.Stock = dto.Stock?.Map() ?? new Stock();
            product.IsActive = dto.IsActive;
            product.IsAdult = dto.IsAdult ?? false;
            product.IsNew = dto.IsNew;
            // A sale counts only when the DTO both flags it and supplies an old price value.
            // IsSaleActive true with a null OldPrice or a null OldPrice.Value still yields false.
            product.IsSaleActive = dto.IsSaleActive == true && dto.OldPrice?.Value != null;

            product.OldPrice = dto.OldPrice?.Map() ?? new Price();
            product.Media = dto.Media ?? new List<int>();
            // Description and Brand are always new objects. A missing description yields empty
            // content, and a missing brand yields a brand with null code and name.
            product.Description = new Description() {Content = dto.Description?.Content ?? ""};
            product.Characteristics = dto.Characteristics?.Select(item => item.Map()).ToList() ??
                                      new List<Characteristic>();
            product.Brand = new BrandDto() {Code = dto.Brand?.Code, Name = dto.Brand?.Name};
            product.GimaId = dto.GimaId ?? "";
            product.BasketStep = dto.BasketStep;
            product.Discount = dto.Discount.Map();
            // Collectible, cashback, energy value, promotion and rating stay null when the DTO
            // lacks them. The cashback, energy value and promotion overloads also return null when
            // their values are all zero or missing.
            product.Collectible = dto.Collectible?.Map();
            product.Cashback = dto.Cashback?.Map();
            product.EnergyValue = dto.EnergyValue?.Map();
            // No null-conditional is needed here because the modifications overload in this class
            // turns a null or empty list into an empty list.
            product.Modifications = dto.Modifications.Map();
            product.RegionalCategory = dto.RegionalCategory;
            product.PlusOnePromotion = dto.PlusOnePromotion?.Map();
            // Gluings fall back to an empty list here because the gluings overload does not handle
            // a null list itself.
            product.Gluings = dto.Gluings?.Map() ?? new List<GluingProperty>();
            product.Rate = dto.Rate?.Map();
            product.ReviewingIsAllowed = dto.ReviewingIsAllowed;

            return product;
        }

        public static ProductSortTypes Map(this ProductSortTypesDto dto)
        {
            // Copies each sort option one to one, renaming Serial to SerialNumber. dto.Items is
            // expected to be non-null.
            return new ProductSortTypes()
            {
                Items = dto.Items.Select(sortTypeDto => new ProductSortType()
                {
                    SerialNumber = sortTypeDto.Serial,
                    Name = sortTypeDto.Name,
                    Field = sortTypeDto.Field,
                    Direction = sortTypeDto.Direction
                }).ToList()
            };
        }

        public static Product[] Map(this IEnumerable<ProductDto> dtos)
        {
            // Map(p) binds to the single-product overload, and the sequence is enumerated once
            // into an array.
            return dtos.Select(p => Map(p)).ToArray();
        }

        /// <summary>
        /// Returns null for a null DTO, so it is also safe to call without a null-conditional.
        /// </summary>
        public static CollectibleInfo Map(this CollectibleInfoDto dto)
        {
            if (dto == null)
            {
                return null;
            }

            return new CollectibleInfo()
            {
                Stamps = dto.Stamps,
                Limit = dto.Limit,
                LimitType = dto.LimitType,
                InformerText = dto.InformerText
            };
        }

        /// <summary>
        /// Unlike the collectible overload, a null characteristic becomes an empty Characteristic
        /// rather than null. Lists mapped through it therefore contain no null entries.
        /// </summary>
        public static Characteristic Map(this CharacteristicDto dto)
        {
            if (dto == null)
            {
                return new Characteristic();
            }

            return new Characteristic() {Id = dto.Id, Title = dto.Title, Value = dto.Value};
        }

        /// <summary>
        /// Chooses between percent and points cashback. The result is null when both Percent and
        /// Point are null or zero. It is percent when Percent is positive, even if Point is also
        /// set, and points otherwise. For example, Percent 5 with Point 10 gives percent cashback
        /// of 5, while a null Percent with Point 20 gives points with amount 20. A missing Limit
        /// defaults to 999, LimitType to 0 and IsDelayed to false.
        /// </summary>
        public static Cashback Map(this CashbackDto dto)
        {
            if ((dto.Percent ?? 0) == 0 && (dto.Point ?? 0) == 0)
                return null;
            if (dto.Percent > 0)
                return new Cashback()
                {
                    Amount = dto.Percent.Value,
                    CalculationType = CashbackCalculationType.Percent,
                    Limit = dto.Limit ?? 999,
                    LimitType = dto.LimitType ?? 0,
                    IsDelayed = dto.IsDelayed ?? false
                };
            else
                return new Cashback()
                {
                    Amount = dto.Point.Value,
                    CalculationType = CashbackCalculationType.Points,
                    Limit = dto.Limit ?? 999,
                    LimitType = dto.LimitType ?? 0,
                    IsDelayed = dto.IsDelayed ?? false
                };
        }

        /// <summary>
        /// Returns null when the DTO is null or none of the four nutrition values is present. One
        /// present value, such as only Calories, is enough to produce an object, with the other
        /// three left null.
        /// </summary>
        public static EnergyValue Map(this EnergyValueDto dto)
        {
            if (dto == null || (!dto.Calories.HasValue && !dto.Fats.HasValue && !dto.Carbs.HasValue &&
                                !dto.Proteins.HasValue)) return null;
            return new EnergyValue()
            {
                Proteins = dto.Proteins,
                Fats = dto.Fats,
                Carbs = dto.Carbs,
                Calories = dto.Calories
            };
        }

        /// <summary>
        /// Flattens groups into a single list of properties and copies each group's Code onto every
        /// property. A group with three properties therefore contributes three entries tagged with
        /// that group's code.
        /// </summary>
        public static List<GluingProperty> Map(this List<GluingDto> gluings)
        {
            return gluings.SelectMany(g =>
                g.Properties.Select(p => new GluingProperty(g.Code, p.Name, p.Code, p.Value, p.SortOrder))
            ).ToList();
        }

        /// <summary>
        /// Each value's Value is stored as Key, and a missing image list becomes an empty one.
        /// Every modification must carry a non-null Values list.
        /// </summary>
        public static List<ProductModification> Map(this List<ProductModificationDto> dto)
        {
            if (dto == null || !dto.Any())
            {
                return new List<ProductModification>();
            }

            return dto.Select(m => new ProductModification
            {
                Code = m.Code,
                Name = m.Name,
                ViewType = m.ViewType,
                Values = m.Values.Select(v => new ProductModificationValue
                {
                    Description = v.Description,
                    PreviewImageId = v.PreviewImageId,
                    Key = v.Value,
                    ImageIds = v.Image ?? new List<string>()
                }).ToList()
            }).ToList();
        }

        /// <summary>
        /// Missing filters or redirects become empty arrays, and missing selected filters become an
        /// empty dictionary, so none of these arguments is null. ProductCounter is passed through
        /// unchanged.
        /// </summary>
        public static ProductFilterResult Map(this ProductFilterResponseDto @this)
        {
            var filters = @this.Filters?.Select(f => f.Map()).ToArray() ?? Array.Empty<ProductFilter>();
            var redirects = @this.RequiredRedirectFor?.Select(f => f.Map()).ToArray() ?? Array.Empty<RequestRedirect>();
            return new ProductFilterResult(filters, redirects, @this.ProductCounter,
                @this.SelectedFilters ?? new Dictionary<string, object>());
        }

        public static ProductFilter Map(this ProductFilterDto @this)
        {
            var name = @this.Name;
            var code = @this.Code;
            var url = @this.Url;
            var type = @this.Type;
            var isFixed = @this.IsFixed;
            var isUrlContain = @this.IsUrlContain;
            // A missing URL position becomes -1.
            var positionInUrl = @this.PositionInUrl ?? -1;
            var sort = @this.Sort;
            var min = @this.Min;
            var max = @this.Max;
            var disabled = @this.Disabled;
            var isForActive = @this.IsForActive;
            // Missing items become an empty array rather than null.
            var items = @this.Items?.Select(f => f.Map()).ToArray() ?? Array.Empty<ProductFilterMultiItem>();
            return new ProductFilter(name, code, url, type, isFixed, isUrlContain, positionInUrl, sort, min, max,
                disabled,
                isForActive, items);
        }

        public static ProductFilterMultiItem Map(this ProductResultFilterMultiItemDTO @this)
        {
            var name = @this.Name;
            var code = @this.Code;
            // A null Disabled counts as not disabled.
            var disabled = @this.Disabled == true;
            var isForActive = @this.IsForActive;
            var counter = @this.Counter;
            return new ProductFilterMultiItem(name, code, disabled, isForActive, counter);
        }

        public static RequestRedirect Map(this RequestRedirectDto @this)
        {
            return new RequestRedirect(@this.RedirectFrom, @this.RedirectTo);
        }

        public static PlusOnePromotion Map(this PlusOnePromotionDto dto)
        {
            // A missing or zero value means there is no promotion, so null is returned. The dates
            // are copied without checks.
            if ((dto.Value ?? 0) == 0)
                return null;
            return new PlusOnePromotion()
            {
                Value = dto.Value,
                DateStart = dto.DateStart,
                DateEnd = dto.DateEnd
            };
        }
    }
}
