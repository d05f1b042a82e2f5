using System.Collections;
using System.Linq;
using Android.Views;

namespace VisibilitySwitch
{
    /// <summary>
    /// Shows the views added for the current state and hides (Gone) every other view it holds.
    /// A state may hold several views, or none; a view added under several states shows in each.
    /// </summary>
    public class VisibilitySwitch<TState> : IEnumerable
    {
        private readonly List<(TState State, View View)> _views = new List<(TState State, View View)>();

        private TState _state;

        public VisibilitySwitch(TState initialState)
        {
            _state = initialState;
        }

        public TState State
        {
            get => _state;
            set => SwitchState(value);
        }

        public void Add(TState state, params View[] views)
        {
            foreach (var view in views)
            {
                if (view != null)
                {
                    _views.Add((state, view));
                }
            }

            Apply();
        }

        public void SwitchState(TState state)
        {
            _state = state;
            Apply();
        }

        private void Apply()
        {
            var visible = _views.Where(x => EqualityComparer<TState>.Default.Equals(x.State, _state)).Select(x => x.View).ToHashSet();
            foreach (var (_, view) in _views)
            {
                view.Visibility = visible.Contains(view) ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public IEnumerator GetEnumerator() => _views.GetEnumerator();
    }
}
