/*
 * Runs the saved-cards screen: it fetches cards through the cards service, filters them and wraps
 * each as a CardItemViewModel in one bindable collection, and moves a VisualState among
 * InProgress, Error, Empty and Default for the view to bind to. User actions leave through
 * subjects: add taps are debounced, while delete taps pass straight through so the view can ask
 * for confirmation, after which DeleteCardApprove removes the card and reloads. LoadCards is the
 * one method that fills the list and sets the final state, and Start, OnResumed and a successful
 * delete all end in it. Load errors become message and hint text through the error translator,
 * while delete errors become a snackbar.
 */
using Lanmerio.Common.Analytics;
using Lanmerio.Common.Base;
using Lanmerio.Common.Base.Errors;
using Lanmerio.Common.Base.Errors.Domain;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Navigation;
using AsyncAwaitBestPractices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Subjects;
using System.Threading.Tasks;

namespace Lanmerio.Common.Profile.UserCards
{
    /// <summary>
    /// Saved bank cards screen; loads on start and again on every resume, so the list refreshes
    /// after returning from the add flow.
    /// </summary>
    [RequiresAuthorization]
    public class UserCardsViewModel : ScreenViewModel
    {
        /// <summary>
        /// Emits the card the user asked to delete; the view shows the confirm dialog and calls
        /// DeleteCardApprove on acceptance.
        /// </summary>
        private readonly Subject<CardItemViewModel> _onDeleteCard = new Subject<CardItemViewModel>();
        /// <summary>
        /// Receives one Unit per add tap; subscribers see it only through the debounced
        /// AddCardCommand.
        /// </summary>
        private readonly Subject<Unit> _onAddCard = new Subject<Unit>();
        
        private readonly IUserCardsService _userCardsService;
        private readonly DefaultErrorTranslator _errorTranslator;
        private readonly IInfoMessageService _infoMessageService;

        /// <summary>
        /// Starts as Default, so until the first load sets InProgress the view shows the normal
        /// layout over an empty list.
        /// </summary>
        private VisualState _visualState = VisualState.Default;

        /// <summary>
        /// One instance serves the whole lifetime, because SetCards and LoadCards change its
        /// contents in place and nothing in this class calls the private Cards setter.
        /// </summary>
        private ObservableRangeCollection<CardItemViewModel> _cards = new ObservableRangeCollection<CardItemViewModel>();
        
        private string _screenTitle = "Мои карты";
        
        private string _emptyMessage = "У вас нет сохраненных\nбанковских карт";

        private string _emptyHint = "";

        /// <summary>
        /// ErrorMessage and ErrorHint stay empty until a load fails, when one tuple assignment from
        /// the translator fills both.
        /// </summary>
        private string _errorMessage = "";

        private string _errorHint = "";

        private string _errorActionButtonText = "Повторить";

        private string _addCardButtonText = "Добавить карту";

        private string _removeCardDialogTitle = "";

        private string _removeCardDialogMessage = "Вы уверены, что хотите удалить карту?";

        private string _removeCardDialogAccept = "Да";
        
        private string _removeCardDialogCancel = "Отмена";

        public UserCardsViewModel(
            IUserCardsService userCardsService,
            DefaultErrorTranslator defaultErrorTranslator,
            IInfoMessageService infoMessageService)
        {
            _userCardsService = userCardsService;
            _errorTranslator = defaultErrorTranslator;
            _infoMessageService = infoMessageService;
        }

        public VisualState State
        {
            get => _visualState;
            private set
            {
                // Assigning the current state raises no PropertyChanged, so when DeleteCard sets
                // InProgress and the reload sets InProgress again, the view is notified only once.
                if (_visualState == value)
                {
                    return;
                }

                _visualState = value;
                RaisePropertyChanged();
            }
        }

        public ObservableRangeCollection<CardItemViewModel> Cards
        {
            get => _cards;
            private set
            {
                // Assigning the same collection instance again raises no notification.
                if (Equals(Cards, value))
                {
                    return;
                }

                _cards = value;
                RaisePropertyChanged();
            }
        }

        public string ScreenTitle
        {
            get => _screenTitle;
            private set
            {
                // string.Equals here compares ordinally, so a change in case alone still notifies,
                // while null replaced by null does not.
                if (string.Equals(_screenTitle, value))
                {
                    return;
                }

                _screenTitle = value;
                RaisePropertyChanged();
            }
        }

        public string EmptyMessage
        {
            get => _emptyMessage;
            private set
            {
                if (string.Equals(_emptyMessage, value))
                {
                    return;
                }

                _emptyMessage = value;
                RaisePropertyChanged();
            }
        }

        public string EmptyHint
        {
            get => _emptyHint;
            private set
            {
                if (string.Equals(_emptyHint, value))
                {
                    return;
                }

                _emptyHint = value;
                RaisePropertyChanged();
            }
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            private set
            {
                if (string.Equals(_errorMessage, value))
                {
                    return;
                }

                _errorMessage = value;
                RaisePropertyChanged();
            }
        }

        public string ErrorHint
        {
            get => _errorHint;
            private set
            {
                if (string.Equals(_errorHint, value))
                {
                    return;
                }

                _errorHint = value;
                RaisePropertyChanged();
            }
        }

        public string ErrorActionButtonText
        {
            get => _errorActionButtonText;
            private set
            {
                if (string.Equals(_errorActionButtonText, value))
                {
                    return;
                }

                _errorActionButtonText = value;
                RaisePropertyChanged();
            }
        }

        public string AddCardButtonText
        {
            get => _addCardButtonText;
            private set
            {
                if (string.Equals(_addCardButtonText, value))
                {
                    return;
                }

                _addCardButtonText = value;
                RaisePropertyChanged();
            }
        }

