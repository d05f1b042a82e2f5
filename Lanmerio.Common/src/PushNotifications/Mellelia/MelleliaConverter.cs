/*
 * Turns a numeric communication-type id into a Mellelia name: 1, 3 and 6 map to names, and any
 * other id gets a fallback name instead of an error.
 */
namespace Lanmerio.Common.PushNotifications.Mellelia {
    public static class MelleliaConverter {
        public static string FromCMDToMelleliaSubscriptionCommType(int id) {
            switch (id) {
                case 1: return "Email";
                case 3: return "Mobilepush";
                case 6: return "SMS";
            }

            return "UnknownCommunicationType";
        }
    }
}
