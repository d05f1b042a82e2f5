// Stand-in for AndroidX.Fragment.App.Fragment (androidx.fragment): a part of a screen with its own lifecycle and
// view. Its FragmentManager moves it through the states (created, view created, started, resumed and back);
// each step calls the overridable callbacks in Android's order and moves the fragment's lifecycle, the view's
// lifecycle and the child fragments along.
using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Lifecycle;

namespace AndroidX.Fragment.App
{
    public class Fragment : Java.Lang.Object, ILifecycleOwner
    {
        internal const int Initializing = 0, Created = 1, ViewCreated = 2, Started = 3, Resumed = 4;

        readonly LifecycleRegistry lifecycle;
        FragmentManager childFragmentManager;
        ViewLifecycleOwnerImpl viewLifecycleOwner;

        public Fragment()
        {
            lifecycle = new LifecycleRegistry(this);
        }

        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            lifecycle = new LifecycleRegistry(this);
        }

        internal int State { get; set; }
        internal FragmentManager Manager { get; set; }
        internal int ContainerId { get; set; }
        internal bool InBackStack { get; set; }

        public Bundle Arguments { get; set; }

        public string Tag { get; internal set; }

        /// <summary>
        /// The id of the container the fragment was added to, as Android gives it.
        /// </summary>
        public int Id => ContainerId;

        public View View { get; private set; }

        public global::AndroidX.Lifecycle.Lifecycle Lifecycle => lifecycle;

        public ILifecycleOwner ViewLifecycleOwner =>
            viewLifecycleOwner ?? throw new InvalidOperationException("Can't access the Fragment View's LifecycleOwner when getView() is null");

        public FragmentActivity Activity => Manager?.Activity;

        public Context Context => Activity;

        public Android.Content.Res.Resources Resources => RequireContext().Resources;

        public LayoutInflater LayoutInflater => LayoutInflater.From(RequireContext());

        public FragmentManager ParentFragmentManager =>
            Manager ?? throw new InvalidOperationException($"Fragment {this} not associated with a fragment manager.");

        public FragmentManager FragmentManager => Manager;

        public FragmentManager ChildFragmentManager => childFragmentManager ??= new FragmentManager(this);

        public Fragment ParentFragment => Manager?.Parent;

        public Fragment TargetFragment { get; private set; }

        public int TargetRequestCode { get; private set; }

        public bool IsAdded { get; internal set; }

        public bool IsHidden { get; internal set; }

        public bool IsRemoving { get; internal set; }

        public bool IsDetached { get; internal set; }

        public bool IsResumed => State >= Resumed;

        public bool IsVisible => IsAdded && !IsHidden && View != null;

        public bool IsStateSaved => false;

        public bool RetainInstance { get; set; }

        public void SetTargetFragment(Fragment fragment, int requestCode)
        {
            TargetFragment = fragment;
            TargetRequestCode = requestCode;
        }

        public FragmentActivity RequireActivity() =>
            Activity ?? throw new InvalidOperationException($"Fragment {this} not attached to an activity.");

        public Context RequireContext() =>
            Context ?? throw new InvalidOperationException($"Fragment {this} not attached to a context.");

        public View RequireView() =>
            View ?? throw new InvalidOperationException($"Fragment {this} did not return a View from onCreateView() or this was called before onCreateView().");

        public Bundle RequireArguments() =>
            Arguments ?? throw new InvalidOperationException($"Fragment {this} does not have any arguments.");

        public Fragment RequireParentFragment() =>
            ParentFragment ?? throw new InvalidOperationException($"Fragment {this} is not a child Fragment.");

        public FragmentManager RequireFragmentManager() => ParentFragmentManager;

        public void StartActivity(Intent intent)
        {
            RequireActivity().StartActivity(intent);
        }

        public virtual void OnAttach(Context context)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnViewStateRestored(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }

