/*
 * Holds one promotion record and translates the service's position values into the app's Position
 * enum. A Promotion gets all its values through the constructor, which turns optional Unix
 * timestamps into DateTime values. Equals compares every field and checks the Positions list
 * element by element, in order. PromotionPositionConverter is a stateless lookup that is separate
 * from the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.AdminTool.DTO;
using Lanmerio.Common.Common.Models;
using Newtonsoft.Json;

namespace Lanmerio.Common.AdminTool
{
    /// <summary>
    /// Banner or offer model built from the content service data. Only the category texts can
    /// change after construction; all other values are fixed.
    /// </summary>
    public class Promotion : IEquatable<Promotion>
    {
        public int Id { get; }
        public string Name { get; }

        public string Picture { get; }

        /// <summary>
        /// Set from a Unix timestamp by TimeHelper, and EndsOn is set the same way. A missing
        /// timestamp gives whatever the converter returns for 0, so a default date here can mean
        /// the value was absent.
        /// </summary>
        public DateTime BeginsOn { get; }

        public DateTime EndsOn { get; }

        /// <summary>
        /// This property has a public setter, like the four category properties below, so it can be
        /// overwritten after construction.
        /// </summary>
        public string CategoryCode { get; set; }

        public string CategoryTitle { get; set; }
        public string CategoryDescription { get; set; }
        public string CategoryLinkText { get; set; }
        public string CategoryLink { get; set; }
        public string Description { get; }
        public string Url { get; }
        
        public PromotionKind PromotionKind { get; }
        /// <summary>
        /// The constructor stores the list reference exactly as it is passed and does not check it
        /// for null. Changes made through the caller's reference therefore show up here and affect
        /// Equals.
        /// </summary>
        public List<Position> Positions { get; }
        public Deeplinks.DeeplinkType? Deeplink { get; }
        public string DeeplinkId { get; }
        /// <summary>
        /// Defaults to an empty string when the constructor is called without this argument.
        /// </summary>
        public string GimaId { get; }
        
        /// <summary>
        /// The parameter order differs from the property declaration order: deeplink and deeplinkId
        /// come before positions. Callers that pass arguments by position must follow this list.
        /// </summary>
        public Promotion(
            int id, 
            string name, 
            string picture,
            long? beginsOn, 
            long? endsOn, 
            string categoryCode, 
            string categoryTitle,
            string categoryDescription,
            string categoryLinkText,
            string categoryLink, 
            string description,
            string url, 
            PromotionKind promotionKind,
            Deeplinks.DeeplinkType? deeplink,
            string deeplinkId,
            List<Position> positions,
            string gimaId = "")
        {
            Id = id;
            Name = name;
            Picture = picture;
            // A missing begin or end timestamp is converted as 0, so a null never reaches the
            // converter.
            BeginsOn = Helpers.TimeHelper.ConvertFromUnixTimestamp(beginsOn ?? 0);
            EndsOn = Helpers.TimeHelper.ConvertFromUnixTimestamp(endsOn ?? 0);
            CategoryCode = categoryCode;
            CategoryTitle = categoryTitle;
            CategoryDescription = categoryDescription;
            CategoryLinkText = categoryLinkText;
            CategoryLink = categoryLink;
            Description = description;
            Url = url;
            Positions = positions;
            PromotionKind = promotionKind;
            Deeplink = deeplink;
            DeeplinkId = deeplinkId;
            GimaId = gimaId;
        }
        
        /// <summary>
        /// A null argument gives false; otherwise every property takes part in the comparison.
        /// </summary>
        public bool Equals(Promotion other)
        {
            // Promotion does not overload ==, so this is a plain reference check against null.
            if (other == null)
            {
                return false;
            }

            // Strings are compared ordinally and case-sensitively. The nullable Deeplink values
            // are equal only when both are null or both hold the same value. Positions are equal
            // when both are the same reference, including both null, or when both hold equal items
            // in the same order. For example, [Body, Brands] and [Brands, Body] are not equal, and
            // a null list never equals an empty one.
            return Id == other.Id &&
                   Name == other.Name &&
                   Picture == other.Picture &&
                   BeginsOn == other.BeginsOn &&
                   EndsOn == other.EndsOn &&
                   CategoryCode == other.CategoryCode &&
                   CategoryTitle == other.CategoryTitle &&
                   CategoryDescription == other.CategoryDescription &&
                   CategoryLinkText == other.CategoryLinkText &&
                   CategoryLink == other.CategoryLink &&
                   Description == other.Description &&
                   Url == other.Url &&
                   (Positions == other.Positions ||
                    (Positions != null && other.Positions != null && Positions.SequenceEqual(other.Positions))) &&
                   PromotionKind == other.PromotionKind &&
                   Deeplink == other.Deeplink &&
                   DeeplinkId == other.DeeplinkId &&
                   GimaId == other.GimaId;
        }
    }
    
    /// <summary>
    /// Maps the service's position values to the app's positions. A null or any value without an
    /// arm here becomes Position.Unknown, so a new PromotionPosition member needs its own line.
    /// </summary>
    public static class PromotionPositionConverter
    {
        /// <summary>
        /// Most arms keep the same member name on both sides. The exception is Slider, which maps
        /// to FirstSlider.
        /// </summary>
        public static Position FromDTOToModel(PromotionPosition? dto) => 
            dto switch
            {
                PromotionPosition.Slider => Position.FirstSlider,
                PromotionPosition.Body => Position.Body,
                PromotionPosition.SecondSlider => Position.SecondSlider,
                PromotionPosition.ThirdSlider => Position.ThirdSlider,
                PromotionPosition.Loyalty => Position.Loyalty,
                PromotionPosition.MyOffers => Position.MyOffers,
                PromotionPosition.DigitalCatalog => Position.DigitalCatalog,
                PromotionPosition.PromotionsNews => Position.PromotionsNews,
                PromotionPosition.SeasonOffers => Position.SeasonOffers,
                PromotionPosition.CategorySubcategory => Position.CategorySubcategory,
                PromotionPosition.Brands => Position.Brands,
                _ => Position.Unknown,
            };
    }
}
