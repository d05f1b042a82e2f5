using System.Collections.Generic;
using Lanmerio.Common.LoyaltyProgram.Enums;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.Triggers
{
    /// <summary>
    /// The texts of the loyalty registration trigger steps.
    /// </summary>
    public interface ILoyaltyTriggersManager
    {
        string PersonalDataWarningString { get; }

        string RegistrationSuccessfulString { get; }

        List<string> ShowStepOneLoyalty(LoyaltyTriggerSource source);

        List<string> ShowStepTwoLoyalty();
    }
}
