/*
 * Marks anything whose IsEnabled flag callers can both read and set.
 */
namespace Lanmerio.Common.Profile.DateOfBirthSelection.Items.Contracts
{
    public interface IEnablable
    {
        bool IsEnabled { get; set; }
    }
}
