/*
 * Turns raw AppBarLayout offset callbacks into three states and reports only the transitions. An
 * offset of 0 means expanded. An absolute offset at or beyond the total scroll range means
 * collapsed, and anything in between is idle. The last state is kept in a field, so repeated
 * offsets within one state raise no callback.
 */
using System;
using Google.Android.Material.AppBar;

namespace Lanmerio.Android.Common.UiUtils;

class AppBarStateChangeListener : Java.Lang.Object, AppBarLayout.IOnOffsetChangedListener
{
    private readonly Action<AppBarLayout, State> onStateChanged;

    public enum State
    {
        Expanded,
        Collapsed,
        Idle
    }

    /// <summary>
    /// Adapts a callback that does not need the layout to the two-argument form.
    /// </summary>
    public AppBarStateChangeListener(Action<State> onStateChanged)
        : this((v, s) => { onStateChanged(s); })
    { }

    /// <summary>
    /// Starts as Idle, so a first offset in the middle range reports nothing, while a first offset
    /// of 0 reports Expanded.
    /// </summary>
    private State currentState = State.Idle;

    public AppBarStateChangeListener(Action<AppBarLayout, State> onStateChanged)
    {
        this.onStateChanged = onStateChanged;
    }

    public void OnOffsetChanged(AppBarLayout appBarLayout, int verticalOffset)
    {
        if (verticalOffset == 0)
        {
            if (currentState != State.Expanded)
            {
                OnStateChanged(appBarLayout, State.Expanded);
            }
            currentState = State.Expanded;
        }
        else if (Math.Abs(verticalOffset) >= appBarLayout.TotalScrollRange)
        {
            if (currentState != State.Collapsed)
            {
                OnStateChanged(appBarLayout, State.Collapsed);
            }
            currentState = State.Collapsed;
        }
        else
        {
            if (currentState != State.Idle)
            {
                OnStateChanged(appBarLayout, State.Idle);
            }
            currentState = State.Idle;
        }
    }

    /// <summary>
    /// Subclasses can override this to react without a delegate; the base version forwards to the
    /// constructor's callback.
    /// </summary>
    protected virtual void OnStateChanged(AppBarLayout appBarLayout, State state)
    {
        onStateChanged(appBarLayout, state);
    }
}
