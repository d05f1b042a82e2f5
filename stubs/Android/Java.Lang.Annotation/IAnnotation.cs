// Stand-in for Java.Lang.Annotation.IAnnotation (Mono.Android): java.lang.annotation.Annotation.
using Android.Runtime;

namespace Java.Lang.Annotation
{
    [Register("java/lang/annotation/Annotation")]
    public interface IAnnotation : IJavaObject
    {
        Class AnnotationType();
    }
}
