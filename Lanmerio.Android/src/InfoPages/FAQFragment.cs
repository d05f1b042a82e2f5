/*
 * Shows a scrollable list of question and answer entries. Each answer is hidden or shown by its
 * entry's isExpanded flag, and tapping a row flips that flag. A visibility switch shows one of the
 * loading, content or error views, following the view model's State. The error view also offers a
 * retry action and a button that opens the loyalty card screen. All bindings made here are tied to
 * the view's lifetime or to the adapter's per-row disposable.
 */
using System;
using Android.OS;
using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Android.LoyaltyProgram;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.InfoPages;
using Lanmerio.Common.InfoPages.Models;
using EBind;

namespace Lanmerio.Android.InfoPages
{
    [Register("lanmerio.Android.InfoPages.FAQFragment")]
    class FAQFragment : BaseToolbarFragment<FAQViewModel>
    {
        RecyclerView _faqList;
        RecyclerView.Adapter _faqListAdapter;
        protected override int LayoutId => Resource.Layout.fragment_faq;
        protected override bool HasNavigationButton()
        {
            return true;
        }

        /// <summary>
        /// The base class receives a factory that takes this fragment; the FAQViewModel.Parameter
        /// is read from the fragment's navigation parameters and passed to newViewModel.
        /// </summary>
        public FAQFragment(Func<FAQViewModel.Parameter, FAQViewModel> newViewModel) : base(thisFragment => newViewModel(Base.NavigationParameterExtensions.RequireNavParam<FAQViewModel.Parameter>(thisFragment)))
        {
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

			var loadingView       = view.FindViewById(Resource.Id.loading_success);
			var sucessView        = view.FindViewById(Resource.Id.screen_content);
			var errorView         = view.FindViewById(Resource.Id.loading_error);
            var errorMessage      = errorView.FindViewById<TextView>(Resource.Id.error_message);
			var errorHint         = errorView.FindViewById<TextView>(Resource.Id.error_hint);
			var retryButton       = errorView.FindViewById<Button>(Resource.Id.retry_button2);
            var showCardButton     = errorView.RequireView<Button>(Resource.Id.retry_button);

            // The switch starts from the current State and maps each state to the one view it
            // makes visible.
            var visibilitySwitch = new VisibilitySwitch.VisibilitySwitch<FAQViewModel.VisualState>(ViewModel.State)
            {
                { FAQViewModel.VisualState.Loading, loadingView },
                { FAQViewModel.VisualState.Normal, sucessView },
                { FAQViewModel.VisualState.Error, errorView }
            };

            // The retry text is set once, not bound, so a later change to ErrorButtonText does not
            // reach the button.
            retryButton.Text = ViewModel.ErrorButtonText;

            // The error texts and the visible view follow the view model through these bindings,
            // and the two buttons are wired to their click actions.
            var eBinding = new EBinding {
				{ () => errorMessage.Text == ViewModel.ErrorTitle},
				{ () => errorHint.Text == ViewModel.ErrorMessage},
                { () => visibilitySwitch.SwitchState(ViewModel.State) },
				{ retryButton, nameof(retryButton.Click), ViewModel.RetryClick },
                { showCardButton, nameof(showCardButton.Click), () => Show<LoyaltyCardPdf417PortraitFragment>() }
            };
            // The bindings are tied to the view lifecycle, so they are released when the view is
            // destroyed, while the fragment itself may live on.
            eBinding.AutoDisposeOnDestroy(ViewLifecycleOwner);
            ToolbarTitle = ViewModel.ScreenTitle;

            _faqList = view.FindViewById<RecyclerView>(Resource.Id.faqListView);
            // Rows are created from fragment_faq_entry for each item of FAQEntries, and every row
            // is filled by OnBindEntry.
            _faqListAdapter = new ObservableRecyclerAdapter<FAQEntry, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.fragment_faq_entry,
                DataSource = ViewModel.FAQEntries,
                BindViewHolderDelegate = OnBindEntry
            };

			_faqList.SetAdapter(_faqListAdapter);
		}

        /// <summary>
        /// The text is set directly, while answer visibility is bound to isExpanded. The binding
        /// and click handler go into the disposable the adapter passes in, so they are released
        /// with that row's binding.
        /// </summary>
        private void OnBindEntry(CachingViewHolder holder, FAQEntry entry, int position, System.Reactive.Disposables.CompositeDisposable disposable)
        {
            var answerLabel = holder.FindCachedView<TextView>(Resource.Id.answer_label);
            answerLabel.SetText(entry.Answer, TextView.BufferType.Normal);
            var questionLabel = holder.FindCachedView<TextView>(Resource.Id.question_label);
            questionLabel.SetText(entry.Question, TextView.BufferType.Normal);
            var eBinding = new EBinding
				{
					{ () => answerLabel.Visibility == Converter.BoolToVisible(entry.isExpanded) },
					{ holder.ItemView, "Click", () => ToggleEntry(entry, position) },
				}
				.AddTo(disposable);

			AddLastSeparator(holder, position);
		}

        /// <summary>
        /// The flag flip is what the answer's visibility binding reads. On expand, the list scrolls
        /// to the next position (4 after tapping entry 3), so the opened answer is pulled into
        /// view.
        /// </summary>
        private void ToggleEntry(FAQEntry entry, int position)
        {
            entry.isExpanded = !entry.isExpanded;
            if (entry.isExpanded) _faqList.SmoothScrollToPosition(position + 1);
        }

        /// <summary>
        /// With 5 entries, rows 0 to 3 show only the top separator and row 4 only the bottom one.
        /// If FAQEntries is null, the lifted comparison with null is false, so every row shows only
        /// its top separator.
        /// </summary>
        private void AddLastSeparator(CachingViewHolder holder, int position){
            var topSeparator = holder.FindCachedView<View>(Resource.Id.faqTopSeparator);
			var bottomSeparator = holder.FindCachedView<View>(Resource.Id.faqBottomSeparator);

			topSeparator.Visibility = Converter.BoolToVisible(position != ViewModel.FAQEntries?.Count - 1);

			bottomSeparator.Visibility = Converter.BoolToVisible(position == ViewModel.FAQEntries?.Count - 1);
		}
    }
}
