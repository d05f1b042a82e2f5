// Stand-in for the New Year game's sessions on the account service: each session id it issued, with the
// phone of the account it was issued to.
using System.Collections.Concurrent;

namespace Lanmerio.Backend
{
    public sealed class GameState
    {
        /// <summary>
        /// The game's session ids issued, with the phone of the account each belongs to.
        /// </summary>
        public ConcurrentDictionary<string, string> Sessions { get; } = new ConcurrentDictionary<string, string>();

        public string Issue(string phone)
        {
            var session = Guid.NewGuid().ToString("N");
            Sessions[session] = phone;
            return session;
        }
    }
}
