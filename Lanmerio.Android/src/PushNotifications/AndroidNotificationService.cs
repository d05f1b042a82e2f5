namespace Lanmerio.Android.PushNotifications
{
    /// <summary>
    /// Registered for the push handlers; nothing in the parts calls on it yet.
    /// </summary>
    internal class AndroidNotificationService
    {
    }
}
