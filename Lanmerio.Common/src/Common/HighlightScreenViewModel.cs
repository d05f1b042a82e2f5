/*
 * Drives a highlight overlay that shows a title, a description and tappable views. Each view is
 * identified by a string key mapped to an action in the Parameter. Tapping a view closes the
 * overlay and then runs that view's action.
 */
using System;
using System.Collections.Generic;
using Lanmerio.Common.Base;
using Lanmerio.Common.Common.Binding;
using Lanmerio.Common.Extensions;

namespace Lanmerio.Common.Common
{
    public class HighlightScreenViewModel : ScreenViewModel<HighlightScreenViewModel.Parameter>
    {
        public class Parameter : BrokeredParameter
        {
            public string Title { get; }
            public string Description { get; }
            public Dictionary<string, Action> Views { get; }

            public Parameter(Dictionary<string, Action> views, string title, string description)
            {
                Views = views;
                Title = title;
                Description = description;
            }
        }
        
        public UICommand<string> ViewClickCommand { get; } = new UICommand<string>();
        public UICommand CloseCommand { get; } = new UICommand();

        public HighlightScreenViewModel(BrokerToken brokerToken) : base(brokerToken)
        {
            // Close fires before the action, so the overlay is dismissed first. The Views indexer
            // throws for an unknown id, while ?. only skips a null action. The subscription ends
            // with CloseDisposable.
            ViewClickCommand.Subscribe(viewId =>
            {
                CloseCommand.Trigger();
                Argument.Views[viewId]?.Invoke();
            }).AddTo(CloseDisposable);
        }

        public string Title => Argument.Title;
        public string Description => Argument.Description;
    }
}
