namespace Lanmerio.Common.SupportChat
{
    /// <summary>
    /// The platform's options for picking a file to attach.
    /// </summary>
    public interface IPickerOptionsProvider
    {
    }
}
