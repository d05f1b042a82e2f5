/*
 * Loads a single info page by slug and exposes its content type, title, text, url and banner to
 * the view. The Parameter can be built from an InfoType, which is turned into a slug at once, or
 * directly from a slug. Json.NET can also rebuild it through the private constructor. Start awaits
 * the base start and then the first load, and RetryClick reruns the load through RunTask. Each
 * load goes to Loading, then either to Error with translated texts or, after filling every page
 * field, to Content.
 */
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Common;
using Lanmerio.Common.InfoPages.DTO;
using Newtonsoft.Json;

namespace Lanmerio.Common.InfoPages
{
    /// <summary>
    /// One info page, given by its type or its slug: text shown in the app or a page opened at its
    /// url.
    /// </summary>
    public class InfoPageViewModel : ScreenViewModel
    {
        public class Parameter
        {
            public Parameter(InfoType infoType)
            {
                InfoType = infoType;
                // The slug is fixed here, so changing InfoType afterwards does not change which
                // page loads. A type without a mapping yields an empty slug.
                Slug = InfoPagesConverter.InfoTypeToSlug(infoType);
            }

            public Parameter(string slug)
            {
                Slug = slug;
            }

            /// <summary>
            /// Lets Json.NET create the object and then set its properties; TabBarVisible stays
            /// true unless the JSON sets it.
            /// </summary>
            [JsonConstructor]
            private Parameter()
            {
            }

            public InfoType? InfoType { get; set; }

            public string Slug { get; set; }

            /// <summary>
            /// Defaults to true; the view model copies it once, in its constructor.
            /// </summary>
            public bool TabBarVisible { get; set; } = true;
        }

        private readonly Parameter _parameter;
        private readonly IInfoPagesRepository _infoPagesRepository;
        private readonly DefaultErrorTranslator _errorTranslator;
        private VisualState _state = VisualState.Loading;
        private InfoContentType _contentType;
        private string _title = string.Empty;
        private string _content = string.Empty;
        private string _url = string.Empty;
        /// <summary>
        /// The only text field without an empty-string default: it stays null until a page loads,
        /// and a page may also set it to null.
        /// </summary>
        private string _bannerUrl;
        private string _errorTitle = string.Empty;
        private string _errorMessage = string.Empty;

        public InfoPageViewModel(Parameter parameter, IInfoPagesRepository infoPagesRepository, DefaultErrorTranslator errorTranslator)
        {
            _parameter = parameter;
            _infoPagesRepository = infoPagesRepository;
            _errorTranslator = errorTranslator;
            // Copied once at construction, before any load runs.
            TabBarVisible = parameter.TabBarVisible;
        }

        public string ErrorButtonText => "Повторить";

        public VisualState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public InfoContentType ContentType
        {
            get => _contentType;
            private set => SetProperty(ref _contentType, value);
        }

        public string Title
        {
            get => _title;
            private set => SetProperty(ref _title, value);
        }

        public string Content
        {
            get => _content;
            private set => SetProperty(ref _content, value);
        }

        public string Url
        {
            get => _url;
            private set => SetProperty(ref _url, value);
        }

        public string BannerUrl
        {
            get => _bannerUrl;
            private set => SetProperty(ref _bannerUrl, value);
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

        private async Task Load()
        {
            State = VisualState.Loading;

            var result = await _infoPagesRepository.InfoPage(_parameter.Slug);
            if (result.IsFailure)
            {
                (ErrorTitle, ErrorMessage) = _errorTranslator.Translate(result.Error);
                State = VisualState.Error;
                return;
            }

            var page = result.Value;
            ContentType = page.ContentType;
            // A null title, text or url becomes an empty string, while the banner url is passed on
            // as is and may stay null.
            Title = page.Title ?? string.Empty;
            Content = page.Content ?? string.Empty;
            Url = page.Url ?? string.Empty;
            BannerUrl = page.BannerUrl;
            // Content is set last, after every field, so the view sees a complete page when the
            // state switches.
            State = VisualState.Content;
        }
    }
}
