/*
 * Thin WebSocketSharp client subclass that only passes the URL to the base constructor.
 */
using Newtonsoft.Json;
using WebSocketSharp;

namespace Lanmerio.Common.Common
{
    public class CustomWebsocketClient : WebSocket
    {
		public CustomWebsocketClient(string url) : base(url) { }
    }
}
