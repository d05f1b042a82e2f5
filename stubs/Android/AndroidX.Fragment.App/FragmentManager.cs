// Stand-in for AndroidX.Fragment.App.FragmentManager, FragmentTransaction and FragmentFactory (androidx.fragment).
// A transaction runs when it is committed (no waiting for the main loop): added fragments are brought up to
// the manager's state at once, removed ones are taken down (to Created while a back stack entry keeps them).
// The manager follows its host (an activity, or the fragment owning the child manager) through the states;
// PopBackStack undoes the last transactions that were added to the back stack.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using AndroidX.Activity;

namespace AndroidX.Fragment.App
{
    public class FragmentManager : Java.Lang.Object
    {
        public const int PopBackStackInclusive = 1;

        readonly FragmentActivity activity;
        readonly List<Fragment> added = new List<Fragment>();
        readonly List<BackStackRecord> backStack = new List<BackStackRecord>();
        readonly List<IOnBackStackChangedListener> backStackListeners = new List<IOnBackStackChangedListener>();
        readonly List<(FragmentLifecycleCallbacks Callbacks, bool Recursive)> lifecycleCallbacks = new List<(FragmentLifecycleCallbacks, bool)>();
        FragmentFactory fragmentFactory;
        int state;

        internal FragmentManager(FragmentActivity activity)
        {
            this.activity = activity;
            BackCallback = new PopBackStackCallback(this);
        }

        internal FragmentManager(Fragment parent)
        {
            Parent = parent;
        }

        internal Fragment Parent { get; }

        internal FragmentActivity Activity => activity ?? Parent?.Activity;

        /// <summary>
        /// The factory transactions use to make fragments from a class; a child manager uses its parent's.
        /// </summary>
        public FragmentFactory FragmentFactory
        {
            get => fragmentFactory ?? Parent?.Manager?.FragmentFactory ?? (fragmentFactory = new FragmentFactory());
            set => fragmentFactory = value;
        }

        public IList<Fragment> Fragments => Flushed(added).ToList();

        public int BackStackEntryCount => Flushed(backStack).Count;

        public bool IsDestroyed { get; private set; }

        /// <summary>
        /// Always false in this stub, unlike AndroidX, which reports true once the host has saved
        /// its state; so a commit here never throws for a saved state.
        /// </summary>
        public bool IsStateSaved => false;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentById(int id) =>
            Flushed(added).LastOrDefault(f => f.ContainerId == id) ?? Active().LastOrDefault(f => f.ContainerId == id);

        public Fragment FindFragmentByTag(string tag) =>
            tag == null ? null : Flushed(added).LastOrDefault(f => f.Tag == tag) ?? Active().LastOrDefault(f => f.Tag == tag);

        public IBackStackEntry GetBackStackEntryAt(int index) => Flushed(backStack)[index];

        public bool ExecutePendingTransactions()
        {
            var any = pendingPops.Count > 0;
            while (pendingPops.Count > 0)
            {
                var pop = pendingPops[0];
                pendingPops.RemoveAt(0);
                pop();
            }
            return any;
        }

        /// <summary>
        /// As on Android, PopBackStack only asks for the pop: it is done before the next transaction
        /// is committed, or when the manager is next looked at, so the caller may still build that
        /// transaction from the fragment being popped.
        /// </summary>
        readonly List<Func<bool>> pendingPops = new List<Func<bool>>();

        T Flushed<T>(T value)
        {
            ExecutePendingTransactions();
            return value;
        }

        public void AddOnBackStackChangedListener(IOnBackStackChangedListener listener)
        {
            backStackListeners.Add(listener);
        }

        public void RemoveOnBackStackChangedListener(IOnBackStackChangedListener listener)
        {
            backStackListeners.Remove(listener);
        }

        public void RegisterFragmentLifecycleCallbacks(FragmentLifecycleCallbacks cb, bool recursive)
        {
            lifecycleCallbacks.Add((cb, recursive));
        }

        public void UnregisterFragmentLifecycleCallbacks(FragmentLifecycleCallbacks cb)
        {
            lifecycleCallbacks.RemoveAll(c => c.Callbacks == cb);
        }

        public void PopBackStack()
        {
            pendingPops.Add(PopBackStackImmediate);
        }

        public void PopBackStack(string name, int flags)
        {
            pendingPops.Add(() => PopBackStackImmediate(name, flags));
        }

        public void PopBackStack(int id, int flags)
        {
            pendingPops.Add(() => PopBackStackImmediate(id, flags));
        }

        public bool PopBackStackImmediate()
        {
            using var turn = Xamarin.Essentials.MainThread.Enter(); // fragments move on the main thread
            ExecutePendingTransactions();
            return PopTo(backStack.Count - 1);
        }

