/*
 * View model for an animated popup whose look comes entirely from the GameAnimation in its
 * Parameter, along with the screen position used for analytics. Closing takes two steps: the first
 * close press sets _initiatedClose and emits CloseCommand, and after that any play or close press
 * emits CloseImmediateCommand instead. Start reports the popup as shown to the admin context and
 * clears the flag, so each start begins at the first step.
 */
using System;
using System.Reactive;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.AdminTool.Models;
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.NewYearGame
{
    public class SantaPopupDialogViewModel : ScreenViewModel
    {
        private bool _initiatedClose;
        private readonly IAdminContext _adminContext;
        private readonly Parameter _parameter;

        public string AnimationUrl => _parameter.Animation.AnimationUrl;
        public GameAnimationPosition Position => _parameter.Animation.Position;
        public bool CloseButtonEnabled => _parameter.Animation.CloseButtonEnabled;
        public string CloseButtonImageUrl => _parameter.Animation.CloseButtonImageUrl;
        public GameAnimationClosePosition CloseButtonPosition => _parameter.Animation.ClosePosition;
        public int CloseButtonHorizontalOffset => _parameter.Animation.CloseButtonHorizontalOffset;
        public int CloseButtonVerticalOffset => _parameter.Animation.CloseButtonVerticalOffset;
        /// <summary>
        /// True only when a non-blank close animation URL is configured; an empty or whitespace URL
        /// counts as none.
        /// </summary>
        public bool CloseAnimationEnabled => !string.IsNullOrWhiteSpace(_parameter.Animation.CloseAnimationUrl);
        public string CloseAnimationUrl => _parameter.Animation.CloseAnimationUrl;

        public class Parameter
        {
            public Parameter(
                GameAnimation animation, 
                NewYearGamePlayPosition position)
            {
                Animation = animation;
                Position = position;
            }
            
            public GameAnimation Animation { get; }
            public NewYearGamePlayPosition Position { get; }
        }
        
        private readonly System.Reactive.Subjects.Subject<System.Reactive.Unit> _onCloseButton = new System.Reactive.Subjects.Subject<System.Reactive.Unit>();
        private readonly System.Reactive.Subjects.Subject<System.Reactive.Unit> _onCloseImmediate = new System.Reactive.Subjects.Subject<System.Reactive.Unit>();
        private readonly System.Reactive.Subjects.Subject<System.Reactive.Unit> _onPlayButton = new System.Reactive.Subjects.Subject<System.Reactive.Unit>();
        
        public SantaPopupDialogViewModel(
            IAdminContext adminContext,
            Parameter parameter)
        {
            _adminContext = adminContext;
            _parameter = parameter;
        }

        public IObservable<Unit> CloseImmediateCommand => _onCloseImmediate.Debounce();
        public IObservable<Unit> CloseCommand => _onCloseButton.Debounce();
        public IObservable<Unit> GoToGameCommand => _onPlayButton.Debounce();

        public override async Task Start()
        {
            await base.Start();

            _adminContext.OnGameAnimationPopupShown();

            _initiatedClose = false;
        }

        public void OnPlayButton()
        {
            // Once a close has begun, a play press no longer opens the game or logs analytics; it
            // asks for an immediate close.
            if (_initiatedClose)
            {
                _onCloseImmediate.OnNext(Unit.Default);
                return;
            }

            // The analytics position comes from the caller's Parameter, and the play type is fixed
            // to Bubble.
            AppAnalytics.Firebase.NewYearGamePlay(_parameter.Position, NewYearGamePlayType.Bubble);
            _onPlayButton.OnNext(Unit.Default);
        }

        public void OnCloseButton()
        {
            if (_initiatedClose)
            {
                _onCloseImmediate.OnNext(Unit.Default);
                return;
            }

            // The flag is set before emitting, so any later press, even one arriving while
            // CloseCommand is handled, takes the immediate path.
            _initiatedClose = true;
            _onCloseButton.OnNext(Unit.Default);
        }
    }
}
