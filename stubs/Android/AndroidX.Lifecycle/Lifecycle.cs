// Stand-in for AndroidX.Lifecycle (androidx.lifecycle): lifecycle owners, their lifecycle with its states and
// events, and observers. A LifecycleRegistry moves through the events its owner hands it and tells each
// observer; an observer added late is brought up to the current state, as the real registry does.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace AndroidX.Lifecycle
{
    public interface ILifecycleOwner : IJavaObject
    {
        Lifecycle Lifecycle { get; }
    }

    public interface ILifecycle : IJavaObject
    {
    }

    public interface ILifecycleObserver : IJavaObject
    {
    }

    public interface ILifecycleEventObserver : ILifecycleObserver
    {
        void OnStateChanged(ILifecycleOwner source, Lifecycle.Event e);
    }

    public abstract class Lifecycle : Java.Lang.Object
    {
        public abstract State CurrentState { get; }

        public abstract void AddObserver(ILifecycleObserver observer);

        public abstract void RemoveObserver(ILifecycleObserver observer);

        public sealed class State : Java.Lang.Object
        {
            public static readonly State Destroyed = new State(0, "DESTROYED");
            public static readonly State Initialized = new State(1, "INITIALIZED");
            public static readonly State Created = new State(2, "CREATED");
            public static readonly State Started = new State(3, "STARTED");
            public static readonly State Resumed = new State(4, "RESUMED");

            readonly string name;

            State(int ordinal, string name)
            {
                Ordinal = ordinal;
                this.name = name;
            }

            public int Ordinal { get; }

            public bool IsAtLeast(State state) => Ordinal >= state.Ordinal;

            public override string ToString() => name;
        }

        public sealed class Event : Java.Lang.Object
        {
            public static readonly Event OnCreate = new Event("ON_CREATE", State.Created);
            public static readonly Event OnStart = new Event("ON_START", State.Started);
            public static readonly Event OnResume = new Event("ON_RESUME", State.Resumed);
            public static readonly Event OnPause = new Event("ON_PAUSE", State.Started);
            public static readonly Event OnStop = new Event("ON_STOP", State.Created);
            public static readonly Event OnDestroy = new Event("ON_DESTROY", State.Destroyed);
            public static readonly Event OnAny = new Event("ON_ANY", null);

            readonly string name;

            Event(string name, State targetState)
            {
                this.name = name;
                TargetState = targetState;
            }

            public State TargetState { get; }

            /// <summary>
            /// The event that moves a lifecycle up from the state (ON_CREATE from INITIALIZED …).
            /// </summary>
            public static Event UpFrom(State state)
            {
                if (state == State.Initialized) return OnCreate;
                if (state == State.Created) return OnStart;
                if (state == State.Started) return OnResume;
                return null;
            }

            public override string ToString() => name;
        }
    }

    public class LifecycleRegistry : Lifecycle
    {
        readonly ILifecycleOwner owner;
        readonly List<(ILifecycleObserver Observer, State State)> observers = new List<(ILifecycleObserver, State)>();
        State state = State.Initialized;

        public LifecycleRegistry(ILifecycleOwner provider)
        {
            owner = provider;
        }

        public override State CurrentState => state;

        public void HandleLifecycleEvent(Event e)
        {
            // The state jumps straight to the event's target, and observers get only this event.
            // Androidx.lifecycle passes through each state in between and sends every event on the
            // way. ON_ANY, whose target here is null, makes the real registry throw.
            state = e.TargetState;
            foreach (var (observer, _) in observers.ToArray())
            {
                int i = IndexOf(observer);
                if (i < 0)
                    continue;
                observers[i] = (observer, state);
                (observer as ILifecycleEventObserver)?.OnStateChanged(owner, e);
            }
        }

        /// <summary>
        /// An observer that is not an ILifecycleEventObserver is kept but never called in this
        /// stub, whereas androidx.lifecycle also calls other observer kinds such as
        /// DefaultLifecycleObserver.
        /// </summary>
        public override void AddObserver(ILifecycleObserver observer)
        {
            if (IndexOf(observer) >= 0)
                return;
            var observed = state == State.Destroyed ? State.Destroyed : State.Initialized;
            observers.Add((observer, observed));
            while (observed.Ordinal < state.Ordinal && IndexOf(observer) >= 0)
            {
                var e = Event.UpFrom(observed);
                observed = e.TargetState;
                observers[IndexOf(observer)] = (observer, observed);
                (observer as ILifecycleEventObserver)?.OnStateChanged(owner, e);
            }
        }

        public override void RemoveObserver(ILifecycleObserver observer)
        {
            int i = IndexOf(observer);
            if (i >= 0)
                observers.RemoveAt(i);
        }

        int IndexOf(ILifecycleObserver observer) => observers.FindIndex(o => ReferenceEquals(o.Observer, observer));
    }
}
