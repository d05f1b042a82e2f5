// Stand-in for Google.Android.Material.BottomSheet (Material Components): BottomSheetBehavior (its
// state, and the callbacks told of each change), BottomSheetDialog (its content sits in the
// design_bottom_sheet container, whose behavior it exposes; the sheet hidden cancels it) and
// BottomSheetDialogFragment.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;

namespace Google.Android.Material.BottomSheet
{
    [Register("com/google/android/material/bottomsheet/BottomSheetBehavior", DoNotGenerateAcw = true)]
    public class BottomSheetBehavior : Java.Lang.Object
    {
        public const int StateDragging = 1;
        public const int StateSettling = 2;
        public const int StateExpanded = 3;
        public const int StateCollapsed = 4;
        public const int StateHidden = 5;
        public const int StateHalfExpanded = 6;

        static readonly ConditionalWeakTable<View, BottomSheetBehavior> behaviors = new ConditionalWeakTable<View, BottomSheetBehavior>();

        readonly List<BottomSheetCallback> callbacks = new List<BottomSheetCallback>();
        View sheet;
        int state = StateCollapsed;

        public BottomSheetBehavior()
        {
        }

        public float HalfExpandedRatio { get; set; } = 0.5f;

        public bool SkipCollapsed { get; set; }

        public bool Hideable { get; set; }

        /// <summary>
        /// Setting a new state tells every callback, as the sheet settles into it.
        /// </summary>
        public int State
        {
            get => state;
            // Any value is taken at once: Hideable and SkipCollapsed are not consulted, and
            // StateDragging and StateSettling are accepted, where the real setState refuses them.
            set
            {
                if (state == value)
                    return;
                state = value;
                foreach (var callback in callbacks.ToArray())
                    callback.OnStateChanged(sheet, value);
            }
        }

        /// <summary>
        /// The behavior of the bottom sheet view (one per view).
        /// </summary>
        public static BottomSheetBehavior From(View view)
        {
            // Any view gets a behavior, made on the first call and kept for that view; the real
            // From throws unless the view is a CoordinatorLayout child that holds a
            // BottomSheetBehavior.
            if (view == null)
                throw new ArgumentNullException(nameof(view));
            return behaviors.GetValue(view, v => new BottomSheetBehavior { sheet = v });
        }

        public void AddBottomSheetCallback(BottomSheetCallback callback)
        {
            if (!callbacks.Contains(callback))
                callbacks.Add(callback);
        }

        public void RemoveBottomSheetCallback(BottomSheetCallback callback)
        {
            callbacks.Remove(callback);
        }

        [Register("com/google/android/material/bottomsheet/BottomSheetBehavior$BottomSheetCallback", DoNotGenerateAcw = true)]
        public abstract class BottomSheetCallback : Java.Lang.Object
        {
            protected BottomSheetCallback()
            {
            }

            protected BottomSheetCallback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public abstract void OnSlide(View bottomSheet, float slideOffset);

            public abstract void OnStateChanged(View bottomSheet, int newState);
        }
    }

    [Register("com/google/android/material/bottomsheet/BottomSheetDialog", DoNotGenerateAcw = true)]
    public class BottomSheetDialog : Dialog
    {
        readonly FrameLayout bottomSheet;

        public BottomSheetDialog(Context context) : this(context, 0)
        {
        }

        public BottomSheetDialog(Context context, int theme) : base(context, theme)
        {
            bottomSheet = new FrameLayout(context) { Id = MaterialResources.Id("design_bottom_sheet") };
            Behavior = BottomSheetBehavior.From(bottomSheet);
            Behavior.AddBottomSheetCallback(new CancelWhenHidden(this));
        }

        public BottomSheetBehavior Behavior { get; }

        /// <summary>
        /// The content goes into the design_bottom_sheet container, which becomes the dialog's view.
        /// </summary>
        public override void SetContentView(View view)
        {
            bottomSheet.AddView(view);
            base.SetContentView(bottomSheet);
        }

        /// <summary>
        /// A sheet that settles hidden cancels its dialog.
        /// </summary>
        sealed class CancelWhenHidden : BottomSheetBehavior.BottomSheetCallback
        {
            readonly BottomSheetDialog dialog;

            public CancelWhenHidden(BottomSheetDialog dialog) => this.dialog = dialog;

            public override void OnSlide(View bottomSheet, float slideOffset)
            {
            }

            public override void OnStateChanged(View bottomSheet, int newState)
            {
                if (newState == BottomSheetBehavior.StateHidden)
                    dialog.Cancel();
            }
        }
    }

    [Register("com/google/android/material/bottomsheet/BottomSheetDialogFragment", DoNotGenerateAcw = true)]
    public class BottomSheetDialogFragment : DialogFragment
    {
        public BottomSheetDialogFragment()
        {
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return new BottomSheetDialog(Context, Theme);
        }
    }
}
