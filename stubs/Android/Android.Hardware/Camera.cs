// Stand-in for Android.Hardware.Camera and Camera.Parameters (Mono.Android), as the binding
// signatures and the app's scanner name them: the parameters keep what is set on them.
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Runtime;
using Java.Interop;

namespace Android.Hardware
{
    [Register("android/hardware/Camera", DoNotGenerateAcw = true)]
    public class Camera : Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/hardware/Camera", typeof(Camera));

        Parameters parameters = new Parameters();

        protected Camera(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        public bool IsFocusing { get; private set; }

        /// <summary>
        /// This always returns the camera's single live object, so edits take effect without
        /// SetParameters. Android instead returns a fresh copy on each call, and changes reach the
        /// camera only through SetParameters.
        /// </summary>
        public Parameters GetParameters() => parameters;

        public void SetParameters(Parameters value) => parameters = value;

        /// <summary>
        /// There is no lens here: the focus run ends at once, successfully.
        /// </summary>
        public void AutoFocus(IAutoFocusCallback callback)
        {
            IsFocusing = false;
            callback?.OnAutoFocus(true, this);
        }

        public void CancelAutoFocus() => IsFocusing = false;

        public interface IAutoFocusCallback : IJavaObject
        {
            void OnAutoFocus(bool success, Camera camera);
        }

        [Register("android/hardware/Camera$Area", DoNotGenerateAcw = true)]
        public class Area : Java.Lang.Object
        {
            public Area(Rect rect, int weight)
            {
                Rect = rect;
                Weight = weight;
            }

            public Rect Rect { get; set; }

            public int Weight { get; set; }
        }

        [Register("android/hardware/Camera$Size", DoNotGenerateAcw = true)]
        public class Size : Java.Lang.Object
        {
            public int Width { get; set; }

            public int Height { get; set; }
        }

        [Register("android/hardware/Camera$Parameters", DoNotGenerateAcw = true)]
        public class Parameters : Java.Lang.Object
        {
            public const string SceneModeBarcode = "barcode";

            static readonly JniPeerMembers _members = new XAPeerMembers("android/hardware/Camera$Parameters", typeof(Parameters));

            /// <summary>
            /// A new Parameters starts with every list and string null and every count 0. A real
            /// camera fills in its supported modes, sizes and area limits.
            /// </summary>
            internal Parameters()
            {
            }

            protected Parameters(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public override JniPeerMembers JniPeerMembers => _members;

            public ImageFormatType PreviewFormat { get; set; }

            public string FocusMode { get; set; }

            public IList<string> SupportedFocusModes { get; set; }

            public IList<int[]> SupportedPreviewFpsRange { get; set; }

            public int[] PreviewFpsRange { get; private set; }

            public IList<Size> SupportedPreviewSizes { get; set; }

            public Size PreviewSize { get; private set; }

            public int MaxNumFocusAreas { get; set; }

            public IList<Area> FocusAreas { get; set; }

            public int MaxNumMeteringAreas { get; set; }

            public IList<Area> MeteringAreas { get; set; }

            public IList<string> SupportedSceneModes { get; set; }

            public string SceneMode { get; set; }

            public void SetPreviewFpsRange(int min, int max) => PreviewFpsRange = new[] { min, max };

            public void SetPreviewSize(int width, int height) => PreviewSize = new Size { Width = width, Height = height };
        }
    }
}
