// Stands in for DryIoc's IfUnresolved: what Resolve does when a service is not registered.
namespace DryIoc
{
    public enum IfUnresolved
    {
        Throw,
        ReturnDefault
    }
}
