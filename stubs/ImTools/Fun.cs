// Stand-in for the old ImTools Fun.Do extension (this project replaces the served ImTools 4.0.0):
// runs an effect on a value and gives the value back, for use inside expressions.
using System;

namespace ImTools
{
    public static class Fun
    {
        public static T Do<T>(this T x, Action<T> effect)
        {
            effect(x);
            return x;
        }
    }
}
