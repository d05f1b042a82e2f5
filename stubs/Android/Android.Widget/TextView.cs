// Stand-in for Android.Widget.TextView, EditText and Button (Mono.Android): the text (plain and
// formatted), hint, colours and input settings are kept; setting the text runs the input filters and
// raises BeforeTextChanged, TextChanged and AfterTextChanged (and the text watchers); OnEditorAction
// plays the keyboard's action key; PerformSpanClick plays a tap on a link.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Java.Interop;
using ICharSequence = Java.Lang.ICharSequence;

namespace Android.Widget
{
    [Register("android/widget/TextView", DoNotGenerateAcw = true)]
    public class TextView : View
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/widget/TextView", typeof(TextView));

        ICharSequence text = new SpannableString(string.Empty);
        IInputFilter[] filters = Array.Empty<IInputFilter>();
        readonly List<ITextWatcher> watchers = new List<ITextWatcher>();
        IOnEditorActionListener editorActionListener;

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            if (attrs == null)
                return;
            var value = attrs.GetAttributeValue(LayoutInflater.AndroidNamespace, "text");
            if (value != null)
                text = new SpannableString(AppResources.ResolveText(value));
            var hint = attrs.GetAttributeValue(LayoutInflater.AndroidNamespace, "hint");
            if (hint != null)
                Hint = AppResources.ResolveText(hint);
            var maxLength = attrs.GetAttributeValue(LayoutInflater.AndroidNamespace, "maxLength");
            if (maxLength != null && int.TryParse(maxLength, out var max))
                filters = new IInputFilter[] { new InputFilterLengthFilter(max) };
        }

        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        public string Text
        {
            get => text.ToString();
            set => SetText(new SpannableString(value ?? string.Empty), BufferType.Normal);
        }

        public ICharSequence TextFormatted
        {
            get => text;
            set => SetText(value, BufferType.Normal);
        }

        public string Hint
        {
            get => HintFormatted?.ToString();
            set => HintFormatted = value == null ? null : new SpannableString(value);
        }

        public ICharSequence HintFormatted { get; set; }

        public string Error
        {
            get => ErrorFormatted?.ToString();
            set => ErrorFormatted = value == null ? null : new SpannableString(value);
        }

        public ICharSequence ErrorFormatted { get; set; }

        /// <summary>
        /// This builds a new editable copy on every call, even for a plain TextView. Android
        /// returns null unless the text is editable, and it returns the same buffer each time.
        /// </summary>
        public IEditable EditableText => new TextViewEditable(this);

        public int Length() => text.Length();

        public int CurrentTextColor { get; private set; } = Color.Black;

        public int CurrentHintTextColor { get; private set; }

        public int LinkTextColor { get; private set; }

        public int HighlightColor { get; private set; }

        /// <summary>
        /// Assigning this stores the number as is. In Android the setter takes sp and the getter
        /// gives pixels, which is what SetTextSize stores here.
        /// </summary>
        public float TextSize { get; set; } = 14;

        public int TextAppearance { get; private set; }

        public Typeface Typeface { get; private set; } = Typeface.Default;

        public PaintFlags PaintFlags { get; set; } = PaintFlags.AntiAlias;

        public GravityFlags Gravity { get; set; }

        public int MaxLines { get; private set; } = int.MaxValue;

        public int MinLines { get; private set; }

        /// <summary>
        /// This counts newline-separated lines only. Android counts laid-out lines, wrapped lines
        /// included, and gives 0 before layout.
        /// </summary>
        public int LineCount => text.Length() == 0 ? 0 : text.ToString().Split('\n').Length;

        public TextUtils.TruncateAt Ellipsize { get; set; }

        public bool AllCaps { get; private set; }

        public IMovementMethod MovementMethod { get; set; }

        public IKeyListener KeyListener { get; set; }

        public ITransformationMethod TransformationMethod { get; set; }

        public InputTypes InputType { get; set; }

        public ImeAction ImeOptions { get; set; }

        public int CompoundDrawablePadding { get; set; }

        public Drawable[] CompoundDrawables { get; private set; } = new Drawable[4];

        public Drawable TextSelectHandle { get; set; }

        public Drawable TextSelectHandleLeft { get; set; }

        public Drawable TextSelectHandleRight { get; set; }

        public bool TextIsSelectable { get; private set; }

        public int SelectionStart { get; private set; }

        public int SelectionEnd { get; private set; }

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public event EventHandler<EditorActionEventArgs> EditorAction;

        public void SetText(string text, BufferType type) => SetText(new SpannableString(text ?? string.Empty), type);

        public void SetText(int resid) => Text = AppResources.ResolveText("@string/" + AppResources.Name("string", resid));

        /// <summary>
        /// Sets the text through the input filters and tells the watchers, as Android does.
        /// </summary>
        public virtual void SetText(ICharSequence value, BufferType type)
        {
            using var turn = Xamarin.Essentials.MainThread.Enter(); // views change on the main thread
            value ??= new SpannableString(string.Empty);
            foreach (var filter in filters)
            {
                var filtered = filter.FilterFormatted(value, 0, value.Length(), new SpannableString(string.Empty), 0, 0);
                if (filtered != null)
                    value = filtered;
            }
            var old = text;
            // Equal text raises no watcher call or event here, whereas Android's setText notifies
            // the watchers even when the new text equals the old.
            var changed = old.ToString() != value.ToString();
            if (changed)
            {
                foreach (var watcher in watchers.ToArray())
                    watcher.BeforeTextChanged(old, 0, old.Length(), value.Length());
                BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old.ToString(), 0, old.Length(), value.Length()));
            }
            text = value;
            SelectionStart = SelectionEnd = Math.Min(SelectionEnd, value.Length());
            if (!changed)
                return;
            OnTextChanged(value, 0, old.Length(), value.Length());
            foreach (var watcher in watchers.ToArray())
                watcher.OnTextChanged(value, 0, old.Length(), value.Length());
            TextChanged?.Invoke(this, new TextChangedEventArgs(value.ToString(), 0, old.Length(), value.Length()));
            var editable = EditableText;
            foreach (var watcher in watchers.ToArray())
                watcher.AfterTextChanged(editable);
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
        }

        protected virtual void OnTextChanged(ICharSequence text, int start, int lengthBefore, int lengthAfter)
        {
        }

        /// <summary>
        /// This joins plain strings, so any spans in TextFormatted are dropped; Android's append
        /// keeps them.
        /// </summary>
        public void Append(string value) => Text = Text + value;

        public void AddTextChangedListener(ITextWatcher watcher) => watchers.Add(watcher);

        public void RemoveTextChangedListener(ITextWatcher watcher) => watchers.Remove(watcher);

        public void SetFilters(IInputFilter[] value) => filters = value ?? Array.Empty<IInputFilter>();

        public IInputFilter[] GetFilters() => filters;

        public void SetRawInputType(InputTypes type) => InputType = type;

        public void SetTextColor(Color color) => SetTextColor(Android.Content.Res.ColorStateList.ValueOf(color));

        public void SetTextColor(int color) => SetTextColor(new Color(color));

        public void SetTextColor(Android.Content.Res.ColorStateList colors)
        {
            TextColors = colors;
            CurrentTextColor = colors.DefaultColor;
        }

        public Android.Content.Res.ColorStateList TextColors { get; private set; } = Android.Content.Res.ColorStateList.ValueOf(Color.Black);

        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension(unit, size, Resources?.DisplayMetrics ?? new DisplayMetrics());

        public void SetHintTextColor(Color color) => CurrentHintTextColor = color;

        public void SetLinkTextColor(Color color) => LinkTextColor = color;

        public void SetHighlightColor(Color color) => HighlightColor = color;

        public void SetTypeface(Typeface tf) => Typeface = tf ?? Typeface.Default;

        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = Typeface.Create(tf, style);

        public void SetTextAppearance(int resId) => TextAppearance = resId;

        public void SetTextAppearance(Context context, int resId) => TextAppearance = resId;

        public void SetMaxLines(int maxLines) => MaxLines = maxLines;

        public void SetMinLines(int minLines) => MinLines = minLines;

        public void SetLines(int lines) => MaxLines = MinLines = lines;

        public void SetSingleLine() => SetSingleLine(true);

        public void SetSingleLine(bool singleLine) => MaxLines = singleLine ? 1 : int.MaxValue;

        public void SetAllCaps(bool allCaps) => AllCaps = allCaps;

        public void SetTextIsSelectable(bool selectable) => TextIsSelectable = selectable;

        /// <summary>
        /// The icon is ignored here, whereas Android shows it next to the error.
        /// </summary>
        public void SetError(string error, Drawable icon) => Error = error;

        public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom) => CompoundDrawables = new[] { left, top, right, bottom };

        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom)
        {
            Drawable Of(int id) => id == 0 ? null : new ResourceDrawable(id);
            CompoundDrawables = new[] { Of(left), Of(top), Of(right), Of(bottom) };
        }

        /// <summary>
        /// Start and end are used as left and right whatever the layout direction, while Android
        /// swaps them in right-to-left layouts.
        /// </summary>
        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(Drawable start, Drawable top, Drawable end, Drawable bottom) => SetCompoundDrawablesWithIntrinsicBounds(start, top, end, bottom);

        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(int start, int top, int end, int bottom) => SetCompoundDrawablesWithIntrinsicBounds(start, top, end, bottom);

        protected void SetSelectionRange(int start, int stop)
        {
            var length = text.Length();
            if (start < 0 || stop < 0 || start > length || stop > length)
                throw new IndexOutOfRangeException($"setSelection({start}, {stop}) out of range for length {length}");
            SelectionStart = start;
            SelectionEnd = stop;
        }

        public void SetOnEditorActionListener(IOnEditorActionListener l) => editorActionListener = l;

        /// <summary>
        /// The keyboard's action key (Done, Search, …) pressed on this view.
        /// </summary>
        public virtual void OnEditorAction(ImeAction actionCode)
        {
            if (editorActionListener != null && editorActionListener.OnEditorAction(this, actionCode, null))
                return;
            EditorAction?.Invoke(this, new EditorActionEventArgs(false, actionCode, null));
        }

        /// <summary>
        /// A tap on the text at that character: with LinkMovementMethod, runs the clickable span there.
        /// </summary>
        public bool PerformSpanClick(int offset)
        {
            if (MovementMethod is not LinkMovementMethod || text is not ISpanned spanned)
                return false;
            var span = spanned.GetSpans(offset, offset, null).OfType<ClickableSpan>().FirstOrDefault();
            span?.OnClick(this);
            return span != null;
        }

        /// <summary>
        /// A tap on the span covering that piece of the text.
        /// </summary>
        public bool PerformSpanClick(string linkText)
        {
            var index = Text.IndexOf(linkText, StringComparison.Ordinal);
            return index >= 0 && PerformSpanClick(index);
        }

        [Register("android/widget/TextView$BufferType", DoNotGenerateAcw = true)]
        public sealed class BufferType : Java.Lang.Object
        {
            public static BufferType Normal { get; } = new BufferType();

            public static BufferType Spannable { get; } = new BufferType();

            public static BufferType Editable { get; } = new BufferType();
        }

        [Register("android/widget/TextView$OnEditorActionListener", DoNotGenerateAcw = true)]
        public interface IOnEditorActionListener : IJavaObject
        {
            bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e);
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }

            public bool Handled { get; set; }

            public ImeAction ActionId { get; }

            public KeyEvent Event { get; }
        }

        /// <summary>
        /// The view's text as an editable: edits set the view's text.
        /// </summary>
        sealed class TextViewEditable : SpannableStringBuilder
        {
            readonly TextView view;

            public TextViewEditable(TextView view) : base(view.text)
            {
                this.view = view;
            }

            public override IEditable Replace(int st, int en, string text)
            {
                base.Replace(st, en, text);
                view.SetText(new SpannableStringBuilder(this), BufferType.Editable);
                return this;
            }
        }
    }

    [Register("android/widget/EditText", DoNotGenerateAcw = true)]
    public class EditText : TextView
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/widget/EditText", typeof(EditText));

        public EditText(Context context) : base(context)
        {
            Focusable = true;
            FocusableInTouchMode = true;
            InputType = InputTypes.ClassText;
        }

        public EditText(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Focusable = true;
            FocusableInTouchMode = true;
            InputType = InputTypes.ClassText;
        }

        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        public void SetSelection(int index) => SetSelectionRange(index, index);

        public void SetSelection(int start, int stop) => SetSelectionRange(start, stop);

        public void SelectAll() => SetSelectionRange(0, Length());

        public void ExtendSelection(int index) => SetSelectionRange(SelectionStart, index);
    }

    [Register("android/widget/Button", DoNotGenerateAcw = true)]
    public class Button : TextView
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/widget/Button", typeof(Button));

        public Button(Context context) : base(context)
        {
            Clickable = true;
        }

        public Button(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0)
        {
        }

        public Button(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Clickable = true;
        }

        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;
    }
}
