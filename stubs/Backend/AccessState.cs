// Stand-in for what the shop's servers know when they refuse a request: the lowest app build the
// personal cabinet still serves and the build each device last reported, the addresses of VPN exits the
// filter in front of the servers turns away, and the accounts (by phone) the personal cabinet has blocked.
using System.Collections.Concurrent;

namespace Lanmerio.Backend
{
    public sealed class AccessState
    {
        /// <summary>
        /// Builds below it are refused by the personal cabinet; null while every build is served.
        /// </summary>
        public int? MinBuild { get; set; }

        /// <summary>
        /// The app build each device (by udid) named in the User-Agent of its last admin-tool request.
        /// </summary>
        public ConcurrentDictionary<string, int> Builds { get; } = new ConcurrentDictionary<string, int>();

        /// <summary>
        /// The client addresses known as VPN exits.
        /// </summary>
        public ConcurrentDictionary<string, bool> VpnAddresses { get; } = new ConcurrentDictionary<string, bool>();

        /// <summary>
        /// The phones whose accounts are blocked: no token is issued for them.
        /// </summary>
        public ConcurrentDictionary<string, bool> BlockedPhones { get; } = new ConcurrentDictionary<string, bool>();

        public bool IsTooOld(int build) => MinBuild is int min && build < min;
    }
}
