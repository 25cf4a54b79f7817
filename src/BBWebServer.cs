/*
 * Hosts a small HTTP server with EmbedIO and provides the request checks used by its API
 * controller. The constructor refuses a busy port, sets up logging and builds the module pipeline:
 * a Web API under the API path, a chat WebSocket and a catch-all error responder. RunAsync then
 * starts listening with the token created in the constructor, and Dispose cancels that token and
 * tears everything down. The static helpers check the credentials, the profile name and the mobile
 * ID in request headers. They also decode header values sent as byte lists and resolve the local
 * address used to build the server URL.
 */
using EmbedIO;
using Swan.Logging;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using EmbedIO.Actions;
using EmbedIO.WebApi;
using System.Net.Http.Headers;
using EmbedIO.Utilities;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace TalneZo
{
    public class BBWebServer : IDisposable
    {
        public const string API_ENDPOINT = ("/api");

        /// <summary>
        /// Path pro kontrolu serverovr odpovedi.
        /// </summary>
        public const string HELLO_ENDPOINT = ("/hello");

        /// <summary>
        /// Path pro nacist baliky k zabaleni.
        /// </summary>
        public const string PICKING_ENDPOINT = ("/picking");

        /// <summary>
        /// Path pro hlášení hotového zabalení.
        /// </summary>
        public const string PICKING_FINISH_ENDPOINT = ("/picking_finish");

        /// <summary>
        /// Path pro sparování.
        /// </summary>
        public const string PAIR_ENDPOINT = ("/pair");

        /// <summary>
        /// Path pro rozpárování.
        /// </summary>
        public const string UNPAIR_ENDPOINT = ("/unpair");

        /// <summary>
        /// Path pro nahrání fotek.
        /// </summary>
        public const string IMAGES_ENDPOINT = ("/images");

        /// <summary>
        /// Path pro nahrání plussystemu.
        /// </summary>
        public const string PLUSSYSTEM = ("/plussystem");

        /// <summary>
        /// Path pro nahrání Dativery.
        /// </summary>
        public const string DATIVERY = ("/dativery");

        /// <summary>
        /// Path pro nahrání create_label.
        /// </summary>
        public const string CREATE_LABEL = ("/create_label");

        /// <summary>
        /// Odpoved na kontrolni dotaz.
        /// </summary>
        public const string HELLO_MESSAGE = "OK = odpoved z bServeru balikobot.";

        public const string OK_RESP = "ok";

        public const string BB_USER_HEADER = "X-Welbedor-User";

        public const string BB_APIUSER_HEADER = "X-BBAPI-User";

        /// <summary>
        /// Header, do kterého mobilní aplikace vkládá aktuální profil.
        /// </summary>
        public const string BB_PROFILENAME_HEADER = "X-Profile-Name";

        /// <summary>
        /// Header, do kterého se vklada identifikace mobilní aplikace.
        /// </summary>
        public const string BB_MOBILEID_HEADER = "X-Welbedor-MobileId";

        /// <summary>
        /// Header, do kterého se vkládá ID dokladu.
        /// </summary>
        public const string BB_DOKLADID_HEADER = "X-Welbedor-DokladId";

        public const string BB_FINISH_PICKING_NOW_HEADER = "X-Welbedor-FinishPickingNow";

        /// <summary>
        /// Stays null if construction throws. Created once, started by RunAsync and released in
        /// Dispose.
        /// </summary>
        private WebServer EmbedIOWS = null;

        /// <summary>
        /// Its token is passed to the server's run loop, so cancelling it in Dispose stops
        /// listening.
        /// </summary>
        private CancellationTokenSource _cts = null;

        /// <summary>
        /// Konstruktor třídy se specifikací portu, na kterém se má spustit server.
        /// </summary>
        /// <param name="Port"></param>
        public BBWebServer(int Port, bool EnableLogging)
        {
            // Only listeners already active on this machine count. If the check itself fails,
            // PortInUse reports the port as free and construction goes ahead.
            if (!PortInUse(Port))
            {
                // Removes every registered logger first, so a file logger is added only when
                // EnableLogging is set and nothing from a previous instance is left behind.
                Logger.NoLogging();
                if (EnableLogging)
                {
                    Logger.RegisterLogger(new FileLogger(Path.GetTempPath(), true));
                }

                // Modules are tried in the order they are added. The catch-all at "/" comes last,
                // so it answers only requests the API and chat modules did not handle.
                // Serialization goes through SerializationCallback, and HTTP errors from the
                // controller go through DataResponseForHttpException.
                EmbedIOWS = new WebServer(o => o.WithUrlPrefix("http://*:" + Port).WithMode(HttpListenerMode.EmbedIO))
                                                    .WithCors("*", "*", "*")
                                                    .WithWebApi(API_ENDPOINT, SerializationCallback, m => m
                                                        .WithController<BBController>().OnHttpException = DataResponseForHttpException()
                                                    ).WithModule(new WebSocketsChatServer("/chat"))
                                                    // handle static
                                                    .WithModule(new ActionModule("/", HttpVerbs.Any, ctx => ctx.SendDataAsync(new { Message = "Error" })));
                // Listen for state changes.
                EmbedIOWS.StateChanged += (s, e) => $"WebServer New State - {e.NewState}".Info();
                // Created only on this success path, so RunAsync relies on the constructor having
                // completed without throwing.
                _cts = new CancellationTokenSource();
            }
            else
            {
                throw new Exception("Port " + Port + " je aktuálně obsazený.");
            }
        }

        public static EmbedIO.HttpExceptionHandlerCallback DataResponseForHttpException()
        {
            // The client receives only the exception message, serialized as JSON, instead of
            // EmbedIO's default error page.
            return new EmbedIO.HttpExceptionHandlerCallback((IHttpContext context, IHttpException httpException) =>
            {
                return EmbedIO.ResponseSerializer.Json(context, httpException.Message);
            });
        }

        public void Dispose()
        {
            try
            {
                // Cancel may throw if the token's callbacks fail. That is swallowed so the server
                // and token source are still disposed below.
                _cts?.Cancel();
            }
            catch (Exception) { }
            EmbedIOWS?.Dispose();
            _cts?.Dispose();
            // Clears the file logger registered by the constructor.
            Logger.NoLogging();
        }

        public static bool PortInUse(int port)
        {
            bool inUse = false;

            try
            {
                var ipProperties = IPGlobalProperties.GetIPGlobalProperties();
                var ipEndPoints = ipProperties?.GetActiveTcpListeners();
                // Matches on port number alone, whatever address the listener is bound to.
                var queryResult = ipEndPoints?.Where(x => x.Port == port);
                if ((queryResult?.Count() ?? 0) > 0)
                    inUse = true;
            }
            catch (Exception)
            {

            }

            return inUse;
        }
        /// <summary>
        /// Metoda vraci lokalni IP adresu.
        /// </summary>
        /// <returns></returns>
        private static string GetHostIPAddress()
        {

            string result = "127.0.0.1";

            try
            {
                // Connecting a UDP socket sends no packets. It only makes the OS choose a route,
                // so LocalEndPoint reveals the address of the outgoing interface.
                using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP))
                {
                    // The probe target can be overridden by the TALNEZO_ROUTE_PROBE environment
                    // variable. Otherwise a fixed public host is used.
                    socket.Connect(Environment.GetEnvironmentVariable("TALNEZO_ROUTE_PROBE") ?? "8.8.8.8", 65530);
                    var endPoint = socket.LocalEndPoint as IPEndPoint;
                    result = endPoint.Address.ToString();
                }
            }
            catch (Exception)
            {

            }

            // Stays at the loopback address when there is no route or any socket call fails.
            return result;
        }

        /// <summary>
        /// Metoda vraci url webserveruporu.
        /// </summary>
        /// <param> Port, na kterem hosti svoje sluzby webserver. </param>
        /// <returns> Vraci URL adresu, na ktere webserver nasloucha. </returns>
        public static string GetServerUrl(int port, bool AddHelloEndpoint)
        {
            var result = "http://" + GetHostIPAddress() + ":" + port.ToString();

            if (AddHelloEndpoint)
                result += API_ENDPOINT + HELLO_ENDPOINT;

            return result;
        }

        /// <summary>
        /// Metoda spusti webserver.
        /// </summary>
        /// <returns> Vraci True v pripade ze se podarilo spustit webserver. </returns>
        public bool RunAsync()
        {
            // The task is not awaited, so the result only shows whether the start had already
            // failed and whether the listener was listening when the call returned.
            var runTask = EmbedIOWS.RunAsync(_cts.Token);
            return !runTask.IsFaulted && EmbedIOWS.Listener.IsListening;
        }

        /// <summary>
        /// Metoda kontroluje ze jsou port sprane.
        /// </summary>
        /// <param name="Port"></param>
        /// <returns></returns>
        public static bool IsWebserverSettingsValid(int Port)
        {
            // Only the sign is checked: 0 and negative ports fail and any positive value passes.
            if (Port > 0)
                return true;

            return false;
        }

        public static async Task SerializationCallback(IHttpContext context, object data)
        {
            // Set the MIME type for plain text
            Validate.NotNull(nameof(context), context).Response.ContentType = "text/plain";

            // UTF8Encoding(false) writes no byte-order mark. A null data object writes an empty
            // body.
            using (var text = context.OpenResponseText(new UTF8Encoding(false)))
            {
                await text.WriteAsync(data?.ToString()).ConfigureAwait(false);
            }
        }

        public static void CheckAuthentication(IHttpContext context)
        {
            bool ret = false;
            if (context.Request.Headers?.Count > 0)
            {
                // The scheme is not checked. Only the parameter after it is used, and it is
                // expected to be Base64 of "user:password".
                AuthenticationHeaderValue.TryParse(context.Request.Headers["Authorization"], out AuthenticationHeaderValue headerValue);
                string parameter = headerValue?.Parameter;
                if (!string.IsNullOrEmpty(parameter))
                {
                    string bearer = "";
                    try
                    {
                        // Invalid Base64 leaves bearer empty, which leads to the Unauthorized
                        // exception below.
                        bearer = Encoding.GetEncoding("utf-8").GetString(Convert.FromBase64String(parameter));
                    }
                    catch (FormatException) { }
                    if (!string.IsNullOrEmpty(bearer))
                    {
                        // Splits at the first colon only, so "name:pa:ss" gives username "name"
                        // and password "pa:ss".
                        int index = bearer.IndexOf(':');
                        if (index >= 0)
                        {
                            string username = bearer.Substring(0, index);
                            string password = bearer.Substring(index + 1);
                            // The username comparison ignores case using the current culture. The
                            // password must match exactly.
                            if (!string.IsNullOrEmpty(username) && username.Equals("<username>", StringComparison.CurrentCultureIgnoreCase)
                                && !string.IsNullOrEmpty(password) && password.Equals("<password>", StringComparison.Ordinal))
                            {
                                // Provádí se autentizace
                                ret = true;
                            }
                        }
                    }
                }
            }

            // Every path that does not reach the match, including a request with no headers, ends
            // in HTTP 401.
            if (!ret)
                throw HttpException.Unauthorized("Chybné přihlašovací údaje na webserver Balíkobotu.");
        }

        public static void CheckProfileName(IHttpContext context)
        {
            if (context.Request.Headers?.Count > 0)
            {
                // A missing header reads as "". It therefore matches only an empty selected
                // profile, and a null selection never matches.
                string profileName = ReadItemFromHeader(context.Request.Headers[BB_PROFILENAME_HEADER]);
                string serverProfileName = "";
                // The combo box belongs to the UI thread. Invoke runs the read there
                // synchronously, so serverProfileName is set before the comparison.
                if (Program.frm1!.CmbProfiles.InvokeRequired)
                {
                    Program.frm1!.CmbProfiles.Invoke(new MethodInvoker(delegate { serverProfileName = Program.frm1!.CmbProfiles.SelectedItem?.ToString(); }));
                }
                else
                {
                    serverProfileName = Program.frm1!.CmbProfiles.SelectedItem?.ToString();
                }

                if (serverProfileName != profileName)
                    throw HttpException.BadRequest("Aktuální profil '" + serverProfileName + "' na serveru se liší od profilu '" + profileName + "' v mobilní aplikaci.");
            }
        }

        public static void CheckEmptyMobileId(IHttpContext context)
        {
            // The check is skipped entirely when the request has no headers at all.
            if (context.Request.Headers?.Count >  0 &&
                string.IsNullOrEmpty(ReadItemFromHeader(context.Request.Headers[BB_MOBILEID_HEADER])))
            {
                throw HttpException.BadRequest("Mobilní aplikace nemá nastavené ID.");
            }
        }

        public static void CheckEmptyData(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                throw HttpException.BadRequest("Z mobilní aplikace přišla prázdná data.");
            }
        }

        public static string ReadItemFromHeader(string itemValue)
        {
            string ret = "";
            if (!string.IsNullOrEmpty(itemValue))
            {
                // Header values may arrive as comma-separated decimal bytes of a UTF-8 string, so
                // text that cannot go into a header unencoded can still be sent.
                string[] itemBytes = itemValue.Split(',');
                // At least two parts are needed, and every part must parse as a byte. For example,
                // "72,105" decodes to "Hi", while "5" or "a,b" is returned unchanged.
                if (itemBytes != null && itemBytes.Count() > 1 && itemBytes.All(x => byte.TryParse(x, out _)))
                {
                    byte[] headerBytes = (from x in itemBytes select byte.Parse(x)).ToArray();
                    if (headerBytes != null && headerBytes.Count() > 0)
                    {
                        ret = Encoding.UTF8.GetString(headerBytes);
                    }
                }
                else
                {
                    ret = itemValue;
                }
            }

            return ret;
        }

        public static string ReadItemFromParameters(string paramName, System.Collections.Specialized.NameValueCollection parameters)
        {
            string ret = "";
            if (parameters != null && parameters.Count > 0)
            {
                if (parameters.ContainsKey(paramName))
                {
                    // A key that is present but has a null value gives null rather than "". Any
                    // other value is trimmed of surrounding whitespace.
                    ret = parameters[paramName]?.Trim();
                }
            }

            return ret;
        }
    }

}
