/*
 * Lets the user choose one date and one time slot from a list of dates passed in, and publishes
 * the pair when saved. The screen keeps the choice in two places: its private SelectedDate and
 * SelectedTime, and IsSelected flags on the item view models, which raise their own change events.
 * Choosing a date clears everything, marks that date and loads its slots into DeliveryTimes.
 * Choosing a slot moves the flag within that list. The constructor restores a date-and-slot pair
 * already flagged in the incoming data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.AddressStoreSelection;
using Lanmerio.Common.Logs;
using Conditions = System.Collections.ObjectModel.ObservableRangeCollection<Lanmerio.Common.Ecom.Cart.ViewModels.DeliveryTimeItemViewModel>;
using Dates = System.Collections.ObjectModel.ObservableRangeCollection<Lanmerio.Common.Ecom.Cart.ViewModels.DeliveryDateItemViewModel>;
namespace Lanmerio.Common.Ecom.Cart.ViewModels
{
    public class DeliveryDateTimeViewModel : ScreenViewModel
    {
        public class Parameter
        {
            public List<DeliveryDateItemViewModel> Dates { get; }

            public Parameter(List<DeliveryDateItemViewModel> dates)
            {
                Dates = dates;
            }
        }
        
        private readonly Parameter _parameter;
        private readonly ILogService _logService;
        private readonly IEcomContext _ecomContext;
        
        private DeliveryDateItemViewModel _selectedDate;
        private DeliveryTimeItemViewModel _selectedTime;
        private readonly Subject<SelectedDateTime> _saveSubject = new Subject<SelectedDateTime>();

        /// <summary>
        /// The collections are created before Initialize, which fills DeliveryTimes. DeliveryDates
        /// holds the same item objects as the parameter list, so flag changes here show on the
        /// caller's items too.
        /// </summary>
        public DeliveryDateTimeViewModel(Parameter parameter, ILogService logService, IEcomContext ecomComtext)
        {
            _parameter = parameter;
            _ecomContext = ecomComtext;

            DeliveryDates = new Dates(parameter.Dates);
            DeliveryTimes = new Conditions();

            _logService = logService;
            Initialize();
        }

        public string DateTitle =>
            "Дата";

        /// <summary>
        /// These strings read ReceivingMethod on every get. Any value other than Delivery gets the
        /// pickup wording, and no change event is raised for them here.
        /// </summary>
        public string ReceiveTimeTitleString =>
            $"Выберите время {(_ecomContext.ReceivingMethod == ReceivingMethod.Delivery ? "доставки" : "получения")}";

        public string ReceiveTimeSubTitleString =>
            _ecomContext.ReceivingMethod == ReceivingMethod.Delivery
                ? "Мы доставим ваши покупки в указанный вами временной промежуток"
                : "Мы подготовим ваш заказ к указанному времени";

        public string ReceiveTimeString =>
            $"Время {(_ecomContext.ReceivingMethod == ReceivingMethod.Delivery ? "доставки" : "получения")}";

        public string SaveButtonText =>
            "Сохранить выбранное время";

        public string ClearButtonText =>
            "Очистить";

        public Dates DeliveryDates { get; }

        public Conditions DeliveryTimes { get; }

        /// <summary>
        /// Stays false until both a date and a slot are chosen; both selection setters raise it.
        /// </summary>
        public bool CanSave =>
            SelectedDate != null && SelectedTime != null;

        /// <summary>
        /// Exposes the raw subject without debouncing; each Save call pushes one value.
        /// </summary>
        public IObservable<SelectedDateTime> SaveCommand =>
            _saveSubject;

        /// <summary>
        /// Kept private; the setter also raises CanSave so anything bound to it refreshes with
        /// every change.
        /// </summary>
        private DeliveryDateItemViewModel SelectedDate
        {
            get => _selectedDate;
            set
            {
                if (Equals(_selectedDate, value)) return;
                _selectedDate = value;
                RaisePropertyChanged(nameof(CanSave));
                RaisePropertyChanged(nameof(SelectedDate));
            }
        }

        private DeliveryTimeItemViewModel SelectedTime
        {
            get => _selectedTime;
            set
            {
                if (Equals(_selectedTime, value)) return;
                _selectedTime = value;
                RaisePropertyChanged(nameof(CanSave));
                RaisePropertyChanged(nameof(SelectedTime));
            }
        }

        /// <summary>
        /// Logs each time the screen resumes, before awaiting the base Start.
        /// </summary>
        public override async Task OnResumed()
        {
            _logService.LogInfo(nameof(DeliveryDateTimeViewModel),
                "Открыт блок выбора времени доставки",
                LogType.UserAction,
                SystemType.MobileApp);
            await base.Start();
        }

        /// <summary>
        /// Clear runs first so the old slots' flags are reset while DeliveryTimes still holds them.
        /// SelectedTime is then null, so CanSave is false until OnTimeSelected. selectedDate must
        /// be non-null, because it is dereferenced after the assignment.
        /// </summary>
        public void OnDateSelected(DeliveryDateItemViewModel selectedDate)
        {
            Clear();
            SelectedDate = selectedDate;
            selectedDate.IsSelected = true;
            DeliveryTimes.ReplaceRange(selectedDate.Times);
        }

        /// <summary>
        /// Only flags in the current list are reset, so selectedTime is expected to come from
        /// DeliveryTimes. Example: with slots [t1 selected, t2], choosing t2 leaves t1 false and t2
        /// true.
        /// </summary>
        public void OnTimeSelected(DeliveryTimeItemViewModel selectedTime)
        {
            foreach (var time in DeliveryTimes)
            {
                time.IsSelected = false;
            }

            selectedTime.IsSelected = true;
            SelectedTime = selectedTime;
        }

        /// <summary>
        /// Does not check CanSave itself, so either part of the pair may be null if nothing was
        /// chosen.
        /// </summary>
        public void Save()
        {
            _saveSubject.OnNext(new SelectedDateTime(SelectedDate, SelectedTime));
        }
        
        /// <summary>
        /// Resets only the selections and flags; DeliveryTimes keeps its items until the next date
        /// is chosen.
        /// </summary>
        public void Clear()
        {
            SelectedDate = null;
            SelectedTime = null;
            foreach (var time in DeliveryDates)
            {
                time.IsSelected = false;
            }
            foreach (var time in DeliveryTimes)
            {
                time.IsSelected = false;
            }
        }

        /// <summary>
        /// Restores only the first flagged date and its first flagged slot. Example: dates [A, B
        /// selected] with B's slots [t1, t2 selected] load B's slots and select B and t2. If B had
        /// no flagged slot, nothing is restored and DeliveryTimes stays empty, though B keeps
        /// IsSelected true.
        /// </summary>
        private void Initialize()
        {
            var date = _parameter.Dates.FirstOrDefault(x => x.IsSelected);
            var time = date?.Times.FirstOrDefault(x => x.IsSelected);

            if (date == null || time == null) return;

            DeliveryTimes.ReplaceRange(date.Times);
            SelectedDate = date;
            SelectedTime = time;
        }
    }
    
    /// <summary>
    /// Every setter raises PropertyChanged only on a real change, with strings compared ordinally.
    /// Times is compared by reference, so a new array with the same items still raises.
    /// </summary>
    public class DeliveryDateItemViewModel : INotifyPropertyChanged
    {
        private string _date;
        private bool _isSelected;
        private string _dayOfWeek;
        private string _dayOfMonth;
        private DeliveryTimeItemViewModel[] _times;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Date
        {
            get => _date;
            set
            {
                if (string.Equals(_date, value, StringComparison.Ordinal)) return;
                _date = value;
                OnPropertyChanged(nameof(Date));
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        public string DayOfWeek
        {
            get => _dayOfWeek;
            set
            {
                if (string.Equals(_dayOfWeek, value, StringComparison.Ordinal)) return;
                _dayOfWeek = value;
                OnPropertyChanged(nameof(DayOfWeek));
            }
        }

        public string DayOfMonth
        {
            get => _dayOfMonth;
            set
            {
                if (string.Equals(_dayOfMonth, value, StringComparison.Ordinal)) return;
                _dayOfMonth = value;
                OnPropertyChanged(nameof(DayOfMonth));
            }
        }

        public DeliveryTimeItemViewModel[] Times
        {
            get => _times;
            set
            {
                if (Equals(Times, value)) return;
                _times = value;
                OnPropertyChanged(nameof(Times));
            }
        }

        /// <summary>
        /// Leaves every field null or false.
        /// </summary>
        public DeliveryDateItemViewModel()
        {
        }
        
        public DeliveryDateItemViewModel(
            string date,
            string dayOfWeek,
            string dayOfMonth,
            DeliveryTimeItemViewModel[] times)
        {
            Date = date;
            DayOfWeek = dayOfWeek;
            DayOfMonth = dayOfMonth;
            Times = times;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
    
    /// <summary>
    /// Follows the same change-checked pattern. SlotId identifies the slot and TimeRange is its
    /// display text.
    /// </summary>
    public class DeliveryTimeItemViewModel : INotifyPropertyChanged
    {
        private bool _isSelected;
        private string _slotId;
        private string _timeRange;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        public string SlotId
        {
            get => _slotId;
            set
            {
                if (string.Equals(_slotId, value, StringComparison.Ordinal)) return;
                _slotId = value;
                OnPropertyChanged(nameof(SlotId));
            }
        }

        public string TimeRange
        {
            get => _timeRange;
            set
            {
                if (string.Equals(_timeRange, value, StringComparison.Ordinal)) return;
                _timeRange = value;
                OnPropertyChanged(nameof(TimeRange));
            }
        }
        
        public DeliveryTimeItemViewModel()
        {
        }
        
        public DeliveryTimeItemViewModel(
            string slotId,
            string timeRange)
        {
            SlotId = slotId;
            TimeRange = timeRange;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
