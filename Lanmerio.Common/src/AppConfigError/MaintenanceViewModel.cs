/*
 * Backs the maintenance screen. Its title, message and button text are read from the app config
 * once, at construction, while Status is read live on each access. The action button re-checks
 * maintenance through IMaintenanceManager in the background and emits on OnCloseCommand only when
 * that check reports the block is over. The loyalty-card button emits on OnQRCodeCommand at once,
 * and both streams pass through Debounce(300) before reaching subscribers.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Maintenance;
using Lanmerio.Common.PersonalCabinet;
using AsyncAwaitBestPractices;

namespace Lanmerio.Common.AppConfigError
{
    public class MaintenanceViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;
        private readonly Subject<Unit> _onClose = new Subject<Unit>();
        private readonly Subject<Unit> _onQRCode = new Subject<Unit>();
        private readonly IMaintenanceManager _maintenanceManager;
        private readonly IUserContext _userContext;
        private readonly IAdminContext _adminContext;
        private readonly IRestartService _restartService;

        public MaintenanceViewModel(Parameter parameter, IMaintenanceManager maintenanceManager, IUserContext userContext, IAdminContext adminContext, IRestartService restartService)
        {
            _parameter = parameter;
            _maintenanceManager = maintenanceManager;
            _userContext = userContext;
            _adminContext = adminContext;
            _restartService = restartService;

            // These three values are copied once, so a config sync after the screen opens does not
            // change them, unlike Status.
            Title = _adminContext.AppConfig.MaintenanceTitle;
            Message = _adminContext.AppConfig.MaintenanceMessage;
            ButtonText = _adminContext.AppConfig.MaintenanceButtonTitle;
        }

        public IObservable<Unit> OnCloseCommand => _onClose.Debounce(300);

        public IObservable<Unit> OnQRCodeCommand => _onQRCode.Debounce(300);

        public MaintenanceType Status => _adminContext.AppConfig.MaintenanceStatus;

        public string Title { get; }

        public string Message { get; }

        public string ButtonText { get; }

        /// <summary>
        /// The loyalty-card button needs an authorized user with a loaded profile, and it is hidden
        /// while the status is Warning.
        /// </summary>
        public bool IsQRCodeButtonVisible => _userContext.Authorized && _userContext.Profile != null && _adminContext.AppConfig.MaintenanceStatus != MaintenanceType.Warning;

        public string QRCodeButtonText => "Показать карту лояльности";

        private async Task OnActionClickAsync()
        {
            // CheckMaintenance returns false only after a successful sync reporting Disabled or
            // Warning. On a failed sync or any blocking status the screen stays open.
            if (!await _maintenanceManager.CheckMaintenance())
            {
                _onClose.OnNext(Unit.Default);
            }
        }

        public void OnActionClick()
        {
            // Runs without awaiting so the click handler returns at once, and faults are left to
            // SafeFireAndForget.
            OnActionClickAsync().SafeFireAndForget();
        }

        public void OnQRCodeClick()
        {
            _onQRCode.OnNext(Unit.Default);
        }

        public class Parameter
        {
        }
    }
}
