/*
 * Tunes the barcode view's legacy camera for scanning and runs tap-to-focus on the camera's own
 * thread. Refresh reads the camera thread, camera manager and the thread's enqueue method from the
 * view's camera instance, then asks the view to call back into ChangeCameraParameters. That
 * callback sets the preview format, focus mode, frame rate, barcode scene mode, optional centred
 * focus and metering areas and a preview size. AutoFocus turns view pixels into the camera's
 * -1000..1000 area space and queues a focus request through the reflected enqueue method, so
 * Refresh must run before it can do anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Hardware;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Lanmerio.Android.Extensions;
using Com.Belrivio.Barcodescanner;
using Com.Belrivio.Barcodescanner.Camera;
using Java.Lang;
using Java.Lang.Reflect;
using Java.Util;
using Camera = Android.Hardware.Camera;
using Exception = System.Exception;
using Class = Java.Lang.Class;
using Object = Java.Lang.Object;

namespace Lanmerio.Android.Ecom.PriceChecker
{
    public class CameraController : Java.Lang.Object, ICameraParametersCallback
    {
        public const string Tag = nameof(CameraController);
        /// <summary>
        /// Half-width of the centred area in camera area units; ±300 out of the -1000..1000 range
        /// covers the middle 30% of each axis.
        /// </summary>
        private const int AreaPer1000 = 300;

        private readonly BarcodeView _barcodeView;
        /// <summary>
        /// Read only inside ChangeCameraParameters, so a change made through SetCentering applies
        /// at the next Refresh.
        /// </summary>
        private bool _centering;
        /// <summary>
        /// Focus mode chosen by UpdateFocusMode, handed to each autofocus callback.
        /// </summary>
        private string _defaultFocusMode;
        private AutoFocusActionCallback _focusCallback;
        private CameraManager _cameraManager;
        /// <summary>
        /// The thread and its enqueue method are static, so the first controller to call Refresh
        /// caches them for every later instance.
        /// </summary>
        private static CameraThread _cameraThread;
        private static Method _cameraThreadEnqueue;

        public CameraController(BarcodeView barcodeView)
        {
            _barcodeView = barcodeView;
        }
        
        public void Refresh()
        {
            var cameraInstance = _barcodeView.CameraInstance;
            if (_cameraThread is null)
            {
                _cameraThread = cameraInstance.GetField<CameraThread>("cameraThread");
            }
            if (_cameraManager is null)
            {
                _cameraManager = cameraInstance.GetField<CameraManager>("cameraManager");
            }
            if (_cameraThreadEnqueue is null)
            {
                // Java reflection lookup of the thread's enqueue method taking an IRunnable, used
                // by Enqueue.
                _cameraThreadEnqueue = _cameraThread.GetMethod("enqueue", Class.FromType(typeof(IRunnable)));
            }
            
            _barcodeView.ChangeCameraParameters(this);
        }

        public void SetCentering(bool value)
        {
            _centering = value;
        }
        
        public void AutoFocus(int x, int y)
        {
            var width = _barcodeView.Width;
            var height = _barcodeView.Height;
            // Maps pixels to the camera's area space with integer division; for a 1080-wide view,
            // x = 540 gives 540 * 2000 / 1080 - 1000 = 0, the centre, and x = 0 gives -1000.
            var focusX = x * 2000 / width - 1000;
            var focusY = y * 2000 / height - 1000;

            System.Action<Camera> callback = (c) =>
            {
                AutoFocus(c, focusX, focusY, true);
            };
            Enqueue(callback);
        }
        
        /// <summary>
        /// Called by the barcode view after Refresh; returns null on null input and otherwise the
        /// same parameters object, changed in place.
        /// </summary>
        public Camera.Parameters ChangeCameraParameters(Camera.Parameters parameters)
        {
            if (parameters is null)
            {
                Log.Error(Tag, "ChangeCameraParameters called with NULL parameter");
                return null;
            }

            parameters.PreviewFormat = ImageFormatType.Nv21;
            UpdateFocusMode(parameters);
            UpdateFps(parameters);
            SetBarcodeSceneMode(parameters);
            SetCenteringFocusArea(parameters, _centering);
            SetCenteringMetering(parameters, _centering);
            
            int? previewWidth = null;
            int? previewHeight = null;
            // Takes the first size in the device's list whose width is 640..1000 and height
            // 360..1000, so the device's list order decides; if none fits, the preview size is
            // left alone.
            var previewSizes = parameters.SupportedPreviewSizes;
            if (previewSizes != null)
            {
                foreach (var s in previewSizes)
                {
                    if (s.Width >= 640 && s.Width <= 1000 && s.Height >= 360 && s.Height <= 1000)
                    {
                        previewWidth = s.Width;
                        previewHeight = s.Height;
                        break;
                    }
                }
            }

            // On models whose name contains "Glass", a fixed 640x360 preview at 30 fps replaces
            // the size above and the range set by UpdateFps; Android gives fps ranges in frames
            // per second times 1000.
            if (Build.Model != null &&  Build.Model.Contains("Glass"))
            {
                previewWidth = 640;
                previewHeight = 360;
                parameters.SetPreviewFpsRange(30000, 30000);
            }

            if (previewWidth != null)
            {
                Log.Debug(Tag, "Selected Resolution: " + previewWidth + "x" + previewHeight);
                parameters.SetPreviewSize(previewWidth.Value, previewHeight.Value);
            }
            
            Log.Info(Tag, "ChangeCameraParameters is done");
            return parameters;
        }

        private void UpdateFocusMode(Camera.Parameters parameters)
        {
            // Preference order is continuous-picture, continuous-video, auto, fixed; if the list
            // is null or none match, the current mode is kept and still recorded as the default.
            var supportedFocusModes = parameters.SupportedFocusModes;
            if (supportedFocusModes != null)
            {
                if (supportedFocusModes.Contains("continuous-picture"))
                {
                    parameters.FocusMode = "continuous-picture";
                }
                else if (supportedFocusModes.Contains("continuous-video"))
                {
                    parameters.FocusMode = "continuous-video";
                }
                else if (supportedFocusModes.Contains("auto"))
                {
                    parameters.FocusMode = "auto";
                }
                else if (supportedFocusModes.Contains("fixed"))
                {
                    parameters.FocusMode = "fixed";
                }
            }

            _defaultFocusMode = parameters.FocusMode;
            Log.Debug(Tag, "FocusMode = " + parameters.FocusMode);
        }

        private void UpdateFps(Camera.Parameters parameters)
        {
            // Starts from the first supported range; each range is [min, max].
            int[] fps = parameters.SupportedPreviewFpsRange?.FirstOrDefault();

            if (fps != null)
            {
                Log.Debug(Tag, $"Old Selected fps Min:{fps[0]}, Max {fps[1]}");
                foreach (var fpsRange in parameters.SupportedPreviewFpsRange)
                {
                    // Keeps the range with the highest maximum, breaking ties by the lower
                    // minimum; for [15000,30000], [30000,30000] and [7000,30000] the result is
                    // [7000,30000].
                    if (fpsRange[1] > fps[1] || (fpsRange[1] == fps[1] && fpsRange[0] < fps[0]))
                    {
                        fps = fpsRange;
                    }
                }
                Log.Debug(Tag, $"Setting Selected fps to Min:{fps[0]}, Max {fps[1]}");
                parameters.SetPreviewFpsRange(fps[0], fps[1]);
            }
        }
        
        private void SetCenteringFocusArea(Camera.Parameters parameters, bool enabled)
        {
            if (parameters.MaxNumFocusAreas == 0)
            {
                Log.Debug(Tag, "Device does not support focus areas");
                return;
            }

            // With centering off, any existing focus areas are left as they are, not cleared.
            if (enabled)
            {
                parameters.FocusAreas = BuildMiddleArea(AreaPer1000);
            }
        }

        private void SetCenteringMetering(Camera.Parameters parameters, bool enabled)
        {
            if (parameters.MaxNumMeteringAreas <= 0)
            {
                Log.Debug(Tag, "Device does not support metering areas");
                return;
            }
            if (enabled)
            {
                parameters.MeteringAreas = BuildMiddleArea(AreaPer1000);
            }
        }

        private List<Camera.Area> BuildMiddleArea(int areaPer1000)
        {
            // A single area, so its weight of 1 has no other area to be weighed against.
            return new List<Camera.Area> { new Camera.Area(new Rect(-areaPer1000, -areaPer1000, areaPer1000, areaPer1000), 1) };
        }

        private void SetBarcodeSceneMode(Camera.Parameters parameters)
        {
            if (parameters.SceneMode == Camera.Parameters.SceneModeBarcode)
            {
                Log.Debug(Tag, "Barcode scene mode already set");
                return;
            }
            // Scene mode is changed only when the device lists "barcode" as supported; a null list
            // counts as unsupported.
            if (parameters.SupportedSceneModes?.Contains("barcode") != true)
            {
                return;
            }

            Log.Debug(Tag, "Previous SceneMode=" + parameters.SceneMode);
            parameters.SceneMode = Camera.Parameters.SceneModeBarcode;
            Log.Debug(Tag, "Barcode scene mode is set");
        }
        
        private void AutoFocus(Camera camera, int x, int y, bool useCoordinates)
        {
            if (camera is null)
            {
                Log.Error(Tag, "AutoFocus failed - camera is null");
                return;
            }
            Log.Debug(Tag, "AutoFocus Requested");
            // Any focus run still in progress is cancelled before the new one is set up.
            camera.CancelAutoFocus();
            Camera.Parameters parameters = camera.GetParameters();
            try
            {
                if (useCoordinates)
                {
                    if (parameters.SupportedFocusModes.Contains("auto"))
                    {
                        // Moves the point 10 units up and left so the 20x20 rectangle below is
                        // centred on it; x or y of 1000 or more becomes 980 and values below -1000
                        // become -1000, so a tap at the centre gives (-10, -10, 10, 10).
                        x -= 10;
                        y -= 10;
                        if (x >= 1000)
                        {
                            x = 980;
                        }
                        if (x < -1000)
                        {
                            x = -1000;
                        }
                        if (y >= 1000)
                        {
                            y = 980;
                        }
                        if (y < -1000)
                        {
                            y = -1000;
                        }
                        var areaRect1 = new Rect(x, y, x + 20, y + 20);
                        parameters.FocusMode = "auto";
                        // Weight 1000 is the highest weight Android allows for a camera area.
                        parameters.FocusAreas = new List<Camera.Area> { new Camera.Area(areaRect1, 1000) };
                        Log.Debug(Tag, $"AutoFocus Area = {areaRect1}");
                        camera.SetParameters(parameters);
                    }
                }
                // One callback object is reused for every request and given the default focus mode
                // and the current parameters before each autofocus.
                if (_focusCallback is null)
                {
                    _focusCallback = new AutoFocusActionCallback();
                }
               
                _focusCallback.DefaultFocusMode = _defaultFocusMode;
                _focusCallback.Parameters = parameters;
                camera.AutoFocus(_focusCallback);
            }
            catch (Exception ex)
            {
                Log.Error(Tag, $"AutoFocus Failed: {ex}");
            }
        }
        
        private void Enqueue(System.Action<Camera> action)
        {
            // The camera is taken when the request is queued; with no manager or no open camera
            // the request is dropped.
            var camera = _cameraManager?.Camera;
            if (camera is not null)
            {
                var runnable = new Runnable(() => { action(camera); });
                _cameraThreadEnqueue.Invoke(_cameraThread, runnable);
            }
        }
    }
}
