/*
 * Runs the dialog shown after a sign-up. The message depends only on the parameter's
 * ExistsPlasticCard flag. Proceed opens the home page and then emits on CloseCommand so the view
 * can dismiss itself.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;

namespace Lanmerio.Common.PersonalCabinet.Authorization
{
    /// <summary>
    /// The dialog after a sign-up; the text says which card the user got.
    /// </summary>
    public class SuccessfulSignUpViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;
        private readonly IInfoMessageService _infoMessageService;
        private readonly Subject<Unit> _close = new Subject<Unit>();

        public SuccessfulSignUpViewModel(Parameter parameter, IInfoMessageService infoMessageService)
        {
            // A null parameter becomes a new one whose flag is false, which selects the
            // virtual-card message.
            _parameter = parameter ?? new Parameter();
            _infoMessageService = infoMessageService;
        }

        public string Title => "Регистрация завершена";

        public string Message => _parameter.ExistsPlasticCard
            ? "Ваша пластиковая карта привязана к аккаунту. Баллы на ней сохранены."
            : "Мы выпустили для вас виртуальную карту. Покажите её на кассе, чтобы копить баллы.";

        public string ButtonTitle => "Продолжить";

        public IObservable<Unit> CloseCommand => _close;

        public void Proceed()
        {
            // The home page is requested before the close signal. The subject keeps nothing, so
            // subscribers must be attached before Proceed runs.
            _infoMessageService.ShowHomePage();
            _close.OnNext(Unit.Default);
        }

        public class Parameter
        {
            public bool ExistsPlasticCard { get; set; }
        }
    }
}
