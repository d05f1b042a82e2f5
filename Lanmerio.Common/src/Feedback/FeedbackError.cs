using Lanmerio.Common.Base.Errors.Domain;

namespace Lanmerio.Common.Feedback
{
    /// <summary>
    /// The feedback service refused a message or an attachment; Message holds its reasons.
    /// </summary>
    public class FeedbackError : DomainError
    {
    }
}