        /// <summary>
        /// A null name pops the top entry, or every entry with PopBackStackInclusive; a name pops the entries
        /// above the last one with that name, and that one too with PopBackStackInclusive.
        /// </summary>
        public bool PopBackStackImmediate(string name, int flags)
        {
            ExecutePendingTransactions();
            bool inclusive = (flags & PopBackStackInclusive) != 0;
            if (name == null)
                return PopTo(inclusive ? 0 : backStack.Count - 1);
            int index = backStack.FindLastIndex(r => r.Name == name);
            return index >= 0 && PopTo(inclusive ? index : index + 1);
        }

        /// <summary>
        /// A negative id makes AndroidX throw IllegalArgumentException; here it matches no entry
        /// and the call returns false.
        /// </summary>
        public bool PopBackStackImmediate(int id, int flags)
        {
            ExecutePendingTransactions();
            int index = backStack.FindLastIndex(r => r.Id == id);
            return index >= 0 && PopTo((flags & PopBackStackInclusive) != 0 ? index : index + 1);
        }

        bool PopTo(int index)
        {
            if (index < 0 || index >= backStack.Count)
                return false;
            while (backStack.Count > index)
            {
                var record = backStack[backStack.Count - 1];
                backStack.RemoveAt(backStack.Count - 1);
                record.Reverse();
            }
            NotifyBackStackChanged();
            return true;
        }

        internal int Commit(FragmentTransaction transaction)
        {
            ExecutePendingTransactions();
            BackStackRecord record = null;
            if (transaction.AddedToBackStack)
            {
                // The id is the stack's size at commit, so ids come back after a pop; AndroidX
                // hands out increasing ids and does not reuse them.
                record = new BackStackRecord(transaction.BackStackName, backStack.Count);
                backStack.Add(record);
            }
            foreach (var op in transaction.Ops)
                Execute(op, record);
            if (record != null)
                NotifyBackStackChanged();
            return record?.Id ?? -1;
        }

        void Execute(FragmentTransaction.Op op, BackStackRecord record)
        {
            var f = op.Fragment;
            switch (op.Command)
            {
                case FragmentTransaction.Command.Add:
                    f.ContainerId = op.ContainerId;
                    f.Tag = op.Tag ?? f.Tag;
                    AddFragment(f);
                    record?.Undo.Add(() => RemoveFragment(f, false));
                    break;
                case FragmentTransaction.Command.Replace:
                    foreach (var old in added.Where(a => a.ContainerId == op.ContainerId && a != f).ToList())
                    {
                        RemoveFragment(old, record != null);
                        record?.Kept.Add(old);
                        record?.Undo.Add(() => AddFragment(old));
                    }
                    goto case FragmentTransaction.Command.Add;
                case FragmentTransaction.Command.Remove:
                    RemoveFragment(f, record != null);
                    record?.Kept.Add(f);
                    record?.Undo.Add(() => AddFragment(f));
                    break;
                case FragmentTransaction.Command.Hide:
                    SetHidden(f, true);
                    record?.Undo.Add(() => SetHidden(f, false));
                    break;
                case FragmentTransaction.Command.Show:
                    SetHidden(f, false);
                    record?.Undo.Add(() => SetHidden(f, true));
                    break;
                case FragmentTransaction.Command.Detach:
                    f.IsDetached = true;
                    RemoveFragment(f, true);
                    record?.Kept.Add(f);
                    record?.Undo.Add(() => { f.IsDetached = false; AddFragment(f); });
                    break;
                case FragmentTransaction.Command.Attach:
                    f.IsDetached = false;
                    AddFragment(f);
                    record?.Undo.Add(() => { f.IsDetached = true; RemoveFragment(f, true); });
                    break;
            }
        }

        void AddFragment(Fragment f)
        {
            // Adding a fragment that is already added is silently ignored here, where AndroidX
            // throws IllegalStateException.
            if (added.Contains(f))
                return;
            f.Manager = this;
            f.IsAdded = true;
            f.IsRemoving = false;
            f.InBackStack = false;
            added.Add(f);
            MoveToState(f, state);
        }

        /// <summary>
        /// A fragment a back stack entry keeps is taken down to Created (its view goes, it stays); any other
        /// is destroyed and detached.
        /// </summary>
        void RemoveFragment(Fragment f, bool keep)
        {
            if (!added.Remove(f))
                return;
            f.IsAdded = false;
            f.IsRemoving = true;
            f.InBackStack = keep;
            MoveToState(f, keep ? Fragment.Created : Fragment.Initializing);
            if (!keep)
                f.Manager = null;
        }

