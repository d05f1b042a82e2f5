/*
 * Keeps the local cart in step with the server. Update reloads every line, unavailable line and
 * discount from RemoteCartService. The quantity, comment and clearing methods each send one
 * request and change the local collections only after it succeeds. Every quantity change goes
 * through SetQty, which sends the new absolute count through Send and then adds, updates or
 * removes the line that SameLine matches. After a local change the cart raises ItemCountChanged
 * (from SetQty only), pushes Items into CartChanged and raises RemoteCartChanged, in that order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Networking;
using Lanmerio.Common.PersonalCabinet.DomainModels;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.Ecom.Cart
{
    /// <summary>
    /// The user's cart as the app holds it (one instance for the app). Every change goes to the
    /// server first; the local lines follow a successful answer. A line is an offer id with its
    /// selected modifications, so one product may sit in several lines.
    /// </summary>
    public class Cart
    {
        private readonly IEcomApi _api;
        private readonly IRequestExecutor _requestExecutor;
        private readonly RemoteCartService _remoteCartService;
        private readonly CashbackLimitNotifier _cashbackLimitNotifier;
        /// <summary>
        /// MarkItemIsChanging puts ids here, and CanBeAdded answers false for any id found here.
        /// </summary>
        private readonly HashSet<long?> _changingItems = new HashSet<long?>();
        /// <summary>
        /// Emits the live Items collection itself, not a copy.
        /// </summary>
        private readonly Subject<IReadOnlyList<ProductOffer>> _cartChanged = new Subject<IReadOnlyList<ProductOffer>>();
        private readonly Subject<Unit> _onAllAdultDelete = new Subject<Unit>();

        public Cart(IEcomApi api, IRequestExecutor requestExecutor, RemoteCartService remoteCartService,
            CashbackLimitNotifier cashbackLimitNotifier)
        {
            _api = api;
            _requestExecutor = requestExecutor;
            _remoteCartService = remoteCartService;
            _cashbackLimitNotifier = cashbackLimitNotifier;
        }

        public event Action<ProductOffer> ItemCountChanged;

        /// <summary>
        /// Raised for each line a cart update brings.
        /// </summary>
        public event Action<ProductOffer> ItemReceivedOnUpdate;

        /// <summary>
        /// Raised after a change was accepted by the server, whose totals (delivery, discounts)
        /// may then differ from the local ones.
        /// </summary>
        public event EventHandler RemoteCartChanged;

        public ObservableRangeCollection<ProductOffer> Items { get; } = new ObservableRangeCollection<ProductOffer>();

        public ObservableRangeCollection<ProductOffer> ItemsUnavailable { get; } = new ObservableRangeCollection<ProductOffer>();

        public ObservableRangeCollection<CartDiscount> Discounts { get; } = new ObservableRangeCollection<CartDiscount>();

        public IObservable<IReadOnlyList<ProductOffer>> CartChanged => _cartChanged;

        public IObservable<Unit> OnAllAdultDelete => _onAllAdultDelete;

        public string CartId { get; private set; }

        /// <summary>
        /// Whole currency units (the fraction is dropped), as the cart screen shows it.
        /// </summary>
        public int DeliveryTotalPrice { get; private set; }

        /// <summary>
        /// Update and every failed request set this. A success does not clear it; only
        /// ClearErrorsSafe does.
        /// </summary>
        public DomainError LastError { get; private set; }

        public bool HasAdultProducts => Items.Any(i => i.IsAdult);

        /// <summary>
        /// Pieces count one each; a weighed line counts as one item, e.g. 2 bottles and 0.5 kg of
        /// cheese give 3.
        /// </summary>
        public int TotalItemsQty => Items.Sum(i => i.UnitType == ProductUnitType.Unit ? (int)Math.Ceiling(i.Qty) : 1);

        public void GenerateNewCartId() => CartId = Guid.NewGuid().ToString();

        /// <summary>
        /// Matches on both the cart item id and the selected modifications. A null offer gives
        /// null.
        /// </summary>
        public ProductOffer GetFirst(ProductOffer offer) => offer == null ? null : Items.FirstOrDefault(i => SameLine(i, offer));

        public ProductOffer GetUnavailableFirst(ProductOffer offer) =>
            offer == null ? null : ItemsUnavailable.FirstOrDefault(i => SameLine(i, offer));

        public void MarkItemIsChanging(Product product, bool isChanging)
        {
            if (isChanging)
            {
                _changingItems.Add(product.Id);
            }
            else
            {
                _changingItems.Remove(product.Id);
            }
        }

        /// <summary>
        /// False while the product is being changed, or when one more basket step would go over
        /// the stock of its line.
        /// </summary>
        public bool CanBeAdded(long? id)
        {
            if (_changingItems.Contains(id))
            {
                return false;
            }

            var line = Items.FirstOrDefault(i => i.Id == id);
            // With Qty 4, step 1 and stock 5, the check is 5 <= 5, so the step is allowed. At Qty
            // 5 the next step would make 6 and is refused. When there is no line yet, or the stock
            // is zero or less, the check is skipped.
            return line == null || line.QtyInStock <= 0 || line.Qty + line.BasketStep <= line.QtyInStock;
        }

        public void ClearErrorsSafe() => LastError = null;

        public async Task<Result<CartModel, DomainError>> Update(bool forceRefresh)
        {
            // A failure leaves the local lines untouched and is returned as it came.
            var result = await _remoteCartService.Items(forceRefresh);
            if (result.IsFailure)
            {
                LastError = result.Error;
                return result;
            }

            var model = result.Value;
            Items.ReplaceRange(model.Items);
            // The unavailable ones are announced as added: the cart screen looks for their
            // replacements when some are added.
            ItemsUnavailable.Clear();
            ItemsUnavailable.AddRange(model.ItemsUnavailable);
            Discounts.ReplaceRange(model.Discounts);
            DeliveryTotalPrice = (int)model.DeliveryTotalPrice;
            // These events run after all collections are replaced, so each handler already sees
            // the whole new cart.
            foreach (var item in model.Items)
            {
                ItemReceivedOnUpdate?.Invoke(item);
            }

            _cartChanged.OnNext(Items);
            return result;
        }

        /// <summary>
        /// Adds one basket step to the offer's line, or a new line of one step.
        /// </summary>
        public Task<Result<ProductOffer, DomainError>> AddToBasket(ProductOffer offer)
        {
            var line = GetFirst(offer);
            // A known line grows by its own step. Otherwise the offer becomes a new line at its
            // step, so a product with step 0.5 starts at 0.5.
            return line != null ? IncrementItemQty(line, line.BasketStep) : SetQty(offer, offer.BasketStep);
        }

        /// <summary>
        /// Adds in decimal so binary rounding does not creep in: 0.1 + 0.2 gives 0.3 here, where
        /// double addition gives 0.30000000000000004.
        /// </summary>
        public Task<Result<ProductOffer, DomainError>> IncrementItemQty(ProductOffer offer, double step) =>
            SetQty(offer, (double)((decimal)(offer?.Qty ?? 0) + (decimal)step));

        /// <summary>
        /// A decrement to zero or below removes the line.
        /// </summary>
        public Task<Result<ProductOffer, DomainError>> DecrementItemQty(ProductOffer offer, double step) =>
            SetQty(offer, Math.Max(0, (double)((decimal)(offer?.Qty ?? 0) - (decimal)step)));

        /// <summary>
        /// Sets the absolute quantity. Zero or a negative value removes the line, and SetQty never
        /// stores less than zero.
        /// </summary>
        public Task<Result<ProductOffer, DomainError>> ChangeItemQty(ProductOffer offer, double qty) => SetQty(offer, qty);

        public Task<Result<ProductOffer, DomainError>> RemoveItem(ProductOffer offer) => SetQty(offer, 0);

        /// <summary>
        /// Removes the first line of the product.
        /// </summary>
        public Task<Result<ProductOffer, DomainError>> RemoveItem(long? productId) =>
            SetQty(Items.FirstOrDefault(i => i.ProductId == productId), 0);

        /// <summary>
        /// Saves the line's comment on the server, then on the line.
        /// </summary>
        public async Task<Result<ProductOffer, DomainError>> SetComment(ProductOffer offer, string comment)
        {
            // The request names the line by offer id, product id and modifications, as Send does,
            // and carries the new comment.
            var request = new CartItemAddCommentRequest
            {
                Items = new[]
                {
                    new ProductOfferBaseDto
                    {
                        OfferId = offer.Id,
                        ProductId = offer.ProductId,
                        SelectedModifications = offer.SelectedModifications.ToDto(),
                        Comment = comment
                    }
                }
            };
            var result = await _requestExecutor.ExecuteWithToken(
                (ct, token) => _api.AddCommentToItem(token.Token, request, ct), TokenLevel.L80);
            if (result.IsFailure)
            {
                return Failure<ProductOffer>(result.Error);
            }

            // The local comment changes only after the server accepted it, so a failure leaves the
            // old one in place.
            offer.Comment = comment;
            return Result.Success<ProductOffer, DomainError>(offer);
        }

        public async Task<Result<ProductOffer, DomainError>> RemoveUnavailableItem(ProductOffer offer)
        {
            if (offer == null)
            {
                return Result.Failure<ProductOffer, DomainError>(new NoDataError());
            }

            // A count of zero asks the server to drop the line.
            var result = await Send(offer, 0);
            if (result.IsSuccess)
            {
                // Only ItemsUnavailable loses the line. Items is still pushed to CartChanged, as
                // after any change.
                ItemsUnavailable.Remove(offer);
                _cartChanged.OnNext(Items);
                RemoteCartChanged?.Invoke(this, EventArgs.Empty);
            }

            // A success returns the same offer that was passed in. A failure keeps the server's
            // error.
            return result.Map(_ => offer);
        }

        public async Task<Result<Unit, DomainError>> Clear()
        {
            // The server is cleared first, and a failure leaves the local cart as it was.
            var result = await _requestExecutor.ExecuteWithToken((ct, token) => _api.ClearCart(token.Token, ct), TokenLevel.L80);
            if (result.IsFailure)
            {
                return Failure<Unit>(result.Error);
            }

            // Reset keeps CartId, unlike ClearCache.
            Reset();
            return Result.Success<Unit, DomainError>(Unit.Default);
        }

        public async Task<Result<Unit, DomainError>> ClearAllAdultProducts()
        {
            var result = await _requestExecutor.ExecuteWithToken((ct, token) => _api.ClearAdultProductFromCart(token.Token, ct), TokenLevel.L80);
            if (result.IsFailure)
            {
                return Failure<Unit>(result.Error);
            }

            // The matches are copied with ToList before removal, because removing items while the
            // Where query still enumerates Items would break that enumeration.
            Items.RemoveRange(Items.Where(i => i.IsAdult).ToList());
            // OnAllAdultDelete fires before CartChanged and RemoteCartChanged.
            _onAllAdultDelete.OnNext(Unit.Default);
            _cartChanged.OnNext(Items);
            RemoteCartChanged?.Invoke(this, EventArgs.Empty);
            return Result.Success<Unit, DomainError>(Unit.Default);
        }

        /// <summary>
        /// Forgets the local cart (e.g. when the environment changes); the server's cart stays.
        /// </summary>
        public Task ClearCache()
        {
            Reset();
            // Unlike Clear, this also drops the cart id. GenerateNewCartId sets a fresh one.
            CartId = null;
            return Task.CompletedTask;
        }

        private void Reset()
        {
            Items.Clear();
            ItemsUnavailable.Clear();
            Discounts.Clear();
            DeliveryTotalPrice = 0;
            // Subscribers get the now empty Items.
            _cartChanged.OnNext(Items);
        }

        private async Task<Result<ProductOffer, DomainError>> SetQty(ProductOffer offer, double qty)
        {
            // All quantity paths end here, so a missing offer or line yields NoDataError without
            // any request.
            if (offer == null)
            {
                return Result.Failure<ProductOffer, DomainError>(new NoDataError());
            }

            // qty is the new total, not a change. A failure leaves the local lines as they were.
            var result = await Send(offer, qty);
            if (result.IsFailure)
            {
                return Result.Failure<ProductOffer, DomainError>(result.Error);
            }

            // The line is looked up after the answer, by id and modifications, because the offer
            // passed in may be a different object from the cart's line.
            var line = GetFirst(offer);
            if (qty <= 0)
            {
                if (line != null)
                {
                    Items.Remove(line);
                }

                // For a removal, the passed offer is returned with Qty 0, whether or not a line
                // was found.
                line = offer;
            }
            else if (line == null)
            {
                // The passed offer object itself becomes the cart line and is changed from here
                // on.
                line = offer;
                Items.Add(line);
            }

            // Clamps a negative target to zero, so ChangeItemQty(offer, -1) removes the line and
            // reports Qty 0.
            line.Qty = Math.Max(qty, 0);
            if (line.Qty > 0)
            {
                // A positive quantity is checked against the cashback limit. An emptied line
                // instead drops its notification from the cache.
                _cashbackLimitNotifier.CheckLimitAndNotify(line);
            }
            else
            {
                _cashbackLimitNotifier.RemoveProductNotificationFromCache(line);
            }

            // ItemCountChanged gets the line, which carries Qty 0 after a removal.
            ItemCountChanged?.Invoke(line);
            _cartChanged.OnNext(Items);
            RemoteCartChanged?.Invoke(this, EventArgs.Empty);
            return Result.Success<ProductOffer, DomainError>(line);
        }

        private async Task<Result<CartItemChangedDto, DomainError>> Send(ProductOffer offer, double qty)
        {
            // Count is the full target quantity, and the line's current comment is sent along with
            // it.
            var request = new CartItemRequest
            {
                CanChangeOffer = false,
                Items = new[]
                {
                    new ProductOfferDto
                    {
                        OfferId = offer.Id,
                        ProductId = offer.ProductId,
                        SelectedModifications = offer.SelectedModifications.ToDto(),
                        Comment = offer.Comment,
                        Count = qty
                    }
                }
            };
            var result = await _requestExecutor.ExecuteWithToken(
                (ct, token) => _api.AddOrDeleteCartItem(token.Token, request, ct), TokenLevel.L80);
            if (result.IsFailure)
            {
                return Failure<CartItemChangedDto>(result.Error);
            }

            return Result.Success<CartItemChangedDto, DomainError>(result.Value);
        }

        private Result<T, DomainError> Failure<T>(Base.Errors.Service.ServiceError error)
        {
            // Stores the mapped error in LastError before returning it. Every failed request
            // except Update's records its error here.
            LastError = error.ToBaseDomainError();
            return Result.Failure<T, DomainError>(LastError);
        }

        /// <summary>
        /// Two lines match when their ids match and each modification of a has one in b with the
        /// same Code and Value key, in any order. For example, [size L, color red] matches [color
        /// red, size L] but not [size M, color red]. Two null Value keys count as equal.
        /// </summary>
        private static bool SameLine(ProductOffer a, ProductOffer b) =>
            a.Id == b.Id
            && a.SelectedModifications.Count == b.SelectedModifications.Count
            && a.SelectedModifications.All(m => b.SelectedModifications.Any(o => o.Code == m.Code && o.Value?.Key == m.Value?.Key));
    }
}
