/*
 * Drives a product card screen. The constructor fixes what to load, either a product or a product
 * code taken from the parameter, and builds one content loader from the parameter's breadcrumbs
 * and case. Start loads content once and subscribes to ActiveStore changes on the ecom context so
 * the same load runs again; the subscription lives until CloseDisposable is disposed. Each load
 * sets State to InProgress, asks the loader, fills ErrorTitle and ErrorMessage on failure and then
 * sets State to Default or Error. Content is replaced after every load and becomes null when the
 * load fails. Retry starts the same load without awaiting it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Profile;
using AsyncAwaitBestPractices;
using ImTools;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails
{
    public class ProductDetailsViewModel_D : ScreenViewModel
    {
        #region State

        private readonly IEcomContext _ecomContext;

        private string _errorTitle = string.Empty;

        public string ErrorTitle
        {
            get => _errorTitle;
            private set
            {
                if (string.Equals(_errorTitle, value))
                    return;
                _errorTitle = value;
                RaisePropertyChanged(nameof(ErrorTitle));
            }
        }

        private string _errorMessage = string.Empty;

        public string ErrorMessage
        {
            get => _errorMessage;
            private set
            {
                if (string.Equals(_errorMessage, value))
                    return;
                _errorMessage = value;
                RaisePropertyChanged(nameof(ErrorMessage));
            }
        }

        /// <summary>
        /// Fixed text for the error view's button; it does not depend on the translated error.
        /// </summary>
        public string ErrorButtonTitle => "Повторить";

        private ProductDetailsContent _content;

        public ProductDetailsContent Content
        {
            get => _content;
            private set
            {
                if (Equals(_content, value))
                    return;
                _content = value;
                RaisePropertyChanged(nameof(Content));
            }
        }

        private VisualState _state;

        public VisualState State
        {
            get => _state;
            private set
            {
                if (_state == value)
                    return;
                _state = value;
                RaisePropertyChanged(nameof(State));
            }
        }

        #endregion State

        private readonly ContentLoader _loader;
        private readonly DefaultErrorTranslator _errorTranslator;
        /// <summary>
        /// Holds whichever of Product or product code the parameter supplied. The constructor only
        /// ever stores the Product or string case, never Unit.
        /// </summary>
        private readonly Union<Unit, Product, string>.union _productOrProductCode;

        public ProductDetailsViewModel_D(Parameter parameter,
            Func<List<string>, ForCase, ContentLoader> loaderFactory,
            DefaultErrorTranslator errorTranslator, 
            IEcomContext ecomContext)
        {
            // Exactly one of Product and ProductCode must be non-null. Both null or both set
            // throws. For example, Parameter("123") matches (null, "123") and stores the code. An
            // empty string still counts as non-null, so it takes the code branch.
            switch (parameter.Product, parameter.ProductCode)
            {
                case (null, null):
                    throw new ArgumentOutOfRangeException();
                case (var product, null):
                    _productOrProductCode = Union<Unit, Product, string>.Of(product);
                    break;
                case (null, var productCode):
                    _productOrProductCode = Union<Unit, Product, string>.Of(productCode);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            // The loader is created once per view model and reused by every load. With
            // Parameter(string), ForCase stays Default and Breadcrumbs stays null unless set
            // afterwards.
            _loader = loaderFactory(parameter.Breadcrumbs, parameter.ForCase);
            _errorTranslator = errorTranslator;
            _ecomContext = ecomContext;
        }

        public override async Task Start()
        {
            await base.Start().ConfigureAwait(false);

            if (null == _productOrProductCode)
            {
                throw new InvalidOperationException($"{nameof(_productOrProductCode)} is null");
            }
            // Reloads when the active store changes so the card reflects the newly chosen store.
            // The subscription is added to CloseDisposable so it ends with the screen.
            _ecomContext.OnPropertyChanges(x => x.ActiveStore)
                .PerformSamplingTask(async _ => { await LoadContent().ConfigureAwait(false); })
                .Subscribe()
                .AddTo(CloseDisposable);
            // Initial load; Start completes only after it finishes.
            await LoadContent().ConfigureAwait(false);
        }

        public void Retry()
        {
            // Not awaited, so the caller returns at once while State moves through InProgress.
            LoadContent().SafeFireAndForget();
        }

        private async Task LoadContent()
        {
            ProductDetailsContent content = await LoadContentWithProgress().ConfigureAwait(false);
            // On failure content is null, so the previous card is cleared rather than kept.
            Content = content;
        }

        private async Task<ProductDetailsContent> LoadContentWithProgress()
        {
            // Set before the await so the view shows progress for the whole request, including
            // each Retry.
            State = VisualState.InProgress;
            var result = await _loader
                .LoadContent(_productOrProductCode)
                .ConfigureAwait(false);

            // Error texts are set before State switches to Error, so a view reacting to Error
            // reads the new title and message.
            if (result.IsFailure)
            {
                (ErrorTitle, ErrorMessage) = _errorTranslator.Translate(result.Error);
            }

            State = result.IsSuccess ? VisualState.Default : VisualState.Error;
            // The Value of a failed result is not read; null is returned instead.
            return result.IsSuccess ? result.Value : null;
        }

        public class ProductDetailsContent
        {
            public ToolbarViewModel ToolbarViewModel { get; }
            public MainViewModel MainViewModel { get; }
            public ToCartViewModel ToCartViewModel { get; }
            public FavoritesButtonViewModel FavoritesButtonViewModel { get; }

            public ProductDetailsContent(
                ToolbarViewModel toolbarVm,
                MainViewModel mainVm,
                ToCartViewModel toCartVm,
                FavoritesButtonViewModel favoritesButtonVm)
            {
                ToolbarViewModel = toolbarVm;
                MainViewModel = mainVm;
                ToCartViewModel = toCartVm;
                FavoritesButtonViewModel = favoritesButtonVm;
            }
        }

        public class Parameter
        {
            public Product Product { get; set; }
            public string ProductCode { get; set; }
            public List<string> Breadcrumbs { get; set; }
            /// <summary>
            /// Only the product constructor sets this; every other construction leaves it at
            /// Default.
            /// </summary>
            public ForCase ForCase { get; }

            [JsonConstructor]
            public Parameter()
            {
            }

            public Parameter(Product product, ForCase forCase = ForCase.Default)
            {
                Product = product;
                ForCase = forCase;
            }

            public Parameter(string productCode)
            {
                ProductCode = productCode;
            }
        }

        /// <summary>
        /// Passed with the breadcrumbs to the loader factory to choose how content is loaded.
        /// </summary>
        public enum ForCase
        {
            Default,
            PriceChecker
        }

        /// <summary>
        /// Default means content is shown, InProgress means a load is running, and Error means the
        /// error texts apply.
        /// </summary>
        public enum VisualState
        {
            Default,
            InProgress,
            Error
        }
    }
}
