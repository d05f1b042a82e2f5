/*
 * Whether the application is in the foreground or in the background.
 */
namespace Lanmerio.Common.Common
{
    public enum ApplicationState
    {
        Active,
        Background
    }
}
