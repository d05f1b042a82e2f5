/*
 * Lets the user pick a phone number from contacts supplied by IContactsLoader. Start loads the
 * contacts in the background into a master list and shows them all. Each resume subscribes a
 * throttled search that refills ContactsToDisplay from that list. Selecting a contact reduces its
 * phone to ten digits, or to empty text if it does not fit, and emits the result through
 * SetNumberAndCloseCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;
using AsyncAwaitBestPractices;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Points
{
    public class ContactsViewModel : ScreenViewModel
    {
        private readonly IContactsLoader _contactsLoader;

        private readonly Subject<string> _setNumberAndClose = new Subject<string>();

        /// <summary>
        /// Unfiltered master list. Search refills ContactsToDisplay from this list, not from the
        /// items already displayed.
        /// </summary>
        private List<ContactViewModel> _allContacts = new List<ContactViewModel>();

        private string _searchString = string.Empty;

        public ObservableRangeCollection<ContactViewModel> ContactsToDisplay = new ObservableRangeCollection<ContactViewModel>();

        /// <summary>
        /// Starts true, so the screen shows loading until LoadContactsIfNeeded finishes.
        /// </summary>
        private bool _inProgress = true;

        public ContactsViewModel(IContactsLoader contactsLoader)
        {
            _contactsLoader = contactsLoader;
        }

        public string ScreenTitle => "Контакты";

        public string SearchString
        {
            get => _searchString;
            set
            {
                if (string.Equals(_searchString, value, StringComparison.Ordinal))
                {
                    return;
                }

                _searchString = value;
                RaisePropertyChanged(nameof(SearchString));
            }
        }

        public string SearchPlaceholder => "Имя или номер телефона";

        public bool InProgressState
        {
            get => _inProgress;

            private set
            {
                if (_inProgress == value)
                {
                    return;
                }

                _inProgress = value;
                RaisePropertyChanged(nameof(InProgressState));
            }
        }

        public IObservable<string> SetNumberAndCloseCommand => _setNumberAndClose.Debounce();

        public override async Task Start()
        {
            await base.Start();
            // Loading runs on a pool thread and is not awaited, so Start returns before the
            // contacts arrive. InProgressState signals when loading is done.
            Task.Run(LoadContactsIfNeeded).SafeFireAndForget();
        }

        public override async Task OnResumed()
        {
            await base.OnResumed();

            // Search runs only after SearchString has stayed unchanged for 400 ms. The
            // subscription is added to PauseDisposable and is registered again on each resume.
            this.OnPropertyChanges(x => x.SearchString)
                .Throttle(TimeSpan.FromMilliseconds(400))
                .Subscribe(Search)
                .AddTo(PauseDisposable);
        }

        public void OnContactSelected(ContactViewModel contactViewModel)
        {
            // The regex keeps a leading '+' through group 1 and deletes every other non-digit, so
            // "+7 (912) 345-67-89" becomes "+79123456789". The 60-second timeout bounds the
            // matching time.
            var number = Regex.Replace(contactViewModel.Phone, @"^(\+)|\D", "$1", RegexOptions.None, TimeSpan.FromSeconds(60));

            // Two forms are accepted: 11 digits starting with 7 or 8, or '+7' followed by 10
            // digits. Both reduce to a form like "9123456789", and anything else becomes an empty
            // string.
            switch (number.Length)
            {
                case 11 when number[0] == '7' || number[0] == '8':
                    number = number.Remove(0, 1);
                    break;
                case 12 when number[0] == '+' && number[1] == '7':
                    number = number.Remove(0, 2);
                    break;
                default:
                    number = string.Empty;
                    break;
            }

            _setNumberAndClose.OnNext(number);
        }

        private async Task LoadContactsIfNeeded()
        {
            // Loading is skipped when the loader reports its contacts as already loaded.
            // LoadedContacts is read in either case.
            if (!_contactsLoader.HasLoadedContacts)
            {
                await _contactsLoader.LoadContacts();
            }

            // Contacts are appended rather than replaced, so each call adds to the master list.
            _allContacts.AddRange(_contactsLoader.LoadedContacts);
            ContactsToDisplay.ReplaceRange(_allContacts);
            InProgressState = false;
        }

        private void Search(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                ContactsToDisplay.ReplaceRange(_allContacts);
                return;
            }

            try
            {
                // Prefixes are stripped so that typed numbers match stored ones. TrimStart drops
                // every leading '+' and '7', so "+7912" becomes "912". A leading 8 or 7 loses one
                // character, so "8912" becomes "912".
                switch (text[0])
                {
                    case '+':
                        text = text.TrimStart(new[] {'+', '7'});
                        break;
                    case '8':
                        text = text.Remove(0, 1);
                        break;
                    case '7':
                        text = text.Remove(0, 1);
                        break;
                }

                text = text.ToLower();

                // A contact matches on its lowercased full name, its raw phone, or its phone
                // normalized as in OnContactSelected. For example, "9123" matches "+7 (912)
                // 345-67-89" only through the normalized form "+79123456789".
                ContactsToDisplay.ReplaceRange(
                    _allContacts.Where(x =>
                                           x.FullName.ToLower().Contains(text)
                                           || x.Phone.Contains(text)
                                           || Regex.Replace(x.Phone, @"^(\+)|\D", "$1", RegexOptions.None, TimeSpan.FromSeconds(60)).Contains(text)));
            }
            catch
            {
            }
        }
    }
}
