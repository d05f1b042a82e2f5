// Stands in for DryIoc's IRegistrator: registers an implementation type or a delegate for a
// service type, with a reuse and an optional key.
using System;

namespace DryIoc
{
    public interface IRegistrator
    {
        void Register(Type serviceType, Type implementationType, IReuse reuse = null, object serviceKey = null);

        void RegisterDelegate(Type serviceType, Func<IResolverContext, object> factory, IReuse reuse = null, object serviceKey = null);
    }
}
