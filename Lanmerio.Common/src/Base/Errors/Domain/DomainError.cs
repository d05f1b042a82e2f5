/*
 * Base of all domain errors. Message defaults to empty, and ToString falls back to the class name
 * when Message is blank, e.g. "NoDataError".
 */
namespace Lanmerio.Common.Base.Errors.Domain
{
    public abstract class DomainError
    {
        public string Message { get; set; } = string.Empty;

        public override string ToString()
        {
            return string.IsNullOrWhiteSpace(Message) ? GetType().Name : Message;
        }
    }
}
