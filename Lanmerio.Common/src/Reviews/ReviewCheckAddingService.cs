/*
 * Decides whether the user may add a review for a product by asking ReviewsEcomService, and shows
 * an error dialog with only a close button whenever the answer is no. The dialog is started
 * fire-and-forget, so CanAddReview returns false without waiting for the user to close it.
 */
using System;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using Lanmerio.Common.Common;

namespace Lanmerio.Common.Reviews
{
    public class ReviewCheckAddingService
    {
        private const string ErrorTitle = "Произошла ошибка";
        private const string ErrorNoProduct = "Поделиться мнением о товаре\nможно после его покупки\nс применением карты лояльности Ашан";
        private const string ErrorAlreadyReviewed = "Вы уже написали отзыв, Поделиться\nмнением можно только один раз.";
        private const string ErrorCloseButtonText = "Закрыть";
        private ReviewsEcomService _reviewsEcomService;
        private IInfoMessageService _infoMessageService;
        
        public ReviewCheckAddingService(
            ReviewsEcomService reviewsEcomService,
            IInfoMessageService infoMessageService)
        {
            _reviewsEcomService = reviewsEcomService;
            _infoMessageService = infoMessageService;
        }

        /// <summary>
        /// A null or non-integer gimaId never reaches the service; the method returns false after
        /// showing a dialog with only the title. channel is sent as "online" or "offline".
        /// </summary>
        public async Task<bool> CanAddReview(string gimaId, Channel channel = Channel.Online)
        {
            if (gimaId == null) gimaId = string.Empty;
            
            if (int.TryParse(gimaId, out int intGimaId))
            {
                var checkResult = await _reviewsEcomService.CheckAdding(intGimaId, channel == Channel.Online ? "online" : "offline");

                // Only a successful call whose status is CanReview allows a review.
                if (checkResult.IsSuccess && checkResult.Value?.Data?.Result == CheckAddingStatus.CanReview)
                    return true;
                else
                {
                    // A failed request is reported with ErrorNoProduct, the same text as the
                    // NoProduct status. Any other status gets an empty message.
                    var message = !checkResult.IsSuccess ? ErrorNoProduct :
                        checkResult.Value?.Data?.Result == CheckAddingStatus.NoProduct ? ErrorNoProduct :
                        checkResult.Value?.Data?.Result == CheckAddingStatus.AlreadyReviewed ? ErrorAlreadyReviewed :
                        String.Empty;

                    ShowErrorDialog(ErrorTitle, message).SafeFireAndForget();

                    return false;
                }
            }
            else
            {
                ShowErrorDialog(ErrorTitle, String.Empty).SafeFireAndForget();

                return false;
            }
        }

        private async Task ShowErrorDialog(string title, string message)
        {
            await _infoMessageService.ShowDialogAsync(
                title,
                message,
                new[]
                {
                    new AlertButton()
                    {
                        Title = ErrorCloseButtonText,
                        Action = null,
                        Type = ActionType.Positive
                    }
                });
        }
    }
}
