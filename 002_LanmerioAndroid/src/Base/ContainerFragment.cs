using AndroidX.Fragment.App;

namespace Lanmerio.Android.Base
{
    /// <summary>
    /// Holds one tab's screens in its child fragment manager.
    /// </summary>
    public class ContainerFragment : Fragment
    {
    }
}
