// Stand-in for the NuGet package EmbedIO 3.x (not served here): a WebSocket module on
// HttpListenerContext.AcceptWebSocketAsync with the overrides and send helpers TalneZo calls.
// Own code written from the caller src/WebSocketsChatServer.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace EmbedIO.WebSockets
{
    /// <summary>
    /// This stub's connection context carries only its own id, the opening request's id and the raw
    /// socket, while EmbedIO's context also exposes request details such as the request URI and
    /// headers.
    /// </summary>
    public interface IWebSocketContext
    {
        /// <summary>A unique id of this connection.</summary>
        string Id { get; }

        /// <summary>The id of the HTTP request that opened the connection.</summary>
        string HttpContextId { get; }

        WebSocket WebSocket { get; }
    }

    /// <summary>
    /// This stub gives no close status or close description, unlike EmbedIO's receive result, which
    /// carries both.
    /// </summary>
    public interface IWebSocketReceiveResult
    {
        int Count { get; }

        bool EndOfMessage { get; }

        /// <summary>0 text, 1 binary, 2 close (as System.Net.WebSockets.WebSocketMessageType).</summary>
        int MessageType { get; }
    }

    internal sealed class WebSocketContextImpl : IWebSocketContext
    {
        public WebSocketContextImpl(string httpContextId, WebSocket webSocket)
        {
            Id = Guid.NewGuid().ToString("N");
            HttpContextId = httpContextId;
            WebSocket = webSocket;
        }

        public string Id { get; }

        public string HttpContextId { get; }

        public WebSocket WebSocket { get; }

        public SemaphoreSlim SendLock { get; } = new SemaphoreSlim(1, 1);
    }

    internal sealed class WebSocketReceiveResultImpl : IWebSocketReceiveResult
    {
        public WebSocketReceiveResultImpl(WebSocketReceiveResult result, int count)
        {
            Count = count;
            EndOfMessage = result.EndOfMessage;
            MessageType = (int)result.MessageType;
        }

        public int Count { get; }

        public bool EndOfMessage { get; }

        public int MessageType { get; }
    }

    /// <summary>
    /// Accepts WebSocket connections on one path and hands whole messages to OnMessageReceivedAsync.
    /// </summary>
    public abstract class WebSocketModule : IWebModule, IDisposable
    {
        private readonly List<WebSocketContextImpl> _contexts = new List<WebSocketContextImpl>();
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();

        protected WebSocketModule(string urlPath, bool enableConnectionWatchdog)
        {
            BaseRoute = urlPath;
            EnableConnectionWatchdog = enableConnectionWatchdog;
        }

        public string BaseRoute { get; }

        /// <summary>When set, connections that are no longer open are dropped before each broadcast.</summary>
        public bool EnableConnectionWatchdog { get; }

        /// <summary>The text encoding of messages.</summary>
        public Encoding Encoding { get; protected set; } = new UTF8Encoding(false);

        public async Task<bool> HandleRequestAsync(IHttpContext context)
        {
            if (!string.Equals(context.RequestedPath, BaseRoute.TrimEnd('/'), StringComparison.Ordinal) || !context.Request.IsWebSocketRequest)
                return false;

            var impl = (HttpContextImpl)context;
            var wsListenerContext = await impl.ListenerContext.AcceptWebSocketAsync(null).ConfigureAwait(false);
            impl.IsWebSocket = true;
            var wsContext = new WebSocketContextImpl(context.Id, wsListenerContext.WebSocket);
            lock (_contexts)
                _contexts.Add(wsContext);

            try
            {
                await OnClientConnectedAsync(wsContext).ConfigureAwait(false);
                await ReceiveLoopAsync(wsContext).ConfigureAwait(false);
            }
            finally
            {
                lock (_contexts)
                    _contexts.Remove(wsContext);
                try
                {
                    if (wsContext.WebSocket.State == WebSocketState.Open || wsContext.WebSocket.State == WebSocketState.CloseReceived)
                        await wsContext.WebSocket.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None).ConfigureAwait(false);
                }
                catch (Exception)
                {
                }

                await OnClientDisconnectedAsync(wsContext).ConfigureAwait(false);
                wsContext.WebSocket.Dispose();
            }

            return true;
        }

        private async Task ReceiveLoopAsync(WebSocketContextImpl context)
        {
            var buffer = new byte[4096];
            using (var message = new MemoryStream())
            {
                while (context.WebSocket.State == WebSocketState.Open && !_cts.IsCancellationRequested)
                {
                    WebSocketReceiveResult result;
                    try
                    {
                        result = await context.WebSocket.ReceiveAsync(new ArraySegment<byte>(buffer), _cts.Token).ConfigureAwait(false);
                    }
                    catch (Exception)
                    {
                        return;
                    }

                    if (result.MessageType == WebSocketMessageType.Close)
                        return;

                    message.Write(buffer, 0, result.Count);
                    if (!result.EndOfMessage)
                        continue;

                    var data = message.ToArray();
                    message.SetLength(0);
                    await OnMessageReceivedAsync(context, data, new WebSocketReceiveResultImpl(result, data.Length)).ConfigureAwait(false);
                }
            }
        }

        protected abstract Task OnMessageReceivedAsync(IWebSocketContext context, byte[] buffer, IWebSocketReceiveResult result);

        protected virtual Task OnClientConnectedAsync(IWebSocketContext context) => Task.CompletedTask;

        protected virtual Task OnClientDisconnectedAsync(IWebSocketContext context) => Task.CompletedTask;

        protected async Task SendAsync(IWebSocketContext context, string payload)
        {
            var impl = (WebSocketContextImpl)context;
            if (impl.WebSocket.State != WebSocketState.Open)
                return;
            var bytes = Encoding.GetBytes(payload ?? "");
            await impl.SendLock.WaitAsync().ConfigureAwait(false);
            try
            {
                await impl.WebSocket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, _cts.Token).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // the client went away; the receive loop drops it
            }
            finally
            {
                impl.SendLock.Release();
            }
        }

        /// <summary>Sends the text to every open connection the selector accepts.</summary>
        protected Task BroadcastAsync(string payload, Func<IWebSocketContext, bool> selector)
        {
            List<WebSocketContextImpl> targets;
            lock (_contexts)
            {
                if (EnableConnectionWatchdog)
                    _contexts.RemoveAll(c => c.WebSocket.State != WebSocketState.Open);
                targets = _contexts.Where(c => selector == null || selector(c)).ToList();
            }

            return Task.WhenAll(targets.Select(c => SendAsync(c, payload)));
        }

        public void Dispose()
        {
            _cts.Cancel();
            List<WebSocketContextImpl> all;
            lock (_contexts)
                all = _contexts.ToList();
            foreach (var c in all)
            {
                try
                {
                    c.WebSocket.Abort();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
