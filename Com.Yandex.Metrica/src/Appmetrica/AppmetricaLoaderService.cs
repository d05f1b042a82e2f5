/*
 * Declares an Android service that runs in its own process, named ":Metrica", and returns null
 * from OnBind, so it accepts no bindings.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Appmetrica
{
    [Service(Process = ":Metrica")]
    public class AppmetricaLoaderService : Android.App.Service
    {
        public override IBinder OnBind(Intent intent)
        {
            return null;
        }
    }
}
