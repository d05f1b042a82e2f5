/*
 * Backs a popup that shows one ExtraPromotion's picture. OpenPromo hands the promotion's Url to
 * UrlNavigationHandler and then calls Close. Closing only pushes a Unit to the subscribers of
 * OnClosePromoScreenCommand, and those subscribers do the dismissing.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Lanmerio.Common.AdminTool;
using Lanmerio.Common.Base;
using Lanmerio.Common.Navigation;

namespace Lanmerio.Common.Promotions.ExtraPromotions
{
    /// <summary>
    /// Popup with one promotion picture: tapping it opens the promotion's link, and either action
    /// closes the popup.
    /// </summary>
    public class ExtraPromotionViewModel : ScreenViewModel
    {
        private readonly Parameter _parameter;
        private readonly UrlNavigationHandler _urlNavigationHandler;
        private readonly Subject<Unit> _onClosePromoScreen = new Subject<Unit>();

        public ExtraPromotionViewModel(Parameter parameter, UrlNavigationHandler urlNavigationHandler)
        {
            _parameter = parameter;
            _urlNavigationHandler = urlNavigationHandler;
        }

        public string ImageUrl => _parameter.ExtraPromotion.Picture;

        /// <summary>
        /// AsObservable hides the subject, so subscribers can listen but cannot push values of
        /// their own.
        /// </summary>
        public IObservable<Unit> OnClosePromoScreenCommand => _onClosePromoScreen.AsObservable();

        /// <summary>
        /// A promotion without a link only closes.
        /// </summary>
        public void OpenPromo()
        {
            // Navigation is started before Close, so the link is handed over while the popup is
            // still open.
            _urlNavigationHandler.HandleUrl(_parameter.ExtraPromotion.Url);
            Close();
        }

        public void Close()
        {
            _onClosePromoScreen.OnNext(Unit.Default);
        }

        /// <summary>
        /// Carries the promotion the popup shows. ImageUrl and OpenPromo read it each time they are
        /// used.
        /// </summary>
        public class Parameter
        {
            public Parameter(ExtraPromotion extraPromotion)
            {
                ExtraPromotion = extraPromotion;
            }

            public ExtraPromotion ExtraPromotion { get; }
        }
    }
}
