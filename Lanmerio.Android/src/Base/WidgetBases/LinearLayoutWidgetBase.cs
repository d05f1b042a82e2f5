/*
 * A LinearLayout subclass that adds nothing beyond forwarding the five standard view constructors
 * to the base class, so derived widgets can be created from code, from layout XML, or around an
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
	public class LinearLayoutWidgetBase : LinearLayout
	{
        public LinearLayoutWidgetBase(Context context) : base(context)
        {
        }

        /// <summary>
        /// Called by the runtime when it wraps an existing Java instance.
        /// </summary>
        public LinearLayoutWidgetBase(IntPtr javaReference, JniHandleOwnership transfer): base(javaReference,transfer)
        {
        }

        public LinearLayoutWidgetBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public LinearLayoutWidgetBase(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public LinearLayoutWidgetBase(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }
    }
}
