/*
 * Declares managed interfaces that stand for Java callback and factory interfaces, so C# code can
 * implement or call them across the Java bridge. Each Register attribute on a type gives the Java
 * type name and the managed invoker type. Each Register attribute on a method gives the Java
 * method name, its JNI signature, and a connector string naming a handler on that invoker in the
 * ZXingBindings assembly. These three values must stay in step with the Java side.
 */
using System;

namespace Com.Google.Zxing {

	/// <summary>
	/// The signature argument is empty because an interface has no JNI signature of its own; only
	/// its methods carry one.
	/// </summary>
	[Android.Runtime.Register ("com/google/zxing/ResultPointCallback", "", "Com.Google.Zxing.IResultPointCallbackInvoker")]
	public interface IResultPointCallback : Android.Runtime.IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// The JNI signature means the method takes one com.google.zxing.ResultPoint and returns
		/// void.
		/// </summary>
		[Android.Runtime.Register ("foundPossibleResultPoint", "(Lcom/google/zxing/ResultPoint;)V", "GetFoundPossibleResultPoint_Lcom_google_zxing_ResultPoint_Handler:Com.Google.Zxing.IResultPointCallbackInvoker, ZXingBindings")]
		void FoundPossibleResultPoint (ResultPoint p0);
	}
}

namespace Com.Belrivio.Barcodescanner {

	[Android.Runtime.Register ("com/belrivio/barcodescanner/BarcodeCallback", "", "Com.Belrivio.Barcodescanner.IBarcodeCallbackInvoker")]
	public interface IBarcodeCallback : Android.Runtime.IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		[Android.Runtime.Register ("barcodeResult", "(Lcom/belrivio/barcodescanner/BarcodeResult;)V", "GetBarcodeResult_Lcom_belrivio_barcodescanner_BarcodeResult_Handler:Com.Belrivio.Barcodescanner.IBarcodeCallbackInvoker, ZXingBindings")]
		void BarcodeResult (BarcodeResult p0);
	}

	[Android.Runtime.Register ("com/belrivio/barcodescanner/DecoderFactory", "", "Com.Belrivio.Barcodescanner.IDecoderFactoryInvoker")]
	public interface IDecoderFactory : Android.Runtime.IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// The Java Map in the signature appears here as IDictionary keyed by DecodeHintType, and
		/// the trailing type after the parentheses is the Decoder it returns.
		/// </summary>
		[Android.Runtime.Register ("createDecoder", "(Ljava/util/Map;)Lcom/belrivio/barcodescanner/Decoder;", "GetCreateDecoder_Ljava_util_Map_Handler:Com.Belrivio.Barcodescanner.IDecoderFactoryInvoker, ZXingBindings")]
		Decoder CreateDecoder (System.Collections.Generic.IDictionary<Com.Google.Zxing.DecodeHintType, object> p0);
	}

	[Android.Runtime.Register ("com/belrivio/barcodescanner/RotationCallback", "", "Com.Belrivio.Barcodescanner.IRotationCallbackInvoker")]
	public interface IRotationCallback : Android.Runtime.IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// The signature "(I)V" means one Java int argument and a void return, matching the C# int
		/// parameter.
		/// </summary>
		[Android.Runtime.Register ("onRotationChanged", "(I)V", "GetOnRotationChanged_IHandler:Com.Belrivio.Barcodescanner.IRotationCallbackInvoker, ZXingBindings")]
		void OnRotationChanged (int p0);
	}
}

namespace Com.Belrivio.Barcodescanner.Camera {

	[Android.Runtime.Register ("com/belrivio/barcodescanner/camera/CameraParametersCallback", "", "Com.Belrivio.Barcodescanner.Camera.ICameraParametersCallbackInvoker")]
	public interface ICameraParametersCallback : Android.Runtime.IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		/// <summary>
		/// In "Camera$Parameters" the dollar sign marks Parameters as a class nested in
		/// android.hardware.Camera; the method both takes and returns one.
		/// </summary>
		[Android.Runtime.Register ("changeCameraParameters", "(Landroid/hardware/Camera$Parameters;)Landroid/hardware/Camera$Parameters;", "GetChangeCameraParameters_Landroid_hardware_Camera_Parameters_Handler:Com.Belrivio.Barcodescanner.Camera.ICameraParametersCallbackInvoker, ZXingBindings")]
		Android.Hardware.Camera.Parameters ChangeCameraParameters (Android.Hardware.Camera.Parameters p0);
	}

	[Android.Runtime.Register ("com/belrivio/barcodescanner/camera/PreviewCallback", "", "Com.Belrivio.Barcodescanner.Camera.IPreviewCallbackInvoker")]
	public interface IPreviewCallback : Android.Runtime.IJavaObject, IDisposable, Java.Interop.IJavaPeerable
	{
		[Android.Runtime.Register ("onPreview", "(Lcom/belrivio/barcodescanner/SourceData;)V", "GetOnPreview_Lcom_belrivio_barcodescanner_SourceData_Handler:Com.Belrivio.Barcodescanner.Camera.IPreviewCallbackInvoker, ZXingBindings")]
		void OnPreview (SourceData p0);

		/// <summary>
		/// The signature means it takes one java.lang.Exception and returns void.
		/// </summary>
		[Android.Runtime.Register ("onPreviewError", "(Ljava/lang/Exception;)V", "GetOnPreviewError_Ljava_lang_Exception_Handler:Com.Belrivio.Barcodescanner.Camera.IPreviewCallbackInvoker, ZXingBindings")]
		void OnPreviewError (Java.Lang.Exception p0);
	}
}
