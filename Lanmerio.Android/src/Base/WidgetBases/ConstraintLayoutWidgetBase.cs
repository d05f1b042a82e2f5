/*
 * A ConstraintLayout subclass that only forwards the five standard view constructors to the base
 * class, so derived widgets can be built from code, from layout XML, or by the runtime wrapping an
 * existing Java object.
 */
using System;
using System.Runtime;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;

namespace Lanmerio.Android.Base.WidgetBases
{
	public class ConstraintLayoutWidgetBase : ConstraintLayout
	{
        public ConstraintLayoutWidgetBase(Context context) : base(context)
        {
        }

        /// <summary>
        /// The runtime uses this constructor when it wraps a Java object that already exists.
        /// </summary>
        public ConstraintLayoutWidgetBase(IntPtr javaReference, JniHandleOwnership transfer): base(javaReference,transfer)
        {
        }

        public ConstraintLayoutWidgetBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ConstraintLayoutWidgetBase(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public ConstraintLayoutWidgetBase(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }
    }
}
