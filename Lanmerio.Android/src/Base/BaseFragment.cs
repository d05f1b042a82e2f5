/*
 * Provides fragment navigation and dialog display for subclasses, and inflates the layout that
 * LayoutId names. Every NavigateTo and NavigateToAsync overload funnels into one of two private
 * committers. Each committer hides this fragment, replaces it with or adds the target, and puts
 * the whole transaction on the back stack; the async one only differs in awaiting the parent
 * manager first. Show and ShowAsync create dialogs through the DI-resolved FragmentFactory and
 * attach them to the child manager, and ShowAsync first waits for the activity to resume.
 * Parameters travel as bundles built by ToNavBundle.
 */
using System.Threading.Tasks;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Lanmerio.Android.Extensions;
using Lanmerio.Common.DependencyInjection;
using DryIoc;
using ILifecycle = AndroidX.Lifecycle.ILifecycle;
using Lifecycle = AndroidX.Lifecycle.Lifecycle;

namespace Lanmerio.Android.Base
{
    internal abstract class BaseFragment : Fragment
    {
        protected abstract int LayoutId { get; }

        public override global::Android.Views.View? OnCreateView(global::Android.Views.LayoutInflater? inflater, global::Android.Views.ViewGroup? container, global::Android.OS.Bundle? savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself; container is passed only so the root's layout parameters resolve.
            return inflater.Inflate(LayoutId, container, attachToRoot: false);
        }

        public void NavigateTo<TFragment>() where TFragment : Fragment
        {
            CommitFragmentTransaction<TFragment, object>(null);
        }

        public void NavigateTo<TFragment>(bool add) where TFragment : Fragment
        {
            CommitFragmentTransaction<TFragment, object>(null, add: add);
        }

        public void NavigateTo<TFragment, TParameter>(TParameter parameter)
            where TFragment : Fragment
            where TParameter : class
        {
            CommitFragmentTransaction<TFragment, TParameter>(parameter);
        }

        public void NavigateTo<TFragment, TParameter>(TParameter parameter, bool add)
            where TFragment : Fragment
            where TParameter : class
        {
            CommitFragmentTransaction<TFragment, TParameter>(parameter, add: add);
        }

        /// <summary>
        /// Shared body of the synchronous overloads; add defaults to false, so replacing is the
        /// default navigation. ParentFragmentManager is read at once and throws if this fragment is
        /// not attached to a manager.
        /// </summary>
        private void CommitFragmentTransaction<TFragment, TParameter>(TParameter parameter, bool add = false)
            where TFragment : Fragment
            where TParameter : class
        {
            var transaction = ParentFragmentManager.BeginTransaction();
            // Hiding this fragment in the same transaction lets OnHiddenChanged report that it
            // left the screen, and the hide is undone when the entry is popped.
            transaction.Hide(this);

            if (!add)
            {
                // A null parameter yields a null bundle, so the target gets no arguments.
                transaction.Replace<TFragment>(this, parameter?.ToNavBundle());
            }
            else
            {
                transaction.Add<TFragment>(this, parameter?.ToNavBundle());
            }

            // Unnamed back-stack entry: a back press or PopBackStack reverses the hide and the
            // replace or add together.
            transaction.AddToBackStack(null);
            // Commit only schedules the transaction; it runs later on the main thread.
            transaction.Commit();
        }

        public Task NavigateToAsync<TFragment>() where TFragment : Fragment
        {
            return CommitFragmentTransactionAsync<TFragment, object>(null);
        }

        public Task NavigateToAsync<TFragment>(bool add) where TFragment : Fragment
        {
            return CommitFragmentTransactionAsync<TFragment, object>(null, add: add);
        }

        public Task NavigateToAsync<TFragment, TParameter>(TParameter parameter)
            where TFragment : Fragment
            where TParameter : class
        {
            return CommitFragmentTransactionAsync<TFragment, TParameter>(parameter);
        }

        public Task NavigateToAsync<TFragment, TParameter>(TParameter parameter, bool add)
            where TFragment : Fragment
            where TParameter : class
        {
            return CommitFragmentTransactionAsync<TFragment, TParameter>(parameter, add: add);
        }

        /// <summary>
        /// Same steps as CommitFragmentTransaction, but the manager comes from the awaited
        /// GetParentFragmentManagerAsync extension instead of the property, and the returned Task
        /// ends once the commit is scheduled.
        /// </summary>
        private async Task CommitFragmentTransactionAsync<TFragment, TParameter>(TParameter parameter, bool add = false)
            where TFragment : Fragment
            where TParameter : class
        {
            var parentFragmentManager = await this.GetParentFragmentManagerAsync();

            var transaction = parentFragmentManager.BeginTransaction();
            transaction.Hide(this);

            if (!add)
            {
                transaction.Replace<TFragment>(this, parameter?.ToNavBundle());
            }
            else
            {
                transaction.Add<TFragment>(this, parameter?.ToNavBundle());
            }

            transaction.AddToBackStack(null);
            transaction.Commit();
        }

        protected TFragment Show<TFragment>() where TFragment : DialogFragment
        {
            return Show<TFragment, object>(null);
        }

        /// <summary>
        /// Creates the dialog through the resolved FragmentFactory, sets Arguments only when a
        /// parameter is given, and shows it on ChildFragmentManager with no tag, so the dialog is a
        /// child of this fragment; the instance is returned for the caller to keep or dismiss.
        /// </summary>
        protected TFragment Show<TFragment, TParameter>(TParameter parameter) where TFragment : DialogFragment
        {
            var fragmentFactory = DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<FragmentFactory>();
            var dialogFragment = fragmentFactory.Instantiate<TFragment>();
            if (parameter is not null)
            {
                dialogFragment.Arguments = parameter.ToNavBundle();
            }

            dialogFragment.Show(ChildFragmentManager, null);
            return dialogFragment;
        }

        protected Task<TFragment> ShowAsync<TFragment>() where TFragment : DialogFragment
        {
            return ShowAsync<TFragment, object>(null);
        }

        protected async Task<TFragment> ShowAsync<TFragment, TParameter>(TParameter parameter) where TFragment : DialogFragment
        {
            // Waits until the hosting activity reaches Resumed before the dialog is created and
            // shown.
            await Activity.WaitForStateAsync(Lifecycle.State.Resumed);

            var fragmentFactory = DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<FragmentFactory>();
            var dialogFragment = fragmentFactory.Instantiate<TFragment>();
            if (parameter is not null)
            {
                dialogFragment.Arguments = parameter.ToNavBundle();
            }

            dialogFragment.Show(ChildFragmentManager, null);
            return dialogFragment;
        }
    }
}
