namespace Lanmerio.Common.Profile.Enums
{
    /// <summary>
    /// Why the date of birth selector cannot start: the device's date settings, or a stored date
    /// past the allowed range.
    /// </summary>
    public enum DateOfBirthSelectorInitializationErrorType
    {
        WrongSettings,
        WrongInitialDate
    }
}
