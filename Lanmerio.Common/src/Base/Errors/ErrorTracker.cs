/*
 * Receives an error message from a sender and returns at once when the message is null or
 * whitespace.
 */
namespace Lanmerio.Common.Base.Errors
{
    public class ErrorTracker
    {   
        public void OnError(object sender, string message)
        {
            if (string.IsNullOrWhiteSpace(message)) return;
        }
    }
}
