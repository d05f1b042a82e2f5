// Stand-in for EBind's EBinding (the package is not served here): a set of bindings, filled with a
// collection initialiser or Add calls and undone by Dispose.
//  - `() => left == right`: left is set from right on creation and whenever a member read on the
//    right changes; where right is a settable member, left's changes are copied back to it.
//  - `() => Method(vm.Prop)`: the call runs on creation and whenever a member it reads changes.
//  - `(target, "Event", handler)`: the handler is added to the target's named event.
//  - an EqualityFlag: the mode of the bindings added after it.
// Changes are seen through INotifyPropertyChanged, or for other objects (platform views) through
// the event that AddTriggerRule names for the property. Callbacks run on the raising thread.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;

namespace EBind
{
    public sealed class EBinding : IEnumerable, IDisposable
    {
        private static readonly List<(Type View, string Property, EventInfo Event)> TriggerRules =
            new List<(Type View, string Property, EventInfo Event)>();

        private readonly List<IDisposable> _bindings = new List<IDisposable>();
        private EqualityFlag _flags;
        private bool _disposed;

        /// <summary>
        /// Says that a change of <paramref name="propertyName"/> on a <typeparamref name="TView"/>
        /// (or a subclass) is signalled by its event <paramref name="eventName"/>.
        /// </summary>
        public static void AddTriggerRule<TView>(string propertyName, string eventName)
        {
            var viewType = typeof(TView);
            if (!viewType.GetProperties().Any(p => p.Name == propertyName))
                throw new ArgumentException($"{viewType} has no public property {propertyName}.", nameof(propertyName));
            var eventInfo = viewType.GetEvent(eventName)
                ?? throw new ArgumentException($"{viewType} has no public event {eventName}.", nameof(eventName));
            lock (TriggerRules)
                TriggerRules.Add((viewType, propertyName, eventInfo));
        }

        /// <summary>The event that signals a change of the member, by the latest matching rule.</summary>
        internal static EventInfo FindTriggerEvent(object owner, string memberName)
        {
            lock (TriggerRules)
            {
                for (var i = TriggerRules.Count - 1; i >= 0; i--)
                {
                    var rule = TriggerRules[i];
                    if (rule.Property == memberName && rule.View.IsInstanceOfType(owner))
                        return rule.Event;
                }
            }

            return null;
        }

        /// <summary>Sets the mode of the bindings added after it, replacing the previous flag.</summary>
        public EBinding Add(EqualityFlag flag)
        {
            _flags = flag;
            return this;
        }

        /// <summary>`() => left == right`, or a call (or other expression) to run on changes.</summary>
        public EBinding Add<T>(Expression<Func<T>> expression)
        {
            return AddExpression(expression?.Body);
        }

        /// <summary>A call to run on creation and whenever a member it reads changes.</summary>
        public EBinding Add(Expression<Action> expression)
        {
            return AddExpression(expression?.Body);
        }

        /// <summary>Adds <paramref name="handler"/> to the event named <paramref name="eventName"/>.</summary>
        public EBinding Add(object target, string eventName, Action handler)
        {
            if (target == null)
                throw new ArgumentNullException(nameof(target));
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            ThrowIfDisposed();
            var eventInfo = target.GetType().GetEvent(eventName)
                ?? throw new ArgumentException($"{target.GetType()} has no public event {eventName}.", nameof(eventName));
            _bindings.Add(Subscription.ToEvent(target, eventInfo, handler));
            return this;
        }

        /// <summary>
        /// Adds an asynchronous handler to the named event. The task is not awaited; a fault that is
        /// already there when the handler returns is thrown to the raiser, as an Action's would be.
        /// </summary>
        public EBinding Add(object target, string eventName, Func<Task> handler)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            return Add(target, eventName, () =>
            {
                var task = handler();
                if (task != null && task.IsFaulted)
                    task.GetAwaiter().GetResult();
            });
        }

        /// <summary>Undoes every binding: no more updates, handlers removed.</summary>
        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            foreach (var binding in _bindings)
                binding.Dispose();
            _bindings.Clear();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _bindings.GetEnumerator();
        }

        private EBinding AddExpression(Expression body)
        {
            if (body == null)
                throw new ArgumentNullException("expression");
            ThrowIfDisposed();
            _bindings.Add(body.NodeType == ExpressionType.Equal
                ? ExpressionBinding.Equality((BinaryExpression)body, _flags)
                : ExpressionBinding.Trigger(body, _flags));
            return this;
        }

        private void ThrowIfDisposed()
        {
            if (_disposed)
                throw new ObjectDisposedException(nameof(EBinding));
        }
    }
}
