// Stand-in for the NuGet package EmbedIO 3.x (not served here): a small web server on
// System.Net.HttpListener with only the members TalneZo calls (WebServer, its options, modules,
// state events). Own code written from the callers in src/BBWebServer.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace EmbedIO
{
    public enum HttpVerbs
    {
        Any,
        Delete,
        Get,
        Head,
        Options,
        Patch,
        Post,
        Put,
    }

    public enum HttpListenerMode
    {
        EmbedIO,
        Microsoft,
    }

    public enum WebServerState
    {
        Created,
        Loading,
        Listening,
        Stopped,
    }

    public class WebServerStateChangedEventArgs : EventArgs
    {
        public WebServerStateChangedEventArgs(WebServerState oldState, WebServerState newState)
        {
            OldState = oldState;
            NewState = newState;
        }

        public WebServerState OldState { get; }

        public WebServerState NewState { get; }
    }

    public delegate void WebServerStateChangedEventHandler(object sender, WebServerStateChangedEventArgs e);

    /// <summary>Handles a request; the module decides alone what to answer.</summary>
    public delegate Task RequestHandlerCallback(IHttpContext context);

    public class WebServerOptions
    {
        internal List<string> UrlPrefixes { get; } = new List<string>();

        internal HttpListenerMode Mode { get; private set; } = HttpListenerMode.EmbedIO;

        /// <summary>Adds a prefix such as "http://*:8080"; a missing trailing slash is added.</summary>
        public WebServerOptions WithUrlPrefix(string urlPrefix)
        {
            if (string.IsNullOrEmpty(urlPrefix))
                throw new ArgumentNullException(nameof(urlPrefix));
            UrlPrefixes.Add(urlPrefix.EndsWith("/") ? urlPrefix : urlPrefix + "/");
            return this;
        }

        /// <summary>Both modes run on System.Net.HttpListener here.</summary>
        public WebServerOptions WithMode(HttpListenerMode mode)
        {
            Mode = mode;
            return this;
        }
    }

    /// <summary>
    /// A module answers the requests whose path lies under its base route. Modules are asked in the
    /// order they were added; the first that handles the request ends the chain.
    /// </summary>
    public interface IWebModule
    {
        string BaseRoute { get; }

        /// <summary>Returns false when the module leaves the request to the next module.</summary>
        Task<bool> HandleRequestAsync(IHttpContext context);
    }

    public sealed class WebServer : IDisposable
    {
        private readonly List<IWebModule> _modules = new List<IWebModule>();
        private WebServerState _state = WebServerState.Created;
        private bool _disposed;

        public WebServer(Func<WebServerOptions, WebServerOptions> configure)
        {
            var options = new WebServerOptions();
            options = configure?.Invoke(options) ?? options;
            Listener = new HttpListener();
            foreach (var prefix in options.UrlPrefixes)
                Listener.Prefixes.Add(prefix);
        }

        public event WebServerStateChangedEventHandler StateChanged;

        /// <summary>The underlying listener; IsListening is true once RunAsync has started it.</summary>
        public HttpListener Listener { get; }

        public WebServerState State
        {
            get => _state;
            private set
            {
                if (value == _state)
                    return;
                var old = _state;
                _state = value;
                StateChanged?.Invoke(this, new WebServerStateChangedEventArgs(old, value));
            }
        }

        public WebServer WithModule(IWebModule module)
        {
            if (module == null)
                throw new ArgumentNullException(nameof(module));
            _modules.Add(module);
            return this;
        }

        /// <summary>
        /// Starts the listener before the first await, so Listener.IsListening is already true when
        /// this returns its task; the task then runs until the token is cancelled or the server is
        /// disposed. A listener that cannot start gives a faulted task.
        /// </summary>
        public async Task RunAsync(CancellationToken cancellationToken = default)
        {
            State = WebServerState.Loading;
            try
            {
                Listener.Start();
            }
            catch
            {
                State = WebServerState.Stopped;
                throw;
            }

            State = WebServerState.Listening;
            using (cancellationToken.Register(StopListener))
            {
                while (!cancellationToken.IsCancellationRequested && Listener.IsListening)
                {
                    HttpListenerContext listenerContext;
                    try
                    {
                        listenerContext = await Listener.GetContextAsync().ConfigureAwait(false);
                    }
                    catch (Exception) when (cancellationToken.IsCancellationRequested || _disposed || !Listener.IsListening)
                    {
                        break;
                    }

                    _ = Task.Run(() => HandleContextAsync(listenerContext));
                }
            }

            State = WebServerState.Stopped;
        }

        private void StopListener()
        {
            try
            {
                if (Listener.IsListening)
                    Listener.Stop();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private async Task HandleContextAsync(HttpListenerContext listenerContext)
        {
            var context = new HttpContextImpl(listenerContext);
            try
            {
                bool handled = false;
                foreach (var module in _modules)
                {
                    if (!IsUnderRoute(context.RequestedPath, module.BaseRoute))
                        continue;
                    if (await module.HandleRequestAsync(context).ConfigureAwait(false))
                    {
                        handled = true;
                        break;
                    }
                }

                if (!handled)
                    throw HttpException.NotFound();
            }
            catch (Exception ex)
            {
                if (context.IsWebSocket)
                    return;
                var httpException = ex as IHttpException;
                context.ResetResponseBody();
                context.Response.StatusCode = httpException?.StatusCode ?? (int)HttpStatusCode.InternalServerError;
                try
                {
                    await HttpExceptionHandler.Default(context, httpException ?? new HttpException((int)HttpStatusCode.InternalServerError, ex.Message)).ConfigureAwait(false);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                if (!context.IsWebSocket)
                    context.Complete();
            }
        }

        internal static bool IsUnderRoute(string path, string baseRoute)
        {
            if (string.IsNullOrEmpty(baseRoute) || baseRoute == "/")
                return true;
            var route = baseRoute.TrimEnd('/');
            return path.Equals(route, StringComparison.Ordinal) || path.StartsWith(route + "/", StringComparison.Ordinal);
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            StopListener();
            try
            {
                Listener.Close();
            }
            catch (ObjectDisposedException)
            {
            }

            foreach (var module in _modules)
                (module as IDisposable)?.Dispose();
            State = WebServerState.Stopped;
        }
    }

    /// <summary>Configuration extensions of WebServer, in the fluent style the callers use.</summary>
    public static class WebServerExtensions
    {
        /// <summary>Adds CORS headers to every answer and answers OPTIONS pre-flight requests.</summary>
        public static WebServer WithCors(this WebServer server, string origins = "*", string headers = "*", string methods = "*")
            => server.WithModule(new CorsModule("/", origins, headers, methods));

        public static WebServer WithWebApi(this WebServer server, string baseRoute, ResponseSerializerCallback serializer, Action<WebApi.WebApiModule> configure)
        {
            var module = new WebApi.WebApiModule(baseRoute, serializer);
            configure?.Invoke(module);
            return server.WithModule(module);
        }
    }

    internal sealed class CorsModule : IWebModule
    {
        private readonly string _origins;
        private readonly string _headers;
        private readonly string _methods;

        public CorsModule(string baseRoute, string origins, string headers, string methods)
        {
            BaseRoute = baseRoute;
            _origins = origins;
            _headers = headers;
            _methods = methods;
        }

        public string BaseRoute { get; }

        public Task<bool> HandleRequestAsync(IHttpContext context)
        {
            context.Response.Headers["Access-Control-Allow-Origin"] = _origins;
            if (!string.Equals(context.Request.HttpMethod, "OPTIONS", StringComparison.OrdinalIgnoreCase))
                return Task.FromResult(false);

            context.Response.Headers["Access-Control-Allow-Headers"] = _headers;
            context.Response.Headers["Access-Control-Allow-Methods"] = _methods;
            context.Response.StatusCode = (int)HttpStatusCode.OK;
            return Task.FromResult(true);
        }
    }

    /// <summary>Writes the message of an HTTP exception as plain text.</summary>
    internal static class HttpExceptionHandler
    {
        public static Task Default(IHttpContext context, IHttpException httpException)
        {
            context.Response.ContentType = "text/plain";
            using (var writer = context.OpenResponseText())
            {
                writer.Write(httpException?.Message ?? "");
            }

            return Task.CompletedTask;
        }
    }
}
