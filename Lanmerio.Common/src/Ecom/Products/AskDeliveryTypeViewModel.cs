/*
 * Builds the confirmation screen shown before the receiving method changes. The caller passes a
 * Parameter with the target method and a flag for whether the selected store supports paying on
 * receipt. Start turns that flag, the current method in IEcomContext and the cart contents into
 * the title, message, bold range and cart-warning flag. The view then calls Reply, and subscribers
 * of OnAnswer receive the answer through a 300 debounce.
 */
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Navigation;
using Lanmerio.Common.Utilities;
using System;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Common;

namespace Lanmerio.Common.Ecom.Products
{
    /// <summary>
    /// Экран подтверждения изменения способа доставки.
    /// </summary>
    public class AskDeliveryTypeViewModel : ScreenViewModel
    {
        public AskDeliveryTypeViewModel(
            AskDeliveryTypeViewModel.Parameter parameter,
            IEcomContext ecomContext,
            Cart.Cart cart)
        {
            _parameter = parameter;
            _ecomContext = ecomContext;
            _cart = cart;
        }

        /// <summary>
        /// Параметры для перехода на экран.
        /// </summary>
        public class Parameter
        {
            public ReceivingMethod TargetMethod { get; set; }
            public bool SelectedStoreHasOfflinePayment { get; }

            public Parameter(ReceivingMethod targetMethod, bool selectedStoreHasOfflinePayment)
            {
                TargetMethod = targetMethod;
                SelectedStoreHasOfflinePayment = selectedStoreHasOfflinePayment;
            }
        }

        /// <summary>
        /// A plain Subject keeps no history, so an answer sent by Reply before anyone subscribes to
        /// OnAnswer does not reach later subscribers.
        /// </summary>
        private readonly Subject<AgreeState> _onAnswer = new Subject<AgreeState>();

        private readonly AskDeliveryTypeViewModel.Parameter _parameter;
        private readonly IEcomContext _ecomContext;
        private readonly Cart.Cart _cart;

        private string _title = string.Empty;
        private string _message = string.Empty;
        private (int, int) _boldMessageStartEnd;
        private bool _isAboutUpdateCartVisible;

        /// <summary>
        /// Информационное сообщение об изменении корзины.
        /// </summary>
        public string AboutUpdateCartText => "Обращаем внимание, что при изменении способа доставки состав корзины может быть изменен.";

        /// <summary>
        /// Подпись кнопки "Да".
        /// </summary>
        public string YesButtonText => "Да";

        /// <summary>
        /// Подпись кнопки "Нет".
        /// </summary>
        public string NoButtonText => "Нет";

        /// <summary>
        /// Диапазон жирного шрифта сообщения.
        /// </summary>
        public (int Start, int End) BoldMessageStartEnd
        {
            get => _boldMessageStartEnd;
            private set => this.SetValueIfChanged(ref _boldMessageStartEnd, value);
        }

        /// <summary>
        /// Показывать ли информацию об изменении корзины.
        /// </summary>
        public bool IsAboutUpdateCartVisible
        {
            get => _isAboutUpdateCartVisible;
            private set => this.SetValueIfChanged(ref _isAboutUpdateCartVisible, value);
        }

        /// <summary>
        /// Заголовок.
        /// </summary>
        public string Title
        {
            get => _title;
            private set => this.SetTextIfChanged(ref _title, value);
        }

        /// <summary>
        /// Сообщение.
        /// </summary>
        public string Message
        {
            get => _message;
            private set => this.SetTextIfChanged(ref _message, value);
        }

        /// <summary>
        /// Observable вернувший результат решения.
        /// </summary>
        public IObservable<AgreeState> OnAnswer => _onAnswer
            .Debounce(300);

        /// <summary>
        /// Start must run before the screen is shown, because until it does the texts stay empty
        /// and the bold range stays (0, 0).
        /// </summary>
        public override async Task Start()
        {
            await base.Start();

            // The trailing period is part of methodText, so the bold range computed below covers
            // it. For a method other than Delivery or Pickup, methodText is just ".".
            var methodText = GetMethodTypeText(_parameter.TargetMethod) + ".";

            // When the store lacks payment on receipt, the screen asks for another store and the
            // target method text is not put into the message.
            if (!_parameter.SelectedStoreHasOfflinePayment)
            {
                Title = "Изменить магазин?";
                Message = $"В данном магазине недоступна оплата при получении. Выберите другой магазин с самовывозом.";
            }
            else
            {
                // The title offers to choose a method when the context's ReceivingMethod still
                // holds its default value, and to change it otherwise. It uses the shorter wording
                // from GetMethodTypeTitleText.
                Title = _ecomContext.ReceivingMethod == default
                    ? $"Выбрать способ доставки {GetMethodTypeTitleText(_parameter.TargetMethod)}?"
                    : "Изменить способ доставки?";

                Message = $"Добавление товара в корзину возможно только при способе доставки {methodText}";
            }

            // The bold range is the last methodText.Length characters of whichever Message was
            // set. With Pickup, methodText is "самовывоз из магазина." (22 characters), so a
            // message of length L gives (L - 22, L); with Delivery, "по адресу." gives (L - 10,
            // L).
            BoldMessageStartEnd = (Message.Length - methodText.Length, Message.Length);

            // The cart warning is shown only when the cart already holds at least one item, and it
            // is evaluated once per Start.
            IsAboutUpdateCartVisible = _cart.Items.Any();
        }

        /// <summary>
        /// Ответ пользователя.
        /// </summary>
        public void Reply(AgreeState answer)
        {
            // Unlike the age gate screen, this answer is not written to IEcomContext; it is only
            // published to OnAnswer subscribers.
            _onAnswer.OnNext(answer);
        }

        /// <summary>
        /// Supplies the phrase that ends the message; unknown methods yield an empty string.
        /// </summary>
        private string GetMethodTypeText(ReceivingMethod receivingMethod)
        {
            return receivingMethod switch
            {
                ReceivingMethod.Delivery => "по адресу",
                ReceivingMethod.Pickup => "самовывоз из магазина",
                _ => string.Empty
            };
        }

        /// <summary>
        /// Supplies the title form of the phrase, which is shorter for Pickup than the message
        /// text.
        /// </summary>
        private string GetMethodTypeTitleText(ReceivingMethod receivingMethod)
        {
            return receivingMethod switch
            {
                ReceivingMethod.Delivery => "по адресу",
                ReceivingMethod.Pickup => "самовывоз",
                _ => string.Empty
            };
        }
    }
}
