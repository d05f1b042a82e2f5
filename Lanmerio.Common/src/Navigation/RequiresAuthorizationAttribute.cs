using System;

namespace Lanmerio.Common.Navigation
{
    /// <summary>
    /// Marks a screen view model that only a signed-in user may open.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class RequiresAuthorizationAttribute : Attribute
    {
    }
}
