// Stand-in for the NuGet package EmbedIO 3.x (not served here): the request/response context,
// HTTP exceptions, response serializers and the context extensions TalneZo calls. Built on
// System.Net.HttpListenerContext; own code written from the callers in src/BBWebServer.cs and
// src/BBController.cs.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace EmbedIO
{
    public interface IHttpRequest
    {
        NameValueCollection Headers { get; }

        NameValueCollection QueryString { get; }

        IPEndPoint RemoteEndPoint { get; }

        IPEndPoint LocalEndPoint { get; }

        Uri Url { get; }

        string HttpMethod { get; }

        Encoding ContentEncoding { get; }

        Stream InputStream { get; }

        bool IsWebSocketRequest { get; }
    }

    public interface IHttpResponse
    {
        WebHeaderCollection Headers { get; }

        int StatusCode { get; set; }

        string ContentType { get; set; }

        /// <summary>The body; it is buffered and sent when the request is finished.</summary>
        Stream OutputStream { get; }
    }

    public interface IHttpContext
    {
        /// <summary>A unique id of this request.</summary>
        string Id { get; }

        IHttpRequest Request { get; }

        IHttpResponse Response { get; }

        /// <summary>The path of the request URL, without the query.</summary>
        string RequestedPath { get; }
    }

    public interface IHttpException
    {
        int StatusCode { get; }

        string Message { get; }

        object DataObject { get; }
    }

    /// <summary>Thrown by a handler to answer with the given status code and message.</summary>
    public class HttpException : Exception, IHttpException
    {
        public HttpException(int statusCode, string message = null, object data = null)
            : base(message ?? ((HttpStatusCode)statusCode).ToString())
        {
            StatusCode = statusCode;
            DataObject = data;
        }

        public int StatusCode { get; }

        public object DataObject { get; }

        public static HttpException BadRequest(string message = null, object data = null)
            => new HttpException((int)HttpStatusCode.BadRequest, message, data);

        public static HttpException Unauthorized(string message = null, object data = null)
            => new HttpException((int)HttpStatusCode.Unauthorized, message, data);

        public static HttpException NotFound(string message = null, object data = null)
            => new HttpException((int)HttpStatusCode.NotFound, message, data);
    }

    /// <summary>Answers an HTTP exception; the status code is already set when it is called.</summary>
    public delegate Task HttpExceptionHandlerCallback(IHttpContext context, IHttpException httpException);

    /// <summary>Writes a handler's return value to the response.</summary>
    public delegate Task ResponseSerializerCallback(IHttpContext context, object data);

    public static class ResponseSerializer
    {
        public static ResponseSerializerCallback Default { get; } = Json;

        /// <summary>Writes the data as JSON text (a string becomes a JSON string).</summary>
        public static async Task Json(IHttpContext context, object data)
        {
            context.Response.ContentType = "application/json; charset=utf-8";
            using (var text = context.OpenResponseText(new UTF8Encoding(false)))
            {
                await text.WriteAsync(JsonConvert.SerializeObject(data)).ConfigureAwait(false);
            }
        }
    }

    public static class HttpContextExtensions
    {
        /// <summary>Sends the data through the default (JSON) serializer.</summary>
        public static Task SendDataAsync(this IHttpContext context, object data)
            => ResponseSerializer.Default(context, data);

        /// <summary>A writer on the response body; UTF-8 without BOM when no encoding is given.</summary>
        public static TextWriter OpenResponseText(this IHttpContext context, Encoding encoding = null)
            => new StreamWriter(context.Response.OutputStream, encoding ?? new UTF8Encoding(false));

        public static Stream OpenResponseStream(this IHttpContext context)
            => context.Response.OutputStream;

        public static async Task<string> GetRequestBodyAsStringAsync(this IHttpContext context)
        {
            using (var reader = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding ?? Encoding.UTF8))
            {
                return await reader.ReadToEndAsync().ConfigureAwait(false);
            }
        }
    }

    public static class NameValueCollectionExtensions
    {
        /// <summary>True when the collection holds the key (under its own key comparison).</summary>
        public static bool ContainsKey(this NameValueCollection collection, string key)
            => collection != null && (collection.Get(key) != null || collection.AllKeys.Contains(key));
    }

    /// <summary>A memory stream that the writers of a handler may close; the server sends it afterwards.</summary>
    internal sealed class ResponseBuffer : MemoryStream
    {
        protected override void Dispose(bool disposing)
        {
            // kept open: the server still has to send the content
        }

        public override void Close()
        {
        }
    }

    internal sealed class HttpRequestImpl : IHttpRequest
    {
        private readonly HttpListenerRequest _request;

        public HttpRequestImpl(HttpListenerRequest request)
        {
            _request = request;
        }

        public NameValueCollection Headers => _request.Headers;

        public NameValueCollection QueryString => _request.QueryString;

        public IPEndPoint RemoteEndPoint => _request.RemoteEndPoint;

        public IPEndPoint LocalEndPoint => _request.LocalEndPoint;

        public Uri Url => _request.Url;

        public string HttpMethod => _request.HttpMethod;

        public Encoding ContentEncoding => _request.ContentEncoding;

        public Stream InputStream => _request.InputStream;

        public bool IsWebSocketRequest => _request.IsWebSocketRequest;
    }

    internal sealed class HttpResponseImpl : IHttpResponse
    {
        private readonly HttpListenerResponse _response;
        private ResponseBuffer _buffer = new ResponseBuffer();

        public HttpResponseImpl(HttpListenerResponse response)
        {
            _response = response;
            StatusCode = (int)HttpStatusCode.OK;
        }

        public WebHeaderCollection Headers => _response.Headers;

        public int StatusCode { get; set; }

        public string ContentType { get; set; }

        public Stream OutputStream => _buffer;

        public void ResetBody()
        {
            _buffer = new ResponseBuffer();
        }

        public void Send()
        {
            try
            {
                _response.StatusCode = StatusCode;
                if (!string.IsNullOrEmpty(ContentType))
                    _response.ContentType = ContentType;
                var bytes = _buffer.ToArray();
                _response.ContentLength64 = bytes.Length;
                if (bytes.Length > 0)
                    _response.OutputStream.Write(bytes, 0, bytes.Length);
                _response.OutputStream.Close();
            }
            catch (Exception)
            {
                // the client went away
            }
            finally
            {
                try
                {
                    _response.Close();
                }
                catch (Exception)
                {
                }
            }
        }
    }

    internal sealed class HttpContextImpl : IHttpContext
    {
        private static long _lastId;
        private readonly HttpResponseImpl _response;

        public HttpContextImpl(HttpListenerContext listenerContext)
        {
            ListenerContext = listenerContext;
            Id = Interlocked.Increment(ref _lastId).ToString("x8");
            Request = new HttpRequestImpl(listenerContext.Request);
            _response = new HttpResponseImpl(listenerContext.Response);
            var path = listenerContext.Request.Url?.AbsolutePath ?? "/";
            RequestedPath = path.Length > 1 ? path.TrimEnd('/') : path;
        }

        public HttpListenerContext ListenerContext { get; }

        public string Id { get; }

        public IHttpRequest Request { get; }

        public IHttpResponse Response => _response;

        public string RequestedPath { get; }

        /// <summary>Set when a WebSocket module took the connection over; nothing more is sent then.</summary>
        public bool IsWebSocket { get; set; }

        public void ResetResponseBody() => _response.ResetBody();

        public void Complete() => _response.Send();
    }
}

namespace EmbedIO.Utilities
{
    public static class Validate
    {
        public static T NotNull<T>(string argumentName, T value)
            where T : class
            => value ?? throw new ArgumentNullException(argumentName);
    }
}
