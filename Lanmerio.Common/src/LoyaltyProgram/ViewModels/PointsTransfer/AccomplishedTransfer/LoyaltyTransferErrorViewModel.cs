/*
 * Transfer error screen that reuses the base close behaviour. It shows a title and description
 * from the Parameter it is built with, and it changes the button text.
 */
using Lanmerio.Common.LoyaltyProgram.Managers;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.AccomplishedTransfer
{
    public class LoyaltyTransferErrorViewModel : BaseLoyaltyPointsSentToCharityViewModel
    {
        private readonly Parameter _parameter;

        public LoyaltyTransferErrorViewModel(Parameter parameter, ILoyaltyManager loyaltyManager) :
            base(loyaltyManager)
        {
            _parameter = parameter;
        }

        /// <summary>
        /// Reading Title or Description throws NullReferenceException if the parameter is null.
        /// </summary>
        public string Title => _parameter.ErrorTitle;

        public string Description => _parameter.ErrorDescription;

        public override string ContinueButtonText => "Продолжить";

        public class Parameter
        {
            /// <summary>
            /// Protected setters leave the values fixed after construction unless a subclass
            /// changes them.
            /// </summary>
            public string ErrorTitle { get; protected set; }
            public string ErrorDescription { get; protected set; }

            public Parameter(string errorTitle, string errorDescription)
            {
                this.ErrorTitle = errorTitle;
                this.ErrorDescription = errorDescription;
            }
        }
    }
}
