/*
 * Warns the user once per session when a quantity goes over a product's cashback limit. The
 * GimaIds already warned about are kept in one cache entry. Every cache read, write and
 * notification step is queued on a single TaskQueue and started fire-and-forget, so public methods
 * return without waiting. The cache entry is removed when the app pauses, which resets the
 * warnings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Cache;
using Lanmerio.Common.Common;

namespace Lanmerio.Common.Ecom.Cart
{
    public partial class CashbackLimitNotifier : IApplicationStateObserver
    {
        /// <summary>
        /// This one key stores all warned GimaIds together as a single model.
        /// </summary>
        private const string CASHBACK_LIMIT_CACHE_KEY = "CASHBACK_LIMIT_KEY";
        private readonly IInfoMessageService _infoMessageService;
        private readonly ICache _cache;
        private readonly TaskQueue _notificationQueue;

        public CashbackLimitNotifier(
            IInfoMessageService infoMessageService,
            ICache cache)
        {
            _infoMessageService = infoMessageService;
            _cache = cache;
            _notificationQueue = new TaskQueue();
        }

        public void Start() { }

        public void OnResumed() { }

        /// <summary>
        /// Dropping the entry on pause lets every product trigger the warning again after the app
        /// resumes.
        /// </summary>
        public void OnPaused()
        {
            _notificationQueue.Enqueue(async () =>
            {
                await _cache.Remove(CASHBACK_LIMIT_CACHE_KEY);
            }).SafeFireAndForget();
        }

        public void CheckLimitAndNotify(ProductOffer product)
        {
            EnqueueNotification(product);
        }

        /// <summary>
        /// Taking a GimaId out of the list lets that product be warned again.
        /// </summary>
        public void RemoveProductNotificationFromCache(ProductOffer product)
        {
            _notificationQueue.Enqueue(async () =>
            {
                await RemoveFromCache(product.GimaId);
            }).SafeFireAndForget();
        }

        private void EnqueueNotification(ProductOffer product)
        {
            _notificationQueue.Enqueue(async () =>
            {
                await HandleNotification(product);
            }).SafeFireAndForget();
        }

        /// <summary>
        /// Products without cashback are ignored, and products already warned are skipped.
        /// Otherwise it warns only when the limit is strictly below the value. For example, a limit
        /// of 3 with value 4 warns, but value 3 does not.
        /// </summary>
        private async Task CompareCashbackLimitThenShowSnack(ProductOffer product, double valueToCompare)
        {
            if (product.Cashback != null)
            {
                if (await WasNotifiedProductInSession(product.GimaId))
                {
                    return;
                }

                if (product.Cashback.Limit < valueToCompare)
                {
                    await SaveAndShowSnack(product);
                }
            }
        }

        private async Task SaveAndShowSnack(ProductOffer product)
        {
            await SaveInCache(product.GimaId);
            ShowSnackbar(product);
        }

        private async Task SaveInCache(string gimaId)
        {
            // Creates the model on first use and appends otherwise. Duplicates are not checked
            // here, so callers check WasNotifiedProductInSession first.
            var cache = await _cache.TryGet<CashbackLimitNotifiedModel>(CASHBACK_LIMIT_CACHE_KEY);
            if (cache == null)
            {
                cache = new CashbackLimitNotifiedModel(new List<string> { gimaId });
            }
            else
            {
                cache.LimitNotifiedGimaIds.Add(gimaId);
            }

            await _cache.Save(CASHBACK_LIMIT_CACHE_KEY, cache);
        }

        private async Task RemoveFromCache(string gimaId)
        {
            // With no cache entry there is nothing to remove.
            var cache = await _cache.TryGet<CashbackLimitNotifiedModel>(CASHBACK_LIMIT_CACHE_KEY);
            if (cache == null)
            {
                return;
            }

            // List.Remove deletes only the first match and does nothing when the id is absent.
            cache.LimitNotifiedGimaIds.Remove(gimaId);
            await _cache.Save(CASHBACK_LIMIT_CACHE_KEY, cache);
        }

        private void ShowSnackbar(ProductOffer product)
        {
            // The message says cashback applies only to the first Limit units. It reads kilograms
            // for LimitType.Kg and pieces for any other type.
            _infoMessageService.ShowSnackbar(
                $"Кешбэк на выбранный товар будет начислен только на первые {product.Cashback.Limit} {(product.Cashback.LimitType == LimitType.Kg ? "кг" : "штук")}.", 
                SnackbarImage.Warning,
                5);
        }

        private async Task<bool> WasNotifiedProductInSession(string gimaId)
        {
            var cache = await _cache.TryGet<CashbackLimitNotifiedModel>(CASHBACK_LIMIT_CACHE_KEY);
            // A missing cache entry means no product has been warned about yet.
            return cache != null
                ? cache.LimitNotifiedGimaIds.Any(x => x == gimaId)
                : false;
        }
    }
}
