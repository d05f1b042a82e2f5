/*
 * Binds one entry of the loyalty operations feed to its row views. The constructor looks up each
 * child view once. DoBind then fills the texts, picks the points text colour and switches between
 * two alternative layouts: a compact points row with the purchase total for order or purchase
 * entries, and a large points block for every other entry. SetOperationType finishes by colouring
 * the icon card and choosing its icon from a static table keyed by operation type.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase.FeedItems;
using Google.Android.Material.Card;
using Lanmerio.Android.Base;

namespace Lanmerio.Android.LoyaltyProgram.ViewHolders
{
    public class PurchaseItemViewHolder : CachingViewHolder
    {
        /// <summary>
        /// Each entry holds two resource ids: index 0 is a colour resource resolved through
        /// ContextCompat.GetColor, and index 1 is a drawable set on the icon. Several types share a
        /// pair; for example, Accrual and Purchase both give greenLight with ic_trash_bonus.
        /// </summary>
        private static Dictionary<QualifiedLoyaltyOperationType, int[]> OperationTypesColorAndIcon = new Dictionary<QualifiedLoyaltyOperationType, int[]>
        {
            [QualifiedLoyaltyOperationType.Accrual] = new[] {Lanmerio.Android.Resource.Color.greenLight, Lanmerio.Android.Resource.Drawable.ic_trash_bonus},
            [QualifiedLoyaltyOperationType.Purchase] = new[] {Lanmerio.Android.Resource.Color.greenLight, Lanmerio.Android.Resource.Drawable.ic_trash_bonus},
            [QualifiedLoyaltyOperationType.RegistrationBonus] = new[] {Lanmerio.Android.Resource.Color.greenLight, Lanmerio.Android.Resource.Drawable.ic_trash_pink},
            [QualifiedLoyaltyOperationType.BirthdayBonus] = new[] {Lanmerio.Android.Resource.Color.greenLight, Lanmerio.Android.Resource.Drawable.icon_coupons_card},
            [QualifiedLoyaltyOperationType.Loyalty] = new[] {Lanmerio.Android.Resource.Color.directoryItemBackground, Lanmerio.Android.Resource.Drawable.ic_purchase_delete},
            [QualifiedLoyaltyOperationType.WriteOffByRequest] = new[] {Lanmerio.Android.Resource.Color.directoryItemBackground, Lanmerio.Android.Resource.Drawable.ic_purchase_delete},
            [QualifiedLoyaltyOperationType.ExpressAccrual] = new[] { Lanmerio.Android.Resource.Color.charcoalGraySemiTransparent, Lanmerio.Android.Resource.Drawable.ic_purchase_withdraw },
            [QualifiedLoyaltyOperationType.ExpressPurchase] = new[] { Lanmerio.Android.Resource.Color.charcoalGraySemiTransparent, Lanmerio.Android.Resource.Drawable.ic_purchase_express },
            [QualifiedLoyaltyOperationType.CouponAccrual] = new[] {Lanmerio.Android.Resource.Color.darkGreen, Lanmerio.Android.Resource.Drawable.ic_purchase_coupon_write_off},
            [QualifiedLoyaltyOperationType.CouponPurchase] = new[] {Lanmerio.Android.Resource.Color.darkGreen, Lanmerio.Android.Resource.Drawable.ic_purchase_coupon_write_off},
            [QualifiedLoyaltyOperationType.Transfer] = new[] { Lanmerio.Android.Resource.Color.skinColor, Lanmerio.Android.Resource.Drawable.icon_charity },
            [QualifiedLoyaltyOperationType.TransferCanceled] = new[] { Lanmerio.Android.Resource.Color.skinColor, Lanmerio.Android.Resource.Drawable.icon_charity },
        };

        private readonly MaterialCardView iconCard;
        private readonly ImageView icon;
        private readonly TextView nameLabel;

        private readonly TextView purchaseTotalLabel;
        private readonly TextView timeLabel;

        /// <summary>
        /// The compact row is shown for order or purchase entries, and each value label here is
        /// shown or hidden together with its icon.
        /// </summary>
        private readonly ViewGroup pointsLayout;
        private readonly TextView expressPointsValueLabel;
        private readonly TextView pointsValueLabel;
        private readonly TextView stampsValueLabel;
        private readonly ImageView pointsIcon;
        private readonly ImageView epointsIcon;
        private readonly ImageView stampsIcon;

        /// <summary>
        /// The large block is used for every other entry, so after DoBind only one of pointsLayout
        /// and bigPointsLayout is visible.
        /// </summary>
        private readonly ViewGroup bigPointsLayout;
        private readonly TextView bigPointsValueLabel;
        private readonly TextView bigEPointsValueLabel;
        private readonly TextView bigStampsValueLabel;
        private readonly ImageView bigPointsIcon;
        private readonly ImageView bigEPointsIcon;
        private readonly ImageView bigStampsIcon;

        /// <summary>
        /// This constructor is used when the runtime wraps an existing Java object. No child views
        /// are looked up on this path, so every view field stays null.
        /// </summary>
        public PurchaseItemViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The child views are found once here, so each rebind reuses the same references instead
        /// of searching the view tree again.
        /// </summary>
        public PurchaseItemViewHolder(View itemView) : base(itemView)
        {
            this.iconCard = itemView.FindViewById<MaterialCardView>(Lanmerio.Android.Resource.Id.iconCV);
            this.icon = itemView.FindViewById<ImageView>(Lanmerio.Android.Resource.Id.icon);
            this.nameLabel = itemView.FindViewById<TextView>(Lanmerio.Android.Resource.Id.nameLabel);

            this.purchaseTotalLabel = itemView.FindViewById<TextView>(Lanmerio.Android.Resource.Id.purchaseTotalLabel);
            this.timeLabel = itemView.FindViewById<TextView>(Lanmerio.Android.Resource.Id.timeLabel);

            this.pointsLayout = itemView.FindViewById<ViewGroup>(Lanmerio.Android.Resource.Id.pointsLayout);
            this.expressPointsValueLabel = itemView.FindViewById<TextView>(Lanmerio.Android.Resource.Id.expressPointsValueLabel);
            this.pointsValueLabel = itemView.FindViewById<TextView>(Lanmerio.Android.Resource.Id.pointsValueLabel);
            this.stampsValueLabel = itemView.FindViewById<TextView>(Lanmerio.Android.Resource.Id.stampsValueLabel);
            this.pointsIcon = itemView.FindViewById<ImageView>(Lanmerio.Android.Resource.Id.pointsIcon);
            this.epointsIcon = itemView.FindViewById<ImageView>(Lanmerio.Android.Resource.Id.epointsIcon);
            this.stampsIcon = itemView.FindViewById<ImageView>(Lanmerio.Android.Resource.Id.stampsIcon);

            this.bigPointsLayout = itemView.FindViewById<ViewGroup>(Lanmerio.Android.Resource.Id.bigPointsLayout);
            this.bigPointsValueLabel = itemView.FindViewById<TextView>(Lanmerio.Android.Resource.Id.bigPointsValueLabel);
            this.bigEPointsValueLabel = itemView.FindViewById<TextView>(Lanmerio.Android.Resource.Id.bigEPointsValueLabel);
            this.bigStampsValueLabel = itemView.FindViewById<TextView>(Lanmerio.Android.Resource.Id.bigStampsValueLabel);
            this.bigPointsIcon = itemView.FindViewById<ImageView>(Lanmerio.Android.Resource.Id.bigPointsIcon);
            this.bigEPointsIcon = itemView.FindViewById<ImageView>(Lanmerio.Android.Resource.Id.bigEPointsIcon);
            this.bigStampsIcon = itemView.FindViewById<ImageView>(Lanmerio.Android.Resource.Id.bigStampsIcon);
        }

        /// <summary>
        /// Holders are recycled, so every text, colour and visibility is set again on each call to
        /// clear state left by the previous item. The context is used only to resolve the points
        /// text colour.
        /// </summary>
        public void DoBind(Context context, PurchaseItemViewModel model, CompositeDisposable disposable)
        {
            // Loyalty and WriteOffByRequest entries show their points text in maxRed and all other
            // entries use lightRed.
            var isCrossOperation =
                model.OperationType == QualifiedLoyaltyOperationType.Loyalty ||
                model.OperationType == QualifiedLoyaltyOperationType.WriteOffByRequest;

            this.pointsValueLabel.SetTextColor(new Color(ContextCompat.GetColor(context, isCrossOperation ? Lanmerio.Android.Resource.Color.maxRed : Lanmerio.Android.Resource.Color.lightRed)));

            this.nameLabel.Text = model.OperationName;

            this.purchaseTotalLabel.Text = model.Amount;
            this.timeLabel.Text = model.FormattedTime;

            this.pointsValueLabel.Text = model.Points;
            this.expressPointsValueLabel.Text = model.EPoints;
            this.stampsValueLabel.Text = model.Stamps;

            // In the large block all three labels show the Amount text; HasPoints, HasEPoints and
            // HasStamps decide which label-icon pairs appear.
            this.bigPointsValueLabel.Text = model.Amount;
            this.bigEPointsValueLabel.Text = model.Amount;
            this.bigStampsValueLabel.Text = model.Amount;

            // Example: a purchase with points but no stamps gives isOrderOrPurchase true. The
            // total, pointsLayout and the points pair are then visible, the stamps pair is hidden,
            // and bigPointsLayout and every big pair are hidden.
            var isOrderOrPurchase = model.IsOrderOrPurchase;

            this.purchaseTotalLabel.Visibility = isOrderOrPurchase.BoolToVisible();
            this.pointsLayout.Visibility = isOrderOrPurchase.BoolToVisible();

            // Chained assignment gives each value label and its icon the same visibility.
            this.pointsValueLabel.Visibility = this.pointsIcon.Visibility = (isOrderOrPurchase && model.HasPoints).BoolToVisible();
            this.expressPointsValueLabel.Visibility = this.epointsIcon.Visibility = (isOrderOrPurchase && model.HasEPoints).BoolToVisible();
            this.stampsValueLabel.Visibility = this.stampsIcon.Visibility = (isOrderOrPurchase && model.HasStamps).BoolToVisible();

            // Each flag here is the inverse of the compact row's, so the two layouts never show
            // together.
            this.bigPointsLayout.Visibility = (!isOrderOrPurchase).BoolToVisible();
            this.bigPointsValueLabel.Visibility = this.bigPointsIcon.Visibility = (!isOrderOrPurchase && model.HasPoints).BoolToVisible();
            this.bigEPointsValueLabel.Visibility = this.bigEPointsIcon.Visibility = (!isOrderOrPurchase && model.HasEPoints).BoolToVisible();
            this.bigStampsValueLabel.Visibility = this.bigStampsIcon.Visibility = (!isOrderOrPurchase && model.HasStamps).BoolToVisible();

            SetOperationType(model.OperationType);
        }

        private void SetOperationType(QualifiedLoyaltyOperationType operationType)
        {
            // TryGetValue leaves colorAndIcon null for a type missing from the table. Returning
            // early then keeps the colour and icon from whichever item this recycled holder showed
            // last.
            OperationTypesColorAndIcon.TryGetValue(operationType, out var colorAndIcon);
            if (colorAndIcon is null)
                return;

            // The card's own context resolves the colour resource id to a colour value before it
            // is applied.
            this.iconCard.SetCardBackgroundColor(ContextCompat.GetColor(this.iconCard.Context, colorAndIcon[0]));
            this.icon.SetImageResource(colorAndIcon[1]);
        }
    }
}
