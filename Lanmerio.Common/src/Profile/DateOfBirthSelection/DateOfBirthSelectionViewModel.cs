/*
 * Drives a date-of-birth picker with separate lists of years, months and days. Dates are limited
 * to the range from 1 January 1900 to the day before the user turns 18, counted from today. Start
 * must run first: it checks the bounds and the incoming date, then builds the three lists. Each
 * item tap comes back through OnDateSelectorItemChanged, which records the part in _currentYear,
 * _currentMonth or _currentDay (-1 means not chosen), moves the selection mark, and enables only
 * months and days that form a real date within the limit. Save and close taps are published on
 * observable streams.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Lanmerio.Common.Analytics.AppCenter;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;
using Lanmerio.Common.Profile.DateOfBirthSelection.Items.Contracts;
using Lanmerio.Common.Profile.Enums;
using Lanmerio.Common.Profile.Extensions;

namespace Lanmerio.Common.Profile.DateOfBirthSelection
{
    public class DateOfBirthSelectionViewModel : ScreenViewModel
    {
        /// <summary>
        /// The day list always has 31 entries. Days a month lacks are disabled rather than removed,
        /// so day d is always at index d - 1.
        /// </summary>
        private const int MonthsInYear = 12;
        private const int DaysInMonth = 31;
        
        private readonly DateTime _minPossibleDate;
        private readonly DateTime _maxPossibleDate;
        
        /// <summary>
        /// Start sets this to null when it is after the limit. From then on it no longer drives
        /// preselection, the initial scroll position or the save check.
        /// </summary>
        private DateTime? _initialDate;
        
        private int _currentYear;
        private int _currentMonth;
        private int _currentDay;
        
        private readonly Subject<Unit> _closeCommand;
        private readonly Subject<DateTime> _saveCommand;
        
        private readonly IInfoMessageService _infoMessageService;
        
        public DateOfBirthSelectionViewModel(Parameter parameter, IInfoMessageService infoMessageService)
        {
            _minPossibleDate = new DateTime(1900, 1, 1);
            // This is the latest allowed birth date, one day before the date exactly 18 years ago.
            // If today is 15 June of year Y, the limit is 14 June of Y - 18.
            _maxPossibleDate = DateTime.Now.Date.AddYears(-18).AddDays(-1);
            
            _initialDate = parameter.CurrentDate;
            
            _currentYear = _currentMonth = _currentDay = -1;

            _closeCommand = new Subject<Unit>();
            _saveCommand = new Subject<DateTime>();
            
            _infoMessageService = infoMessageService;
            
            InitCurrentDatePartsFromDate();
        }

        private void InitCurrentDatePartsFromDate()
        {
            if (!_initialDate.HasValue)
            {
                return;
            }

            _currentYear = _initialDate.Value.Year;
            _currentMonth = _initialDate.Value.Month;
            _currentDay = _initialDate.Value.Day;
        }

        private VisualState _state = VisualState.Default;

        public VisualState State
        {
            get => _state;
            private set
            {
                if (_state == value)
                {
                    return;
                }
                
                _state = value;
                RaisePropertyChanged();
            }
        }
        
        public string CloseTitle => "Закрыть";
        public string ScreenTitle => "Дата рождения";
        
        /// <summary>
        /// Shows the chosen date in lower case once all three parts are picked, and a prompt
        /// otherwise.
        /// </summary>
        public string ScreenSubtitle => IsAllDatePartsSelected 
            ? CurrentlySelectedDate.ToLongDateWithFullMonth().ToLower() 
            : "Укажите дату";
        
        public string SaveButtonTitle => "Сохранить";
        
        /// <summary>
        /// Saving needs a complete date that differs from the starting one, so reopening the screen
        /// and leaving the date unchanged keeps the button disabled.
        /// </summary>
        public bool IsSaveButtonEnabled => IsAllDatePartsSelected && (!_initialDate.HasValue || !_initialDate.Value.Date.Equals(CurrentlySelectedDate));
        public string CancelButtonTitle => "Отмена";

        private IReadOnlyList<YearSelectorItemViewModel> _yearsCollection;

        public IReadOnlyList<YearSelectorItemViewModel> YearsCollection
        {
            get => _yearsCollection;
            private set
            {
                if (Equals(YearsCollection, value))
                {
                    return;
                }
                
                _yearsCollection = value;
                RaisePropertyChanged();
            }
        }

        private IReadOnlyList<MonthSelectorItemViewModel> _monthsCollection;
        
        public IReadOnlyList<MonthSelectorItemViewModel> MonthsCollection
        {
            get => _monthsCollection;
            private set
            {
                if (Equals(MonthsCollection, value))
                {
                    return;
                }
                
                _monthsCollection = value;
                RaisePropertyChanged();
            }
        }

        private IReadOnlyList<DaySelectorItemViewModel> _allDaysCollection;

        public IReadOnlyList<DaySelectorItemViewModel> AllDaysCollection
        {
            get => _allDaysCollection;
            private set
            {
                if (Equals(AllDaysCollection, value))
                {
                    return;
                }
                
                _allDaysCollection = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Gives the year index to scroll to. The list starts at 1900 at index 0, so an initial
        /// year of 1985 gives 85. With no initial date it points to the last entry, the latest
        /// allowed year.
        /// </summary>
        public int YearCollectionInitialPositionIndex => _initialDate.HasValue 
            ? _initialDate.Value.Year - _minPossibleDate.Year 
            : _maxPossibleDate.Year - _minPossibleDate.Year;

        /// <summary>
        /// Zero-based month index: month 3 gives 2, and no initial date gives 0.
        /// </summary>
        public int MonthsCollectionInitialPositionIndex => _initialDate?.Month - 1 ?? 0;

        /// <summary>
        /// Subscribers receive the subjects' taps after Debounce(300), not each raw OnNext.
        /// </summary>
        public IObservable<Unit> CloseCommand => _closeCommand.Debounce(300);
        public IObservable<DateTime> SaveCommand => _saveCommand.Debounce(300);

        private bool IsAllDatePartsSelected => _currentYear > 0 && _currentMonth > 0 && _currentDay > 0;

        /// <summary>
        /// The DateTime constructor throws when a part is still -1, so this is read only after
        /// IsAllDatePartsSelected holds, either directly or through the enabled save button.
        /// </summary>
        private DateTime CurrentlySelectedDate => new DateTime(_currentYear, _currentMonth, _currentDay).Date;

        public override async Task Start()
        {
            State = VisualState.InProgress;

            // This happens only when the device clock is so far back that the 18-year limit falls
            // before 1900. The user is told to check the date settings, and the screen closes
            // without building lists.
            if (_maxPossibleDate < _minPossibleDate)
            {
                await ShowWrongSystemDateError(DateOfBirthSelectorInitializationErrorType.WrongSettings);
                State = VisualState.Default;
                _closeCommand.OnNext(Unit.Default);
                return;
            }

            if (_initialDate.HasValue)
            {
                // An initial date later than the adult limit is reported and dropped. The lists
                // are then built with no preselection. The _current* fields are reset to unselected.
                if (_initialDate.Value.Date > _maxPossibleDate)
                {
                    await ShowWrongSystemDateError(DateOfBirthSelectorInitializationErrorType.WrongInitialDate);
                    _initialDate = null;
                    _currentYear = _currentMonth = _currentDay = -1;
                }
            }

            // Each list preselects the entry matching _initialDate, so these calls come after the
            // check above, which may have cleared it.
            InitYears();
            InitMonths();
            InitDays();
            
            State = VisualState.Default;
        }

        public void OnCloseButtonSelected()
        {
            _closeCommand.OnNext(Unit.Default);
        }

        public void OnSaveButtonSelected()
        {
            _saveCommand.OnNext(CurrentlySelectedDate);
        }

        /// <summary>
        /// Clears the marks in all three lists and resets the parts to -1. Month and day enabled
        /// states are left as they were.
        /// </summary>
        public void OnCancelButtonSelected()
        {
            RemoveSelectionForDatePartCollection(YearsCollection);
            RemoveSelectionForDatePartCollection(MonthsCollection);
            RemoveSelectionForDatePartCollection(AllDaysCollection);
            
            _currentYear = _currentMonth = _currentDay = -1;
            
            RaiseSelectionRelatedProperties();
        }

        private void InitYears()
        {
            var years = new List<YearSelectorItemViewModel>();
            
            // Builds one entry per year from 1900 through the limit year, oldest first.
            // YearCollectionInitialPositionIndex relies on this order.
            for (var i = _minPossibleDate.Year; i <= _maxPossibleDate.Year; i++)
            {
                var yearSelectorItemViewModel = new YearSelectorItemViewModel(
                    i,
                    _initialDate.HasValue && _initialDate.Value.Year == i,
                    OnDateSelectorItemChanged
                );
                
                years.Add(yearSelectorItemViewModel);
            }

            YearsCollection = years;
        }

        private void InitMonths()
        {
            var months = new List<MonthSelectorItemViewModel>();
            
            for (var i = 1; i <= MonthsInYear; i++)
            {
                var monthSelectorItemViewModel = new MonthSelectorItemViewModel(
                    i,
                    _initialDate.HasValue && _initialDate.Value.Month == i,
                    OnDateSelectorItemChanged
                );

                if (!_initialDate.HasValue)
                {
                    monthSelectorItemViewModel.IsEnabled = true;
                }
                else
                {
                    // In the limit year only months up to the limit month are enabled. For
                    // example, with a limit in June, July to December are disabled.
                    monthSelectorItemViewModel.IsEnabled = !IsMaxPossibleYear(_initialDate.Value.Year) || i <= _maxPossibleDate.Month;
                }
                
                months.Add(monthSelectorItemViewModel);
            }
            
            MonthsCollection = months;
        }

        private void InitDays()
        {
            var days = new List<DaySelectorItemViewModel>();
            
            for (var i = 1; i <= DaysInMonth; i++)
            {
                var dayViewModel = new DaySelectorItemViewModel(
                    i,
                    _initialDate.HasValue && _initialDate.Value.Day == i,
                    OnDateSelectorItemChanged
                );
                
                // With no initial date every day starts enabled. RefreshEnabledDays narrows them
                // once both a year and a month are picked.
                if (!_initialDate.HasValue)
                {
                    dayViewModel.IsEnabled = true;
                }
                else
                {
                    // Days past the month's length, such as 30 and 31 in February, are disabled.
                    // In the limit month, days after the limit day are disabled too.
                    var daysInCurrentSelectedMonth = DateTime.DaysInMonth(_initialDate.Value.Year, _initialDate.Value.Month);
                    var dayLessOrEqualThenDaysInMonth = i <= daysInCurrentSelectedMonth;
                    dayViewModel.IsEnabled = dayLessOrEqualThenDaysInMonth && (!IsMaxPossibleYearMonth(_initialDate.Value.Year, _initialDate.Value.Month) || i <= _maxPossibleDate.Day);
                }
                
                days.Add(dayViewModel);
            }
            
            AllDaysCollection = days;
        } 

        /// <summary>
        /// Every item gets this handler. After any part changes, it re-raises the subtitle and
        /// save-button state.
        /// </summary>
        private void OnDateSelectorItemChanged(DateSelectorItemDatePart datePart, int datePartValue)
        {
            switch (datePart)
            {
                case DateSelectorItemDatePart.Year:
                    OnYearChanged(datePartValue);
                    break;
                case DateSelectorItemDatePart.Month:
                    OnMonthChanged(datePartValue);
                    break;
                case DateSelectorItemDatePart.Day:
                    OnDayChanged(datePartValue);
                    break;
            }
            
            RaiseSelectionRelatedProperties();
        }

        private void OnYearChanged(int selectedYear)
        {
            _currentYear = selectedYear;
            UpdateDatePartSelectionProperty(YearsCollection, selectedYear);

            // Index i stands for month i + 1, so the test i < limit month enables every month up
            // to and including the limit month. A selected month that becomes disabled is unmarked
            // and _currentMonth is reset.
            for (var i = 0; i < MonthsInYear; i++)
            {
                var monthItem = MonthsCollection[i];
                var isEnabled = !IsMaxPossibleYear(selectedYear) || i < _maxPossibleDate.Month;
                monthItem.IsEnabled = isEnabled;

                if (monthItem.IsSelected && !isEnabled)
                {
                    monthItem.IsSelected = false;
                    _currentMonth = -1;
                }
            }
            
            // Returns at once if no month is chosen, including when the loop above has just
            // cleared it.
            RefreshEnabledDays();
        }

        private void OnMonthChanged(int selectedMonth)
        {
            _currentMonth = selectedMonth;
            UpdateDatePartSelectionProperty(MonthsCollection, _currentMonth);
            
            // The day range depends on the year (leap years), so with no year chosen the days stay
            // as they are.
            if (_currentYear < 0)
            {
                return;
            }
            
            RefreshEnabledDays();
        }

        private void OnDayChanged(int selectedDay)
        {
            UpdateDatePartSelectionProperty(AllDaysCollection, selectedDay);
            _currentDay = selectedDay;
        }

        private void RefreshEnabledDays()
        {
            if (_currentMonth < 0 || _currentYear < 0)
            {
                return;
            }
            
            // True only when both the limit year and the limit month are chosen, so only then are
            // days after the limit day disabled.
            var isMaxPossibleYear = IsMaxPossibleYearMonth(_currentYear, _currentMonth);
            var daysInCurrentSelectedMonth = DateTime.DaysInMonth(_currentYear, _currentMonth);
            for (var i = 0; i < DaysInMonth; i++)
            {
                var day = AllDaysCollection[i];
                // Index i stands for day i + 1, so in a 30-day month indices 0 to 29 are enabled.
                // A selected day that becomes invalid, such as 29 after moving a leap-year
                // February to a common year, is unmarked and _currentDay is reset.
                var dayLessOrEqualThenDaysInMonth = i < daysInCurrentSelectedMonth;
                var isDayEnabled = !isMaxPossibleYear || i < _maxPossibleDate.Day;
                var isEnabled = dayLessOrEqualThenDaysInMonth && isDayEnabled;
                day.IsEnabled = isEnabled;

                if (day.IsSelected && !isEnabled)
                {
                    day.IsSelected = false;
                    _currentDay = -1;
                }
            }
            
        }

        private void UpdateDatePartSelectionProperty(IReadOnlyList<BaseDateSelectorItemViewModel> datePartItemsCollection, int datePartValue)
        {
            // Clearing the old mark first keeps at most one selected item per list.
            RemoveSelectionForDatePartCollection(datePartItemsCollection);
            // First throws if no item has the value. The value comes from an item's own tap, so a
            // match exists.
            datePartItemsCollection.First(item => item.DatePartValue == datePartValue).IsSelected = true;
        }

        private void RemoveSelectionForDatePartCollection(IReadOnlyList<BaseDateSelectorItemViewModel> datePartItemsCollection)
        {
            var currentSelectedItem = datePartItemsCollection.FirstOrDefault(item => item.IsSelected);
            if (currentSelectedItem != null)
            {
                currentSelectedItem.IsSelected = false;
            }
        }

        private void RaiseSelectionRelatedProperties()
        {
            RaisePropertyChanged(nameof(IsSaveButtonEnabled));
            RaisePropertyChanged(nameof(ScreenSubtitle));
        }

        private async Task ShowWrongSystemDateError(DateOfBirthSelectorInitializationErrorType errorType)
        {
            // The message ends with either a device date-settings hint or an invalid-current-date
            // note, chosen by errorType.
            await _infoMessageService.ShowDialogAsync(
                alertTitle: "Ошибка",
                alertMessage: "Не удалось инициализировать форму выбора даты рождения. " +
                              (errorType == DateOfBirthSelectorInitializationErrorType.WrongSettings 
                                  ? "Пожалуйста, проверьте настройки Даты и Времени устройства и убедитесь, что установлена актуальная дата." 
                                  : "Текущая дата рождения содержит недопустимое значение!"),
                buttons: new[] { new AlertButton { Title = "ОК", Type = ActionType.Positive } }
            );
        }
        
        private bool IsMaxPossibleYear(int year)
        {
            return _maxPossibleDate.Year == year;
        }

        /// <summary>
        /// True only when both the year and the month match the limit, which is the one month where
        /// some days fall after it.
        /// </summary>
        private bool IsMaxPossibleYearMonth(int year, int month)
        {
            if (IsMaxPossibleYear(year))
            {
                return _maxPossibleDate.Month == month;
            }

            return false;
        }
        
        /// <summary>
        /// Carries the date to preselect. Null starts with nothing selected and the year list at
        /// the latest allowed year.
        /// </summary>
        public class Parameter
        {
            public Parameter(DateTime? currentDate)
            {
                CurrentDate = currentDate;
            }
            
            public DateTime? CurrentDate { get; }
        }
    }
}
