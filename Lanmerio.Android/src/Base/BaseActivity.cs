using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using DryIoc;
using Lanmerio.Common.DependencyInjection;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// Fragments of every activity are made by the container's FragmentFactory, so their
    /// constructor dependencies are injected.
    /// </summary>
    public abstract class BaseActivity : AppCompatActivity
    {
        private int? _layoutId;

        /// <summary>
        /// Called before OnCreate: the layout is set as the content view there.
        /// </summary>
        protected void SetLayoutId(int layoutId) => _layoutId = layoutId;

        protected override void OnCreate(Bundle? savedInstanceState)
        {
            // Set before base.OnCreate, which may restore fragments through the factory.
            SupportFragmentManager.FragmentFactory = DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<FragmentFactory>();

            base.OnCreate(savedInstanceState);

            if (_layoutId != null)
            {
                SetContentView(_layoutId.Value);
            }
        }
    }
}
