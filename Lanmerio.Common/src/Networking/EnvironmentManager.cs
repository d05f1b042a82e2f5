/*
 * Stores the chosen backend environment as an int under a preferences key and caches it in memory
 * after the first read. Setting a different value writes it to preferences and then notifies the
 * subscribers of EnvironmentChangedWeak. Subscribers are kept as WeakHandler entries that hold an
 * instance handler's target weakly, so subscribing does not keep that object alive. Entries whose
 * target is gone are pruned on each change. The list is copied under the lock and the copy is
 * invoked outside it, so a handler may subscribe or unsubscribe while being called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xamarin.Essentials;

namespace Lanmerio.Common.Networking
{
    /// <summary>
    /// Keeps the chosen environment in preferences, so it survives a restart; Production until
    /// another one is chosen.
    /// </summary>
    public class EnvironmentManager : IEnvironmentManager
    {
        private const string EnvironmentKey = "current_environment";

        private readonly List<WeakHandler> _handlers = new List<WeakHandler>();
        private Environment? _current;

        public Environment CurrentEnvironment
        {
            // Nothing stored yields Production; after the first read the cached value is returned
            // without touching preferences again.
            get => _current ??= (Environment)Preferences.Get(EnvironmentKey, (int)Environment.Production);
            set
            {
                // Setting the current value again writes nothing and notifies nobody.
                if (value == CurrentEnvironment)
                {
                    return;
                }

                _current = value;
                Preferences.Set(EnvironmentKey, (int)value);

                WeakHandler[] handlers;
                lock (_handlers)
                {
                    // Dead entries are dropped only here, on a change; until then they stay in the
                    // list.
                    _handlers.RemoveAll(h => !h.IsAlive);
                    handlers = _handlers.ToArray();
                }

                foreach (var handler in handlers)
                {
                    handler.Invoke(value);
                }
            }
        }

        public event Action<Environment> EnvironmentChangedWeak
        {
            add
            {
                lock (_handlers)
                {
                    // A multicast delegate is split into its single delegates, so each can later
                    // be matched and removed on its own.
                    _handlers.AddRange(value.GetInvocationList().Select(d => new WeakHandler(d)));
                }
            }
            remove
            {
                lock (_handlers)
                {
                    foreach (var d in value.GetInvocationList())
                    {
                        // One entry, the most recently added match, is removed per delegate; a
                        // handler added twice must be removed twice.
                        var index = _handlers.FindLastIndex(h => h.Matches(d));
                        if (index >= 0)
                        {
                            _handlers.RemoveAt(index);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holds the handler's target weakly; a static handler has no target and is held as is.
        /// </summary>
        private sealed class WeakHandler
        {
            /// <summary>
            /// Set only for instance handlers; _static is set only for handlers without a target,
            /// so exactly one of the two is non-null.
            /// </summary>
            private readonly WeakReference? _target;
            private readonly MethodInfo _method;
            private readonly Delegate? _static;

            public WeakHandler(Delegate handler)
            {
                _method = handler.Method;
                if (handler.Target == null)
                {
                    _static = handler;
                }
                else
                {
                    _target = new WeakReference(handler.Target);
                }
            }

            /// <summary>
            /// A static handler counts as always alive and is never pruned.
            /// </summary>
            public bool IsAlive => _static != null || _target!.IsAlive;

            public bool Matches(Delegate handler) =>
                _method == handler.Method && (_static != null ? handler.Target == null : ReferenceEquals(_target!.Target, handler.Target));

            public void Invoke(Environment environment)
            {
                // A fresh delegate is bound to the live target for each call; if the target has
                // been collected, nothing runs.
                var handler = _static ?? (_target!.Target is { } target
                    ? Delegate.CreateDelegate(typeof(Action<Environment>), target, _method)
                    : null);
                ((Action<Environment>?)handler)?.Invoke(environment);
            }
        }
    }
}
