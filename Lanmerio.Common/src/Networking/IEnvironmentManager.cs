using System;

namespace Lanmerio.Common.Networking
{
    public interface IEnvironmentManager
    {
        /// <summary>
        /// Setting a different value stores it and raises EnvironmentChangedWeak.
        /// </summary>
        Environment CurrentEnvironment { get; set; }

        /// <summary>
        /// Handlers are held weakly: a subscriber that is collected stops receiving the event.
        /// </summary>
        event Action<Environment> EnvironmentChangedWeak;
    }
}
