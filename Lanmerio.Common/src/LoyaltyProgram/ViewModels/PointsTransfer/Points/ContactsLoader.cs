/*
 * Reads the device address book through the Xamarin.Essentials Contacts API. It keeps a list of
 * ContactViewModel entries that have a usable phone number. LoadContacts replaces that list on
 * success, and callers then check HasLoadedContacts or read LoadedContacts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Points
{
    public class ContactsLoader : IContactsLoader
    {
        private readonly List<ContactViewModel> _loadedContacts = new List<ContactViewModel>();
        public bool HasLoadedContacts => _loadedContacts.Count > 0;
        public IReadOnlyList<ContactViewModel> LoadedContacts => _loadedContacts;

        /// <summary>
        /// Any exception is swallowed, so a failed load looks the same as having no contacts. A
        /// null result returns early and keeps the previous list.
        /// </summary>
        public async Task LoadContacts()
        {
            try
            {
                var contacts = await Contacts.GetAllAsync();
                if (contacts == null)
                    return;

                var mappedContactResult = contacts.Select(contact =>
                {
                    // Missing names become empty strings, so a ContactViewModel never receives a
                    // null name.
                    var givenName = $"{contact.GivenName ?? string.Empty}";
                    var familyName = $"{contact.FamilyName ?? string.Empty}";
                    // Prefers the first non-blank number longer than 10 characters, so a 7-digit
                    // number and a 12-character number yield the 12-character one. Otherwise it
                    // takes the first non-blank number, and if there is none, an empty string.
                    var phoneNumber =
                        contact.Phones.FirstOrDefault(phone =>
                            !string.IsNullOrWhiteSpace(phone.PhoneNumber) && phone.PhoneNumber.Length > 10)
                            ?.PhoneNumber ??
                        contact.Phones.FirstOrDefault(phone => !string.IsNullOrWhiteSpace(phone.PhoneNumber))
                            ?.PhoneNumber ?? string.Empty;

                    return new ContactViewModel(givenName, familyName, phoneNumber);
                })
                    .Where(x => !string.IsNullOrEmpty(x.Phone));
                
                // The query is lazy and only runs inside AddRange, so an exception thrown while
                // mapping leaves the list cleared and only partly refilled.
                _loadedContacts.Clear();
                _loadedContacts.AddRange(mappedContactResult);
            }
            catch (System.Exception)
            {
                
            }
        }
    }
}
