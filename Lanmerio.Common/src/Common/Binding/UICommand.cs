/*
 * Wraps Rx subjects as UI commands. Callers push values with Trigger or TriggerAsync, and
 * subscribers receive them through the Debounce extension rather than straight from the subject.
 * Each class keeps one private Subject that every trigger writes to synchronously, and Subscribe
 * calls Debounce on it again for each new observer. The payload comes from a trigger argument,
 * from a value stored by the constructor, or from a function given to the constructor and called
 * once per trigger. The TriggerAsync forms that return an observable hand back the raw subject,
 * bypassing Debounce.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Common.Binding
{
    /// <summary>
    /// Observable command with no payload. Subscribers see debounced triggers, while triggering
    /// writes to the raw subject.
    /// </summary>
    public class UICommand : IObservable<Unit>
    {
        #region Private Members

        private IObservable<Unit> ObservableCommand => _subjectCommand.Debounce();
        /// <summary>
        /// Single source for both triggers and subscriptions. Nothing here completes it, so the
        /// FirstOrDefaultAsync in TriggerAsync can only finish by receiving a trigger.
        /// </summary>
        private readonly Subject<Unit> _subjectCommand = new Subject<Unit>();

        #endregion

        #region Constructor

        public UICommand()
        {
        }

        #endregion

        #region IObservable Implementation

        public IDisposable Subscribe(IObserver<Unit> observer)
        {
            // Each subscription gets its own debounced pipeline over the shared subject.
            return ObservableCommand.Subscribe(observer);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The awaited task tracks the raw subject, not a Debounce pipeline, so completion does not
        /// wait on what debounced subscribers receive.
        /// </summary>
        public async Task TriggerAsync()
        {
            // Subscribe before emitting so the awaited task completes with this trigger's value.
            var emitted = _subjectCommand.FirstOrDefaultAsync().ToTask();
            // Subject delivers OnNext synchronously, so the pending FirstOrDefaultAsync observer
            // completes its task during this call, before the await below.
            _subjectCommand.OnNext(Unit.Default);
            await emitted;
        }

        public void Trigger()
        {
            // Same emission as TriggerAsync, without building or awaiting a task.
            _subjectCommand.OnNext(Unit.Default);
        }

        #endregion
    }

    /// <summary>
    /// Command carrying a reference payload, either fixed at construction or passed in per trigger.
    /// </summary>
    public class UICommand<TSubject> : IObservable<TSubject> where TSubject : class
    {
        /// <summary>
        /// Fixed payload for the parameterless triggers. Null means none is available, which is
        /// also the case when the one-argument constructor is given null.
        /// </summary>
        private TSubject _subject;

        #region Private Members

        private IObservable<TSubject> ObservableCommand => _subjectCommand.Debounce();
        private readonly Subject<TSubject> _subjectCommand = new Subject<TSubject>();

        #endregion

        #region Constructor

        public UICommand()
        {
            _subject = null;
        }

        public UICommand(TSubject subject)
        {
            _subject = subject;
        }

        #endregion

        #region IObservable Implementation

        public IDisposable Subscribe(IObserver<TSubject> observer)
        {
            return ObservableCommand.Subscribe(observer);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The returned observable is the raw subject, not the debounced one, so it sees every
        /// trigger.
        /// </summary>
        public IObservable<TSubject> TriggerAsync(TSubject subject)
        {
            // The value is emitted before the caller gets the subject back, and a Subject keeps no
            // values. A subscriber attaching to the returned observable therefore receives later
            // triggers, not this one; the non-generic TriggerAsync subscribes first for that
            // reason.
            _subjectCommand.OnNext(subject);
            return _subjectCommand;
        }

        public void Trigger(TSubject subject)
        {
            // No null check on this path: a null argument is emitted to subscribers as is, unlike
            // the stored-subject triggers.
            _subjectCommand.OnNext(subject);
        }

        /// <summary>
        /// Both parameterless triggers share the same guard, so either one fails the same way on a
        /// command built without a subject.
        /// </summary>
        public IObservable<TSubject> TriggerAsync()
        {
            // The parameterless triggers need a subject supplied to the constructor. The
            // parameterless constructor leaves it null, so these throw.
            if (_subject == null)
            {
                throw new InvalidOperationException(
                    "UICommand is used w/o proper initialization (Read constructor comments)");
            }

            // Emits the same stored instance on every call.
            _subjectCommand.OnNext(_subject);
            return _subjectCommand;
        }

        public void Trigger()
        {
            if (_subject == null)
            {
                throw new InvalidOperationException(
                    "UICommand is used w/o proper initialization (Read constructor comments)");
            }

            _subjectCommand.OnNext(_subject);
        }

        #endregion
    }

    /// <summary>
    /// Value-type variant. A nullable field stands in for "no subject".
    /// </summary>
    public class UICommandStruct<TSubject> : IObservable<TSubject> where TSubject : struct
    {
        /// <summary>
        /// Nullable only so the guards can test HasValue. Both constructors assign a value.
        /// </summary>
        private TSubject? _subject;

        #region Private Members

        private IObservable<TSubject> ObservableCommand => _subjectCommand.Debounce();
        private readonly Subject<TSubject> _subjectCommand = new Subject<TSubject>();

        #endregion

        #region Constructor

        public UICommandStruct()
        {
            // This stores default(TSubject), which gives the nullable a value, so the
            // parameterless triggers do not throw after this constructor but emit the default
            // value.
            _subject = default(TSubject);
        }

        /// <summary>
        /// For example, new UICommandStruct&lt;int&gt;(5).Trigger() emits 5, while the
        /// parameterless constructor would make it emit 0.
        /// </summary>
        public UICommandStruct(TSubject subject)
        {
            _subject = subject;
        }

        #endregion

        #region IObservable Implementation

        public IDisposable Subscribe(IObserver<TSubject> observer)
        {
            return ObservableCommand.Subscribe(observer);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Unlike the reference-type class, the argument-taking form is named Trigger yet returns
        /// the raw subject. The argument is emitted whatever value is stored.
        /// </summary>
        public IObservable<TSubject> Trigger(TSubject subject)
        {
            _subjectCommand.OnNext(subject);
            return _subjectCommand;
        }

        public IObservable<TSubject> TriggerAsync()
        {
            if (!_subject.HasValue)
            {
                throw new InvalidOperationException(
                    "UICommand is used w/o proper initialization (Read constructor comments)");
            }

            // Emits a copy of the stored value, since TSubject is a value type.
            _subjectCommand.OnNext(_subject.Value);
            return _subjectCommand;
        }

        public void Trigger()
        {
            if (!_subject.HasValue)
            {
                throw new InvalidOperationException(
                    "UICommand is used w/o proper initialization (Read constructor comments)");
            }

            _subjectCommand.OnNext(_subject.Value);
        }

        #endregion
    }

    #region UICommand For Multiple Arg Function
    
    /// <summary>
    /// The payload is built by the supplied function at trigger time. An exception from the
    /// function propagates to the caller and nothing is emitted.
    /// </summary>
    public class UICommand<TSubject, P1> : IObservable<TSubject>
    {
        /// <summary>
        /// Invoked synchronously on the caller's thread, once per trigger. A null delegate makes
        /// every trigger throw NullReferenceException before anything is emitted.
        /// </summary>
        private Func<P1, TSubject> _onTrigger;
        
        #region Private Members

        private IObservable<TSubject> ObservableCommand => _subjectCommand.Debounce();
        private readonly Subject<TSubject> _subjectCommand = new Subject<TSubject>();

        #endregion

        #region Constructor

        /// <summary>
        /// TSubject has no constraint here, so both value and reference payloads work. The delegate
        /// is stored without a null check.
        /// </summary>
        public UICommand(Func<P1, TSubject> onTrigger)
        {
            _onTrigger = onTrigger;
        }

        #endregion

        #region IObservable Implementation

        public IDisposable Subscribe(IObserver<TSubject> observer)
        {
            return ObservableCommand.Subscribe(observer);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The function runs first. If it throws, OnNext is never reached and the subject is not
        /// returned.
        /// </summary>
        public IObservable<TSubject> TriggerAsync(P1 parameter)
        {
            // The raw subject is returned, so it is not debounced.
            _subjectCommand.OnNext(_onTrigger(parameter));
            return _subjectCommand;
        }

        public void Trigger(P1 parameter)
        {
            // For example, with n => n.ToString(), Trigger(3) emits "3" to subscribers through
            // their Debounce pipelines.
            _subjectCommand.OnNext(_onTrigger(parameter));
        }
        
        #endregion
    }

    /// <summary>
    /// Same pattern as the one-argument form, with two inputs combined by the function.
    /// </summary>
    public class UICommand<TSubject, P1, P2> : IObservable<TSubject>
    {
        /// <summary>
        /// Receives the two trigger arguments in the order they are passed.
        /// </summary>
        private Func<P1, P2, TSubject> _onTrigger;
        
        #region Private Members

        private IObservable<TSubject> ObservableCommand => _subjectCommand.Debounce();
        private readonly Subject<TSubject> _subjectCommand = new Subject<TSubject>();

        #endregion

        #region Constructor

        public UICommand(Func<P1, P2, TSubject> onTrigger)
        {
            _onTrigger = onTrigger;
        }

        #endregion

        #region IObservable Implementation

        public IDisposable Subscribe(IObserver<TSubject> observer)
        {
            return ObservableCommand.Subscribe(observer);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// For example, with (a, b) =&gt; a + b, TriggerAsync(2, 3) emits 5 and then returns the
        /// raw subject.
        /// </summary>
        public IObservable<TSubject> TriggerAsync(P1 p1, P2 p2)
        {
            _subjectCommand.OnNext(_onTrigger(p1, p2));
            return _subjectCommand;
        }

        public void Trigger(P1 p1, P2 p2)
        {
            // A throwing function leaves the subject untouched, so subscribers see nothing for
            // this call.
            _subjectCommand.OnNext(_onTrigger(p1, p2));
        }

        #endregion
    }
    
    /// <summary>
    /// Same pattern, with three inputs.
    /// </summary>
    public class UICommand<TSubject, P1, P2, P3> : IObservable<TSubject>
    {
        /// <summary>
        /// Called once per trigger with all three arguments. Its result is the only thing emitted.
        /// </summary>
        private Func<P1, P2, P3, TSubject> _onTrigger;
        
        #region Private Members

        private IObservable<TSubject> ObservableCommand => _subjectCommand.Debounce();
        private readonly Subject<TSubject> _subjectCommand = new Subject<TSubject>();

        #endregion

        #region Constructor

        public UICommand(Func<P1, P2, P3, TSubject> onTrigger)
        {
            _onTrigger = onTrigger;
        }

        #endregion

        #region IObservable Implementation

        public IDisposable Subscribe(IObserver<TSubject> observer)
        {
            return ObservableCommand.Subscribe(observer);
        }

        #endregion

        #region Public Methods

        public IObservable<TSubject> TriggerAsync(P1 p1, P2 p2, P3 p3)
        {
            // The function result is emitted before the raw subject is returned.
            _subjectCommand.OnNext(_onTrigger(p1, p2, p3));
            return _subjectCommand;
        }

        public void Trigger(P1 p1, P2 p2, P3 p3)
        {
            _subjectCommand.OnNext(_onTrigger(p1, p2, p3));
        }

        #endregion
    }
    
    /// <summary>
    /// Same pattern, with four inputs.
    /// </summary>
    public class UICommand<TSubject, P1, P2, P3, P4> : IObservable<TSubject>
    {
        /// <summary>
        /// Called once per trigger with all four arguments, in order. A null delegate throws at
        /// trigger time, not at construction.
        /// </summary>
        private Func<P1, P2, P3, P4, TSubject> _onTrigger;
        
        #region Private Members

        private IObservable<TSubject> ObservableCommand => _subjectCommand.Debounce();
        private readonly Subject<TSubject> _subjectCommand = new Subject<TSubject>();

        #endregion

        #region Constructor

        public UICommand(Func<P1, P2, P3, P4, TSubject> onTrigger)
        {
            _onTrigger = onTrigger;
        }

        #endregion

        #region IObservable Implementation

        public IDisposable Subscribe(IObserver<TSubject> observer)
        {
            return ObservableCommand.Subscribe(observer);
        }

        #endregion

        #region Public Methods

        public IObservable<TSubject> TriggerAsync(P1 p1, P2 p2, P3 p3, P4 p4)
        {
            // The four arguments are combined by the stored function, and its result is pushed
            // synchronously before the raw subject is returned.
            _subjectCommand.OnNext(_onTrigger(p1, p2, p3, p4));
            return _subjectCommand;
        }

        public void Trigger(P1 p1, P2 p2, P3 p3, P4 p4)
        {
            // Same emission as TriggerAsync, with nothing returned.
            _subjectCommand.OnNext(_onTrigger(p1, p2, p3, p4));
        }

        #endregion
    }
    #endregion
}
