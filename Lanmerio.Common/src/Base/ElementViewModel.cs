using System;
using System.Reactive.Disposables;
using System.Threading.Tasks;

namespace Lanmerio.Common.Base
{
    /// <summary>
    /// A part of a screen with its own lifecycle. A screen that holds it in ElementViewModels
    /// starts, resumes, pauses and disposes it together with itself.
    /// </summary>
    public abstract class ElementViewModel : NotifyPropertyChanged, IDisposable
    {
        protected ElementViewModel()
        {
        }

        protected ElementViewModel(ScreenViewModel parentViewModel)
        {
            ParentViewModel = parentViewModel;
        }

        public ScreenViewModel ParentViewModel { get; }

        protected CompositeDisposable Disposables { get; } = new CompositeDisposable();

        public virtual Task Start()
        {
            return Task.CompletedTask;
        }

        public virtual Task OnResumed()
        {
            return Task.CompletedTask;
        }

        public virtual Task OnPaused()
        {
            return Task.CompletedTask;
        }

        public virtual void Dispose()
        {
            Disposables.Dispose();
        }
    }
}
