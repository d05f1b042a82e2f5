/*
 * Creates fragments through the DI container, keyed by the class name Android passes in.
 */
using AndroidX.Fragment.App;
using Lanmerio.Common.DependencyInjection;
using DryIoc;

namespace Lanmerio.Android.DependencyInjection
{
	class DIFragmentFactory : FragmentFactory
	{
		public override Fragment? Instantiate(Java.Lang.ClassLoader classLoader, string className)
		{
			Fragment? fragment = DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<Fragment>(className, IfUnresolved.ReturnDefault);
			// Class names the container doesn't know resolve to null and go to the default
			// factory.
			fragment = fragment ?? base.Instantiate(classLoader, className);
			return fragment;
		}
	}
}
