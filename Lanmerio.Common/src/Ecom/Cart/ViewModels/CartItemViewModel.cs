/*
 * Shows one cart line and edits its comment. QtyValue is a separate copy of the quantity, taken
 * from the offer once and afterwards set only from outside. Changing it refreshes the formatted
 * Qty, Price and OldPrice. The comment moves between NoComment, Input and Comment:
 * OpenCommentInput starts editing, SaveComment or DeleteComment send the text through
 * Cart.SetComment, and the view then falls back to whatever comment the offer holds.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Profile;

namespace Lanmerio.Common.Ecom.Cart.ViewModels
{
    /// <summary>
    /// A cart line on the cart and checkout screens: the product, its quantity and the
    /// shopper's comment for the picker.
    /// </summary>
    public class CartItemViewModel : BaseItemViewModel
    {
        private readonly Cart _cart;
        private double _qtyValue;
        private string _manualInputQty;
        private string _commentText;
        private CommentVisualState _commentState;

        public CartItemViewModel(ProductOffer model,
            Cart cart,
            IEcomImageLinkProvider imageLinkProvider,
            Func<Product, FavoritesButtonViewModel> favoritesButtonViewModelFactory)
        {
            ProductOffer = model;
            _cart = cart;
            ImageUrl = imageLinkProvider.BuildLink(model.ImageId);
            FavoritesButtonViewModel = favoritesButtonViewModelFactory(model.Map());
            _qtyValue = model.Qty;
            // Qty reads _qtyValue, so that field must be set first. The manual field starts with
            // the formatted quantity.
            _manualInputQty = Qty;
            _commentText = model.Comment ?? string.Empty;
            // Starts as Comment when the offer already has text, otherwise as NoComment.
            _commentState = SavedCommentState;
        }

        public enum CommentVisualState
        {
            NoComment,
            Input,
            Comment
        }

        public ProductOffer ProductOffer { get; }

        public FavoritesButtonViewModel FavoritesButtonViewModel { get; }

        public long? Id => ProductOffer.Id;

        public string Code => ProductOffer.Code ?? string.Empty;

        public string Title => ProductOffer.Name ?? string.Empty;

        public string ImageUrl { get; }

        public bool IsAdult => ProductOffer.IsAdult;

        public double BasketStep => ProductOffer.BasketStep;

        public List<SelectedModification> ProductSelectedModifications => ProductOffer.SelectedModifications;

        public bool IsDelayedCashbackBadgeVisible => ProductOffer.Cashback?.IsDelayed ?? false;

        public string PricePerUnit => ProductsConverter.FromProductOfferToPricePerUnit(ProductOffer);

        /// <summary>
        /// Unit price times the shown quantity, in the current culture's currency format with two
        /// decimals, so 120 at quantity 3 gives 360.00.
        /// </summary>
        public string Price => $"{ProductOffer.Price * QtyValue:C2}";

        /// <summary>
        /// Empty when there is no old price or when it is zero or less.
        /// </summary>
        public string OldPrice => ProductOffer.OldPrice is { } oldPrice && oldPrice > 0 ? $"{oldPrice * QtyValue:C2}" : string.Empty;

        public double QtyValue
        {
            get => _qtyValue;
            set
            {
                // The dependent strings are refreshed only when SetProperty reports a change.
                if (!SetProperty(ref _qtyValue, value))
                {
                    return;
                }

                RaisePropertyChanged(nameof(Qty));
                RaisePropertyChanged(nameof(Price));
                RaisePropertyChanged(nameof(OldPrice));
            }
        }

        /// <summary>
        /// The quantity with its unit, e.g. "3 шт" or "1,50 кг".
        /// </summary>
        public string Qty => ProductsConverter.FromProductToQty(QtyValue, ProductOffer.UnitType);

        public string ManualInputQty
        {
            get => _manualInputQty;
            set => SetProperty(ref _manualInputQty, value);
        }

        public string CommentText
        {
            get => _commentText;
            set => SetProperty(ref _commentText, value);
        }

        public CommentVisualState CommentState
        {
            get => _commentState;
            private set => SetProperty(ref _commentState, value);
        }

        private CommentVisualState SavedCommentState =>
            string.IsNullOrEmpty(ProductOffer.Comment) ? CommentVisualState.NoComment : CommentVisualState.Comment;

        public void OpenCommentInput()
        {
            CommentText = ProductOffer.Comment ?? string.Empty;
            CommentState = CommentVisualState.Input;
        }

        /// <summary>
        /// Trims before comparing, so text that differs only by surrounding spaces sends no
        /// request. The task runs without being awaited.
        /// </summary>
        public void SaveComment() => Save(CommentText?.Trim() ?? string.Empty).SafeFireAndForget();

        /// <summary>
        /// When no comment is saved, this sends nothing and only resets the view.
        /// </summary>
        public void DeleteComment() => Save(string.Empty).SafeFireAndForget();

        /// <summary>
        /// Drops the unsaved edit and shows the saved comment again.
        /// </summary>
        public void ResetCommentChanges()
        {
            CommentText = ProductOffer.Comment ?? string.Empty;
            CommentState = SavedCommentState;
        }

        private async Task Save(string comment)
        {
            // Null and empty comments count as the same, so clearing an absent comment makes no
            // request.
            if (comment != (ProductOffer.Comment ?? string.Empty))
            {
                await _cart.SetComment(ProductOffer, comment);
            }

            // Runs after both success and failure. Cart.SetComment updates the offer's comment
            // only on success, so a failed save shows the old comment again.
            ResetCommentChanges();
        }
    }
}
