/*
 * A composite input widget: it inflates its own layout into itself and keeps references to the
 * text field, hint, two bottom labels and underline. The registered Java name lets layout XML use
 * it. Every public constructor runs Initialize after the base constructor, so the child views
 * exist before any other code reaches them.
 */
using System;
using System.Runtime;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base.WidgetBases;
using Lanmerio.Android.Extensions;


namespace Lanmerio.Android.Base.Widgets
{
    [Register("lanmerio.DecoratedTextInput")]
    public class DecoratedTextInput : ConstraintLayoutWidgetBase
    {
        private EditText _input;
        private TextView _hint;
        private TextView _bottomLeftText;
        private TextView _bottomRightText;
        private View _underline;
        
        /// <summary>
        /// Does not call Initialize, so the child view fields stay null on instances created
        /// through this constructor.
        /// </summary>
        protected DecoratedTextInput(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public DecoratedTextInput(Context context) : base(context)
        {
            Initialize(context, null);
        }

        public DecoratedTextInput(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context, attrs);
        }

        public DecoratedTextInput(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            Initialize(context, attrs);
        }

        public DecoratedTextInput(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(
            context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize(context, attrs);
        }

        private void Initialize(Context context, IAttributeSet attrs)
        {
            // Inflates with this view as parent and attaches the result, so root is this widget
            // and the lookups below search its new children.
            var root = Inflate(context, 2131493091, this);
            _input = root.RequireView<EditText>(2131296690);
            _hint = root.RequireView<TextView>(2131298302);
            _bottomLeftText = root.RequireView<TextView>(2131296482);
            _bottomRightText = root.RequireView<TextView>(2131296484);
            _underline = root.RequireView<View>(2131298290);
        }
    }
}
