/*
 * Drives the "sales and news" screen. Start loads promotions through IAdminContext and allows
 * cached data; OnRetry reloads with force. Each load first sets State to Loading. It then ends in
 * Error with translated texts, or fills Items with the news promotions and sets Empty or Content.
 * A tap goes out through OpenDeeplinkCommand or OpenPromotionDetailsCommand, and the view
 * subscribes to both.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Common;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Common.Models;
using Lanmerio.Common.Deeplinks;
using Lanmerio.Common.Promotions;

namespace Lanmerio.Common.AdminTool
{
    /// <summary>
    /// The "sales and news" list: the promotions placed in the news position, newest first; a
    /// tap opens the promotion's deeplink, or its details when it has none.
    /// </summary>
    public class SalesAndNewsViewModel : ScreenViewModel
    {
        private readonly IAdminContext _adminContext;
        private readonly DefaultErrorTranslator _errorTranslator;
        /// <summary>
        /// Starts at Loading, so a view bound before Start shows the loader rather than an empty
        /// list.
        /// </summary>
        private VisualState _state = VisualState.Loading;
        private string _errorTitle = string.Empty;
        private string _errorMessage = string.Empty;

        public SalesAndNewsViewModel(IAdminContext adminContext, DefaultErrorTranslator errorTranslator)
        {
            _adminContext = adminContext;
            _errorTranslator = errorTranslator;
        }

        public string Title => "Акции и новости";

        public string EmptyText => "Сейчас нет акций и новостей";

        public string ErrorButtonText => "Повторить";

        public ObservableRangeCollection<SalesAndNewsItemViewModel> Items { get; } = new ObservableRangeCollection<SalesAndNewsItemViewModel>();

        public UICommand<PromotionViewModel.Parameter> OpenPromotionDetailsCommand { get; } = new UICommand<PromotionViewModel.Parameter>();

        public UICommand<Deeplink> OpenDeeplinkCommand { get; } = new UICommand<Deeplink>();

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

        protected override string ScreenName => "sales_and_news";

        public override async Task Start()
        {
            await base.Start();
            await Load(false);
        }

        /// <summary>
        /// Forces a fresh fetch instead of any cached promotions; RunTask starts it without
        /// blocking the caller.
        /// </summary>
        public void OnRetry() => RunTask(Load(true));

        public void OnItemClicked(SalesAndNewsItemViewModel item)
        {
            // A null Deeplink and DeeplinkType.None both count as no deeplink. For example, an
            // item with Deeplink None and Id 5 opens the details of promotion 5.
            if (item.Deeplink.HasValue && item.Deeplink != DeeplinkType.None)
            {
                OpenDeeplinkCommand.Trigger(new Deeplink(item.Deeplink.Value, item.DeeplinkId));
                return;
            }

            OpenPromotionDetailsCommand.Trigger(new PromotionViewModel.Parameter(item.Id));
        }

        private async Task Load(bool force)
        {
            // Set on every load, so a retry replaces the error view with the loader at once.
            State = VisualState.Loading;

            var result = await _adminContext.GetPromotions(force);
            if (result.IsFailure)
            {
                (ErrorTitle, ErrorMessage) = _errorTranslator.Translate(result.Error);
                State = VisualState.Error;
                return;
            }

            // ReplaceRange swaps the whole list in one step; on failure the earlier items stay.
            Items.ReplaceRange(News(result.Value).Select(p => new SalesAndNewsItemViewModel(p, _adminContext)));
            // Decided after filtering, so promotions that exist but none in the news position
            // still show the empty state.
            State = Items.Count == 0 ? VisualState.Empty : VisualState.Content;
        }

        /// <summary>
        /// A promotion with null Positions gives null from Contains, which is not true, so it is
        /// left out. Ties on BeginsOn keep their input order, since OrderByDescending is stable.
        /// </summary>
        private static IEnumerable<Promotion> News(IEnumerable<Promotion> promotions) => promotions
            .Where(p => p.Positions?.Contains(Position.PromotionsNews) == true)
            .OrderByDescending(p => p.BeginsOn);
    }
}
