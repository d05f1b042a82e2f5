// Stand-in for AndroidX.ConstraintLayout.Widget (androidx.constraintlayout): ConstraintLayout with its layout
// params, Group, and ConstraintSet, which keeps the constraints it is given (nothing is laid out).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using System.Collections.Generic;

namespace AndroidX.ConstraintLayout.Widget
{
    public class ConstraintLayout : ViewGroup
    {
        public ConstraintLayout(Context context) : base(context)
        {
        }

        public ConstraintLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ConstraintLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        /// <summary>
        /// defStyleRes is dropped in this stub, whereas AndroidX passes it on to the base view.
        /// </summary>
        public ConstraintLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr)
        {
        }

        protected ConstraintLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public float HorizontalBias { get; set; } = 0.5f;

            public float VerticalBias { get; set; } = 0.5f;
        }
    }

    public class Group : View
    {
        public Group(Context context) : base(context)
        {
        }

        public Group(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Group(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected Group(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class ConstraintSet : Java.Lang.Object
    {
        readonly Dictionary<int, float> verticalBias = new Dictionary<int, float>();
        readonly Dictionary<int, float> horizontalBias = new Dictionary<int, float>();

        /// <summary>
        /// Copies nothing in this stub, unlike AndroidX, which reads every child's constraints into
        /// the set.
        /// </summary>
        public void Clone(ConstraintLayout constraintLayout)
        {
        }

        public void SetVerticalBias(int viewId, float bias)
        {
            verticalBias[viewId] = bias;
        }

        public void SetHorizontalBias(int viewId, float bias)
        {
            horizontalBias[viewId] = bias;
        }

        /// <summary>
        /// Sets the biases on the layout params of the layout's children with those ids.
        /// </summary>
        public void ApplyTo(ConstraintLayout constraintLayout)
        {
            foreach (var (id, bias) in verticalBias)
            {
                if (constraintLayout.FindViewById(id)?.LayoutParameters is ConstraintLayout.LayoutParams lp)
                    lp.VerticalBias = bias;
            }
            foreach (var (id, bias) in horizontalBias)
            {
                if (constraintLayout.FindViewById(id)?.LayoutParameters is ConstraintLayout.LayoutParams lp)
                    lp.HorizontalBias = bias;
            }
        }
    }
}
