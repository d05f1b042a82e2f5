/*
 * Backs a full-screen error page whose text depends on the FullscreenErrorType in Parameter. The
 * title, message and button caption are looked up in three fixed tables keyed by that type. The
 * close button follows the Parameter flag and the action button is always hidden. The loyalty-card
 * QR button appears only for an authorized user whose profile is loaded.
 */
using System;
using System.Collections.Generic;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.PersonalCabinet;

namespace Lanmerio.Common.Common
{
    public class ErrorFullscreenViewModel : ScreenViewModel
    {
        /// <summary>
        /// Built by the caller: ErrorType selects the table entries and IsCloseButtonVisible is
        /// passed straight through to the view.
        /// </summary>
        public class Parameter
        {
            public Parameter(FullscreenErrorType errorType, bool isCloseButtonVisible)
            {
                ErrorType = errorType;
                IsCloseButtonVisible = isCloseButtonVisible;
            }
            
            public FullscreenErrorType ErrorType { get; }
            public bool IsCloseButtonVisible { get; }
            public Action OnNext { get; set; }
        }
        
        private readonly IUserContext _userContext;
        private readonly Parameter _parameter;
        
        /// <summary>
        /// The three tables hold entries only for Retry and IncorrectAddress, so ErrorType must be
        /// one of these. For any other value, the Dictionary indexer in Title, Message and
        /// ButtonText throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<FullscreenErrorType, string> _titleValues = new Dictionary<FullscreenErrorType, string>
        {
            {FullscreenErrorType.Retry, "Упс! Что-то пошло не так."},
            {FullscreenErrorType.IncorrectAddress, "Адрес не соответствует выбранному магазину."}
        };
        
        private readonly Dictionary<FullscreenErrorType, string> _messageValues = new Dictionary<FullscreenErrorType, string>
        {
            {FullscreenErrorType.Retry, "Небольшие технические проблемы,\nпопробуйте обновить экран."},
            {FullscreenErrorType.IncorrectAddress, "Выберите ближайший магазин на экране корзины и повторите попытку."}
        };
        
        private readonly Dictionary<FullscreenErrorType, string> _buttonValues = new Dictionary<FullscreenErrorType, string>
        {
            {FullscreenErrorType.Retry, "Повторить"},
            {FullscreenErrorType.IncorrectAddress, "Вернуться в корзину"}
        };


        public ErrorFullscreenViewModel(IUserContext userContext, Parameter parameter)
        {
            _userContext = userContext;
            _parameter = parameter;
        }

        public UICommand OnNextCommand { get; private set; } = new UICommand();
        public UICommand OnCloseCommand { get; private set; } = new UICommand();
        public UICommand OnQRCodeCommand { get; private set; } = new UICommand();
        

        public string Title => _titleValues[_parameter.ErrorType];
        public string Message => _messageValues[_parameter.ErrorType];
        public string ButtonText => _buttonValues[_parameter.ErrorType];
        public bool IsCloseButtonVisible => _parameter.IsCloseButtonVisible;
        public bool IsActionButtonVisible => false;
        /// <summary>
        /// Both conditions are read from the user context each time the property is read. An
        /// authorized user whose Profile is still null gets no button.
        /// </summary>
        public bool IsQRCodeButtonVisible => _userContext.Authorized && _userContext.Profile != null;
        public string QRCodeButtonText => "Показать карту лояльности";

    }
}
