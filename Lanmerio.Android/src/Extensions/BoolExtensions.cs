namespace Lanmerio.Android.Extensions
{
    public static class BoolExtensions
    {
        /// <summary>
        /// The first value when true, the second when false (resource ids, for example).
        /// </summary>
        public static int BoolToInts(this bool value, int trueValue, int falseValue) => value ? trueValue : falseValue;
    }
}
