// Stands in for DryIoc's IResolver: resolves a service by type, optionally by key.
using System;

namespace DryIoc
{
    public interface IResolver
    {
        object Resolve(Type serviceType, IfUnresolved ifUnresolved = IfUnresolved.Throw);

        object Resolve(Type serviceType, object serviceKey, IfUnresolved ifUnresolved = IfUnresolved.Throw);
    }
}
