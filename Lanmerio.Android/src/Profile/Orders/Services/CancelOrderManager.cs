/*
 * Answers the order cancellation questions by opening a dialog fragment over the current activity
 * and awaiting its Execute result; when ShowDialog or Execute yields null, the question is settled
 * at once without asking the user.
 */
using System.Threading.Tasks;
using Lanmerio.Common.Common;
using Lanmerio.Common.Profile.Orders.Dto;
using Lanmerio.Common.Profile.Orders;
using Lanmerio.Common.Profile.Orders.Services;
using Lanmerio.Android.Common;

namespace Lanmerio.Android.Profile.Orders.Services
{
    /// <summary>
    /// Asks the order cancellation questions in bottom sheets over the current activity.
    /// </summary>
    internal class CancelOrderManager : ICancelOrderManager
    {
        /// <summary>
        /// Without a dialog the answer is AgreeState.None, the same fallback as the next question.
        /// </summary>
        public Task<AgreeState> ShowOrderCannotBeCanceled() =>
            CurrentActivity.ShowDialog<OrderCannotBeCanceledFragment>()?.Execute() ?? Task.FromResult(AgreeState.None);

        public Task<AgreeState> AskDoYouWantToCancelOrder() =>
            CurrentActivity.ShowDialog<AskDoYouWantToCancelOrderFragment>()?.Execute() ?? Task.FromResult(AgreeState.None);

        /// <summary>
        /// The offered reasons go to the dialog as its argument; with no dialog the result is null
        /// rather than a reason.
        /// </summary>
        public Task<AskForOrderCancellationReasonViewModel.Result?> AskForOrderCancellationReason(PossibleOrderCancellationReasonsDto reasons) =>
            CurrentActivity.ShowDialog<AskForOrderCancellationReasonFragment>(reasons)?.Execute()
            ?? Task.FromResult<AskForOrderCancellationReasonViewModel.Result?>(null);
    }
}
