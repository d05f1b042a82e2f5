using System;
using System.Collections.Generic;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.ProducModels;

namespace Lanmerio.Common.Managers.Dialogs
{
    /// <summary>
    /// Outcome of checking a product before it goes into the cart: either the fresh product with
    /// what the customer has to decide on, or the error that stops the adding.
    /// </summary>
    public class CheckProductResult
    {
        private CheckProductResult(CheckedProduct value, Exception error)
        {
            Value = value;
            Error = error;
        }

        public static CheckProductResult Success(CheckedProduct value) => new CheckProductResult(value, null);

        public static CheckProductResult Failure(Exception error) => new CheckProductResult(null, error);

        /// <summary>
        /// Null on failure.
        /// </summary>
        public CheckedProduct Value { get; }

        /// <summary>
        /// Null on success.
        /// </summary>
        public Exception Error { get; }

        public T Fold<T>(Func<CheckedProduct, T> onValue, Func<Exception, T> onError) =>
            Error == null ? onValue(Value) : onError(Error);
    }

    public class CheckedProduct
    {
        public CheckedProduct(Product product, DeletedContent deletedContent = null, ModificationsContent modifications = null)
        {
            Product = product;
            DeletedContent = deletedContent;
            Modifications = modifications;
        }

        public Product Product { get; }

        /// <summary>
        /// Cart lines that can no longer be bought as they are; null when there are none.
        /// </summary>
        public DeletedContent DeletedContent { get; }

        /// <summary>
        /// Modifications the customer still has to choose; null when none are needed.
        /// </summary>
        public ModificationsContent Modifications { get; }
    }

    public class DeletedContent
    {
        public DeletedContent(IReadOnlyList<ProductOffer> products, bool allProductsRemoved)
        {
            Products = products;
            AllProductsRemoved = allProductsRemoved;
        }

        public IReadOnlyList<ProductOffer> Products { get; }

        public bool AllProductsRemoved { get; }
    }

    public class ModificationsContent
    {
        public ModificationsContent(IReadOnlyList<ProductModification> items, bool qtyChanged)
        {
            Items = items;
            QtyChanged = qtyChanged;
        }

        public IReadOnlyList<ProductModification> Items { get; }

        public bool QtyChanged { get; }
    }

    /// <summary>
    /// The customer's answer about deleted content: lines to drop and lines kept with a change.
    /// </summary>
    public class DeletedContentSelection
    {
        public DeletedContentSelection(IReadOnlyList<ProductOffer> deletedProducts, IReadOnlyList<ProductOffer> changedProducts)
        {
            DeletedProducts = deletedProducts;
            ChangedProducts = changedProducts;
        }

        public IReadOnlyList<ProductOffer> DeletedProducts { get; }

        public IReadOnlyList<ProductOffer> ChangedProducts { get; }
    }

    /// <summary>
    /// One more basket step would go over the stock.
    /// </summary>
    public class StockQtyLimitException : Exception
    {
        public StockQtyLimitException() : base("Больше товара нет в наличии")
        {
        }
    }
}
