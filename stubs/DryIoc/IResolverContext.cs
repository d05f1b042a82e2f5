// Stands in for DryIoc's IResolverContext: the resolver handed to registered delegates.
namespace DryIoc
{
    public interface IResolverContext : IResolver
    {
    }
}
