/*
 * Called when a dot animation ends, with its direction and position.
 */
namespace Lanmerio.Android.Controls
{
    
    public interface ICustomAnimationListener
    {
        void OnAnimationEnd(DotDirection dotDirection, int position);
    }
}
