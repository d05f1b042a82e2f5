using System;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.SafeEntrance.Enums;
using Lanmerio.Common.SafeEntrance.Managers;

namespace Lanmerio.Common.SafeEntrance.ViewModels
{
    /// <summary>
    /// The safe entrance setting: the app asks for the PIN (or the device's biometry) on entry
    /// while it is on. Turning it on needs a successful biometric check; without biometry on the
    /// device it opens the PIN page, which turns it on once a PIN is set.
    /// </summary>
    public class SafeEntranceViewModel : ScreenViewModel
    {
        private readonly ISafeEntranceManager _safeEntranceManager;
        private readonly IBiometryManager _biometryManager;

        private bool _isSafeEntranceEnabled;
        private bool _isBiometryAvailable;
        private readonly Subject<SafeEntrancePinViewModel.Parameter> _openSetPin = new Subject<SafeEntrancePinViewModel.Parameter>();

        public SafeEntranceViewModel(ISafeEntranceManager safeEntranceManager, IBiometryManager biometryManager)
        {
            _safeEntranceManager = safeEntranceManager;
            _biometryManager = biometryManager;
            _isSafeEntranceEnabled = safeEntranceManager.IsSafeEntranceEnabled;
        }

        protected override string ScreenName => "SafeEntrance";

        public string Title => "Безопасный вход";

        public string SwitchText => "Запрашивать код при входе";

        public string BiometryUnavailableText => "На устройстве не настроена биометрия";

        public bool IsSafeEntranceEnabled
        {
            get => _isSafeEntranceEnabled;
            private set => SetProperty(ref _isSafeEntranceEnabled, value);
        }

        public IObservable<SafeEntrancePinViewModel.Parameter> OpenSetPinCommand => _openSetPin;

        public bool IsBiometryAvailable
        {
            get => _isBiometryAvailable;
            private set => SetProperty(ref _isBiometryAvailable, value);
        }

        public override async Task OnResumed()
        {
            await base.OnResumed();
            // A PIN set meanwhile turned it on.
            IsSafeEntranceEnabled = _safeEntranceManager.IsSafeEntranceEnabled;
            // Checked on every return, as the user may have set biometry up meanwhile.
            IsBiometryAvailable = _biometryManager.CanAuthenticate() != BiometryTypes.Unavailable;
        }

        /// <summary>
        /// Turning off takes effect at once; turning on only after the user passes the biometric
        /// check, otherwise the switch goes back off.
        /// </summary>
        public async Task OnSafeEntranceSwitched(bool enabled)
        {
            if (enabled == _safeEntranceManager.IsSafeEntranceEnabled)
            {
                IsSafeEntranceEnabled = enabled;
                return;
            }

            if (enabled && !IsBiometryAvailable)
            {
                IsSafeEntranceEnabled = false;
                RaisePropertyChanged(nameof(IsSafeEntranceEnabled));
                _openSetPin.OnNext(new SafeEntrancePinViewModel.Parameter(isSetting: true));
                return;
            }

            if (enabled && !await _biometryManager.AuthenticateAsync())
            {
                // The value did not change here, but the switch the user turned must go back.
                IsSafeEntranceEnabled = false;
                RaisePropertyChanged(nameof(IsSafeEntranceEnabled));
                return;
            }

            _safeEntranceManager.IsSafeEntranceEnabled = enabled;
            IsSafeEntranceEnabled = enabled;
        }
    }
}
