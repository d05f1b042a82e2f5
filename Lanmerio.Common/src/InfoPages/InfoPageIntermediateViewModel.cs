/*
 * Shows a chosen subset of info pages in the order of the slugs passed in, and turns a tap on one
 * into a request to open that page. Start awaits the base start and then the first load, and
 * RetryClick reruns the load through RunTask. A load fetches all pages visible to the current user
 * and keeps those whose slug is in the parameter list. It ends in Error when the fetch fails or
 * nothing matches; otherwise it replaces Pages and ends in Content.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.InfoPages.DTO;

namespace Lanmerio.Common.InfoPages
{
    /// <summary>
    /// The list of the info pages of one profile section; a tap opens the page.
    /// </summary>
    public class InfoPageIntermediateViewModel : ScreenViewModel
    {
        public class Parameter
        {
            public Parameter(List<string> slugs, string title)
            {
                Slugs = slugs;
                Title = title;
            }

            public List<string> Slugs { get; set; }

            public string Title { get; set; }
        }

        private readonly Parameter _parameter;
        private readonly IInfoPagesRepository _infoPagesRepository;
        private readonly DefaultErrorTranslator _errorTranslator;
        private VisualState _state = VisualState.Loading;
        private string _errorTitle = string.Empty;
        private string _errorMessage = string.Empty;

        public InfoPageIntermediateViewModel(Parameter parameter, IInfoPagesRepository infoPagesRepository, DefaultErrorTranslator errorTranslator)
        {
            _parameter = parameter;
            _infoPagesRepository = infoPagesRepository;
            _errorTranslator = errorTranslator;
        }

        /// <summary>
        /// A null title in the parameter shows as an empty string.
        /// </summary>
        public string Title => _parameter.Title ?? string.Empty;

        public string ErrorButtonText => "Повторить";

        public ObservableRangeCollection<InfoResponseDto> Pages { get; } = new ObservableRangeCollection<InfoResponseDto>();

        /// <summary>
        /// Carries the parameter of the page to open; OnPageClick is the only place in this class
        /// that triggers it.
        /// </summary>
        public UICommand<InfoPageViewModel.Parameter> OpenInfoPageCommand { get; } = new UICommand<InfoPageViewModel.Parameter>();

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

        public override async Task Start()
        {
            await base.Start();
            await Load();
        }

        public void RetryClick()
        {
            RunTask(Load());
        }

        public void OnPageClick(InfoResponseDto page)
        {
            // Only the slug is passed on, so the opened screen loads the page again instead of
            // reusing this DTO.
            OpenInfoPageCommand.Trigger(new InfoPageViewModel.Parameter(page.Slug));
        }

        /// <summary>
        /// Keeps the order of the slugs given; slugs the server no longer has are skipped.
        /// </summary>
        private async Task Load()
        {
            State = VisualState.Loading;

            var result = await _infoPagesRepository.InfoPages();
            if (result.IsFailure)
            {
                (ErrorTitle, ErrorMessage) = _errorTranslator.Translate(result.Error);
                State = VisualState.Error;
                return;
            }

            // A null slug list counts as empty. Each slug maps to the first page with that slug,
            // so a slug listed twice shows its page twice. For example, slugs [a, x, b] with
            // server pages b and a give [a, b].
            var pages = (_parameter.Slugs ?? new List<string>())
                .Select(slug => result.Value.FirstOrDefault(page => page.Slug == slug))
                .Where(page => page != null)
                .ToList();
            // An empty match, whether from no slugs or from none the server returned, is shown as
            // a NoDataError rather than as an empty list.
            if (!pages.Any())
            {
                (ErrorTitle, ErrorMessage) = _errorTranslator.Translate(new NoDataError());
                State = VisualState.Error;
                return;
            }

            Pages.ReplaceRange(pages);
            State = VisualState.Content;
        }
    }
}
