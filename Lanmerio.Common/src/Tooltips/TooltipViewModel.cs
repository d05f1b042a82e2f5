/*
 * Runs a tooltip tour whose order is fixed by the targets passed in Parameter. _index points at
 * the current target. The title, icon, description, counter and button text are all derived from
 * that index, with the texts looked up in the Texts table. NextCommand either advances the index,
 * raises a change for every property and fires RedrawCommand, or fires CloseCommand once the last
 * target has been passed. Start closes the tour at once when it has no targets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Tooltips
{
    /// <summary>
    /// A tour of tooltips over a screen, one target at a time. Next moves on (and closes after
    /// the last step); each move asks the view to redraw the highlighted target. The caller
    /// records that the tour was shown.
    /// </summary>
    public class TooltipViewModel : ScreenViewModel
    {
        /// <summary>
        /// Every target that can appear in a tour needs an entry here, because the icon, title and
        /// description getters index this table directly and throw KeyNotFoundException on a
        /// missing key. OverlayView is also here because TitleTargetType falls back to it.
        /// </summary>
        private static readonly Dictionary<TooltipTargetType, (TooltipTitleIconType Icon, string Title, string Description)> Texts =
            new Dictionary<TooltipTargetType, (TooltipTitleIconType, string, string)>
            {
                [TooltipTargetType.Search] = (TooltipTitleIconType.Shopping, "Поиск", "Ищите товары по названию или проверяйте цены сканером"),
                [TooltipTargetType.LoyaltyCard] = (TooltipTitleIconType.Offers, "Карта лояльности", "Показывайте карту на кассе и копите баллы"),
                [TooltipTargetType.Banner] = (TooltipTitleIconType.Offers, "Акции", "Самые выгодные предложения магазина"),
                [TooltipTargetType.Banners] = (TooltipTitleIconType.Offers, "Акции", "Самые выгодные предложения магазина"),
                [TooltipTargetType.SaleAndNews] = (TooltipTitleIconType.Category, "Акции и новости", "Все акции и новости в одном месте"),
                [TooltipTargetType.Promotions] = (TooltipTitleIconType.Category, "Акции и новости", "Все акции и новости в одном месте"),
                [TooltipTargetType.SeasonOffers] = (TooltipTitleIconType.Category, "Сезонные предложения", "Подборки товаров к сезону"),
                [TooltipTargetType.Offer] = (TooltipTitleIconType.Offers, "Мои предложения", "Персональные скидки для вас"),
                [TooltipTargetType.Offers] = (TooltipTitleIconType.Offers, "Мои предложения", "Персональные скидки для вас"),
                [TooltipTargetType.Recommendations] = (TooltipTitleIconType.Delivery, "Рекомендации", "Товары, которые могут вам понравиться"),
                [TooltipTargetType.Cashback] = (TooltipTitleIconType.Shopping, "Кешбэк", "Возвращайте баллами часть покупок в выбранных категориях"),
                [TooltipTargetType.BotBanner] = (TooltipTitleIconType.Delivery, "Помощник", "Ответим на вопросы о карте и баллах"),
                [TooltipTargetType.OverlayView] = (TooltipTitleIconType.None, "Добро пожаловать", "Покажем, что где находится"),
            };

        private readonly IReadOnlyList<TooltipTargetType> _targets;
        private int _index;

        public TooltipViewModel(Parameter parameter)
        {
            // A null target array gives an empty tour. ToList copies the array, so later changes
            // to the caller's array do not shift the tour.
            _targets = parameter.Targets?.ToList() ?? new List<TooltipTargetType>();

            NextCommand
                .Subscribe(_ => Next())
                .AddTo(CloseDisposable);
        }

        public string SkipText => "Пропустить";

        /// <summary>
        /// Next never moves _index past Count - 1, so the fallback is reached only for an empty
        /// tour. With targets {Search, Cashback} and _index 1, this gives Cashback.
        /// </summary>
        public TooltipTargetType TitleTargetType => _index < _targets.Count ? _targets[_index] : TooltipTargetType.OverlayView;

        public TooltipTitleIconType TitleIconType => Texts[TitleTargetType].Icon;

        public string TitleText => Texts[TitleTargetType].Title;

        public string DescriptionText => Texts[TitleTargetType].Description;

        /// <summary>
        /// The counter is one-based: with three targets and _index 1 it reads "2 из 3".
        /// </summary>
        public string TooltipNumberText => $"{_index + 1} из {_targets.Count}";

        /// <summary>
        /// The last step shows the closing label instead of "next". With three targets, _index 0
        /// and 1 give "Далее" and _index 2 gives "Понятно".
        /// </summary>
        public string NextText => _index + 1 < _targets.Count ? "Далее" : "Понятно";

        public UICommand NextCommand { get; } = new UICommand();

        public UICommand CloseCommand { get; } = new UICommand();

        public UICommand RedrawCommand { get; } = new UICommand();

        public override async Task Start()
        {
            await base.Start();
            // With no targets there is nothing to show, so the tour closes right after the base
            // start has run.
            if (_targets.Count == 0)
            {
                CloseCommand.Trigger();
            }
        }

        private void Next()
        {
            // On the last step Next closes the tour instead of advancing. This check is what keeps
            // _index inside the list for the getters above.
            if (_index + 1 >= _targets.Count)
            {
                CloseCommand.Trigger();
                return;
            }

            _index++;
            // The empty name is the INotifyPropertyChanged convention for "all properties
            // changed", since every text depends on _index. It is raised before RedrawCommand so
            // the view reads the new values when it redraws.
            RaisePropertyChanged(string.Empty);
            RedrawCommand.Trigger();
        }

        public class Parameter
        {
            /// <summary>
            /// The order of the targets here is the order of the tour. A duplicated target is shown
            /// twice and counted twice in the counter.
            /// </summary>
            public Parameter(params TooltipTargetType[] targets)
            {
                Targets = targets;
            }

            public TooltipTargetType[] Targets { get; }
        }
    }
}
