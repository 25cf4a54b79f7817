/*
 * Runs a WebSocket module that sends each received message back to its sender, tagged with the
 * connection's HttpContextId, and forwards it to every other client. Connects and disconnects are
 * announced to the other clients.
 */
using EmbedIO;
using EmbedIO.WebSockets;
using System.Threading.Tasks;

namespace TalneZo
{
    public class WebSocketsChatServer : WebSocketModule
    {
        public WebSocketsChatServer(string urlPath) : base(urlPath, true)
        {
        }

        protected override Task OnMessageReceivedAsync(
            IWebSocketContext context,
            byte[] rxBuffer,
            IWebSocketReceiveResult rxResult)
        {
            // The raw buffer is decoded with the module's Encoding, and both sends run
            // concurrently.
            return Task.WhenAll(
                SendAsync(context, "zdroj data: " + context.HttpContextId+ " "+ Encoding.GetString(rxBuffer)),
                SendToOthersAsync(context, "ostatni  data: "+Encoding.GetString(rxBuffer)));
        }

        protected override Task OnClientConnectedAsync(IWebSocketContext context)
        {
            return Task.WhenAll(
                SendAsync(context, "connectionOK"),
                SendToOthersAsync(context, "ostatni zdroj: connectionOK"));
        }

        protected override Task OnClientDisconnectedAsync(IWebSocketContext context)
        {
            return SendToOthersAsync(context, "Someone left the chat room."+context.HttpContextId);
        }

        /// <summary>
        /// The broadcast filter skips the sending context by reference, so the sender never gets
        /// its own "ostatni" copy.
        /// </summary>
        private Task SendToOthersAsync(IWebSocketContext context, string payload)
            => BroadcastAsync(payload, c => c != context);
    }
}
