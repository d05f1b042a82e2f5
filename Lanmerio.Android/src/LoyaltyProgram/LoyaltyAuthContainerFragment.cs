/*
 * Hosts the loyalty sign-up flow. On first creation it puts a SignUpFragment into its own child
 * container and passes its own arguments on to it. Through ISignupFragmentContainer it exposes a
 * title, close-button text and a toolbar that the contained flow can set.
 */
using Android.Views;
using AndroidX.AppCompat.Widget;
using Lanmerio.Android.Authorization;
using Lanmerio.Android.Base;
using Lanmerio.Android.Common.UiExtensions;

namespace Lanmerio.Android.LoyaltyProgram;

internal class LoyaltyAuthContainerFragment : BaseFragment, ISignupFragmentContainer
{
    private global::Android.Widget.TextView _titleLabel;
    private global::Android.Widget.TextView _closeButton;

    protected override int LayoutId => Resource.Layout.LoyaltyAuthContainerFragment;

    public string Title
    {
        get => _titleLabel.Text;
        set => _titleLabel.Text = value;
    }

    public string CloseButtonText
    {
        set
        {
            _closeButton.Text = value ?? string.Empty;
            // Null or whitespace text hides the button instead of showing an empty one.
            _closeButton.Visibility = Converter.BoolToVisible(!string.IsNullOrWhiteSpace(value));
        }
    }

    public Toolbar Toolbar { get; set; }

    public override void OnCreate(global::Android.OS.Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        // This is skipped on recreation because the child fragment manager restores the existing
        // SignUpFragment, and adding it again would stack a second copy.
        if (savedInstanceState == null)
        {
            ChildFragmentManager.BeginTransaction()
                .Add<SignUpFragment>(this, Arguments, null, Resource.Id.signupStepsFrontContainer)
                .Commit();
        }
    }

    private void OnLoyaltyRegistrationWarning()
    {
        Activity.HideKeyboard();
        // The keyboard is hidden first. The warning then replaces the activity's right-hand
        // container and is pushed on the back stack, so Back returns to the sign-up flow.
        Activity.SupportFragmentManager.BeginTransaction()
            .Replace<LoyaltyRegisterWarningFragment>(Resource.Id.replacerRight)
            .AddToBackStack(null)
            .Commit();
    }
}
