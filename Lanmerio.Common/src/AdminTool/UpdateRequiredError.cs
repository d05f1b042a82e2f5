/*
 * Domain error carrying a caller-supplied message, stored in the base Message property.
 */
using Lanmerio.Common.Base.Errors.Domain;

namespace Lanmerio.Common.AdminTool
{
    public class UpdateRequiredError : DomainError
    {
        public UpdateRequiredError(string message)
        {
            base.Message =  message;
        }
    }
}
