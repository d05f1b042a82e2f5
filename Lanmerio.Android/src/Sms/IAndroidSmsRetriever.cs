/*
 * Adds a way to push a received SMS text into the retriever, on top of the shared retriever
 * contract.
 */
using Lanmerio.Common.Sms;

namespace Lanmerio.Android.Sms
{
    public interface IAndroidSmsRetriever : ISmsRetriever
    {
        void RetrieveSms(string sms);
    }
}
