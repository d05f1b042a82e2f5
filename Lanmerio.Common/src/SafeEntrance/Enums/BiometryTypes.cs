namespace Lanmerio.Common.SafeEntrance.Enums
{
    /// <summary>
    /// Unknown: biometry works but its kind is not known.
    /// </summary>
    public enum BiometryTypes
    {
        Unavailable,
        Unknown
    }
}
