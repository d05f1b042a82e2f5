using Lanmerio.Common.Base.Errors.Domain;

namespace Lanmerio.Common.LoyaltyProgram.Errors
{
    /// <summary>
    /// The entered plastic card is already attached to this phone number.
    /// </summary>
    public class CardNumberDuplicateError : DomainError
    {
    }
}
