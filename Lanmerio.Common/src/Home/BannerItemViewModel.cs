/*
 * Wraps a Promotion for display as a banner, passing most of its fields straight through. The end
 * date and a formatted period string are copied once in the constructor. The viewed flag comes
 * from the optional admin context and can be read again later by calling Update.
 */
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Base;
using System;
using System.Runtime.CompilerServices;

namespace Lanmerio.Common.Home
{
    public class BannerItemViewModel : BaseItemViewModel, IEquatable<BannerItemViewModel>
    {
        private readonly IAdminContext _adminContext;

        /// <summary>
        /// The promotion must not be null, because it is read at once. The admin context may be
        /// null.
        /// </summary>
        public BannerItemViewModel(Promotion promotion, IAdminContext adminContext = null)
        {
            _adminContext = adminContext;
            Promotion = promotion;
            EndsOn = promotion.EndsOn;
            TimePeriod = $"с {promotion.BeginsOn:dd.MM.yyyy} до {promotion.EndsOn:dd.MM.yyyy}";
            Update();
        }

        public int Id => Promotion.Id;
        public string ImageUrl => Promotion.Picture;
        public PromotionKind PromotionKind => Promotion.PromotionKind;
        public Deeplinks.DeeplinkType? Deeplink => Promotion.Deeplink;
        public string DeeplinkId => Promotion.DeeplinkId;
        public string Name => Promotion.Name;
        public string TimePeriod { get; }
        public DateTime EndsOn { get; }
        public Promotion Promotion { get; }
        public bool IsViewed { get; private set; }

        public override string ToString()
        {
            return $"{Id}: {Name}";
        }

        public bool Equals(BannerItemViewModel other)
        {
            if (other == null) return false;

            // IsViewed is part of equality, so calling Update can make two equal items unequal.
            return IsViewed == other.IsViewed && Promotion.Equals(other.Promotion);
        }

        public void Update()
        {
            // With no admin context, the banner is treated as already viewed.
            IsViewed = _adminContext?.IsMyOfferViewed(Id) ?? true;
        }
    }
}
