/*
 * Backs a screen that shows either a remote page or a piece of HTML content, chosen from its
 * Parameter when the screen starts. For each navigation it decides whether the view model handles
 * the link or the embedded web view loads it. The view model only raises commands, and the view
 * subscribes to them to load the URL or content, close, open product details or open the system
 * browser. Start must run before the view can show anything. HandleLink's return value tells the
 * view whether to cancel or allow the navigation.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Ecom.Products.ViewModels;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.UniversalLinks;

namespace Lanmerio.Common.Common
{
    public class WebViewModel : ScreenViewModel
    {
        /// <summary>
        /// Url takes precedence over Content when both are set. With neither set, the screen closes
        /// itself on start.
        /// </summary>
        public class Parameter
        {
            public string Content { get; set; }
            public string Url { get; set; }
        }

        private readonly Parameter _parameter;
        private readonly IUniversalLinksService _universalLinksService;
        private UICommand _closeCommand = new UICommand();
        private UICommand<string> _loadUrlCommand = new UICommand<string>();
        private UICommand<string> _loadContentCommand = new UICommand<string>();
        private UICommand<ProductDetailsViewModel.Parameter> _openProductDetailsCommand = new UICommand<ProductDetailsViewModel.Parameter>();
        private UICommand<string> _openSystemBrowserCommand = new UICommand<string>();
        private string _title = "";
        private string _url;
        private string _content;

        public WebViewModel(Parameter parameter, IUniversalLinksService universalLinksService)
        {
            _parameter = parameter;
            _universalLinksService = universalLinksService;
        }

        /// <summary>
        /// Url is set before LoadUrlCommand fires, and Content before LoadContentCommand. Anything
        /// reading these properties while handling the command therefore sees the new value.
        /// </summary>
        public override async Task Start()
        {
            await base.Start();
            if (!string.IsNullOrEmpty(_parameter.Url))
            {
                Url = _parameter.Url;
                LoadUrlCommand.Trigger(_parameter.Url);
            }
            else if (!string.IsNullOrEmpty(_parameter.Content))
            {
                Content = _parameter.Content;
                LoadContentCommand.Trigger(_parameter.Content);
            }
            else
            {
                // There is nothing to show, so the screen asks to be closed.
                CloseCommand.Trigger();  
            }
        }
        
        /// <summary>
        /// These command setters raise PropertyChanged only when Equals reports a different object.
        /// This lets the view rebind when a command is replaced.
        /// </summary>
        public UICommand CloseCommand
        {
            get => _closeCommand;
            set
            {
                if (Equals(_closeCommand, value))
                {
                    return;
                }
                
                _closeCommand = value;
                RaisePropertyChanged(nameof(CloseCommand));
            }
        }
        
        public UICommand<string> LoadUrlCommand
        {
            get => _loadUrlCommand;
            set
            {
                if (Equals(_loadUrlCommand, value))
                {
                    return;
                }
                
                _loadUrlCommand = value;
                RaisePropertyChanged(nameof(LoadUrlCommand));
            }
        }
        
        public UICommand<string> LoadContentCommand
        {
            get => _loadContentCommand;
            set
            {
                if (Equals(_loadContentCommand, value))
                {
                    return;
                }
                
                _loadContentCommand = value;
                RaisePropertyChanged(nameof(LoadContentCommand));
            }
        }
        
        public UICommand<ProductDetailsViewModel.Parameter> OpenProductDetailsCommand
        {
            get => _openProductDetailsCommand;
            set
            {
                if (Equals(_openProductDetailsCommand, value))
                {
                    return;
                }
                
                _openProductDetailsCommand = value;
                RaisePropertyChanged(nameof(OpenProductDetailsCommand));
            }
        }
        
        public UICommand<string> OpenSystemBrowserCommand
        {
            get => _openSystemBrowserCommand;
            set
            {
                if (Equals(_openSystemBrowserCommand, value))
                {
                    return;
                }
                
                _openSystemBrowserCommand = value;
                RaisePropertyChanged(nameof(OpenSystemBrowserCommand));
            }
        }
        
        public string Title
        {
            get => _title;
            private set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal))
                {
                    return;
                }
                
                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }
        
        public string Url
        {
            get => _url;
            private set
            {
                if (string.Equals(_url, value, StringComparison.Ordinal))
                {
                    return;
                }
                
                _url = value;
                RaisePropertyChanged(nameof(Url));
            }
        }
        
        public string Content
        {
            get => _content;
            private set
            {
                if (string.Equals(_content, value, StringComparison.Ordinal))
                {
                    return;
                }
                
                _content = value;
                RaisePropertyChanged(nameof(Content));
            }
        }

        /// <summary>
        /// Either flag is true only when exactly one of Content and Url is non-empty. When both are
        /// set, both flags are false and HandleLink falls through to the system browser.
        /// </summary>
        private bool IsNative => !string.IsNullOrEmpty(_parameter.Content) && string.IsNullOrEmpty(_parameter.Url);
        private bool IsWebView => !string.IsNullOrEmpty(_parameter.Url) && string.IsNullOrEmpty(_parameter.Content);

        /// <summary>
        /// Returns true when the link was handled here and the web view should not navigate.
        /// Returns false when the web view should load the link itself. The checks run in order and
        /// the first match wins.
        /// </summary>
        public bool HandleLink(string url)
        {
            // A blank page is always let through, before any other rule is checked.
            if (url == "about:blank")
            {
                return false;
            }
            
            if (_universalLinksService.ShouldHandleLink(url))
            {
                _universalLinksService.HandleLink(url);
                return true;
            }

            // EndsWith is case-sensitive here, so only a lowercase .pdf suffix is opened
            // externally.
            if (url.EndsWith(".pdf"))
            {
                OpenSystemBrowserCommand.Trigger(url);
                return true;
            }

            // Pages on these two hosts are loaded in place. They are matched with
            // OrdinalIgnoreCase anywhere in the URL.
            if (url.ContainsIgnoreCase("lanmerio.digift.ru", StringComparison.OrdinalIgnoreCase)
                || url.ContainsIgnoreCase("flippingbook.com", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (url.ContainsIgnoreCase("lanmerio.ru/product", StringComparison.OrdinalIgnoreCase))
            {
                // The product id is the last '/' segment, so a URL ending in product/12345 opens
                // product 12345. A trailing slash yields an empty segment, and the link then falls
                // through to the rules below.
                var productId = url.Split('/').LastOrDefault();
                if (!string.IsNullOrEmpty(productId))
                {
                    OpenProductDetailsCommand.Trigger(new ProductDetailsViewModel.Parameter(productId, null));
                    return true;
                }
            }

            // In content mode every remaining link goes to the system browser, so the rendered
            // content itself is never replaced by the link target.
            if (IsNative)
            {
                OpenSystemBrowserCommand.Trigger(url);
                return true;
            }
            
            // In URL mode the web view follows the link itself.
            if (IsWebView)
            {
                return false;
            }
            
            OpenSystemBrowserCommand.Trigger(url);
            return true;
        }
    }
}
