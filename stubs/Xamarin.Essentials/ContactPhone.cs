// Stand-in for Xamarin.Essentials.ContactPhone: one phone number of a contact.
namespace Xamarin.Essentials
{
    public class ContactPhone
    {
        public string PhoneNumber { get; set; }
    }
}
