/*
 * A view model for the blocked-account screen that exposes the fixed texts and the hotline number
 * to show. Only the phone number is dynamic: it comes from the injected feedback contacts
 * provider.
 */
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Feedback;

namespace Lanmerio.Common.Base
{
    public class BlockedAccountViewModel : ScreenViewModel
    {
        private readonly IFeedbackContactsProvider _feedbackContactsProvider;

        public BlockedAccountViewModel(
            IFeedbackContactsProvider feedbackContactsProvider)
        {
            _feedbackContactsProvider = feedbackContactsProvider;
        }

        public string Title => "Аккаунт заблокирован";
        /// <summary>
        /// Virtual, so derived screens can replace this description while keeping the other texts.
        /// </summary>
        public virtual string DescriptionString => "Мы временно заблокировали доступ\nв ваш аккаунт";
        public string ContactWithUsString => "Пожалуйста, свяжитесь с нами по телефону горячей линии, чтобы восстановить доступ";
        /// <summary>
        /// Evaluated on every read, so it always shows the provider's current phone, passed through
        /// the formatting extension with both flags off.
        /// </summary>
        public string PhoneString => _feedbackContactsProvider.Phone.GetPhoneNumberFormatted(false, false);
        public string FreeString => $"Звонок по России бесплатный";
        public string GoHomeButtonTitle => $"На Главную";
    }
}
