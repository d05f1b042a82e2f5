/*
 * Specializes the shared transfer view model for regular loyalty points: it passes its services to
 * the base unchanged and fixes the point type the base works with.
 */
using System.Reactive;
using System.Reactive.Linq;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Managers;
using Lanmerio.Common.LoyaltyProgram.Models;
using Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Abstract;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Points.Abstract
{
    public abstract class LoyaltyBaseTransferPointsViewModel : LoyaltyBaseTransferViewModel
    {
        public LoyaltyBaseTransferPointsViewModel(ILoyaltyManager loyaltyManager, IInfoMessageService infoMessageService) : 
            base(loyaltyManager, infoMessageService)
        {
        }


        /// <summary>
        /// Fixed to Points for every subclass, which none of them can override back to another
        /// type.
        /// </summary>
        protected override LoyaltyPointType PointsType => LoyaltyPointType.Points;
        /// <summary>
        /// Russian notice: only regular points can be transferred, express points cannot, and
        /// transferred points are not refunded.
        /// </summary>
        public string TransferRulesText { get; } =
            "К переводу доступны только баллы, экспресс-баллы перевести невозможно. Переведенные баллы возврату не подлежат.";
    }
}
