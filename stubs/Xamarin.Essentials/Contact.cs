// Stand-in for Xamarin.Essentials.Contact: an address book entry, with the members the code reads.
using System.Collections.Generic;

namespace Xamarin.Essentials
{
    public class Contact
    {
        public string GivenName { get; set; }

        public string FamilyName { get; set; }

        public List<ContactPhone> Phones { get; set; } = new List<ContactPhone>();
    }
}
