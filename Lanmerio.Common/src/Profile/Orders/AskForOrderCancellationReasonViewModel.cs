/*
 * Holds the cancellation reason picker. Each reason becomes a selection item. OnItemSelected marks
 * one item as selected and ReasonDescription holds the comment. IsCanProceed is re-raised whenever
 * either changes, so a proceed button bound to it stays current. GetResult turns a complete choice
 * into a Result with the comment trimmed.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Profile.Orders.Dto;

namespace Lanmerio.Common.Profile.Orders
{
    /// <summary>
    /// The sheet where the customer picks why an order is cancelled; some reasons need a comment.
    /// </summary>
    public class AskForOrderCancellationReasonViewModel : ScreenViewModel
    {
        /// <summary>
        /// Fires after each selection, once the property notifications are raised, so listeners
        /// already see the new state.
        /// </summary>
        private readonly Subject<Unit> _onItemSelected = new Subject<Unit>();
        private string _reasonDescription = string.Empty;
        /// <summary>
        /// -1 means nothing is chosen; SelectedItem is null for it and for any index outside Items.
        /// </summary>
        private int _selectedIndex = -1;

        public AskForOrderCancellationReasonViewModel(PossibleOrderCancellationReasonsDto reasons)
        {
            // A null DTO or a null Reasons list gives an empty picker instead of throwing.
            Items = new ObservableCollection<SelectionItemViewModel<CancellationReasonDto>>(
                (reasons?.Reasons ?? Enumerable.Empty<CancellationReasonDto>()).Select(r => new SelectionItemViewModel<CancellationReasonDto>(r)));
        }

        public ObservableCollection<SelectionItemViewModel<CancellationReasonDto>> Items { get; }

        public string ScreenTitle => "Укажите причину отмены";

        public string ProceedButtonText => "Отменить заказ";

        public string TextEditHint => "Комментарий";

        /// <summary>
        /// The limit is exposed for the text field to apply.
        /// </summary>
        public int MaxTextLength => 250;

        public IObservable<Unit> OnItemSelectedCommand => _onItemSelected;

        public int SelectedIndex => _selectedIndex;

        public SelectionItemViewModel<CancellationReasonDto> SelectedItem => _selectedIndex >= 0 && _selectedIndex < Items.Count ? Items[_selectedIndex] : null;

        public string ReasonDescription
        {
            get => _reasonDescription;
            set
            {
                // Null is stored as empty text; IsCanProceed is re-raised only when the stored
                // value really changes.
                if (SetProperty(ref _reasonDescription, value ?? string.Empty))
                    RaisePropertyChanged(nameof(IsCanProceed));
            }
        }

        /// <summary>
        /// A reason is chosen, and its comment is written when the reason needs one.
        /// </summary>
        public bool IsCanProceed => SelectedItem != null
                                    && (!SelectedItem.Item.IsCommentaryObligatory || !string.IsNullOrWhiteSpace(ReasonDescription));

        /// <summary>
        /// position is stored unchecked; a value outside Items leaves every item unselected and
        /// SelectedItem null.
        /// </summary>
        public void OnItemSelected(int position)
        {
            _selectedIndex = position;
            // Example: with three items and position 1, items 0 and 2 get false and item 1 gets
            // true.
            for (var i = 0; i < Items.Count; i++)
                Items[i].Selected = i == position;

            RaisePropertyChanged(nameof(SelectedIndex));
            // Example: a reason with obligatory commentary and a comment of only spaces gives
            // false; typing one letter makes it true.
            RaisePropertyChanged(nameof(IsCanProceed));
            _onItemSelected.OnNext(Unit.Default);
        }

        /// <summary>
        /// Null while the choice is incomplete.
        /// </summary>
        public Result? GetResult() => IsCanProceed ? new Result(SelectedItem.Item, ReasonDescription.Trim()) : null;

        /// <summary>
        /// Commentary is already trimmed and may be empty when the reason needs no comment.
        /// </summary>
        public class Result
        {
            public Result(CancellationReasonDto cancellationReason, string commentary)
            {
                CancellationReason = cancellationReason;
                Commentary = commentary;
            }

            public CancellationReasonDto CancellationReason { get; }

            public string Commentary { get; }
        }
    }
}
