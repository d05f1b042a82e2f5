using Android.Graphics;
using Lanmerio.Common.Profile.Orders.Enums;

namespace Lanmerio.Android.Extensions
{
    public static class CustomerStatusColorExtensions
    {
        /// <summary>
        /// The status label's text colour: success colours once the order can be or has been
        /// handed over, red when cancelled, warning colours while it is still on its way.
        /// </summary>
        public static Color GetTextArgb(this CustomerStatus status) => status switch
        {
            CustomerStatus.Ready or CustomerStatus.Delivered or CustomerStatus.Completed => Color.Rgb(46, 125, 50),
            CustomerStatus.Canceled => Color.Rgb(255, 59, 47),
            _ => Color.Rgb(245, 124, 0)
        };

        /// <summary>
        /// The status label's background, the light shade of its text colour.
        /// </summary>
        public static Color GetBackgroundArgb(this CustomerStatus status) => status switch
        {
            CustomerStatus.Ready or CustomerStatus.Delivered or CustomerStatus.Completed => Color.Rgb(232, 245, 233),
            CustomerStatus.Canceled => Color.Rgb(255, 235, 238),
            _ => Color.Rgb(255, 243, 224)
        };
    }
}
