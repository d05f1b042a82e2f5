/*
 * Settings for two steps of popup texts, each with its own enable flag; step one also carries how
 * many times to show and text lists for loyalty and pay popups, while step two holds balance,
 * start and single-message texts.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.LoyaltyProgram.Models
{
    public class StepOne
    {
        public bool IsEnabled { get; set; }

        public int TimesToShowCount { get; set; }

        public List<string> LoyaltyPopupTexts { get; set; }

        public List<string> LanmerioPayPopupTexts { get; set; }
    }

    public class StepTwo
    {
        public bool IsEnabled { get; set; }

        public List<string> PositiveBalanceTexts { get; set; }

        public List<string> ZeroBalanceText { get; set; }

        public List<string> OnStartTriggerText { get; set; }

        public string APayRefillText { get; set; }

        public string PersonalDataWarningText { get; set; }

        public string RegistrationSuccessfulText { get; set; }

        public string LanmerioPayInfoMessage { get; set; }
    }
}
