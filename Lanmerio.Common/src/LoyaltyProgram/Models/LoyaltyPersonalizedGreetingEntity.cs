/*
 * Immutable pair of a greeting title and a greeting message, both fixed when the object is
 * constructed.
 */
namespace Lanmerio.Common.LoyaltyProgram.Models
{
    public class LoyaltyPersonalizedGreetingEntity
    {
        public LoyaltyPersonalizedGreetingEntity(string title, string greetingMessage)
        {
            Title = title;
            GreetingMessage = greetingMessage;
        }

        public string Title { get; }
        public string GreetingMessage { get; }
    }
}
