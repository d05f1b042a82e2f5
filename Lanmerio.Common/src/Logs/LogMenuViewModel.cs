/*
 * Reads the stored log records through the log service, wraps each one in an item view model and
 * tracks whether the read succeeded. Start performs the single load. Sending reports its outcome
 * in a snackbar, while exporting is started and left to finish on its own.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;

namespace Lanmerio.Common.Logs
{
    /// <summary>
    /// The developer log screen: the kept records, newest first, which can be shared as a
    /// spreadsheet or sent to support.
    /// </summary>
    public class LogMenuViewModel : ScreenViewModel
    {
        private readonly ILogService _logService;
        private readonly IInfoMessageService _infoMessageService;
        private VisualState _state = VisualState.Loading;

        public LogMenuViewModel(ILogService logService, IInfoMessageService infoMessageService)
        {
            _logService = logService;
            _infoMessageService = infoMessageService;
        }

        public string ScreenTitle => "Логи";

        public string SendLogsButtonText => "Отправить логи";

        public ObservableRangeCollection<LogItemViewModel> LogItemViewModels { get; } = new ObservableRangeCollection<LogItemViewModel>();

        /// <summary>
        /// Loading while the records are read, NormalWithNoAction once they are shown, Error when
        /// they could not be read.
        /// </summary>
        public VisualState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public override async Task Start()
        {
            await base.Start();
            await Load();
        }

        public async Task SendLogsAsync()
        {
            // The send result is shown only as a snackbar, with an error image marking the failed
            // case; nothing on the screen changes.
            var result = await _logService.SendLogs();
            if (result.IsSuccess)
            {
                _infoMessageService.ShowSnackbar("Логи отправлены");
            }
            else
            {
                _infoMessageService.ShowSnackbar("Не удалось отправить логи", SnackbarImage.Error);
            }
        }

        /// <summary>
        /// SafeFireAndForget starts the export without awaiting it, so the tap returns at once and
        /// the list and state stay as they are.
        /// </summary>
        public void ExportLogsClick() => _logService.ExportLogs().SafeFireAndForget();

        private async Task Load()
        {
            State = VisualState.Loading;
            try
            {
                var logs = await _logService.ReadLogAsyncBackwards();
                // The order given by the service is kept, and ReplaceRange replaces any earlier
                // list rather than appending to it.
                LogItemViewModels.ReplaceRange(logs.Select(l => new LogItemViewModel(l)));
                State = VisualState.NormalWithNoAction;
            }
            catch (Exception)
            {
                // Any exception from reading or wrapping the records lands here, and the list
                // keeps whatever it held before.
                State = VisualState.Error;
            }
        }
    }
}
