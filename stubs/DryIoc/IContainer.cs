// Stands in for DryIoc's IContainer: a registrator that also resolves.
namespace DryIoc
{
    public interface IContainer : IRegistrator, IResolverContext
    {
    }
}
