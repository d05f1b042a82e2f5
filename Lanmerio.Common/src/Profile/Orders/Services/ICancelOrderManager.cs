using System.Threading.Tasks;
using Lanmerio.Common.Common;
using Lanmerio.Common.Profile.Orders.Dto;

namespace Lanmerio.Common.Profile.Orders.Services
{
    /// <summary>
    /// The platform's dialogs of the order cancellation flow.
    /// </summary>
    public interface ICancelOrderManager
    {
        /// <summary>
        /// Yes means the user wants to call support.
        /// </summary>
        Task<AgreeState> ShowOrderCannotBeCanceled();

        Task<AgreeState> AskDoYouWantToCancelOrder();

        /// <summary>
        /// Null when the user dismissed the picker.
        /// </summary>
        Task<AskForOrderCancellationReasonViewModel.Result?> AskForOrderCancellationReason(PossibleOrderCancellationReasonsDto reasons);
    }
}
