namespace Lanmerio.Common.Profile.EditProfile
{
    /// <summary>
    /// What the user signs in with.
    /// </summary>
    public enum EnterBy
    {
        Phone,
        Email
    }
}
