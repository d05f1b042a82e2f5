/*
 * Declares a single callback that is handed the text of one received SMS.
 */
namespace Lanmerio.Common.Sms
{
    public interface ISmsRetrieverListener
    {
        void OnSmsRecieved(string sms);
    }
}
