/*
 * Restarts the app by launching its own launcher activity as a fresh task and then ending the
 * process.
 */
using Android.App;
using Android.Content;
using Lanmerio.Common.Common;

namespace Lanmerio.Android.Common
{
    public class DroidRestartService : IRestartService
    {
        public DroidRestartService()
        {
        }

        public void Restart()
        {
            var context = Application.Context;
            var intent = context.PackageManager.GetLaunchIntentForPackage(context.PackageName);
            // MakeRestartActivityTask clears the existing task so the launcher activity becomes
            // its root. The start is queued before Exit ends the process.
            var restartIntent = Intent.MakeRestartActivityTask(intent.Component);
            restartIntent.SetPackage(context.PackageName);
            
            context.StartActivity(restartIntent);
            
            // Kill the process.
            Java.Lang.Runtime.GetRuntime().Exit(0);
        }
    }
}
