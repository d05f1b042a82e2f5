using System.Collections.Generic;
using Lanmerio.Common.LoyaltyProgram.Dtos.Triggers;
using Lanmerio.Common.LoyaltyProgram.Enums;
using Lanmerio.Common.LoyaltyProgram.Mappers;
using Lanmerio.Common.LoyaltyProgram.Models;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.Triggers
{
    /// <summary>
    /// Serves the trigger step texts from the loyalty trigger settings. No endpoint in the app
    /// delivers those settings, so they stay the empty ones the mapper builds from no dto: every
    /// list is empty and every text is empty.
    /// </summary>
    public class LoyaltyTriggersManager : ILoyaltyTriggersManager
    {
        private readonly Loyalty _loyalty = ((LoyaltyDto)null).Map();

        public string PersonalDataWarningString => _loyalty.StepTwo.PersonalDataWarningText ?? string.Empty;

        public string RegistrationSuccessfulString => _loyalty.StepTwo.RegistrationSuccessfulText ?? string.Empty;

        /// <summary>
        /// The step one texts of the source the trigger was opened from; never null.
        /// </summary>
        public List<string> ShowStepOneLoyalty(LoyaltyTriggerSource source)
        {
            var texts = source == LoyaltyTriggerSource.LanmerioPay
                ? _loyalty.StepOne.LanmerioPayPopupTexts
                : _loyalty.StepOne.LoyaltyPopupTexts;
            return texts ?? new List<string>();
        }

        public List<string> ShowStepTwoLoyalty()
        {
            return _loyalty.StepTwo.OnStartTriggerText ?? new List<string>();
        }
    }
}
