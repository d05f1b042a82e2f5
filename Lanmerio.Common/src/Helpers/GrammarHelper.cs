using System;

namespace Lanmerio.Common.Helpers
{
    /// <summary>
    /// Picks the Russian noun form for a number from forms given as one, few and many: 1 балл,
    /// 2 балла, 5 баллов, 11 баллов, 21 балл. A fractional number takes the "few" form (2,5 балла).
    /// </summary>
    public static class GrammarHelper
    {
        public static string DeclineNoun(long number, params string[] forms)
        {
            var n = Math.Abs(number) % 100;
            if (n >= 11 && n <= 14)
            {
                return forms[2];
            }

            switch (n % 10)
            {
                case 1:
                    return forms[0];
                case 2:
                case 3:
                case 4:
                    return forms[1];
                default:
                    return forms[2];
            }
        }

        public static string DeclineNoun(decimal number, params string[] forms) =>
            number == decimal.Truncate(number) ? DeclineNoun((long)number, forms) : forms[1];

        public static string DeclineNoun(double number, params string[] forms) =>
            number == Math.Truncate(number) ? DeclineNoun((long)number, forms) : forms[1];
    }
}
