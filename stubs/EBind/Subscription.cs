// Part of the stand-in for EBind (the package is not served here): one handler added to an event,
// removed on Dispose. Events are reached by reflection, so the handler is built to fit any
// delegate type and ignores its arguments.
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;

namespace EBind
{
    internal sealed class Subscription : IDisposable
    {
        private static readonly ConcurrentDictionary<Type, Func<Action, Delegate>> HandlerFactories =
            new ConcurrentDictionary<Type, Func<Action, Delegate>>();

        private Action _unsubscribe;

        private Subscription(Action unsubscribe)
        {
            _unsubscribe = unsubscribe;
        }

        /// <summary>
        /// Adds a handler that calls <paramref name="callback"/> to the event of
        /// <paramref name="target"/>.
        /// </summary>
        public static Subscription ToEvent(object target, EventInfo eventInfo, Action callback)
        {
            var handler = CreateHandler(eventInfo.EventHandlerType, callback);
            eventInfo.AddEventHandler(target, handler);
            return new Subscription(() => eventInfo.RemoveEventHandler(target, handler));
        }

        /// <summary>
        /// Calls <paramref name="callback"/> when <paramref name="source"/> reports a change of
        /// <paramref name="propertyName"/>, or of all its properties (a null or empty name).
        /// </summary>
        public static Subscription ToPropertyChanged(INotifyPropertyChanged source, string propertyName, Action callback)
        {
            PropertyChangedEventHandler handler = (sender, args) =>
            {
                if (string.IsNullOrEmpty(args.PropertyName) || args.PropertyName == propertyName)
                    callback();
            };
            source.PropertyChanged += handler;
            return new Subscription(() => source.PropertyChanged -= handler);
        }

        public void Dispose()
        {
            Interlocked.Exchange(ref _unsubscribe, null)?.Invoke();
        }

        /// <summary>
        /// A delegate of <paramref name="handlerType"/> that calls <paramref name="callback"/> and
        /// returns the default value, if its type has one. One factory is compiled per type.
        /// </summary>
        private static Delegate CreateHandler(Type handlerType, Action callback)
        {
            var factory = HandlerFactories.GetOrAdd(handlerType, type =>
            {
                var invoke = type.GetMethod("Invoke");
                var parameters = invoke.GetParameters()
                    .Select(p => Expression.Parameter(p.ParameterType, p.Name))
                    .ToArray();
                var callbackParameter = Expression.Parameter(typeof(Action), "callback");
                Expression body = Expression.Invoke(callbackParameter);
                if (invoke.ReturnType != typeof(void))
                    body = Expression.Block(body, Expression.Default(invoke.ReturnType));
                var handler = Expression.Lambda(type, body, parameters);
                return Expression.Lambda<Func<Action, Delegate>>(handler, callbackParameter).Compile();
            });
            return factory(callback);
        }
    }
}
