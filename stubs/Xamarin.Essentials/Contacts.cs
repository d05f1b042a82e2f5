// Stand-in for Xamarin.Essentials.Contacts (the served package only throws off a device): the
// stand-in's device has an address book, empty until contacts are put in it (as a user saves them).
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Contacts
    {
        /// <summary>
        /// The contacts saved on the device.
        /// </summary>
        public static List<Contact> AddressBook { get; } = new List<Contact>();

        public static Task<IEnumerable<Contact>> GetAllAsync(CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            lock (AddressBook)
                return Task.FromResult<IEnumerable<Contact>>(AddressBook.ToList());
        }
    }
}
