// Stand-in for Android.Text.Method (Mono.Android): movement methods and key listeners a TextView is
// given; DigitsKeyListener keeps the characters it accepts.
using Android.Runtime;

namespace Android.Text.Method
{
    [Register("android/text/method/MovementMethod", DoNotGenerateAcw = true)]
    public interface IMovementMethod : IJavaObject
    {
    }

    [Register("android/text/method/KeyListener", DoNotGenerateAcw = true)]
    public interface IKeyListener : IJavaObject
    {
        InputTypes InputType { get; }
    }

    [Register("android/text/method/TransformationMethod", DoNotGenerateAcw = true)]
    public interface ITransformationMethod : IJavaObject
    {
    }

    [Register("android/text/method/BaseMovementMethod", DoNotGenerateAcw = true)]
    public class BaseMovementMethod : Java.Lang.Object, IMovementMethod
    {
    }

    [Register("android/text/method/ScrollingMovementMethod", DoNotGenerateAcw = true)]
    public class ScrollingMovementMethod : BaseMovementMethod
    {
        public static IMovementMethod Instance { get; } = new ScrollingMovementMethod();
    }

    /// <summary>
    /// With it, a tap on a TextView's text runs the ClickableSpan under it (TextView.PerformSpanClick).
    /// </summary>
    [Register("android/text/method/LinkMovementMethod", DoNotGenerateAcw = true)]
    public class LinkMovementMethod : ScrollingMovementMethod
    {
        public static new IMovementMethod Instance { get; } = new LinkMovementMethod();
    }

    [Register("android/text/method/DigitsKeyListener", DoNotGenerateAcw = true)]
    public class DigitsKeyListener : Java.Lang.Object, IKeyListener
    {
        DigitsKeyListener(string accepted)
        {
            Accepted = accepted;
        }

        public string Accepted { get; }

        public InputTypes InputType => InputTypes.ClassNumber;

        public static DigitsKeyListener GetInstance(string accepted) => new DigitsKeyListener(accepted);
    }

    /// <summary>
    /// This stub masks no text. On Android this transformation shows a password field's characters
    /// as dots.
    /// </summary>
    [Register("android/text/method/PasswordTransformationMethod", DoNotGenerateAcw = true)]
    public class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod();
    }

    [Register("android/text/method/HideReturnsTransformationMethod", DoNotGenerateAcw = true)]
    public class HideReturnsTransformationMethod : Java.Lang.Object, ITransformationMethod
    {
        public static HideReturnsTransformationMethod Instance { get; } = new HideReturnsTransformationMethod();
    }
}
