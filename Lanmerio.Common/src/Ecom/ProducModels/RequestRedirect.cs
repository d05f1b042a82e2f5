/*
 * Immutable pair of redirect source and target, both set by the constructor and exposed through
 * getter-only properties of a sealed class.
 */
namespace Lanmerio.Common.Ecom.ProducModels
{
    public sealed class RequestRedirect
    {
        public RequestRedirect(string redirectFrom, string redirectTo)
        {
            RedirectFrom = redirectFrom;
            RedirectTo = redirectTo;
        }

        public string RedirectFrom { get; }
        public string RedirectTo { get; }
    }
}
