/*
 * Registers NewYearGameService as the INewYearGameService implementation in the DryIoc container.
 */
using DryIoc;

namespace Lanmerio.Common.NewYearGame
{
    public static class NewYearGameDependencyRegistry
    {
        public static void Register(IRegistrator registrator)
        {
            registrator.Register<INewYearGameService, NewYearGameService>();
        }
    }
}
