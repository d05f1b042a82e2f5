/*
 * Shows the saved cards screen. The list adapter reads the view model's Cards, and each row binds
 * its number, scheme and removing overlay to its card item; the row bindings are disposed together
 * with the view holders when the view is destroyed. A visibility switch shows the list, the
 * loader, the empty message or the error according to State. Adding and deleting cards run through
 * view model commands: one opens UserCardsAddFragment, and the other asks for confirmation in a
 * dialog before the view model deletes the card.
 */
using System;
using System.Reactive.Disposables;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using AsyncAwaitBestPractices;
using EBind;
using Lanmerio.Android.Base;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Profile.UserCards;

namespace Lanmerio.Android.Profile
{
    /// <summary>
    /// The user's saved bank cards: each with its masked number and a delete button (asked
    /// first), and the button that adds a card on the bank's page.
    /// </summary>
    internal class UserCardsFragment : BaseToolbarFragment<UserCardsViewModel>
    {
        public UserCardsFragment(Func<AndroidX.Fragment.App.Fragment, UserCardsViewModel> newViewModel) : base(newViewModel)
        {
        }

        protected override int LayoutId => Resource.Layout.fragment_user_cards;

        protected override bool HasNavigationButton() => true;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var cardsRecyclerView = view.RequireView<RecyclerView>(Resource.Id.userCardsRecyclerView);
            var loadingView = view.RequireView<View>(Resource.Id.userCardsLoadingView);
            var emptyLayout = view.RequireView<View>(Resource.Id.userCardsEmptyLayout);
            var emptyMessage = view.RequireView<TextView>(Resource.Id.userCardsEmptyMessage);
            var emptyHint = view.RequireView<TextView>(Resource.Id.userCardsEmptyHint);
            var errorLayout = view.RequireView<View>(Resource.Id.userCardsErrorLayout);
            var errorMessage = view.RequireView<TextView>(Resource.Id.userCardsErrorMessage);
            var errorHint = view.RequireView<TextView>(Resource.Id.userCardsErrorHint);
            var retryButton = view.RequireView<Button>(Resource.Id.userCardsRetryButton);
            var addCardButton = view.RequireView<Button>(Resource.Id.userCardsAddButton);

            cardsRecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            // Rows bind through BindCard, which adds each row's bindings to the disposable the
            // adapter gives for that row.
            var adapter = new ObservableRecyclerAdapter<CardItemViewModel, CachingViewHolder>
            {
                CellLayoutId = Resource.Layout.user_card_cell,
                DataSource = ViewModel.Cards,
                BindViewHolderDelegate = BindCard
            };
            cardsRecyclerView.SetAdapter(adapter);
            // Disposes the rows' bindings when the view is destroyed, so card items no longer
            // update views that are gone.
            adapter.DisposeViewHolders().AutoDisposeOnDestroy(ViewLifecycleOwner);

            var viewSwitch = new VisibilitySwitch.VisibilitySwitch<VisualState>(ViewModel.State)
            {
                { VisualState.Default, cardsRecyclerView },
                { VisualState.InProgress, loadingView },
                { VisualState.Empty, emptyLayout },
                { VisualState.Error, errorLayout },
            };

            new EBinding
            {
                () => viewSwitch.State == ViewModel.State,
                () => ToolbarTitleLabel!.Text == ViewModel.ScreenTitle,
                () => emptyMessage.Text == ViewModel.EmptyMessage,
                () => emptyHint.Text == ViewModel.EmptyHint,
                () => errorMessage.Text == ViewModel.ErrorMessage,
                () => errorHint.Text == ViewModel.ErrorHint,
                () => retryButton.Text == ViewModel.ErrorActionButtonText,
                () => addCardButton.Text == ViewModel.AddCardButtonText,
                { retryButton, nameof(retryButton.Click), () => ViewModel.LoadCards().SafeFireAndForget() },
                { addCardButton, nameof(addCardButton.Click), ViewModel.AddCardClick },
            }.AutoDisposeOnDestroy(ViewLifecycleOwner);

            // Both commands are tied to the view's lifecycle, so no navigation or dialog follows
            // once the view is destroyed.
            ViewModel.AddCardCommand.SafeSubscribe(_ => NavigateTo<UserCardsAddFragment>(), ViewLifecycleOwner);
            ViewModel.DeleteCardAskCommand.SafeSubscribe(AskDeleteCard, ViewLifecycleOwner);
        }

        /// <summary>
        /// Called by the adapter for each shown row. The bindings go into the disposable the
        /// adapter passes for that row rather than into the view's lifecycle.
        /// </summary>
        private void BindCard(CachingViewHolder viewHolder, CardItemViewModel card, int position, CompositeDisposable disposable)
        {
            // The ! operators take these views to exist in user_card_cell.
            var pan = viewHolder.FindCachedView<TextView>(Resource.Id.userCardPan)!;
            var scheme = viewHolder.FindCachedView<TextView>(Resource.Id.userCardScheme)!;
            var deleteButton = viewHolder.FindCachedView<View>(Resource.Id.userCardDeleteButton)!;
            var removingLayout = viewHolder.FindCachedView<View>(Resource.Id.userCardRemovingLayout)!;
            var removingTitle = viewHolder.FindCachedView<TextView>(Resource.Id.userCardRemovingTitle)!;

            // This title is set once per bind; the other texts follow the card through bindings.
            removingTitle.Text = card.DeleteViewTitle;
            new EBinding
            {
                () => pan.Text == card.Pan,
                () => scheme.Text == card.Scheme.ToString(),
                () => removingLayout.Visibility == card.IsRemoving.ToVisibility(),
                { deleteButton, nameof(deleteButton.Click), () => ViewModel.DeleteCardClick(card) },
            }.AddTo(disposable);
        }

        /// <summary>
        /// Handles DeleteCardAskCommand. Only the positive button calls DeleteCardApprove with the
        /// card; the negative one just closes the dialog.
        /// </summary>
        private void AskDeleteCard(CardItemViewModel card)
        {
            new AlertDialog.Builder(RequireContext())
                .SetTitle(ViewModel.RemoveCardDialogTitle)
                .SetMessage(ViewModel.RemoveCardDialogMessage)
                .SetPositiveButton(ViewModel.RemoveCardDialogAccept, (_, _) => ViewModel.DeleteCardApprove(card))
                .SetNegativeButton(ViewModel.RemoveCardDialogCancel, (_, _) => { })
                .Create()
                .Show();
        }
    }
}
