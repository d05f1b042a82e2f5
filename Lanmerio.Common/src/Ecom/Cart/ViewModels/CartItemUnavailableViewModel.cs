/*
 * Builds the display state for a cart item that can no longer be bought: title, code, image link,
 * favorites button, stamp count and a capped set of promotional badges. The constructor does all
 * the work once. It collects candidate badges in a fixed priority order, then picks either a
 * general two-badge layout or a layout led by the N+1 badge, which also sets that badge's size and
 * text. Setters are private and raise change notifications only when the value actually differs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.Extensions;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Helpers;
using Lanmerio.Common.Profile;

using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Base;

namespace Lanmerio.Common.Ecom.Cart.ViewModels
{
    public class CartItemUnavailableViewModel : BaseItemViewModel
    {
        /// <summary>
        /// Caps the general badge layout at two entries. In the N+1 layout it is also the count at
        /// which the N+1 badge becomes small.
        /// </summary>
        private const int BadgesLimit = 2;

        public string Title => ProductOffer.Name ?? string.Empty;
        public string ImageUrl { get; }
        public string Code => ProductOffer.Code ?? string.Empty;
        public string DeleteButtonText => "Удалить";
        private List<ProductBadge> visibleBadges = new List<ProductBadge>();

        /// <summary>
        /// Видимые бейджи товара
        /// </summary>
        public List<ProductBadge> VisibleBadges
        {
            get => visibleBadges;
            private set
            {
                // Compares by reference, so a new list with the same contents still replaces the
                // old one and raises a notification.
                if (Equals(VisibleBadges, value))
                    return;
                visibleBadges = value;
                RaisePropertyChanged(nameof(VisibleBadges));
            }
        }

        public ProductOffer ProductOffer { get; }
        public FavoritesButtonViewModel FavoritesButtonViewModel { get; }

        /// <summary>
        /// Наличие активной скидки
        /// </summary>
        public bool IsSaleActive => ProductOffer.Discount != null && ProductOffer.OldPrice != null;

        /// <summary>
        /// Доступен ли кэшбэк
        /// </summary>
        public bool IsCashbackAvailable => ProductOffer.Cashback != null;

        /// <summary>
        /// Новый товар
        /// </summary>
        public bool IsNewProductBadgeVisible => ProductOffer.IsNew && (!IsSaleActive || !IsCashbackAvailable);

        /// <summary>
        /// Процент скидки по акции
        /// </summary>
        public string DiscountPercentage => ProductOffer.Discount == null
            ? ""
            : $"-{ProductOffer.Discount.ValueInPercent}";

        /// <summary>
        /// Количество маркетинговых бллов
        /// </summary>
        public string CashbackAmount => ProductOffer.Cashback?.Amount + "%" ?? string.Empty;

        /// <summary>
        /// Задержанный кэшбэк
        /// </summary>
        public bool IsDelayedCashback => ProductOffer.Cashback?.IsDelayed ?? false;

        private string stampsAmount;

        /// <summary>
        /// Количество марок за товар
        /// </summary>
        public string StampsAmount
        {
            get => stampsAmount;
            private set
            {
                if (string.Equals(stampsAmount, value))
                    return;
                stampsAmount = value;
                RaisePropertyChanged(nameof(StampsAmount));
            }
        }

        /// <summary>
        /// Текст новинки в нижнем левом углу
        /// </summary>
        public string NewProductText => "новинка";

        /// <summary>
        /// Маленький бейдж n+1
        /// </summary>
        public bool IsNPlusOneBadgeSmall { get; }

        private string nPlusOneText;

        /// <summary>
        /// Текст бейджа n+1
        /// </summary>
        public string NPlusOneText
        {
            get => nPlusOneText;
            private set
            {
                if (string.Equals(nPlusOneText, value))
                    return;
                nPlusOneText = value;
                RaisePropertyChanged(nameof(NPlusOneText));
            }
        }

        public CartItemUnavailableViewModel(ProductOffer model,
            IEcomImageLinkProvider imageLinkProvider,
            IAdminContext adminContext,
            Func<Product, FavoritesButtonViewModel> favoritesButtonViewModelFactory)
        {
            ImageUrl = imageLinkProvider.BuildLink(model.ImageId);
            // Must be assigned before the badge checks below, because IsSaleActive reads
            // ProductOffer.
            ProductOffer = model;

            // The offer is mapped to a Product because the factory takes that type rather than the
            // offer itself.
            FavoritesButtonViewModel = favoritesButtonViewModelFactory(model.Map());

            // A missing collectible counts as zero stamps, so the text is still built, for example
            // "+0" followed by the plural noun form.
            var stampsValue = model.Collectible?.Stamps ?? 0;
            StampsAmount = $"+{stampsValue} {GrammarHelper.DeclineNoun(stampsValue, "марка", "марки", "марок")} ";

            // The insertion order sets badge priority: cashback, N+1, discount, new, stamps.
            var visibleBadges = new List<ProductBadge>();

            if (model.Cashback != null)
                visibleBadges.Add(ProductBadge.Cashback);

            if (model.PlusOnePromotion != null)
                visibleBadges.Add(ProductBadge.NPlusOne);

            if (IsSaleActive)
                visibleBadges.Add(ProductBadge.Discount);

            if (model.IsNew)
                visibleBadges.Add(ProductBadge.NewProduct);

            // A missing config or stamps section is treated as false, which hides the stamps
            // badge.
            var showStampsToCurrentUser = adminContext.AppConfig?.StampsConfig?.ShowStampsToCurrentUser;
            if ((showStampsToCurrentUser ?? false) && stampsValue > 0)
            {
                visibleBadges.Add(ProductBadge.Stamps);
            }

            // The general layout is used when cashback is present or there is no N+1 promotion.
            // For example, cashback with a sale and a new product gives Cashback and Discount, and
            // Take drops the rest.
            if (visibleBadges.FirstOrDefault() != ProductBadge.NPlusOne)
            {
                VisibleBadges = visibleBadges.Where(b => b != ProductBadge.NPlusOne).Take(BadgesLimit).ToList();
            }
            else
            {
                // Only N+1 and New survive here. Discount and stamps badges are dropped even
                // though the limit would allow them.
                VisibleBadges = visibleBadges.Where(b => b == ProductBadge.NPlusOne || b == ProductBadge.NewProduct).ToList();
                // This is true only when the product is also new. In the other branch it keeps its
                // default of false, and NPlusOneText stays null.
                IsNPlusOneBadgeSmall = VisibleBadges.Count == BadgesLimit;
                // With a promotion Value of 2, the small badge reads "3 за 2" and the large one
                // reads "3 по цене 2".
                NPlusOneText = IsNPlusOneBadgeSmall
                    ? $"{model.PlusOnePromotion?.Value + 1} за {model.PlusOnePromotion?.Value}"
                    : $"{model.PlusOnePromotion?.Value + 1} по цене {model.PlusOnePromotion?.Value}";
            }
        }
    }
}
