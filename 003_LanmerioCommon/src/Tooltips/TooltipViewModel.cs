using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Tooltips
{
    /// <summary>
    /// A tour of tooltips over a screen, one step at a time. Next moves on (and closes after the
    /// last step); each move asks the view to redraw the highlighted target.
    /// </summary>
    public class TooltipViewModel : ScreenViewModel
    {
        private readonly IAdminContext _adminContext;
        private readonly IReadOnlyList<TooltipStep> _steps;
        private int _index;

        public TooltipViewModel(Parameter parameter, IAdminContext adminContext)
        {
            _adminContext = adminContext;
            _steps = parameter.Steps ?? new List<TooltipStep>();

            NextCommand
                .Subscribe(_ => Next())
                .AddTo(CloseDisposable);
        }

        public string SkipText => "Пропустить";

        public TooltipStep Current => _index < _steps.Count ? _steps[_index] : null;

        public TooltipTargetType TitleTargetType => Current?.TargetType ?? TooltipTargetType.OverlayView;

        public TooltipTitleIconType TitleIconType => Current?.IconType ?? TooltipTitleIconType.None;

        public string TitleText => Current?.Title ?? string.Empty;

        public string DescriptionText => Current?.Description ?? string.Empty;

        public string TooltipNumberText => $"{_index + 1} из {_steps.Count}";

        public string NextText => _index + 1 < _steps.Count ? "Далее" : "Понятно";

        public UICommand NextCommand { get; } = new UICommand();

        public UICommand CloseCommand { get; } = new UICommand();

        public UICommand RedrawCommand { get; } = new UICommand();

        public override async Task Start()
        {
            await base.Start();
            _adminContext.OnTooltipPopupShown();
            if (_steps.Count == 0)
            {
                CloseCommand.Trigger();
            }
        }

        private void Next()
        {
            if (_index + 1 >= _steps.Count)
            {
                CloseCommand.Trigger();
                return;
            }

            _index++;
            RaisePropertyChanged(string.Empty);
            RedrawCommand.Trigger();
        }

        public class Parameter
        {
            public Parameter(IReadOnlyList<TooltipStep> steps)
            {
                Steps = steps;
            }

            public IReadOnlyList<TooltipStep> Steps { get; }
        }
    }
}
