/*
 * Replaces the text selection handle drawable of an EditText, with public setters where the
 * platform has them and reflection otherwise.
 */
using Android.Widget;
using AndroidX.Core.Content;
using Lanmerio.Common.Analytics.AppCenter;
using Java.Lang;

namespace Lanmerio.Android.Extensions
{
    public static class EditTextExtensions
    {
        public static void SetTextSelectHandleCompat(this EditText editText, int drawableId)
        {
            var handle = ContextCompat.GetDrawable(editText.Context, drawableId);

            try
            {
                // From Android 10 (API 29) the three handle setters are public, so the left, right
                // and center handles all get the same drawable.
                if (global::Android.OS.Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.Q)
                {
                    editText.TextSelectHandle = handle;
                    editText.TextSelectHandleLeft = handle;
                    editText.TextSelectHandleRight = handle;
                }
                else
                {
                    // Before that, the handle sits on TextView's private editor object, and only
                    // its center handle field is replaced.
                    var textViewClass = Class.FromType(typeof(TextView));
                    var editorField = textViewClass.GetDeclaredField("mEditor");
                    editorField.Accessible = true;
                    var editorObject = editorField.Get(editText)!;

                    var textViewEditorClass = editorObject.Class;
                
                    var selectHandleCenterField = textViewEditorClass.GetDeclaredField("mSelectHandleCenter");

                    selectHandleCenterField.Accessible = true;
                    selectHandleCenterField.Set(editorObject, handle);
                }

            }
            catch (global::System.Exception e)
            {
                // Any failure inside the try, such as a missing private field, is reported and not
                // rethrown, and the handle stays as it was.
                DevAnalytics.Report("Failed to set text select handle", e);
            }
        }
    }
}
