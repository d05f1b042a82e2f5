/*
 * Registers ChangeEnvironmentUseCase with DryIoc so the developer menu can receive it through its
 * constructor.
 */
using Lanmerio.Common.PersonalCabinet;
using DryIoc;

namespace Lanmerio.Common.DeveloperMenu
{
    internal static class DevMenuDependencyRegistry
    {
        public static void Register(IRegistrator registrator)
        {
            registrator.Register<ChangeEnvironmentUseCase>();
        }
    }
}
