// Stand-in for Android.Widget's checkable views (Mono.Android): CompoundButton, CheckBox, Switch,
// RadioButton, RadioGroup, CheckedTextView. Checked is kept; changing it raises CheckedChange (and
// the listener); a click toggles it, as a tap does (on a view that is shown).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Interop;

namespace Android.Widget
{
    [Register("android/widget/Checkable", DoNotGenerateAcw = true)]
    public interface ICheckable : IJavaObject
    {
        bool Checked { get; set; }

        void Toggle();
    }

    [Register("android/widget/CompoundButton", DoNotGenerateAcw = true)]
    public abstract class CompoundButton : Button, ICheckable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/widget/CompoundButton", typeof(CompoundButton));

        bool isChecked;
        IOnCheckedChangeListener checkedChangeListener;

        protected CompoundButton(Context context) : base(context)
        {
        }

        protected CompoundButton(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        protected CompoundButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            // Only the literal "true" checks the button here; Android also resolves a resource
            // reference given for android:checked.
            isChecked = attrs?.GetAttributeValue(LayoutInflater.AndroidNamespace, "checked") == "true";
        }

        protected CompoundButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        public virtual bool Checked
        {
            get => isChecked;
            set
            {
                using var turn = Xamarin.Essentials.MainThread.Enter(); // the user's input comes on the main thread
                if (isChecked == value)
                    return;
                isChecked = value;
                checkedChangeListener?.OnCheckedChanged(this, value);
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
                OnCheckedChangedInternal(value);
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) => checkedChangeListener = listener;

        public virtual void Toggle() => Checked = !Checked;

        private protected virtual void OnCheckedChangedInternal(bool isChecked)
        {
        }

        public override bool PerformClick()
        {
            using var turn = Xamarin.Essentials.MainThread.Tap(); // the user's input comes on the main thread
            // Android's CompoundButton.performClick checks neither Enabled nor IsShown, and it
            // returns what View.performClick reports, which is true only when a click listener
            // ran. This stub refuses a hidden or disabled view and returns true after any toggle.
            if (!Enabled || !IsShown)
                return false;
            Toggle();
            base.PerformClick();
            return true;
        }

        [Register("android/widget/CompoundButton$OnCheckedChangeListener", DoNotGenerateAcw = true)]
        public interface IOnCheckedChangeListener : IJavaObject
        {
            void OnCheckedChanged(CompoundButton buttonView, bool isChecked);
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }

    [Register("android/widget/CheckBox", DoNotGenerateAcw = true)]
    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected CheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("android/widget/Switch", DoNotGenerateAcw = true)]
    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context)
        {
        }

        public Switch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Switch(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected Switch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("android/widget/ToggleButton", DoNotGenerateAcw = true)]
    public class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context) : base(context)
        {
        }

        public ToggleButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    [Register("android/widget/RadioButton", DoNotGenerateAcw = true)]
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context)
        {
        }

        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public RadioButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected RadioButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// A checked radio button stays checked when tapped.
        /// </summary>
        public override void Toggle()
        {
            if (!Checked)
                Checked = true;
        }

        private protected override void OnCheckedChangedInternal(bool isChecked)
        {
            if (Parent is RadioGroup group)
                group.ChildCheckedChanged(this, isChecked);
        }
    }

    /// <summary>
    /// Holds radio buttons of which at most one is checked; CheckedRadioButtonId names it.
    /// </summary>
    [Register("android/widget/RadioGroup", DoNotGenerateAcw = true)]
    public class RadioGroup : LinearLayout
    {
        IOnCheckedChangeListener checkedChangeListener;
        bool updating;

        public RadioGroup(Context context) : base(context)
        {
            Orientation = Orientation.Vertical;
        }

        /// <summary>
        /// Built from XML, this group is horizontal unless android:orientation is "vertical",
        /// because LinearLayout's constructor reads that attribute. Android's RadioGroup is
        /// vertical by default here as well.
        /// </summary>
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected RadioGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int CheckedRadioButtonId { get; private set; } = NoId;

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void SetOnCheckedChangeListener(IOnCheckedChangeListener listener) => checkedChangeListener = listener;

        public void Check(int id)
        {
            if (id != NoId && id == CheckedRadioButtonId)
                return;
            if (id == NoId)
            {
                ClearCheck();
                return;
            }
            SetChildChecked(FindViewById(id) as RadioButton, true);
            Select(id);
        }

        public void ClearCheck()
        {
            if (CheckedRadioButtonId == NoId)
                return;
            SetChildChecked(FindViewById(CheckedRadioButtonId) as RadioButton, false);
            CheckedRadioButtonId = NoId;
            Raise(NoId);
        }

        public override void OnViewAdded(View child)
        {
            base.OnViewAdded(child);
            if (child is RadioButton button && button.Checked)
                Select(button.Id);
        }

        internal void ChildCheckedChanged(RadioButton button, bool isChecked)
        {
            if (updating)
                return;
            if (isChecked)
                Select(button.Id);
            else if (button.Id == CheckedRadioButtonId)
                ClearCheck();
        }

        void SetChildChecked(RadioButton button, bool value)
        {
            if (button == null)
                return;
            updating = true;
            try
            {
                button.Checked = value;
            }
            finally
            {
                updating = false;
            }
        }

        void Select(int id)
        {
            if (CheckedRadioButtonId != NoId && CheckedRadioButtonId != id)
                SetChildChecked(FindViewById(CheckedRadioButtonId) as RadioButton, false);
            CheckedRadioButtonId = id;
            Raise(id);
        }

        void Raise(int id)
        {
            checkedChangeListener?.OnCheckedChanged(this, id);
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));
        }

        [Register("android/widget/RadioGroup$OnCheckedChangeListener", DoNotGenerateAcw = true)]
        public interface IOnCheckedChangeListener : IJavaObject
        {
            void OnCheckedChanged(RadioGroup group, int checkedId);
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId)
            {
                CheckedId = checkedId;
            }

            public int CheckedId { get; }
        }
    }

    [Register("android/widget/CheckedTextView", DoNotGenerateAcw = true)]
    public class CheckedTextView : TextView, ICheckable
    {
        public CheckedTextView(Context context) : base(context)
        {
        }

        public CheckedTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected CheckedTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool Checked { get; set; }

        public void Toggle() => Checked = !Checked;
    }
}
