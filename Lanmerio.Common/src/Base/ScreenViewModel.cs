using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using AsyncAwaitBestPractices;
using DryIoc;
using Lanmerio.Common.Analytics.Firebase;
using Lanmerio.Common.Common;
using Lanmerio.Common.DependencyInjection;
using Lanmerio.Common.Navigation;

namespace Lanmerio.Common.Base
{
    /// <summary>
    /// Base of every screen. The view calls Start once, then OnResumed and OnPaused each time the
    /// screen is shown or hidden, and Dispose when the screen closes.
    /// </summary>
    public abstract class ScreenViewModel : NotifyPropertyChanged, IDisposable
    {
        private bool _tabBarVisible = true;

        /// <summary>
        /// Disposed when the screen closes.
        /// </summary>
        protected CompositeDisposable CloseDisposable { get; } = new CompositeDisposable();

        /// <summary>
        /// Emptied (its items disposed) on every pause, so subscriptions made on resume end there.
        /// </summary>
        protected CompositeDisposable PauseDisposable { get; } = new CompositeDisposable();

        /// <summary>
        /// Parts of the screen that share its lifecycle.
        /// </summary>
        protected ICollection<ElementViewModel> ElementViewModels { get; } = new List<ElementViewModel>();

        /// <summary>
        /// Name sent to analytics when the screen is shown; null sends nothing.
        /// </summary>
        protected virtual string ScreenName => null;

        /// <summary>
        /// False for view models that host other screens, so they never count as the current
        /// screen.
        /// </summary>
        protected virtual bool ShouldTrackScreen => true;

        public virtual bool TabBarVisible
        {
            get => _tabBarVisible;
            protected set => SetProperty(ref _tabBarVisible, value);
        }

        public virtual async Task Start()
        {
            foreach (var element in ElementViewModels.ToList())
            {
                await element.Start();
            }
        }

        public virtual async Task OnResumed()
        {
            if (ShouldTrackScreen)
            {
                TrackScreen();
            }

            foreach (var element in ElementViewModels.ToList())
            {
                await element.OnResumed();
            }
        }

        public virtual async Task OnPaused()
        {
            PauseDisposable.Clear();

            foreach (var element in ElementViewModels.ToList())
            {
                await element.OnPaused();
            }
        }

        /// <summary>
        /// Asked before the user leaves the screen.
        /// </summary>
        public virtual NavigationPossibilityType OnNavigateFrom()
        {
            return NavigationPossibilityType.Possible;
        }

        /// <summary>
        /// Runs a task started by the view without awaiting it.
        /// </summary>
        public void RunTask(Task task)
        {
            task.SafeFireAndForget();
        }

        public virtual void Dispose()
        {
            foreach (var element in ElementViewModels)
            {
                element.Dispose();
            }

            PauseDisposable.Dispose();
            CloseDisposable.Dispose();
        }

        private void TrackScreen()
        {
            Resolve<IViewModelStateManager>()?.Started(this);

            // The Firebase sink is resolved here rather than through AppAnalytics, whose AppMetrica
            // part names many screens: the base of every screen stays free of them.
            if (ScreenName != null)
            {
                Resolve<CoreFirebaseAnalytics>()?.Screen(ScreenName);
            }
        }

        /// <summary>
        /// Null when there is no container yet (a view model used on its own) or no registration.
        /// </summary>
        private static T Resolve<T>()
            where T : class
        {
            try
            {
                return DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<T>(IfUnresolved.ReturnDefault);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// A screen whose parameter was handed over through the data broker; the token is redeemed
    /// once, in the constructor.
    /// </summary>
    public abstract class ScreenViewModel<TParam> : ScreenViewModel
        where TParam : BrokeredParameter
    {
        protected ScreenViewModel(BrokerToken brokerToken)
        {
            Argument = DI.ResolverBecauseConstructorInjectionIsNotPossible
                .Resolve<IDataBroker>()
                .Pop<TParam>(brokerToken);
        }

        protected TParam Argument { get; }
    }
}