        void SetHidden(Fragment f, bool hidden)
        {
            if (f.IsHidden == hidden)
                return;
            f.IsHidden = hidden;
            if (f.View != null)
                f.View.Visibility = hidden ? ViewStates.Gone : ViewStates.Visible;
            f.OnHiddenChanged(hidden);
        }

        void MoveToState(Fragment f, int target)
        {
            if (f.IsDetached && target > Fragment.Created)
                target = Fragment.Created;
            while (f.State < target)
                f.MoveUp(f.State == Fragment.Created ? FindContainer(f.ContainerId) : null);
            while (f.State > target)
                f.MoveDown();
        }

        ViewGroup FindContainer(int id)
        {
            if (id == 0)
                return null;
            return Parent != null ? Parent.View?.FindViewById<ViewGroup>(id) : Activity?.FindViewById<ViewGroup>(id);
        }

        IEnumerable<Fragment> Active() => backStack.SelectMany(r => r.Kept).Concat(added).Distinct();

        /// <summary>
        /// Moves the manager, and every fragment it holds, to the host's state.
        /// </summary>
        internal void DispatchState(int newState)
        {
            bool up = newState > state;
            state = newState;
            var fragments = up ? added.ToList() : added.AsEnumerable().Reverse().ToList();
            // A fragment another one removed on its way (a dialog dismissed as its host goes) is skipped.
            foreach (var f in fragments.Where(added.Contains))
                MoveToState(f, newState);
            if (newState == Fragment.Initializing)
            {
                foreach (var f in backStack.SelectMany(r => r.Kept).Distinct().ToList())
                    MoveToState(f, Fragment.Initializing);
                IsDestroyed = true;
            }
        }

        /// <summary>
        /// The activity's back-press callback: enabled while the back stack holds an entry, it pops one.
        /// </summary>
        internal OnBackPressedCallback BackCallback { get; }

        internal void Notify(Action<FragmentLifecycleCallbacks> call)
        {
            for (var manager = this; manager != null; manager = manager.Parent?.Manager)
            {
                foreach (var (callbacks, recursive) in manager.lifecycleCallbacks.ToList())
                {
                    if (manager == this || recursive)
                        call(callbacks);
                }
            }
        }

        void NotifyBackStackChanged()
        {
            if (BackCallback != null)
                BackCallback.Enabled = backStack.Count > 0;
            foreach (var listener in backStackListeners.ToList())
                listener.OnBackStackChanged();
        }

        public interface IOnBackStackChangedListener : Android.Runtime.IJavaObject
        {
            void OnBackStackChanged();
        }

        public interface IBackStackEntry : Android.Runtime.IJavaObject
        {
            int Id { get; }

            string Name { get; }
        }

        public abstract class FragmentLifecycleCallbacks : Java.Lang.Object
        {
            public virtual void OnFragmentCreated(FragmentManager fm, Fragment f, Bundle savedInstanceState)
            {
            }

            public virtual void OnFragmentViewCreated(FragmentManager fm, Fragment f, View v, Bundle savedInstanceState)
            {
            }

            public virtual void OnFragmentStarted(FragmentManager fm, Fragment f)
            {
            }

            public virtual void OnFragmentResumed(FragmentManager fm, Fragment f)
            {
            }

            public virtual void OnFragmentPaused(FragmentManager fm, Fragment f)
            {
            }

            public virtual void OnFragmentStopped(FragmentManager fm, Fragment f)
            {
            }

            public virtual void OnFragmentViewDestroyed(FragmentManager fm, Fragment f)
            {
            }

            public virtual void OnFragmentDestroyed(FragmentManager fm, Fragment f)
            {
            }
        }

        sealed class PopBackStackCallback : OnBackPressedCallback
        {
            readonly FragmentManager manager;

            public PopBackStackCallback(FragmentManager manager) : base(false)
            {
                this.manager = manager;
            }

            public override void HandleOnBackPressed()
            {
                manager.PopBackStackImmediate();
            }
        }

        sealed class BackStackRecord : Java.Lang.Object, IBackStackEntry
        {
            public BackStackRecord(string name, int id)
            {
                Name = name;
                Id = id;
            }

            public int Id { get; }

            public string Name { get; }

            public List<Action> Undo { get; } = new List<Action>();

            /// <summary>
            /// The fragments this entry took off screen and keeps for its undoing.
            /// </summary>
            public List<Fragment> Kept { get; } = new List<Fragment>();

