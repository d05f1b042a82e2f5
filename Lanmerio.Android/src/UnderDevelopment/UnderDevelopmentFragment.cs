/*
 * Fragment whose only behavior is giving the base class its layout resource.
 */
using AndroidX.Fragment.App;
using Lanmerio.Android.Base;

namespace Lanmerio.Android.UnderDevelopment
{
	class UnderDevelopmentFragment : BaseFragment
	{
		protected override int LayoutId => Resource.Layout.fragment_under_development;
	}
}