        public virtual void OnHiddenChanged(bool hidden)
        {
        }

        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        /// <summary>
        /// The host answers at once with the permissions it holds.
        /// </summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var results = Array.ConvertAll(permissions, global::Android.App.AndroidHost.CheckPermission);
            OnRequestPermissionsResult(requestCode, permissions, results);
        }

        /// <summary>
        /// Moves the fragment one step up (Initializing → Created → ViewCreated → Started → Resumed).
        /// </summary>
        internal void MoveUp(ViewGroup container)
        {
            switch (State)
            {
                case Initializing:
                    OnAttach(Manager.Activity);
                    OnCreate(null);
                    State = Created;
                    lifecycle.HandleLifecycleEvent(global::AndroidX.Lifecycle.Lifecycle.Event.OnCreate);
                    ChildFragmentManager.DispatchState(Created);
                    Manager.Notify(c => c.OnFragmentCreated(Manager, this, null));
                    break;
                case Created:
                    PerformCreateView(container);
                    State = ViewCreated;
                    ChildFragmentManager.DispatchState(ViewCreated);
                    break;
                case ViewCreated:
                    OnStart();
                    State = Started;
                    lifecycle.HandleLifecycleEvent(global::AndroidX.Lifecycle.Lifecycle.Event.OnStart);
                    viewLifecycleOwner?.Registry.HandleLifecycleEvent(global::AndroidX.Lifecycle.Lifecycle.Event.OnStart);
                    OnStarted();
                    ChildFragmentManager.DispatchState(Started);
                    Manager.Notify(c => c.OnFragmentStarted(Manager, this));
                    break;
                case Started:
                    OnResume();
                    State = Resumed;
                    lifecycle.HandleLifecycleEvent(global::AndroidX.Lifecycle.Lifecycle.Event.OnResume);
                    viewLifecycleOwner?.Registry.HandleLifecycleEvent(global::AndroidX.Lifecycle.Lifecycle.Event.OnResume);
                    ChildFragmentManager.DispatchState(Resumed);
                    Manager.Notify(c => c.OnFragmentResumed(Manager, this));
                    break;
            }
        }

        /// <summary>
        /// Moves the fragment one step down (Resumed → Started → ViewCreated → Created → Initializing, detached).
        /// </summary>
        internal void MoveDown()
        {
            switch (State)
            {
                case Resumed:
                    ChildFragmentManager.DispatchState(Started);
                    viewLifecycleOwner?.Registry.HandleLifecycleEvent(global::AndroidX.Lifecycle.Lifecycle.Event.OnPause);
                    lifecycle.HandleLifecycleEvent(global::AndroidX.Lifecycle.Lifecycle.Event.OnPause);
                    State = Started;
                    OnPause();
                    Manager.Notify(c => c.OnFragmentPaused(Manager, this));
                    break;
                case Started:
                    ChildFragmentManager.DispatchState(ViewCreated);
                    viewLifecycleOwner?.Registry.HandleLifecycleEvent(global::AndroidX.Lifecycle.Lifecycle.Event.OnStop);
                    lifecycle.HandleLifecycleEvent(global::AndroidX.Lifecycle.Lifecycle.Event.OnStop);
                    State = ViewCreated;
                    OnStop();
                    OnStopped();
                    Manager.Notify(c => c.OnFragmentStopped(Manager, this));
                    break;
                case ViewCreated:
                    ChildFragmentManager.DispatchState(Created);
                    viewLifecycleOwner?.Registry.HandleLifecycleEvent(global::AndroidX.Lifecycle.Lifecycle.Event.OnDestroy);
                    State = Created;
                    OnDestroyView();
                    OnViewDestroyed();
                    if (View?.Parent is ViewGroup parent)
                        parent.RemoveView(View);
                    View = null;
                    viewLifecycleOwner = null;
                    Manager.Notify(c => c.OnFragmentViewDestroyed(Manager, this));
                    break;
                case Created:
                    ChildFragmentManager.DispatchState(Initializing);
                    lifecycle.HandleLifecycleEvent(global::AndroidX.Lifecycle.Lifecycle.Event.OnDestroy);
                    State = Initializing;
                    OnDestroy();
                    OnDetach();
                    Manager.Notify(c => c.OnFragmentDestroyed(Manager, this));
                    break;
            }
        }

        void PerformCreateView(ViewGroup container)
        {
            viewLifecycleOwner = new ViewLifecycleOwnerImpl();
            var inflater = LayoutInflater.From(Manager.Activity);
            var parent = ViewContainer(container);
            OnBeforeCreateView();
            View = OnCreateView(inflater, parent, null);
            if (View == null)
            {
                viewLifecycleOwner = null;
            }
            else
            {
                if (parent != null && View.Parent == null)
                    parent.AddView(View);
                if (IsHidden)
                    View.Visibility = ViewStates.Gone;
                OnViewMade();
                OnViewCreated(View, null);
                Manager.Notify(c => c.OnFragmentViewCreated(Manager, this, View, null));
            }
            OnActivityCreated(null);
            OnViewStateRestored(null);
            viewLifecycleOwner?.Registry.HandleLifecycleEvent(global::AndroidX.Lifecycle.Lifecycle.Event.OnCreate);
        }

        /// <summary>
        /// The container handed to OnCreateView (a dialog fragment's view has none).
        /// </summary>
        internal virtual ViewGroup ViewContainer(ViewGroup container) => container;

        internal virtual void OnBeforeCreateView()
        {
        }

        internal virtual void OnViewMade()
        {
        }

        internal virtual void OnStarted()
        {
        }

        internal virtual void OnStopped()
        {
        }

        internal virtual void OnViewDestroyed()
        {
        }

        sealed class ViewLifecycleOwnerImpl : Java.Lang.Object, ILifecycleOwner
        {
            public ViewLifecycleOwnerImpl()
            {
                Registry = new LifecycleRegistry(this);
            }

            public LifecycleRegistry Registry { get; }

            public global::AndroidX.Lifecycle.Lifecycle Lifecycle => Registry;
        }
    }
}