            public void Reverse()
            {
                for (int i = Undo.Count - 1; i >= 0; i--)
                    Undo[i]();
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        internal enum Command { Add, Replace, Remove, Hide, Show, Detach, Attach }

        internal sealed class Op
        {
            public Command Command;
            public Fragment Fragment;
            public int ContainerId;
            public string Tag;
        }

        readonly FragmentManager manager;
        bool committed;

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        internal List<Op> Ops { get; } = new List<Op>();
        internal bool AddedToBackStack { get; private set; }
        internal string BackStackName { get; private set; }

        public FragmentTransaction Add(Fragment fragment, string tag) => Do(Command.Add, 0, fragment, tag);

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Do(Command.Add, containerViewId, fragment, null);

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Do(Command.Add, containerViewId, fragment, tag);

        public FragmentTransaction Add(int containerViewId, Java.Lang.Class fragmentClass, Bundle args) =>
            Do(Command.Add, containerViewId, Create(fragmentClass, args), null);

        public FragmentTransaction Add(int containerViewId, Java.Lang.Class fragmentClass, Bundle args, string tag) =>
            Do(Command.Add, containerViewId, Create(fragmentClass, args), tag);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Do(Command.Replace, containerViewId, fragment, null);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Do(Command.Replace, containerViewId, fragment, tag);

        public FragmentTransaction Replace(int containerViewId, Java.Lang.Class fragmentClass, Bundle args) =>
            Do(Command.Replace, containerViewId, Create(fragmentClass, args), null);

        public FragmentTransaction Replace(int containerViewId, Java.Lang.Class fragmentClass, Bundle args, string tag) =>
            Do(Command.Replace, containerViewId, Create(fragmentClass, args), tag);

        public FragmentTransaction Remove(Fragment fragment) => Do(Command.Remove, 0, fragment, null);

        public FragmentTransaction Hide(Fragment fragment) => Do(Command.Hide, 0, fragment, null);

        public FragmentTransaction Show(Fragment fragment) => Do(Command.Show, 0, fragment, null);

        public FragmentTransaction Detach(Fragment fragment) => Do(Command.Detach, 0, fragment, null);

        public FragmentTransaction Attach(Fragment fragment) => Do(Command.Attach, 0, fragment, null);

        public FragmentTransaction AddToBackStack(string name)
        {
            AddedToBackStack = true;
            BackStackName = name;
            return this;
        }

        /// <summary>
        /// Ignored in this stub; in AndroidX, allowing reordering lets it optimise operations
        /// within and across the transactions run together.
        /// </summary>
        public FragmentTransaction SetReorderingAllowed(bool reorderingAllowed) => this;

        /// <summary>
        /// Animations and transitions are ignored in this stub, where AndroidX plays them on the
        /// fragments' views.
        /// </summary>
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;

        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;

        public FragmentTransaction SetTransition(int transition) => this;

        public int Commit() => Run();

        public int CommitAllowingStateLoss() => Run();

        /// <summary>
        /// This stub lets CommitNow run a transaction that was added to the back stack; AndroidX
        /// throws IllegalStateException for that.
        /// </summary>
        public void CommitNow() => Run();

        public void CommitNowAllowingStateLoss() => Run();

        FragmentTransaction Do(Command command, int containerViewId, Fragment fragment, string tag)
        {
            Ops.Add(new Op { Command = command, Fragment = fragment, ContainerId = containerViewId, Tag = tag });
            return this;
        }

        Fragment Create(Java.Lang.Class fragmentClass, Bundle args)
        {
            var fragment = manager.FragmentFactory.Instantiate(null, fragmentClass.Name);
            fragment.Arguments = args;
            return fragment;
        }

        int Run()
        {
            if (committed)
                throw new InvalidOperationException("commit already called");
            committed = true;
            using var turn = Xamarin.Essentials.MainThread.Enter(); // fragments move on the main thread
            return manager.Commit(this);
        }
    }

    public class FragmentFactory : Java.Lang.Object
    {
        /// <summary>
        /// Makes the fragment whose Java class name is given with its parameterless constructor.
        /// </summary>
        public virtual Fragment Instantiate(Java.Lang.ClassLoader classLoader, string className)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .FirstOrDefault(t => typeof(Fragment).IsAssignableFrom(t) && !t.IsAbstract && Java.Lang.Class.FromType(t).Name == className);
            // An unknown class gives InvalidOperationException here, where AndroidX throws
            // Fragment.InstantiationException; the class loader argument is ignored, and the type
            // is looked up among the Fragment subclasses of the loaded assemblies.
            if (type == null)
                throw new InvalidOperationException($"Unable to instantiate fragment {className}: make sure class name exists");
            return (Fragment)Activator.CreateInstance(type, nonPublic: true);
        }
    }
}

// Mono.Android's flags of the framework FragmentManager.popBackStack; Inclusive equals PopBackStackInclusive.
namespace Android.App { public enum PopBackStackFlags { None = 0, Inclusive = 1 } }
