/*
 * Wraps one ordered product for an order-detail view and turns its current and initial quantity
 * and price into display text. The constructor builds the modification list and image path once,
 * and the other properties read the stored product each time they are accessed. Replaced items
 * (with a destination item id) and canceled items (quantity zero or less) show the initial price
 * and quantity, and all other items show the current ones.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom;
using Lanmerio.Common.Ecom.Cart.ViewModels;
using Lanmerio.Common.Profile.Orders.Models;

namespace Lanmerio.Common.Profile.Orders
{
    public class OrderDetailProductItemViewModel : BaseItemViewModel
    {
        private readonly ProductModel _product;
        /// <summary>
        /// Cloned so that setting a space as the group separator leaves the shared invariant
        /// culture untouched; for example, 12345.5 formats as "12 345.50".
        /// </summary>
        private readonly NumberFormatInfo _priceFormat = (NumberFormatInfo) CultureInfo.InvariantCulture.NumberFormat.Clone();

        public OrderDetailProductItemViewModel(ProductModel product, IEcomImageLinkProvider ecomImageLinkProvider)
        {
            _product = product;
            _priceFormat.NumberGroupSeparator = " ";

            SelectedModifications = GetSelectedModifications(product);

            // A modification's preview image takes priority over the product's own image, and
            // GetPreviewImageId returns empty rather than null when no modification has one.
            var previewImageId = GetPreviewImageId(product);
            if (string.IsNullOrEmpty(previewImageId))
            {
                // Falls back to the product's own image, and a null link becomes an empty path.
                ImagePath = ecomImageLinkProvider.BuildLink(_product.ImageId) ?? string.Empty;
            }
            else
            {
                ImagePath = ecomImageLinkProvider.BuildLink(previewImageId);
            }
        }
        
        private string GetPreviewImageId(ProductModel d)
        {
            var previewImageId = d.SelectedModifications?.FirstOrDefault(h => !string.IsNullOrEmpty(h.Value?.PreviewImageId))?.Value?.PreviewImageId;
            return previewImageId ?? string.Empty;
        }

        public string ImagePath { get; }

        public int ItemId => _product.ItemId;
        
        public int? DestItemId => _product.DestItemId;

        public List<ListItemModificationValueViewModel> SelectedModifications { get; }

        public bool IsReplaced => _product.DestItemId.HasValue;

        /// <summary>
        /// A replaced item is never counted as canceled, even when its quantity is zero.
        /// </summary>
        public bool IsCanceled => !IsReplaced && _product.Qty <= 0;

        public string NameText => _product.Name;

        public string Code => _product.Code;

        public string PriceText => !IsCanceled && !IsReplaced
            ? GetPriceText(_product.Price)
            : GetPriceText(_product.PriceInit);

        public string PricePerItemText => !IsCanceled && !IsReplaced
            ? GetPricePerItemText(_product.Qty, _product.Price)
            : GetPricePerItemText(_product.QtyInit, _product.PriceInit);

        /// <summary>
        /// Example: a per-piece item that is neither replaced nor a replacement, with QtyInit 3 and
        /// Qty 2, shows "&lt;s&gt;3 шт.&lt;/s&gt; → 2 шт."; a replacement item never shows the
        /// struck-through form.
        /// </summary>
        public string QtyText => !IsCanceled && !IsReplaced
            ? (IsReplacement
                ? GetQtyText(_product.Qty)
                : (IsQtyChanged
                    ? GetQtyCorrectedText()
                    : GetQtyText(_product.Qty)))
            : (GetQtyText(_product.QtyInit));

        private bool IsReplacement => _product.SourceItemId.HasValue;

        /// <summary>
        /// Compares the doubles with a small tolerance, so tiny rounding differences do not count
        /// as a change.
        /// </summary>
        private bool IsQtyChanged => Math.Abs(_product.QtyInit - _product.Qty) > 0.0001;

        private List<ListItemModificationValueViewModel> GetSelectedModifications(ProductModel productModel)
        {
            return productModel.SelectedModifications?.Select(l => new ListItemModificationValueViewModel(l.Name, l.Value?.Description ?? string.Empty))
                .ToList() ?? new List<ListItemModificationValueViewModel>();
        }
        
        private string GetPricePerItemText(double qty, decimal price)
        {
            // Unit price is the total divided by the quantity; for example, price 300 and qty 2
            // give "150.00 ₽/шт.".
            return (price / (decimal) qty).ToString("#,0.00", _priceFormat) + " ₽/" + (_product.ProductTypeIsPerKilo ? "кг." : "шт.");
        }

        private string GetPriceText(decimal price)
        {
            return price.ToString("#,0.00", _priceFormat) + " ₽";
        }

        private string GetQtyText(double qty)
        {
            // Kilo quantities use the default double formatting of the current culture, while
            // piece counts are rounded to whole numbers with N0.
            return _product.ProductTypeIsPerKilo
                ? $"{qty} кг"
                : $"{qty:N0} шт.";
        }

        private string GetQtyCorrectedText()
        {
            return $"<s>{GetQtyText(_product.QtyInit)}</s> → {GetQtyText(_product.Qty)}";
        }
    }
}
