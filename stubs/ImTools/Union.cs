// Stand-in for the old ImTools Union<TUnion, T1, T2> (the served ImTools 4.0.0 has no Union): a
// value that holds either a T1 or a T2. TUnion only names the union (a subclass or Unit).
using System;

namespace ImTools
{
    public abstract class Union<TUnion, T1, T2>
    {
        /// <summary>The union value, one of the two cases.</summary>
        public interface union
        {
            /// <summary>Calls the function for the case held and gives its result.</summary>
            R Match<R>(Func<T1, R> map1, Func<T2, R> map2);
        }

        public static union Of(T1 value) => new Case1(value);

        public static union Of(T2 value) => new Case2(value);

        private sealed class Case1 : union
        {
            private readonly T1 _value;

            public Case1(T1 value)
            {
                _value = value;
            }

            public R Match<R>(Func<T1, R> map1, Func<T2, R> map2) => map1(_value);
        }

        private sealed class Case2 : union
        {
            private readonly T2 _value;

            public Case2(T2 value)
            {
                _value = value;
            }

            public R Match<R>(Func<T1, R> map1, Func<T2, R> map2) => map2(_value);
        }
    }
}
