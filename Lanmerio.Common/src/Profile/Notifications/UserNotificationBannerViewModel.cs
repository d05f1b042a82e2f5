namespace Lanmerio.Common.Profile.Notifications
{
    /// <summary>
    /// Banner asking the user to turn on notifications, shown while the device has them off.
    /// </summary>
    public class UserNotificationBannerViewModel
    {
        public string Title => "Включите уведомления";

        public string Message => "Чтобы не пропустить статус заказа и персональные предложения";
    }
}
