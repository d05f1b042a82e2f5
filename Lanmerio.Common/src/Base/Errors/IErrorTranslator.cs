using Lanmerio.Common.Base.Errors.Domain;

namespace Lanmerio.Common.Base.Errors
{
    public interface IErrorTranslator
    {
        /// <summary>
        /// Gives the (title, message) pair shown to the user for the error.
        /// </summary>
        (string, string) Translate<T>(T error) where T : DomainError;
    }
}
