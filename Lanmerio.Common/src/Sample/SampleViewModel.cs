/*
 * Sample screen view model that shows reactive bindings and error translation. A click pushes into
 * a subject, which is debounced and mapped to a navigation parameter carrying a random number; the
 * product result that comes back updates bound text. OnResumed subscribes a one-second ticker and
 * a throttled stream of SearchText changes, both added to PauseDisposable. OnPaused overwrites the
 * ticker text with "PAUSED". The constructor picks a screen-specific message for NoDataError,
 * otherwise asks the shared translator, and reports the title to the tracker.
 */
using System;
using System.Linq.Expressions;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Ecom.ViewModels;
using Lanmerio.Common.Extensions;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;

namespace Lanmerio.Common.Sample
{
    public class SampleViewModel : ScreenViewModel
    {
        /// <summary>
        /// Fed by NavigateNextClick; a subscriber sees only the clicks made after it subscribed.
        /// </summary>
        private readonly Subject<Unit> _navigateNext = new Subject<Unit>();
        private string _textToBindFromNonUiThread = string.Empty;
        private string _searchText = string.Empty;
        private string _searchResultText = "OUTPUT AFTER THROTTLE";
        public string TextToBindFromNonUiThread
        {
            get => _textToBindFromNonUiThread;
            private set
            {
                // The ordinal check skips RaisePropertyChanged when the value is unchanged, so
                // repeated assignments do not notify bindings; the other setters work the same
                // way.
                if (string.Equals(_textToBindFromNonUiThread, value, StringComparison.Ordinal))
                {
                    return;
                }
                _textToBindFromNonUiThread = value;
                RaisePropertyChanged(nameof(TextToBindFromNonUiThread));
            }
        }

        public string SearchText
        {
            get => _searchText;
            set
            {
                if (string.Equals(_searchText, value, StringComparison.Ordinal))
                {
                    return;
                }
                _searchText = value;
                RaisePropertyChanged(nameof(SearchText));
            }
        }

        public string SearchResultText
        {
            get => _searchResultText;
            set
            {
                if (string.Equals(_searchResultText, value, StringComparison.Ordinal))
                {
                    return;
                }
                _searchResultText = value;
                RaisePropertyChanged(nameof(SearchResultText));
            }
        }

        /// <summary>
        /// Each read builds a new pipeline; Next(0, 100) excludes its upper bound, so the parameter
        /// is 0 to 99.
        /// </summary>
        public IObservable<ProductCardViewModel.Parameter> NavigateNextForResultCommand => _navigateNext
            .Debounce(300)
            .Select(_ => new ProductCardViewModel.Parameter(new Random().Next(0, 100)));

        public void NavigateNextClick()
        {
            _navigateNext.OnNext(Unit.Default);
        }

        public void OnProductResult(ProductResult result)
        {
            TextToBindFromNonUiThread = result.ProductText.ToString();
        }

        public SampleViewModel(
            DefaultErrorTranslator errorTranslator,
            ErrorTracker errorTracker)
        {
            DomainError error = new UnknownError(); // example
            if (error != null)
            {
                // Deconstructs the title and text pair from either branch; only the title is
                // passed on.
                var (title, text) = error is NoDataError ? ("Специальное сообщение только для этого экрана для этого кейса", "Описание") : errorTranslator.Translate(error); // NoDataError is example for screen-specific error translator functionality
                errorTracker.OnError(this, title);
            }
        }

        public override Task OnResumed()
        {
            Observable
                .Interval(TimeSpan.FromSeconds(1))
                .Subscribe(t =>
                {
                    // t counts ticks from zero, so the first tick, one second after resume, shows
                    // "... 0".
                    TextToBindFromNonUiThread = $"NON-UI THREAD TEXT FROM VIEWMODEL {t}";
                })
                .AddTo(PauseDisposable);
            
            // Throttle emits only after one second without changes, so typing "a" then "ab" within
            // that second calls ProcessText once, with "ab".
            this.OnPropertyChanges(x => x.SearchText)
                .Throttle(TimeSpan.FromMilliseconds(1000))
                .Subscribe(ProcessText)
                .AddTo(PauseDisposable);
            
            return base.OnResumed();
        }

        public override Task OnPaused()
        {
            TextToBindFromNonUiThread = "PAUSED";
            return base.OnPaused();
        }

        private void ProcessText(string newText)
        {
            SearchResultText = "Result: " + newText;
        }
        
        /// <summary>
        /// ProductText can only be set in the constructor.
        /// </summary>
        public class ProductResult
        {
            public ProductResult(string productText)
            {
                ProductText = productText;
            }
            
            public string ProductText { get; private set; }
        }
    }
}
