using System;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Common.Models;
using Lanmerio.Common.Ecom.Products.ViewModels;

namespace Lanmerio.Common.Promotions
{
    /// <summary>
    /// A promotion page: a native one shows its HTML description, a web one loads its URL.
    /// Product links open the product card; links to other sites open in the system browser.
    /// </summary>
    public class PromotionViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;
        private readonly IAdminContext _adminContext;
        private readonly Subject<string> _openSystemBrowser = new Subject<string>();
        private VisualState _state = VisualState.Loading;
        private Promotion _promotion;

        public PromotionViewModel(Parameter parameter, IAdminContext adminContext)
        {
            _parameter = parameter;
            _adminContext = adminContext;
        }

        public VisualState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        /// <summary>
        /// Null until the promotion is loaded.
        /// </summary>
        public PromotionKind? PromotionKind => _promotion?.PromotionKind;

        public string Title => _promotion?.Name ?? string.Empty;

        public string DescriptionHtml => _promotion?.Description ?? string.Empty;

        public string Url => _promotion?.Url;

        public bool IsDigitalCatalog => _promotion?.Positions?.Contains(Position.DigitalCatalog) == true;

        /// <summary>
        /// Opened in the system browser as soon as the screen is created; blank opens nothing.
        /// </summary>
        public string OnStartRedirectUrl => _parameter.RedirectUrl;

        public IObservable<string> OpenSystemBrowserCommand => _openSystemBrowser;

        public UICommand<ProductDetailsViewModel.Parameter> OpenProductDetailsCommand { get; } = new UICommand<ProductDetailsViewModel.Parameter>();

        public override async Task Start()
        {
            await base.Start();
            var result = await _adminContext.Promotion(_parameter.PromotionId);
            if (result.IsFailure)
            {
                State = VisualState.Error;
                return;
            }

            _promotion = result.Value;
            _adminContext.SaveViewedMyOfferId(_promotion.Id);
            RaisePropertyChanged(string.Empty);
        }

        public void OnPageLoad() => State = VisualState.Success;

        /// <summary>
        /// True when the link is handled here and the page must not follow it: a link whose path
        /// has a "product" segment opens that product's card, a link to another host the browser.
        /// </summary>
        public bool HandleLink(string url)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
            {
                return false;
            }

            var segments = uri.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            var productIndex = Array.IndexOf(segments, "product");
            if (productIndex >= 0 && productIndex + 1 < segments.Length)
            {
                OpenProductDetailsCommand.Trigger(new ProductDetailsViewModel.Parameter(segments[productIndex + 1]));
                return true;
            }

            if (Uri.TryCreate(Url, UriKind.Absolute, out var own) && string.Equals(own.Host, uri.Host, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            _openSystemBrowser.OnNext(url);
            return true;
        }

        public class Parameter
        {
            public Parameter(int promotionId, string redirectUrl = null)
            {
                PromotionId = promotionId;
                RedirectUrl = redirectUrl;
            }

            public int PromotionId { get; }

            public string RedirectUrl { get; }
        }
    }
}
