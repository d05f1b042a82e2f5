using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Navigation;
using System;
using System.Reactive.Subjects;

namespace Lanmerio.Common.Ecom.Products
{
    /// <summary>
    /// Экран с подтверждением возраста.
    /// </summary>
    public class AgeGateViewModel : ScreenViewModel
    {
        public AgeGateViewModel(
            IEcomContext ecomContext)
        {
            _ecomContext = ecomContext;
        }
        /// <summary>
        /// Answers go out through OnAnswer, which debounces by 300, so several quick taps yield
        /// only the last answer.
        /// </summary>
        private readonly Subject<AgreeState> _onAnswer = new Subject<AgreeState>();
        private readonly IEcomContext _ecomContext;

        /// <summary>
        /// Заголовок.
        /// </summary>
        public string Title => "Внимание!";

        /// <summary>
        /// Первое сообщение.
        /// </summary>
        public string Message => "Вам уже исполнилось 18 лет?";

        /// <summary>
        /// Второе сообщение.
        /// </summary>
        public string Hint => "Для просмотра данного раздела необходимо подтвердить совершеннолетний возраст.";

        /// <summary>
        /// Подпись кнопки "Да".
        /// </summary>
        public string YesButtonText => "Да, мне есть 18 лет";

        /// <summary>
        /// Подпись кнопки "Нет".
        /// </summary>
        public string NoButtonText => "Нет";

        /// <summary>
        /// Observable вернувший результат решения.
        /// </summary>
        public IObservable<AgreeState> OnAnswer => _onAnswer
            .Debounce(300);

        /// <summary>
        /// Нельзя покидать экран.
        /// </summary>
        public override NavigationPossibilityType OnNavigateFrom() => NavigationPossibilityType.Impossible;

        /// <summary>
        /// Ответ пользователя.
        /// </summary>
        public void Reply(AgreeState answer)
        {
            // The agreement is stored on the shared context before it is published, so subscribers
            // that react to the answer already see it there.
            _ecomContext.AgeGateAgreement = answer;
            _onAnswer.OnNext(answer);
        }
    }
}
