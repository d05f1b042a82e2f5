using Android.Hardware;

namespace Lanmerio.Android.Ecom.PriceChecker
{
    /// <summary>
    /// After a tap-to-focus run ends, puts the camera back in its default focus mode.
    /// </summary>
    public class AutoFocusActionCallback : Java.Lang.Object, Camera.IAutoFocusCallback
    {
        public string DefaultFocusMode { get; set; }

        public Camera.Parameters Parameters { get; set; }

        public void OnAutoFocus(bool success, Camera camera)
        {
            if (Parameters is null || DefaultFocusMode is null)
            {
                return;
            }

            Parameters.FocusMode = DefaultFocusMode;
            camera.SetParameters(Parameters);
        }
    }
}
