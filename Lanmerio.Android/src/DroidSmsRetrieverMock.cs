/*
 * Implements the SMS retriever contract with no behavior: listeners get an empty disposable,
 * preparation always reports success, and any SMS text is ignored.
 */
using System;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using Lanmerio.Android.Sms;
using Lanmerio.Common.Sms;

public class DroidSmsRetrieverMock : IAndroidSmsRetriever
{
    public IDisposable AddListener(ISmsRetrieverListener listener)
    {
        return Disposable.Create(()=>{});
    }

    public Task<bool> Prepare()
    {
        return Task.FromResult(true);
    }

    public void RetrieveSms(string sms)
    {
        
    }
}
