// Stand-in for Xamarin.Essentials.Contacts (the served package only throws off a device): the
// stand-in's device has an empty address book.
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Contacts
    {
        public static Task<IEnumerable<Contact>> GetAllAsync(CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            return Task.FromResult(Enumerable.Empty<Contact>());
        }
    }
}
