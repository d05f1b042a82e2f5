/*
 * When the app resumes and a user is authorized, starts the ecom context's queued receive-method
 * sync without awaiting it. Pausing and starting do nothing.
 */
using Lanmerio.Common.Common;
using AsyncAwaitBestPractices;

namespace Lanmerio.Common.Addresses
{
    public class AddressApplicationStateObserver : IApplicationStateObserver
    {
        private readonly PersonalCabinet.IUserContext _userContext;
        private readonly Ecom.IEcomContext _ecomContext;

        public AddressApplicationStateObserver(PersonalCabinet.IUserContext userContext, Ecom.IEcomContext ecomContext)
        {
            _userContext = userContext;
            _ecomContext = ecomContext;
        }

        public void OnPaused()
        {
        }

        public void OnResumed()
        {
            if (!_userContext.Authorized)
            {
                return;
            }
            // SafeFireAndForget lets OnResumed return at once. The sync task is not awaited here.
            _ecomContext.SyncReceiveMethodQueued().SafeFireAndForget();
        }

        public void Start()
        {
        }
    }
}
