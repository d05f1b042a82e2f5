/*
 * Backs a bottom sheet that shows the user's cashback QR code with fixed label and button texts,
 * and logs a user-action entry each time the screen resumes.
 */
using System;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Logs;
using Lanmerio.Common.PersonalCabinet;

namespace Lanmerio.Common.Cashback
{
    public class CashbackBottomSheetViewModel: ScreenViewModel
    {
        public string QrCode { get; }
        
        public string CloseButtonText => "Закрыть";

        public string TopLabelText => "Показать карту лояльности";
        
        public string BottomLabelText => "Предъявите код кассиру\nпри совершении покупки в МАРКЕТПЛЮС";

        private readonly ILogService _logService;
        
        public CashbackBottomSheetViewModel(IUserContext userContext, ILogService logService)
        {
            // The code is read once, when the view model is built, so later profile changes do not
            // refresh it; a null Profile throws here.
            QrCode = userContext.Profile.CashbackQrCode;
            _logService = logService;
        }

        public override async Task OnResumed()
        {
            // The base resume logic runs to completion before the log entry is written.
            await base.OnResumed();
            _logService.LogInfo(nameof(CashbackBottomSheetViewModel), "Открыт экран кэшбэк", LogType.UserAction, SystemType.MobileApp);
        }
    }
}
