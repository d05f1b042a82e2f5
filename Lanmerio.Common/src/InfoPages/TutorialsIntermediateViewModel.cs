/*
 * Loads the tutorial list from the info pages repository and exposes it with a loading, error or
 * content state for the view to bind. Start and the retry action both run the same load, which
 * first shows Loading and then either fills the error texts from the translator or replaces the
 * whole list. A tap on an item is turned into a web screen parameter that carries either a page
 * address or inline text.
 */
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.InfoPages.DTO;

namespace Lanmerio.Common.InfoPages
{
    /// <summary>
    /// The list of tutorials of the profile's help section; a tap opens the tutorial: its own text
    /// for a native one, its page for a web one.
    /// </summary>
    public class TutorialsIntermediateViewModel : ScreenViewModel
    {
        private readonly IInfoPagesRepository _infoPagesRepository;
        private readonly DefaultErrorTranslator _errorTranslator;
        /// <summary>
        /// Starts as Loading so the screen shows progress before Start has run the first load.
        /// </summary>
        private VisualState _state = VisualState.Loading;
        private string _errorTitle = string.Empty;
        private string _errorMessage = string.Empty;

        public TutorialsIntermediateViewModel(IInfoPagesRepository infoPagesRepository, DefaultErrorTranslator errorTranslator)
        {
            _infoPagesRepository = infoPagesRepository;
            _errorTranslator = errorTranslator;
        }

        public string Title => "Обучающие инструкции";

        public string ErrorButtonText => "Повторить";

        public ObservableRangeCollection<TutorialDto> Tutorials { get; } = new ObservableRangeCollection<TutorialDto>();

        public UICommand<WebViewModel.Parameter> OpenTutorialCommand { get; } = new UICommand<WebViewModel.Parameter>();

        public VisualState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public string ErrorTitle
        {
            get => _errorTitle;
            private set => SetProperty(ref _errorTitle, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            private set => SetProperty(ref _errorMessage, value);
        }

        protected override string ScreenName => "tutorials";

        public override async Task Start()
        {
            await base.Start();
            await Load();
        }

        /// <summary>
        /// Retry runs the same load as Start, which puts the screen back to Loading before the
        /// request is sent.
        /// </summary>
        public void RetryClick() => RunTask(Load());

        public void OnTutorialClick(TutorialDto tutorial)
        {
            // Only the WebView content type sends a Url; every other type, including any added
            // later, is shown from its Description text instead.
            OpenTutorialCommand.Trigger(tutorial.ContentType == TutorialContentType.WebView
                ? new WebViewModel.Parameter { Url = tutorial.Url }
                : new WebViewModel.Parameter { Content = tutorial.Description });
        }

        private async Task Load()
        {
            State = VisualState.Loading;

            var result = await _infoPagesRepository.Tutorials();
            if (result.IsFailure)
            {
                (ErrorTitle, ErrorMessage) = _errorTranslator.Translate(result.Error);
                State = VisualState.Error;
                return;
            }

            // ReplaceRange swaps the whole list, so a load after an earlier success does not add
            // duplicates.
            Tutorials.ReplaceRange(result.Value);
            State = VisualState.Content;
        }
    }
}
