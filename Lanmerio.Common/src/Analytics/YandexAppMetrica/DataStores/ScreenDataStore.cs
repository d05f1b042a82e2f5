using Lanmerio.Common.Base;
using Lanmerio.Common.Common;

namespace Lanmerio.Common.Analytics.YandexAppMetrica.DataStores
{
    /// <summary>
    /// Remembers the last two started screens, so events can name where they came from.
    /// </summary>
    public class ScreenDataStore : IViewModelStateObserver
    {
        private readonly object _lock = new object();
        private ScreenViewModel _current;
        private ScreenViewModel _previous;

        public void OnViewModelStarted(ScreenViewModel vm)
        {
            lock (_lock)
            {
                // A screen started again (e.g. resumed) does not push itself into previous.
                if (ReferenceEquals(vm, _current))
                {
                    return;
                }

                _previous = _current;
                _current = vm;
            }
        }

        public ScreenViewModel GetCurrentScreenViewModelType()
        {
            lock (_lock)
            {
                return _current;
            }
        }

        public ScreenViewModel GetPreviousScreenViewModelType()
        {
            lock (_lock)
            {
                return _previous;
            }
        }
    }
}
