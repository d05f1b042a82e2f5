/*
 * Backs a dialog for picking a date period. The view calls SetValue with a date for one end, and
 * the view model keeps the two ends in order and recomputes the enabled and validity flags. Ok
 * then publishes the chosen interval followed by a close signal. OpenCalendar and Ok push values
 * into subjects whose debounced streams the view subscribes to. FromDate and ToDate are written
 * only through SetValue and the swap inside it, so ReloadInputs runs after every change.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Calendar.Enums;
using Lanmerio.Common.Common.Calendar.Models;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Common.Calendar
{
    public class DatePeriodViewModel : ScreenViewModel
    {
        #region Constants

        /// <summary>
        /// Longest allowed distance between the two ends, in calendar months. ReloadInputs adds it
        /// to FromDate with AddMonths.
        /// </summary>
        private const int MaxIntervalMonth = 3;

        #endregion

        #region Private Members

        /// <summary>
        /// Plain subjects replay nothing, so a value pushed before a subscriber attaches to the
        /// matching On... stream is lost for that subscriber.
        /// </summary>
        private readonly Subject<IntervalPoint> _openCalendar = new Subject<IntervalPoint>();
        private readonly Subject<DateTimeInterval> _ok = new Subject<DateTimeInterval>();
        private readonly Subject<Unit> _closeCalendar = new Subject<Unit>();

        private bool _isValid;
        private DateTime? _fromDate;
        private DateTime? _toDate;

        private bool _isFromEnabled;
        private bool _isToEnabled;

        #endregion

        #region UI

        public string Title => "Укажите период";
        public string Message => "Укажите конечную и начальную\nдату периода. Максимум 3 месяца.";
        public string CancelButtonText => "Отмена";
        public string OkButtonText => "Ок";

        /// <summary>
        /// Empty while no date is chosen. The FromDate and ToDate setters also raise change for
        /// these texts.
        /// </summary>
        public string FromText => FromDate == null ? string.Empty : FromDate.Value.ToShortDate();
        public string ToText => ToDate == null ? string.Empty : ToDate.Value.ToShortDate();

        #endregion

        #region Public Properties

        public bool IsValid
        {
            get => _isValid;
            private set
            {
                if (_isValid == value) return;

                _isValid = value;

                RaisePropertyChanged();
            }
        }

        public DateTime? FromDate
        {
            get => _fromDate;
            private set
            {
                // Skips notifications when the same date, or null again, is assigned.
                if (FromDate == value) return;

                _fromDate = value;

                RaisePropertyChanged(nameof(FromText));
                RaisePropertyChanged();
            }
        }

        public DateTime? ToDate
        {
            get => _toDate;
            private set
            {
                if (ToDate == value) return;

                _toDate = value;

                RaisePropertyChanged(nameof(ToText));
                RaisePropertyChanged();
            }
        }

        public bool IsFromEnabled
        {
            get => _isFromEnabled;
            private set
            {
                if (_isFromEnabled == value) return;

                _isFromEnabled = value;

                RaisePropertyChanged();
            }
        }

        public bool IsToEnabled
        {
            get => _isToEnabled;
            private set
            {
                if (_isToEnabled == value) return;

                _isToEnabled = value;

                RaisePropertyChanged();
            }
        }

        public IObservable<IntervalPoint> OnOpenCalendar => _openCalendar.Debounce();
        public IObservable<DateTimeInterval> OnOk => _ok.Debounce();
        public IObservable<Unit> OnCloseCommand => _closeCalendar.Debounce();

        #endregion

        #region Public Methods

        public void OpenCalendar(IntervalPoint point)
        {
            _openCalendar.OnNext(point);
        }

        public void Ok()
        {
            // The interval is pushed into its subject before the close signal is pushed into its
            // own.
            _ok.OnNext(new DateTimeInterval(FromDate.Value, ToDate.Value));

            _closeCalendar.OnNext(Unit.Default);
        }

        /// <summary>
        /// Only From and To are handled; any other point still runs the swap and reload with the
        /// dates unchanged.
        /// </summary>
        public void SetValue(DateTime value, IntervalPoint point)
        {
            switch (point)
            {
                case IntervalPoint.From:
                    FromDate = value;
                    break;
                case IntervalPoint.To:
                    ToDate = value;
                    break;
            }

            // The swap runs first so that ReloadInputs measures the range from the earlier date.
            SwapIfNeeded();
            ReloadInputs();
        }

        public DateTime GetInitDateTime()
        {
            // The calendar starts at the current UTC time rather than local time.
            return DateTime.UtcNow;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Keeps FromDate no later than ToDate. For example, choosing To = 1 Mar while From is 10
        /// Mar yields From 1 Mar and To 10 Mar, and both setters raise their own change events.
        /// </summary>
        private void SwapIfNeeded()
        {
            if (!FromDate.HasValue || !ToDate.HasValue) return;

            if (FromDate > ToDate)
            {
                var from = FromDate;

                FromDate = ToDate;
                ToDate = from;
            }
        }

        private void ReloadInputs()
        {
            if (FromDate.HasValue && ToDate.HasValue)
            {
                RaisePropertyChanged(nameof(FromText));
                RaisePropertyChanged(nameof(ToText));

                // AddMonths keeps the day where possible and clamps to the month end. From 15 Jan
                // gives 15 Apr, so To 20 Apr clears IsFromEnabled and IsValid. From 30 Nov gives
                // 28 or 29 Feb.
                var maxFromDate = FromDate.Value.AddMonths(MaxIntervalMonth);

                IsFromEnabled = ToDate.HasValue && maxFromDate >= ToDate.Value;
                IsToEnabled = true;
                // IsToEnabled is true here, so IsValid equals the three-month check.
                IsValid = IsFromEnabled && IsToEnabled;
            }
            else if (FromDate.HasValue)
            {
                // With only one end chosen the period cannot be valid, and only that end's flag
                // and text are updated.
                IsFromEnabled = true;
                RaisePropertyChanged(nameof(FromText));
                IsValid = false;
            }
            else if (ToDate.HasValue)
            {
                IsToEnabled = true;
                RaisePropertyChanged(nameof(ToText));
                IsValid = false;
            }
            else
            {
                // Neither date is set, so both texts become empty and everything is disabled.
                RaisePropertyChanged(nameof(FromText));
                RaisePropertyChanged(nameof(ToText));

                IsFromEnabled = false;
                IsToEnabled = false;
                IsValid = false;
            }
        }

        #endregion
    }
}
