// Stand-in for Xamarin.Essentials.Clipboard (the served package only throws off a device): no
// system clipboard is here to put the text on.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Clipboard
    {
        public static Task SetTextAsync(string text)
        {
            return Task.CompletedTask;
        }
    }
}
