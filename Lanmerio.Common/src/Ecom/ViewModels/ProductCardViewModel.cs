/*
 * Screen view model that shows the product id it was opened with and hands a result back when the
 * user leaves. The constructor builds the display text from Parameter. NavigateBackClick pushes
 * into a subject, and NavigateBackWithResultCommand maps those pushes into a ProductResult
 * carrying ProductText.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Sample;

namespace Lanmerio.Common.Ecom.ViewModels
{
    public class ProductCardViewModel : ScreenViewModel
    {
        private readonly Subject<Unit> _navigateBack = new Subject<Unit>();
        private readonly Parameter _parameter;
        private          string    _productText;

        public ProductCardViewModel(Parameter parameter)
        {
            _parameter = parameter;
            ProductText = string.Format("RECEIVED ID: {0}", _parameter.ProductId);
        }

        /// <summary>
        /// Every get builds a new pipeline over the same subject, so a subscriber should subscribe
        /// once. Clicks pass through Debounce(300), and ProductText is read when each result is
        /// produced, not when the pipeline is built.
        /// </summary>
        public IObservable<SampleViewModel.ProductResult> NavigateBackWithResultCommand => _navigateBack
                                                                                          .Debounce(300)
                                                                                          .Select(_ =>
                                                                                                      new SampleViewModel.ProductResult(ProductText));

        public void NavigateBackClick() => _navigateBack.OnNext(Unit.Default);

        public string ProductText
        {
            get => _productText;
            private set
            {
                // The ordinal comparison means that setting the same text raises no change
                // notifications.
                if (string.Equals(_productText, value, StringComparison.Ordinal)) return;
                _productText = value;
                // The command's result depends on ProductText, so bindings are told to re-read it
                // too.
                RaisePropertyChanged(nameof(NavigateBackWithResultCommand));
                RaisePropertyChanged(nameof(ProductText));
            }
        }

        public class Parameter
        {
            public Parameter(int productId)
            {
                ProductId = productId;
            }

            public int ProductId { get; private set; }
        }
    }
}
