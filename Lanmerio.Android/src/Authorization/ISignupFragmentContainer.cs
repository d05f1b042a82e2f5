/*
 * Lets a sign-up screen read and replace the host's toolbar and title and set its close-button
 * text.
 */
using AndroidX.AppCompat.Widget;
using Lanmerio.Android.Navigation;
using System.Reactive;
using System.Reactive.Linq;

namespace Lanmerio.Android.Authorization
{
    public interface ISignupFragmentContainer
    {
        Toolbar Toolbar { get; set; }
        string Title { get; set; }
        string CloseButtonText { set; }
    }
}
