/*
 * Groups the StepOne and StepTwo parts into a single object.
 */
namespace Lanmerio.Common.LoyaltyProgram.Models
{
    public class Loyalty
    {
        public StepOne StepOne { get; set; }
        public StepTwo StepTwo { get; set; }
    }
}
