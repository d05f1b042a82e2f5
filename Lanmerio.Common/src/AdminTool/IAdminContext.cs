/*
 * Declares the shared admin-tool state: the loaded app config, promotions and extra promotions. It
 * also holds flags for shown tooltips, onboardings and game popups, and for viewed offers.
 * Implementations raise PropertyChanged, so bound screens can follow changes to its properties.
 * Loading methods return a Result that carries a DomainError on failure instead of throwing.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using Lanmerio.Common.AdminTool.Models;
using Lanmerio.Common.Base.Errors.Domain;
using CSharpFunctionalExtensions;

namespace Lanmerio.Common.AdminTool
{
    public interface IAdminContext : INotifyPropertyChanged
    {
        /// <summary>
        /// Null while no config has been loaded.
        /// </summary>
        AppConfig AppConfig { get; }

        bool AppConfigIsNotNull { get; }

        /// <summary>
        /// The newer app version last offered to the user; kept until sign-out.
        /// </summary>
        string LastNewAppVersion { get; set; }

        bool ShowedTooltipThisSession { get; }
        bool ShowedGameAnimationPopup { get; }
        bool GamePopupDontShowFlag { get; set; }

        Task<Result<AppConfig, DomainError>> SyncAppConfig();

        bool IsMyOfferViewed(int id);

        void SaveViewedMyOfferId(int id);

        int CountOfNewMyOffers { get; }

        ReadOnlyObservableCollection<Promotion> Promotions { get; }

        /// <summary>
        /// SalesAndNewsViewModel passes false on its first load and true when the user retries.
        /// </summary>
        Task<Result<List<Promotion>, DomainError>> GetPromotions(bool forceUpdate = false);

        Task<Result<Promotion, DomainError>> Promotion(int id);

        bool ShowedStartOnboardingsThisSession { get; }

        void OnStartOnboardingsShown();

        bool ShouldShowTooltipPopup(int limit);

        void OnTooltipPopupShown();

        bool IsGameActive();

        GameAnimation GetNextGameAnimation();

        List<ExtraPromotion> ExtraPromotions();

        Task UpdateExtraPromotions();

        bool IsShowedExtraPromotion(int id);

        void AddShowedExtraPromotion(int id);

        void OnGamePopupShown();
        void OnGameAnimationPopupShown();

        /// <summary>
        /// Returns a Task, so callers can await its completion.
        /// </summary>
        Task CleanDeinitialize();
    }
}
