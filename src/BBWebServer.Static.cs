/*
 * Hosts the program's local HTTP API on EmbedIO and offers helpers that check incoming requests.
 * StartWebServer builds the server: it sets up CORS, sessions and a handler that turns HTTP
 * exceptions into responses, mounts BBController under /balikobot_api, and adds a catch-all
 * greeting at "/". The Check methods reject a request by throwing HttpException, which that
 * handler then renders. Expected credentials and the active profile are read from the main form's
 * controls on the UI thread. The running server is held in the static ws field until StopWebServer
 * disposes it.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using EmbedIO;
using EmbedIO.Cors;
using EmbedIO.WebApi;
using EmbedIO.WebSockets;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Swan.Logging;
using Swan.Net.Mime;
using System.Text;
using System.Windows.Forms;

namespace TalneZo
{
    public static class BBWebServerStatic
    {
        /// <summary>
        /// The running server, null before StartWebServer and after StopWebServer.
        /// </summary>
        static EmbedIO.WebServer ws;

        public static void CheckAuthentication(IHttpContext context)
        {
            var realm = "BBAPI-realm";
            // Requests with these verbs pass without credentials, because browsers send CORS
            // preflight OPTIONS requests without an Authorization header.
            if (context.HttpVerb == HttpVerbs.Any || context.HttpVerb == HttpVerbs.Options) return; //povolime metodu any a options
            //z headeru vytahneme autentizacni udaje jmeno a heslo a porovname proti nastavenemu jmenu a heslu v BB..
            var (username, password) = ParseCredentials(context);
            string apiName = "", apiPassword = "";
            // Invoke runs the delegate on the UI thread and blocks until it finishes, so apiName
            // and apiPassword are filled before they are compared.
            Program.frm1.TxtBbApiName.Invoke(new MethodInvoker(() =>
            {
                apiName = Program.frm1.TxtBbApiName.Text;
                apiPassword = Program.frm1.TxtBbApiPassword.Text;
            }));
            // An empty or missing value always fails, so if the configured name or password is
            // empty, every request is rejected.
            var usernameValid = !string.IsNullOrEmpty(username) && username.Equals(apiName);
            var passwordValid = !string.IsNullOrEmpty(password) && password.Equals(apiPassword);
            if (!usernameValid || !passwordValid)
            {
                // Sets 401 with a challenge header naming the scheme and realm, then throws so
                // that no handler after this check runs.
                context.Response.SetEmptyResponse((int)HttpStatusCode.Unauthorized);
                context.Response.Headers.Add(HttpHeaderNames.WWWAuthenticate, $"{AuthenticationModuleBase.SchemeName} realm=\"{realm}\"");
                throw HttpException.Unauthorized();
            }
        }

        public static void CheckProfileName(IHttpContext context)
        {
            var currentProfileName = "";
            Program.frm1.CmbProfiles.Invoke(new MethodInvoker(() => //nelze volat z jineho vlakna, viz https://docs.microsoft.com/en-us/dotnet/framework/winforms/how-to-make-thread-safe-calls-to-windows-forms-controls
            {
                // With no profile selected this yields null, which the check below treats as a
                // mismatch.
                currentProfileName = Program.frm1.CmbProfiles.SelectedItem?.ToString();
            }));
            var requestProfileName = ReadItemFromHeader(context.Request.Headers["X-Profile-Name"]);
            // The comparison is ordinal and case-sensitive, so a header "main" does not match a
            // selected profile "Main".
            if (string.IsNullOrEmpty(currentProfileName) || string.IsNullOrEmpty(requestProfileName) || !currentProfileName.Equals(requestProfileName))
            {
                throw HttpException.BadRequest($"Prosím změňte v mobilní aplikaci profil '{requestProfileName}' na profil, který je používám v BB'{currentProfileName}'.");
            }
        }

        public static void CheckEmptyMobileId(IHttpContext context)
        {
            // A missing header gives null, which ReadItemFromHeader turns into "", so the check
            // fails.
            var mobileId = ReadItemFromHeader(context.Request.Headers["X-Welbedor-MobileId"]);
            if (string.IsNullOrEmpty(mobileId))
            {
                throw HttpException.BadRequest("Není uvedeno pole MobileID.");
            }
        }

        public static void CheckEmptyData(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                throw HttpException.BadRequest("Ze zařízení jsou odeslána prázdná data");
            }

        }

        public static string ReadItemFromParameters(string key, NameValueCollection parameters)
        {
            string itemToRead = "";
            // GetValues returns null for a missing key. When a key repeats, only its first value
            // is used, so ?id=a&id=b yields "a".
            if (!string.IsNullOrEmpty(key) && parameters?.GetValues(key)?.Length > 0)
            {
                itemToRead = parameters.GetValues(key)?.First() ?? "";
            }
            return DecodeUrl(itemToRead);
        }

        public static string ReadItemFromHeader(string itemToRead)
        {
            return DecodeUrl(itemToRead);
        }


        public static string DecodeUrl(string url)
        {
            // Null or empty input gives "", so callers never get null. UrlDecode turns "%20" and
            // "+" into spaces.
            return string.IsNullOrEmpty(url) ? "" : System.Web.HttpUtility.UrlDecode(url);
        }

        private static (string username, string password) ParseCredentials(IHttpContext context)
        {
            var authorization = context.Request.Headers[HttpHeaderNames.Authorization];
            // Without the header both values are null, which CheckAuthentication rejects.
            if (authorization == null) return (null, null);
            // Parse authorization header
            var authenticationHeader = new BasicAuthenticationHeaderValue(authorization);
            // Extract username and password.
            return authenticationHeader.GetCredentials();
        }

        public static void StartWebServer(string url)
        {
            ws = new WebServer(o => o
            .WithUrlPrefix(url)
            .WithMode(HttpListenerMode.EmbedIO)
            .WithAutoLoadCertificate())
            .WithCors(origins: "*")
            .WithLocalSessionManager()
            .HandleHttpException((context, exception) =>
            {
                // A 404 gets a short fixed body with an explicit length and no chunking. A
                // redirect uses the exception message as the target URL.
                switch (exception.StatusCode)
                {
                    case Constants.StatusCodeNotFound:
                        context.Response.StatusCode = exception.StatusCode;
                        var notFoundBytes = Encoding.UTF8.GetBytes($"Client error: {exception.StatusCode}");
                        context.Response.ContentEncoding = Encoding.UTF8;
                        context.Response.ContentType = Swan.Net.Mime.MimeType.Json;
                        context.Response.ContentLength64 = notFoundBytes.LongLength;
                        context.Response.SendChunked = false;
                        return context.Response.OutputStream.WriteAsync(notFoundBytes, 0, notFoundBytes.Length);

                    case Constants.StatusCodeRedirect:
                        context.Redirect(exception.Message);
                        return Task.CompletedTask;
                }

                // Any other status is sent as a JSON object carrying the message, status code,
                // stack trace, date and request id.
                var result = new
                {
                    Message = exception.Message,
                    StatusCode = exception.StatusCode,
                    StackTrace = exception.StackTrace,
                    DateTime = HttpContext.Current?.Date ?? DateTime.Now,
                    TraceIdentifier = HttpContext.Current?.Id
                };

                context.Response.StatusCode = exception.StatusCode;
                if (context.SupportCompressionOption(CompressionMethod.Gzip, out var option)) option.DeflateStream = true;
                return context.SendDataAsync(result);
            });
            // The action at "/" is registered after the API module, so it answers requests that
            // the /balikobot_api controller does not handle.
            ws.WithLocalSessionManager()
            .WithWebApi("/balikobot_api", m => m.WithController<BBController>())
            .RegisterModule(new ActionModule("/", HttpVerbs.Any, context =>
            {
                var data = new
                {
                    Message = "Toto je server aplikace 'Zásilkovna(BB)pro Pohodu.Net'.",
                    Date = HttpContext.Current?.Date ?? DateTime.Now,
                    Id = HttpContext.Current?.Id
                };

                return context.SendDataAsync(data);
            }));


            // RunAsync is not awaited: the method returns at once while the server keeps listening
            // in the background.
            ws.RunAsync();
            //aby bylo mozne spustit server bez pristupu k ip adrese, je treba spustit CMD v roli administratora a zadat: netsh http add urlacl url=http://+:5656/balikobot_api user=everyone
        }

        public static void StopWebServer()
        {
            if (ws != null)
            {
                // Dispose stops the listener. Clearing ws makes a second StopWebServer call do
                // nothing.
                ws.Dispose();
                ws = null;
            }
        }
    }
}
