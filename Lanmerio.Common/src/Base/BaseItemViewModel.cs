/*
 * A base for item view models: subclasses register subscriptions in a lazily created shared
 * CompositeDisposable, and Dispose releases them all.
 */
using System;
using System.Reactive.Disposables;

namespace Lanmerio.Common.Base
{
    public abstract class BaseItemViewModel : NotifyPropertyChanged, IDisposable
    {
        private CompositeDisposable _disposables;

        protected CompositeDisposable Disposables
        {
            get
            {
                // Created on first access, so items that never subscribe allocate nothing.
                return this._disposables ?? (this._disposables = new CompositeDisposable());
            }
        }

        public void Dispose()
        {
            // Nothing to release if never created; an already disposed set makes repeated Dispose
            // calls no-ops.
            if (this._disposables is null || this._disposables.IsDisposed)
            {
                return;
            }

            this._disposables.Dispose();
        }
    }
}
