/*
 * Loads the FAQ entries for one FAQ type through the repository and exposes them to the screen
 * with a three-way visual state. Start awaits the base start and then the first load, and
 * RetryClick runs the same load again through RunTask. Every load first switches to Loading. It
 * then either fills ErrorTitle and ErrorMessage from the translated error and switches to Error,
 * or replaces the whole entry list and switches to Normal.
 */
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.InfoPages.Models;

namespace Lanmerio.Common.InfoPages
{
    /// <summary>
    /// Questions and answers; the list loads on start and again on retry.
    /// </summary>
    public class FAQViewModel : ScreenViewModel
    {
        /// <summary>
        /// This class's own state enum: a successful load ends in Normal and a failed one ends in
        /// Error.
        /// </summary>
        public enum VisualState
        {
            Loading,
            Normal,
            Error
        }

        public class Parameter
        {
            public Parameter(FAQType faqType)
            {
                FaqType = faqType;
            }

            public FAQType FaqType { get; set; }
        }

        private readonly Parameter _parameter;
        private readonly IInfoPagesRepository _infoPagesRepository;
        private readonly DefaultErrorTranslator _errorTranslator;
        /// <summary>
        /// Starts as Loading, so the screen shows progress before Start runs the first load.
        /// </summary>
        private VisualState _state = VisualState.Loading;
        private string _errorTitle = string.Empty;
        private string _errorMessage = string.Empty;

        public FAQViewModel(Parameter parameter, IInfoPagesRepository infoPagesRepository, DefaultErrorTranslator errorTranslator)
        {
            _parameter = parameter;
            _infoPagesRepository = infoPagesRepository;
            _errorTranslator = errorTranslator;
        }

        public string ScreenTitle => "Вопросы и ответы";

        public string ErrorButtonText => "Повторить";

        public ObservableRangeCollection<FAQEntry> FAQEntries { get; } = new ObservableRangeCollection<FAQEntry>();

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
            // The load task is handed to RunTask rather than awaited, so this handler returns
            // before the load ends.
            RunTask(Load());
        }

        private async Task Load()
        {
            State = VisualState.Loading;

            var result = await _infoPagesRepository.FAQ(_parameter.FaqType);
            if (result.IsFailure)
            {
                (ErrorTitle, ErrorMessage) = _errorTranslator.Translate(result.Error);
                // Error is set only after the title and message, so anything reacting to the state
                // change already sees the new texts.
                State = VisualState.Error;
                return;
            }

            // Each repository entry is copied into a new FAQEntry of question and answer.
            // ReplaceRange swaps the whole content, so a retry never appends to entries from an
            // earlier load.
            FAQEntries.ReplaceRange(result.Value.Select(entry => new FAQEntry(entry.Question, entry.Answer)));
            State = VisualState.Normal;
        }
    }
}