        public string RemoveCardDialogTitle
        {
            get => _removeCardDialogTitle;
            private set
            {
                if (string.Equals(_removeCardDialogTitle, value))
                {
                    return;
                }

                _removeCardDialogTitle = value;
                RaisePropertyChanged();
            }
        }

        public string RemoveCardDialogMessage
        {
            get => _removeCardDialogMessage;
            private set
            {
                if (string.Equals(_removeCardDialogMessage, value))
                {
                    return;
                }

                _removeCardDialogMessage = value;
                RaisePropertyChanged();
            }
        }

        public string RemoveCardDialogAccept
        {
            get => _removeCardDialogAccept;
            private set
            {
                if (string.Equals(_removeCardDialogAccept, value))
                {
                    return;
                }

                _removeCardDialogAccept = value;
                RaisePropertyChanged();
            }
        }

        public string RemoveCardDialogCancel
        {
            get => _removeCardDialogCancel;
            private set
            {
                if (string.Equals(_removeCardDialogCancel, value))
                {
                    return;
                }

                _removeCardDialogCancel = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Unlike AddCardCommand this is not debounced, so every delete tap reaches the view, and
        /// each tap can open its own confirmation.
        /// </summary>
        public IObservable<CardItemViewModel> DeleteCardAskCommand => _onDeleteCard;
        
        /// <summary>
        /// Debounced by 300 so rapid repeated taps produce a single add request.
        /// </summary>
        public IObservable<Unit> AddCardCommand => _onAddCard.Debounce(300);

        public override async Task Start()
        {
            // The base start is awaited first, so the first card load begins only after it
            // completes.
            await base.Start();
            await LoadCards();
        }

        /// <summary>
        /// On failure the list is cleared so no stale cards show beside the error state; an empty
        /// result after filtering switches to Empty, not Default.
        /// </summary>
        public async Task LoadCards()
        {
            // Set before the await, so the view shows progress for the whole duration of the
            // service call.
            State = VisualState.InProgress;

            var result = await _userCardsService.GetCards();
            if (result.IsFailure)
            {
                // The list is emptied before the state switches to Error, so the Error state is
                // never shown over the old cards.
                Cards.Clear();
                // The state flips before the texts are assigned, so error bindings may briefly
                // show the previous or empty texts.
                State = VisualState.Error;
                (ErrorMessage, ErrorHint) = _errorTranslator.Translate(result.Error);
                return;
            }

            SetCards(result.Value);
            // The count is checked after filtering. For example, if the service returns three
            // cards and one is ACGC, two are shown and the state becomes Default. If both of two
            // returned cards are ACAP, the count is 0 and the state becomes Empty.
            if (Cards.Count == 0)
            {
                State = VisualState.Empty;
                return;
            }

            State = VisualState.Default;
        }

        /// <summary>
        /// Screen analytics are sent on resume, not on start, so each return to the screen is
        /// counted.
        /// </summary>
        public override async Task OnResumed()
        {
            await base.OnResumed();
            // The screen event is logged before the reload, so it is recorded even if the load
            // then fails.
            AppAnalytics.Firebase.Screen("auth_my_cards");
            await LoadCards();
        }

        public void AddCardClick()
        {
            // The click is logged before emitting, so every tap is counted even when the debounce
            // merges several taps into one add request.
            AppAnalytics.Firebase.ButtonClick("auth_my_cards_tap_on_add_card");
            _onAddCard.OnNext(Unit.Default);
        }

        public void DeleteCardClick(CardItemViewModel card)
        {
            AppAnalytics.Firebase.ButtonClick("auth_my_cards_delete_card");
            // The item is passed through unchanged. The view hands the same item back to
            // DeleteCardApprove, which reads only its Id.
            _onDeleteCard.OnNext(card);
        }

        /// <summary>
        /// Fire-and-forget keeps the dialog callback synchronous; exceptions are swallowed by
        /// SafeFireAndForget rather than rethrown.
        /// </summary>
        public void DeleteCardApprove(CardItemViewModel card)
        {
            // Returns at once; the state changes and any snackbar happen later, when the removal
            // completes.
            DeleteCard(card.Id).SafeFireAndForget();
        }

        /// <summary>
        /// On failure the state returns to Default and a snackbar is shown; on success the
        /// full list is reloaded, which resets the state.
        /// </summary>
        private async Task DeleteCard(int id)
        {
            State = VisualState.InProgress;

            // Removal is keyed by the card's numeric id alone.
            var result = await _userCardsService.RemoveCard(id);

            if (result.IsFailure)
            {
                // The state goes back to Default without a reload, so the list shown before the
                // attempt stays on screen next to the snackbar.
                State = VisualState.Default;
                _infoMessageService.ShowSnackbar("Произошла ошибка во время удаления карты.", SnackbarImage.Error);
            }
            else
            {
                // The list is reloaded from the service rather than edited locally, so it shows
                // what the service now returns. InProgress is already set, so the reload's own
                // InProgress assignment is a no-op, and the reload then ends in Empty, Default or
                // Error.
                await LoadCards();
            }
        }

        /// <summary>
        /// ACAP and ACGC schemes are dropped, so a customer holding only those sees the empty
        /// state.
        /// </summary>
        private void SetCards(List<CardModel> cards)
        {
            // ReplaceRange keeps the same collection instance, so bindings to Cards stay attached.
            Cards.ReplaceRange(cards.Where(x => x.Scheme != CardSchemeType.ACAP && x.Scheme != CardSchemeType.ACGC).Select(x => new CardItemViewModel(x)));
        }
    }
}
