/*
 * Declares the mapping from an environment to its base URL string.
 */
namespace Lanmerio.Common.Networking
{
    public interface IEnvironmentBaseUrlProvider
    {
        string BaseUrlForEnvironment(Environment env);
    }
}
