/*
 * Satisfies IPilotManager on Android without adding any members of its own.
 */
using Lanmerio.Common.Pilot.Managers;

namespace Lanmerio.Android.Pilot
{
    internal class PilotManager : IPilotManager
    {
    }
}
