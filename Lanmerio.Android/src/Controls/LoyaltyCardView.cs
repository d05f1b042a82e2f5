/*
 * Inflating the card layout into the frame itself gives the block its children, and Bind then
 * looks them up and ties them to a LoyaltyCardElementViewModel for the lifetime of the given
 * owner. The visibility and text expressions in Bind keep the labels in step with the view model,
 * while the taps go to its commands. The delayed-points info tap is the only one handled here: it
 * opens a sheet through the fragment set with SetParentFragment. Setting that fragment is
 * optional, but without it the info tap does nothing. The employee texts are copied once per Bind
 * call instead of being bound.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Lifecycle;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.LoyaltyProgram;
using Lanmerio.Common.LoyaltyProgram;
using Xamarin.Interfaces.Android.Extensions;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace Lanmerio.Android.Controls
{
    /// <summary>
    /// The loyalty card block of the home and loyalty tabs: the card's barcode, the points,
    /// express points and marks, what expires and what is still inactive, and the employee note.
    /// Its taps go to the card's view model; the inactive points' info sheet opens over the host
    /// fragment. Children declared in a layout are added after the block.
    /// </summary>
    public class LoyaltyCardView : FrameLayout
    {
        /// <summary>
        /// Null until SetParentFragment is called, and the delayed-points info tap checks it on
        /// every tap rather than once at bind time.
        /// </summary>
        private Fragment? _parentFragment;

        /// <summary>
        /// Unlike the context constructors, this one inflates no layout.
        /// </summary>
        protected LoyaltyCardView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Chains to the attribute constructor, so a block made in code gets the same inflated
        /// layout.
        /// </summary>
        public LoyaltyCardView(Context context) : this(context, null)
        {
        }

        public LoyaltyCardView(Context context, IAttributeSet? attrs) : base(context, attrs)
        {
            // Passing attachToRoot as true adds the inflated views as children of this frame at
            // once, so they are in place before any layout-declared children and before Bind looks
            // them up.
            LayoutInflater.From(context)!.Inflate(Resource.Layout.loyalty_card_view, this, true);
        }

        /// <summary>
        /// The fragment over which the view opens its sheets.
        /// </summary>
        public void SetParentFragment(Fragment fragment) => _parentFragment = fragment;

        /// <summary>
        /// Binds the block to the card's view model until the owner is destroyed.
        /// </summary>
        public void Bind(LoyaltyCardElementViewModel viewModel, ILifecycleOwner owner)
        {
            // The views are looked up again on every Bind call rather than kept in fields.
            var code = this.RequireView<ImageView>(Resource.Id.loyalty_card_view_code);
            var pointsLayout = this.RequireView<View>(Resource.Id.loyalty_card_view_points_layout);
            var points = this.RequireView<TextView>(Resource.Id.loyalty_card_view_points);
            var pointDecimals = this.RequireView<TextView>(Resource.Id.loyalty_card_view_point_decimals);
            var ePointsLayout = this.RequireView<View>(Resource.Id.loyalty_card_view_epoints_layout);
            var ePoints = this.RequireView<TextView>(Resource.Id.loyalty_card_view_epoints);
            var ePointDecimals = this.RequireView<TextView>(Resource.Id.loyalty_card_view_epoint_decimals);
            var marksLayout = this.RequireView<View>(Resource.Id.loyalty_card_view_marks_layout);
            var marks = this.RequireView<TextView>(Resource.Id.loyalty_card_view_marks);
            var markDecimals = this.RequireView<TextView>(Resource.Id.loyalty_card_view_mark_decimals);
            var pointsBurning = this.RequireView<TextView>(Resource.Id.loyalty_card_view_points_burning);
            var delayedPointsLayout = this.RequireView<View>(Resource.Id.loyalty_card_view_delayed_points_layout);
            var delayedPoints = this.RequireView<TextView>(Resource.Id.loyalty_card_view_delayed_points);
            var delayedPointsInfo = this.RequireView<View>(Resource.Id.loyalty_card_view_delayed_points_info);
            var marksBurning = this.RequireView<TextView>(Resource.Id.loyalty_card_view_marks_burning);
            var employee = this.RequireView<TextView>(Resource.Id.loyalty_card_view_employee);
            var employeeInfo = this.RequireView<TextView>(Resource.Id.loyalty_card_view_employee_info);

            // Set once instead of bound, so later changes to these two properties do not reach the
            // labels until Bind runs again.
            employee.Text = viewModel.EmployeeText;
            employeeInfo.Text = viewModel.EmployeeInfoText;

            // The whole set is disposed when the owner is destroyed. Calling Bind again adds a
            // second set, and the earlier one lasts until its own owner ends. The points, express
            // points and marks rows all trigger the same OpenPointsCommand.
            new EBinding
            {
                () => code.Visibility == viewModel.CodeAvailable.BoolToVisible(),
                () => code.SetPDF417Code(viewModel.Code),
                () => pointsLayout.Visibility == viewModel.PointsAvailable.BoolToVisible(),
                () => points.Text == viewModel.Points,
                () => pointDecimals.Text == viewModel.PointDecimals,
                () => ePointsLayout.Visibility == viewModel.EPointsAvailable.BoolToVisible(),
                () => ePoints.Text == viewModel.EPoints,
                () => ePointDecimals.Text == viewModel.EPointDecimals,
                () => marksLayout.Visibility == viewModel.MarksAvailable.BoolToVisible(),
                () => marks.Text == viewModel.Marks,
                () => markDecimals.Text == viewModel.MarkDecimals,
                () => pointsBurning.Visibility == viewModel.PointsBurningAvailable.BoolToVisible(),
                () => pointsBurning.Text == viewModel.PointsBurningText,
                () => delayedPointsLayout.Visibility == viewModel.DelayedPointsAvailable.BoolToVisible(),
                () => delayedPoints.Text == viewModel.DelayedPointsText,
                // The stamps' expiry text comes from the config and raises no change, so it is read
                // again whenever its availability changes.
                () => marksBurning.Visibility == viewModel.MarksBurningAvailable.BoolToVisible(),
                () => SetMarksBurningText(marksBurning, viewModel, viewModel.MarksBurningAvailable),
                () => employee.Visibility == viewModel.IsEmployee.BoolToVisible(),
                () => employeeInfo.Visibility == (viewModel.IsEmployee && viewModel.EmployeeInfoVisible).BoolToVisible(),

                { code, nameof(code.Click), viewModel.OpenCodeCommand.Trigger },
                { pointsLayout, nameof(pointsLayout.Click), viewModel.OpenPointsCommand.Trigger },
                { ePointsLayout, nameof(ePointsLayout.Click), viewModel.OpenPointsCommand.Trigger },
                { marksLayout, nameof(marksLayout.Click), viewModel.OpenPointsCommand.Trigger },
                { pointsBurning, nameof(pointsBurning.Click), viewModel.OpenPointsBurningCommand.Trigger },
                { delayedPoints, nameof(delayedPoints.Click), viewModel.OpenDelayedPointsCommand.Trigger },
                { delayedPointsInfo, nameof(delayedPointsInfo.Click), ShowDelayedPointsInformer },
                { marksBurning, nameof(marksBurning.Click), viewModel.OpenStampsBurningCommand.Trigger },
                { employee, nameof(employee.Click), viewModel.SwitchEmployeeInfoCommand.Trigger },
            }.AutoDisposeOnDestroy(owner);
        }

        /// <summary>
        /// The text is read only while the stamps expire, that is once the config is loaded.
        /// </summary>
        private static void SetMarksBurningText(TextView label, LoyaltyCardElementViewModel viewModel, bool available)
        {
            // When the stamps do not expire the property is not read at all, and the label is
            // cleared instead; with available false the text becomes an empty string.
            label.Text = available ? viewModel.MarksBurningText : string.Empty;
        }

        private void ShowDelayedPointsInformer()
        {
            // A block whose host fragment was never set ignores the info tap.
            if (_parentFragment == null)
            {
                return;
            }

            // The sheet is made by the child fragment manager's factory of the host fragment.
            var informer = _parentFragment.ChildFragmentManager.FragmentFactory.Instantiate<DelayedPointsInformerFragment>();
            // Showing it in the child fragment manager of the host ties the sheet to that fragment
            // rather than to the activity.
            informer.Show(_parentFragment.ChildFragmentManager, null);
        }
    }
}
