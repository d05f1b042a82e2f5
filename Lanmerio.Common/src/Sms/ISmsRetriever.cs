using System;
using System.Threading.Tasks;

namespace Lanmerio.Common.Sms
{
    /// <summary>
    /// Reads the PIN SMS on the device and hands its text to the listeners.
    /// </summary>
    public interface ISmsRetriever
    {
        /// <summary>
        /// False when the platform cannot listen for the SMS.
        /// </summary>
        Task<bool> Prepare();

        /// <summary>
        /// Disposing the result removes the listener.
        /// </summary>
        IDisposable AddListener(ISmsRetrieverListener listener);
    }
}
