/*
 * A retriever that does nothing: Prepare succeeds at once, AddListener keeps no listener and
 * returns an empty disposable, and RetrieveSms ignores the message.
 */
using System;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Lanmerio.Common.Sms;
using Task = System.Threading.Tasks.Task;

namespace Lanmerio.Android.Sms
{
    public class DroidSmsRetrieverMock : IAndroidSmsRetriever
    {
        public IDisposable AddListener(ISmsRetrieverListener listener)
        {
            return Disposable.Create(() => { });
        }

        public Task<bool> Prepare()
        {
            return Task.FromResult(true);
        }

        public void RetrieveSms(string sms)
        {
        }
    }
}
