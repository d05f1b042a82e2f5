/*
 * Notifies each registered observer, in enumeration order, that a screen view model has started.
 */
using System.Collections.Generic;
using Lanmerio.Common.Base;

namespace Lanmerio.Common.Common
{
    public class ViewModelStateManager : IViewModelStateManager
    {
        private readonly IEnumerable<IViewModelStateObserver> _observers;

        public ViewModelStateManager(IEnumerable<IViewModelStateObserver> observers)
        {
            _observers = observers;
        }

        public void Started(ScreenViewModel vm)
        {
            // The injected sequence is enumerated anew on each call, so a lazily built sequence is
            // re-evaluated every time.
            foreach (var mOnObserver in _observers)
            {
                mOnObserver.OnViewModelStarted(vm);
            }
        }
    }
}
