/*
 * Registers with DryIoc every concrete class in this assembly whose name ends in ViewModel but not
 * in ItemViewModel, so UserCarsItemViewModel and the abstract CarFormViewModel are skipped.
 */
using System.Linq;
using DryIoc;

namespace Lanmerio.Common.DependencyInjection
{
    internal static class ViewModelRegistry
    {
        public static void Register(IRegistrator registrator)
        {
            var viewModels = typeof(ViewModelRegistry).Assembly.GetTypes()
                .Where(type => type.IsClass && !type.IsAbstract && !type.Name.EndsWith("ItemViewModel") && type.Name.EndsWith("ViewModel"));
            
            foreach (var type in viewModels)
                registrator.Register(type);
        }
    }
}
