/*
 * Backs a small informer about spending points: a fixed title and a LinkedText built once from the
 * Parameter's text and link. Close clicks go into a Subject, and the view observes CloseCommand, a
 * debounced view of that Subject.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Ecom.Cart.ViewModels
{
    public class CheckoutPointsPaymentInformerViewModel : ScreenViewModel
    {
        private Subject<Unit> _onClose = new Subject<Unit>();

        public CheckoutPointsPaymentInformerViewModel(Parameter parameter)
        {
            // The link action does nothing, so tapping the link has no effect from this view
            // model.
            Description = new LinkedText(parameter.Text, parameter.Link, () => { });
        }

        /// <summary>
        /// Each read builds a new Debounce(300) sequence over the same Subject, so bursts of clicks
        /// collapse for each subscriber.
        /// </summary>
        public IObservable<Unit> CloseCommand => _onClose.Debounce(300);

        public string Title => "Списание баллов";

        private LinkedText _description;

        public LinkedText Description
        {
            get => _description;
            private set
            {
                if (Equals(_description, value))
                {
                    return;
                }

                _description = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Pushes one Unit, which reaches subscribers only after the debounce.
        /// </summary>
        public void OnCloseClick()
        {
            _onClose.OnNext(Unit.Default);
        }

        /// <summary>
        /// Text and Link are read once, in the constructor, so setting them later does not change
        /// Description.
        /// </summary>
        public class Parameter
        {
            public Parameter(string text, string link)
            {
                Text = text;
                Link = link;
            }

            public string Text { get; set; }
            public string Link { get; set; }
        }
    }
}
