/*
 * Per-row binding holders for the cart screen: each holder keeps one item's view model, the row
 * views it touches and the owning fragment, and turns row events into calls on the item or the
 * screen view model. Comment actions first change the item's comment state, then show or hide the
 * keyboard. A tap outside a focused comment row discards the unsaved edit. Deleting an available
 * item goes through a confirmation dialog, while unavailable items forward deletes straight to the
 * screen view model and return its task.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.ConstraintLayout.Widget;
using Lanmerio.Android.Base;
using Lanmerio.Android.Common.UiExtensions;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.Ecom.Cart.ViewModels;
using Com.Lordaza.Layout;
using Google.Android.Material.TextField;
using View = Android.Views.View;


namespace Lanmerio.Android.Ecom.Cart
{
    internal sealed partial class CartFragment : BaseFragment<CartScreenViewModel>
    {
        /// <summary>
        /// Fields are filled in from outside the class; the handlers read item, commentInput and
        /// fragment without null checks, so these must be set before any event is wired.
        /// </summary>
        private sealed class CartItemViewBindings
        {
            public CartItemViewModel item;
            public TextInputEditText commentInput;
            public ConstraintLayout root;
            public global::Android.Widget.ImageView favoriteButton;
            public VisibilitySwitch.VisibilitySwitch<CartItemViewModel.CommentVisualState> viewSwitch;
            public global::Android.Widget.TextView price;
            public global::Android.Widget.TextView oldPrice;
            public global::Android.Widget.TextView itemCount;
            public global::Android.Widget.ImageButton increaseButton;
            public global::Android.Widget.ImageButton decreaseButton;
            public CartFragment fragment;
            public SwipeLayout swipeLayout;
            internal void OnDeleteCommentClick(View a)
            {
                item.DeleteComment();
                commentInput.ForceUnfocusKeyboard();
            }

            /// <summary>
            /// The item state changes before the keyboard is forced open, so the input is shown
            /// before it receives focus.
            /// </summary>
            internal void OnOpenCommentInput()
            {
                item.OpenCommentInput();
                commentInput.ShowKeyboardForced(ShowFlags.Implicit);
            }

            internal void OnSaveComment()
            {
                item.SaveComment();
                commentInput.ForceUnfocusKeyboard();
            }

            /// <summary>
            /// Does nothing unless the comment input has focus. RawX and RawY are screen
            /// coordinates, so they are tested against the row's on-screen visible rectangle. For
            /// example, with the row spanning y 400 to 600, a tap at y 900 falls outside, so the
            /// edit is reset and the keyboard hidden. A tap inside the row keeps the edit.
            /// </summary>
            internal void OnClickIntercepted(MotionEvent ev)
            {
                if (!commentInput.HasFocus)
                {
                    return;
                }

                var eventX = (int)ev.RawX;
                var eventY = (int)ev.RawY;

                if (!root.ScreenVisibleRect().Contains(eventX, eventY))
                {
                    item.ResetCommentChanges();
                    commentInput.ForceUnfocusKeyboard();
                }
            }

            internal void OnItemClick()
            {
                fragment.ViewModel.OnItemClick(item);
            }

            internal void OnQtyLabelTap()
            {
                fragment.ViewModel.OnQtyLabelTap(item);
            }

            internal void OnIncreaseClick()
            {
                fragment.ViewModel.OnItemIncreaseCommand.Trigger(item);
            }

            internal void OnDecreaseClick()
            {
                fragment.ViewModel.OnItemDecreaseCommand.Trigger(item);
            }

            internal void OnDeleteClick()
            {
                fragment.ViewModel.OpenDeleteItemDialogCommand.Trigger(item);
            }

            /// <summary>
            /// Removal matches delegates, so the caller must pass the same handler it subscribed,
            /// or the handler stays attached to the fragment's layout.
            /// </summary>
            internal void UnsubscribeClickIntercepted(System.Action<MotionEvent> h)
            {
                fragment._mainLayout.ClickIntercepted -= h;
            }

            /// <summary>
            /// The keyboard's action key saves the comment the same way as the save action,
            /// whatever the action ID.
            /// </summary>
            internal void OnCommentEditorAction(object sender, global::Android.Widget.TextView.EditorActionEventArgs arg)
            {
                OnSaveComment();
            }

            internal void UnsubscribeEditorAction(System.EventHandler<global::Android.Widget.TextView.EditorActionEventArgs> h)
            {
                commentInput.EditorAction -= h;
            }

            /// <summary>
            /// Builds a fresh dialog on each call, with texts from the screen view model.
            /// Confirming deletes the item. Cancelling only closes the swipe layout so the row
            /// slides back, leaving the item in the cart.
            /// </summary>
            internal void ShowDeleteItemDialog()
            {
                var builder = new AlertDialog.Builder(fragment.RequireContext());
                builder.SetTitle(fragment.ViewModel.DeleteItemDialogTitle);
                builder.SetMessage(fragment.ViewModel.DeleteItemDialogText);
                builder.SetPositiveButton(fragment.ViewModel.ClearDialogPositiveText, (senderAlert, args) =>
                {
                    fragment.ViewModel.OnDeleteItem(item);
                });
                builder.SetNegativeButton(fragment.ViewModel.ClearDialogNegativeText, (s, a) =>
                {
                    swipeLayout.Close();
                    return;
                });
                var dialog = builder.Create();
                dialog.Show();
            }

            /// <summary>
            /// Named version of the dialog's positive action, so it can be subscribed and later
            /// removed as the same delegate.
            /// </summary>
            internal void OnDeleteItemConfirmed(object senderAlert, DialogClickEventArgs args)
            {
                fragment.ViewModel.OnDeleteItem(item);
            }

            /// <summary>
            /// Named version of the cancel action, which just closes the swipe layout.
            /// </summary>
            internal void OnDeleteItemCancelled(object s, DialogClickEventArgs a)
            {
                swipeLayout.Close();

            }
        }
        /// <summary>
        /// Binding holder for rows whose item is unavailable, with no quantity or comment controls.
        /// </summary>
        private sealed class UnavailableItemViewBindings
        {
            public global::Android.Widget.ImageView favoriteButton;
            public CartItemUnavailableViewModel item;
            public CartFragment fragment;
            internal void OnItemClick()
            {
                fragment.ViewModel.OnUnavailableItemClick(item);
            }

            /// <summary>
            /// Both delete paths forward to the same view model call and return its task so the
            /// caller can await the removal.
            /// </summary>
            internal Task OnDeleteClick()
            {
                return fragment.ViewModel.OnDeleteUnavailableItem(item);
            }

            internal Task OnSwipeDelete()
            {
                return fragment.ViewModel.OnDeleteUnavailableItem(item);
            }
        }
    }
}
