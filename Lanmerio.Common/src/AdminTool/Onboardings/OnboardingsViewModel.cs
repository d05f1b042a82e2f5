using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;

namespace Lanmerio.Common.AdminTool.Onboardings
{
    /// <summary>
    /// The onboarding pages shown once per session at start, as a web page; showing it marks the
    /// session's onboardings as shown.
    /// </summary>
    public class OnboardingsViewModel : ScreenViewModel
    {
        private readonly IAdminContext _adminContext;

        public OnboardingsViewModel(Parameter parameter, IAdminContext adminContext)
        {
            _adminContext = adminContext;
            Url = parameter.Url;
        }

        public string Url { get; }

        public string SkipText => "Пропустить";

        public UICommand CloseCommand { get; } = new UICommand();

        public override async Task Start()
        {
            await base.Start();
            _adminContext.OnStartOnboardingsShown();
        }

        public class Parameter
        {
            public Parameter(string url)
            {
                Url = url;
            }

            public string Url { get; }
        }
    }
}
