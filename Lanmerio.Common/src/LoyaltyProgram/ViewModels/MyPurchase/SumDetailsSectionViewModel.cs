/*
 * Holds the formatted totals of one transaction as display strings: the result sum; added, spent
 * and delayed points; express points; stamps; and the delayed points' book date. Every value
 * starts empty and changes only through Initialize, which sets them in a fixed order and then
 * pushes a signal through a subject. WasInitializedCommand exposes that signal through
 * Debounce(300). Each Has... flag is true when its string is not null, empty or whitespace, and
 * each setter announces the flag together with the value, so the view can hide rows whose value is
 * empty.
 */
using System;
using System.Reactive;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.MyPurchase
{
    public class SumDetailsSectionViewModel : BaseItemViewModel
    {
        /// <summary>
        /// Receives one signal per Initialize call, sent only after all nine values are assigned.
        /// </summary>
        private readonly Subject<Unit> _wasInitialized = new Subject<Unit>();
        /// <summary>
        /// Empty defaults keep every Has... flag false until Initialize supplies values.
        /// </summary>
        private string _resultSum = "";
        private string _addedPoints = "";
        private string _addedExpressPoints = "";
        private string _addedStamps = "";
        private string _spentPoints = "";
        private string _spentExpressPoints = "";
        private string _spentStamps = "";
        private string _delayedPoints = string.Empty;
        private string _delayedPointsBookDate = string.Empty;

        public string ResultSum
        {
            get => _resultSum;
            private set
            {
                // An unchanged value raises no notification, so re-initializing with the same
                // strings changes no properties, although the subject still fires.
                if (string.Equals(_resultSum, value))
                {
                    return;
                }

                _resultSum = value;
                RaisePropertyChanged(nameof(ResultSum));
            }
        }

        /// <summary>
        /// Whitespace-only text counts as absent, just like empty or null.
        /// </summary>
        public bool HasAddedPoints => !string.IsNullOrWhiteSpace(AddedPoints);

        public string AddedPoints
        {
            get => _addedPoints;
            private set
            {
                if (string.Equals(_addedPoints, value))
                {
                    return;
                }

                _addedPoints = value;
                RaisePropertyChanged(nameof(HasAddedPoints));
                RaisePropertyChanged(nameof(AddedPoints));
            }
        }

        public bool HasAddedExpressPoints => !string.IsNullOrWhiteSpace(AddedExpressPoints);

        public string AddedExpressPoints
        {
            get => _addedExpressPoints;
            private set
            {
                if (string.Equals(_addedExpressPoints, value))
                {
                    return;
                }

                _addedExpressPoints = value;
                RaisePropertyChanged(nameof(HasAddedExpressPoints));
                RaisePropertyChanged(nameof(AddedExpressPoints));
            }
        }

        /// <summary>
        /// The caller passes an empty string when stamps are disabled, so this flag also hides
        /// stamps in that case.
        /// </summary>
        public bool HasAddedStamps => !string.IsNullOrWhiteSpace(AddedStamps);

        public string AddedStamps
        {
            get => _addedStamps;
            private set
            {
                if (string.Equals(_addedStamps, value))
                {
                    return;
                }

                _addedStamps = value;
                RaisePropertyChanged(nameof(HasAddedStamps));
                RaisePropertyChanged(nameof(AddedStamps));
            }
        }

        public bool HasSpentPoints => !string.IsNullOrWhiteSpace(SpentPoints);

        public string SpentPoints
        {
            get => _spentPoints;
            private set
            {
                if (string.Equals(_spentPoints, value))
                {
                    return;
                }

                _spentPoints = value;
                RaisePropertyChanged(nameof(HasSpentPoints));
                RaisePropertyChanged(nameof(SpentPoints));
            }
        }

        public bool HasSpentExpressPoints => !string.IsNullOrWhiteSpace(SpentExpressPoints);

        public string SpentExpressPoints
        {
            get => _spentExpressPoints;
            private set
            {
                if (string.Equals(_spentExpressPoints, value))
                {
                    return;
                }

                _spentExpressPoints = value;
                RaisePropertyChanged(nameof(HasSpentExpressPoints));
                RaisePropertyChanged(nameof(SpentExpressPoints));
            }
        }

        public bool HasSpentStamps => !string.IsNullOrWhiteSpace(SpentStamps);

        public string SpentStamps
        {
            get => _spentStamps;
            private set
            {
                if (string.Equals(_spentStamps, value))
                {
                    return;
                }

                _spentStamps = value;
                RaisePropertyChanged(nameof(HasSpentStamps));
                RaisePropertyChanged(nameof(SpentStamps));
            }
        }

        /// <summary>
        /// Delayed points and their book date have separate flags, so the date can show while the
        /// points row is hidden.
        /// </summary>
        public bool HasDelayedPoints => !string.IsNullOrWhiteSpace(DelayedPoints);

        public string DelayedPoints
        {
            get => _delayedPoints;
            private set
            {
                if (string.Equals(_delayedPoints, value))
                {
                    return;
                }

                _delayedPoints = value;
                RaisePropertyChanged(nameof(HasDelayedPoints));
                RaisePropertyChanged(nameof(DelayedPoints));
            }
        }

        public bool HasDelayedPointsBookDate => !string.IsNullOrWhiteSpace(DelayedPointsBookDate);

        public string DelayedPointsBookDate
        {
            get => _delayedPointsBookDate;
            private set
            {
                if (string.Equals(_delayedPointsBookDate, value))
                {
                    return;
                }

                _delayedPointsBookDate = value;
                RaisePropertyChanged(nameof(HasDelayedPointsBookDate));
                RaisePropertyChanged(nameof(DelayedPointsBookDate));
            }
        }

        /// <summary>
        /// Debounce(300) is called again on every read of this property, each time over the same
        /// subject.
        /// </summary>
        public IObservable<Unit> WasInitializedCommand =>
            _wasInitialized.Debounce(300);
        
        public string ResultSumTitle => "Сумма";
        
        public string AddedPointsSectionTitle => "Начислено баллов";
        
        public string SpentPointsSectionTitle => "Списано баллов";

        public string DelayedPointsSectionTitle { get; } = "Станут активными";

        public string StampsSectionTitle => "Марки";

        /// <summary>
        /// Arguments must already be formatted for display; an empty or whitespace string hides the
        /// matching row. The signal goes last so subscribers see the new values.
        /// </summary>
        public void Initialize(string resultSum,
            string addedPoints,
            string addedExpressPoints,
            string addedStamps,
            string spentPoints,
            string spentExpressPoints,
            string spentStamps,
            string delayedPoints,
            string delayedPointsBookDate)
        {
            ResultSum = resultSum;
            AddedPoints = addedPoints;
            AddedExpressPoints = addedExpressPoints;
            AddedStamps = addedStamps;
            SpentPoints = spentPoints;
            SpentExpressPoints = spentExpressPoints;
            SpentStamps = spentStamps;
            DelayedPoints = delayedPoints;
            DelayedPointsBookDate = delayedPointsBookDate;
            _wasInitialized.OnNext(Unit.Default);
        }
    }
}
