/*
 * Subclass of UnknownError, so type checks for UnknownError also match it.
 */
namespace Lanmerio.Common.Base.Errors.Domain
{
    public class MissingToken80Error : UnknownError
    {
    }
}
