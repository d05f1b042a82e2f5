/*
 * View model for the popup inviting the user to the New Year game. Texts come from the admin app
 * config with fallbacks, and the don't-show-again checkbox reads and writes a flag held by the
 * admin context, so the value lives there rather than in this object. The two buttons push into
 * subjects that the view sees as close and go-to-game commands, and the play button logs an
 * analytics event first.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.NewYearGame
{
    public class GamePopupDialogViewModel : ScreenViewModel
    {
        private readonly IAdminContext _adminContext;

        public GamePopupDialogViewModel(
            IAdminContext adminContext)
        {
            _adminContext = adminContext;
            // The popup is reported as shown as soon as the view model is constructed, before
            // Start runs.
            _adminContext.OnGamePopupShown();
        }

        public string PopupText => _adminContext.AppConfig?.GameConfig?.PopupText ?? string.Empty;
        public string ButtonText => _adminContext.AppConfig?.GameConfig?.ButtonText ?? "Играть";
        public string DontShowText => "Больше не показывать";

        public bool DontShowAgain
        {
            get => _adminContext.GamePopupDontShowFlag;
            set
            {
                if (DontShowAgain == value) return;

                _adminContext.GamePopupDontShowFlag = value;

                RaisePropertyChanged();
            }
        }
        
        private readonly Subject<Unit> _onCloseButton = new Subject<Unit>();
        private readonly Subject<Unit> _onPlayButton = new Subject<Unit>();

        public IObservable<Unit> CloseCommand => _onCloseButton.Debounce();
        public IObservable<Unit> GoToGameCommand => _onPlayButton.Debounce();
        
        public override async System.Threading.Tasks.Task Start()
        {
            await base.Start();

            // Each start clears the stored flag, so the checkbox always opens unchecked.
            DontShowAgain = false;
        }

        public void OnPlayButton()
        {
            AppAnalytics.Firebase.NewYearGamePlay(NewYearGamePlayPosition.Home, NewYearGamePlayType.Popup);
            _onPlayButton.OnNext(Unit.Default);
        }
        
        public void OnCloseButton()
        {
            _onCloseButton.OnNext(Unit.Default);
        }
    }
}
