/*
 * Helpers for the mail and shipping side of the program. They read tagged values out of a
 * free-text note, fill DataGridView cells with package numbers and a tracking-link label, split
 * address lists, and create, check and release one of three mail-sending clients. CreateSmtpClient
 * picks one transport from the Email settings (the Gmail API with Google OAuth, Microsoft Graph
 * with MSAL, or a MailKit SMTP connection) and returns it in a tuple together with an error text.
 * A MimeMessage can then be converted by ConvertMimeKitToGmailMessage or
 * ConvertMimeKitToMSGraphMessage for the two API transports, while MailKit takes it as is. Both
 * OAuth paths read client data from text.json and may rewrite Settings.SmtpUsername to the account
 * that actually signed in, and the matching Dispose methods release each client.
 */
using MailKit.Net.Smtp;
using MimeKit;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Reflection;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data;
using ClosedXML.Excel;
using System.Data.SqlClient;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Gmail.v1;
using System.Linq.Expressions;
using Google.Apis.Oauth2.v2.Data;
using System.Windows.Forms.Design;
using Microsoft.Graph;
using Microsoft.Identity.Client;
using System.Threading.Tasks;
using Google.Apis.Oauth2.v2;
using System.Security.Cryptography;
using System.Data.SqlTypes;
using Google.Apis.Gmail.v1.Data;
using Google.Apis.Auth;

namespace TalneZo
{
    public static partial class Functions
    {
        /// <summary>
        /// Returns the value for one numbered tag from the note text, or "" when the note is null
        /// or empty. Codes 1 to 15 each map to a key ending in a colon, which GetStringBetween
        /// reads up to the next ";". Code 1 has its own format when IsInshop accepts the API name
        /// from the main form.
        /// </summary>
        public static string ReadItemFromPohodaNote(string data, byte itemType)
        {
            if (!string.IsNullOrEmpty(data))
            {
                switch (itemType)
                {
                    case 1:
                        // In the IsInshop format the branch label is "Pobočka:" and its value ends
                        // at a space or line break, not at a semicolon. Other formats use the
                        // lowercase "pobocka:" key with a ";" terminator.
                        if (IsInshop(Program.frm1.TxtBbApiName.Text))
                        {
                            // The first match is used, compared case-insensitively under the
                            // current culture, so "POBOČKA:" matches as well.
                            int startIndex = data.IndexOf("Pobočka:", StringComparison.CurrentCultureIgnoreCase);
                            if (startIndex >= 0)
                            {
                                //začátek pobocky nalezen
                                startIndex += "Pobočka:".Length; //hledáme další mezeru nebo konec zprávy
                                while (startIndex < data.Length && data[startIndex] == ' ') startIndex++;
                                // Only space, CR and LF end the value, so a branch name containing
                                // a space is cut after its first word.
                                char[] delimiters = { ' ', '\r', '\n' }; //najdi zarážku
                                int delimiterIndex = 0;
                                // If only spaces follow the colon, startIndex equals data.Length
                                // and IndexOfAny finds nothing. The length then becomes zero, so
                                // the result is "".
                                int foundDelimiterIndex = data.IndexOfAny(delimiters, startIndex);
                                if (foundDelimiterIndex >= 0)
                                {
                                    //našla se zarážka
                                    delimiterIndex = foundDelimiterIndex - startIndex;
                                }
                                else
                                {
                                    //nenašla se zarážka, je to pobocka na konci zpravy
                                    delimiterIndex = data.Length - startIndex;
                                }//končí hledáme nejbližší zarážku za začátkem
                                // Without a delimiter the value reaches the end of the note;
                                // spaces right after the colon are skipped before the search,
                                // so "Pobočka: 123" gives the result "123".
                                return data.Substring(startIndex, delimiterIndex)?.Trim();
                            }
                            else return "";
                        }
                        else
                            return GetStringBetween(data, "pobocka:", ";", true);
                    case 2:
                        return GetStringBetween(data, "sluzba:", ";", true);
                    case 3:
                        // The weight's decimal separator is rewritten to match the current
                        // culture. Under a "," culture "vaha:2.5;" yields "2,5", and under a "."
                        // culture "2,5" yields "2.5".
                        string weight = GetStringBetween(data, "vaha:", ";", true);
                        string decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                        // Cultures with any other separator leave the text as found. The
                        // null-conditional calls keep a null result from GetStringBetween as null.
                        if (decimalSeparator.Equals("."))
                            weight = weight?.Replace(",", ".");
                        else if (decimalSeparator.Equals(","))
                            weight = weight?.Replace(".", ",");
                        return weight;
                    case 4:
                        return GetStringBetween(data, "poznamka:", ";", true);
                    case 5:
                        // Both spellings are read. The "ppl_sobota:" value wins, and "sobota:" is
                        // used only when the first is null or empty.
                        string saturday = GetStringBetween(data, "ppl_sobota:", ";", true);
                        string saturday2 = GetStringBetween(data, "sobota:", ";", true);
                        if (string.IsNullOrEmpty(saturday) && !string.IsNullOrEmpty(saturday2))
                            saturday = saturday2;
                        return saturday;
                    case 6:
                        return GetStringBetween(data, "pocet:", ";", true);
                    case 7:
                        return GetStringBetween(data, "cp_odvoz:", ";", true);
                    case 8:
                        return GetStringBetween(data, "cp_krehke:", ";", true);
                    case 9:
                        return GetStringBetween(data, "cp_firma:", ";", true);
                    case 10:
                        return GetStringBetween(data, "swap:", ";", true);
                    case 11:
                        return GetStringBetween(data, "vek_overit:", ";", true);
                    case 12:
                        return GetStringBetween(data, "vek_rok:", ";", true);
                    case 13:
                        // As with Saturday, "neskladne:" is preferred and "cp_neskladne:" fills in
                        // only when the first lookup returns nothing.
                        string cpNeskladne = GetStringBetween(data, "neskladne:", ";", true);
                        string cpNeskladne2 = GetStringBetween(data, "cp_neskladne:", ";", true);
                        if (string.IsNullOrEmpty(cpNeskladne) && !string.IsNullOrEmpty(cpNeskladne2))
                            cpNeskladne = cpNeskladne2;
                        return cpNeskladne;
                    case 14:
                        return GetStringBetween(data, "cp_posterestante:", ";", true);
                    case 15:
                        return GetStringBetween(data, "postnummer:", ";", true);
                    // Unknown codes, including 0 and 16 and above, return the whole note unchanged
                    // rather than an empty string.
                    default:
                        return data;
                }
            }
            else return "";
        }

        /// <summary>
        /// Binds the cell to the distinct carrier_id and carrier_id_swap values of the packages and
        /// selects the first one. A null list, or one without any non-empty number, leaves the cell
        /// untouched, keeping its previous items and value.
        /// </summary>
        public static void FillComboboxWithPackageNumbers(DataGridViewComboBoxCell cmbCell, List<Package> packages, bool isMu)
        {
            var comboItemsDict = new Dictionary<string, string>();
            HashSet<string> packageNumbers = packages?.Where(p => !string.IsNullOrEmpty(p.carrier_id))  // Filtrujeme prázdné hodnoty
                                                      .Select(p => p.carrier_id)                         // Měníme objekt na prvek pro distinct
                                                      .ToHashSet();                                      // Získáme HashSet z unikátních hodnot

            HashSet<string> packageNumbersSwap = packages?.Where(p => !string.IsNullOrEmpty(p.carrier_id_swap)) // Filtrujeme prázdné hodnoty
                                                          .Select(p => p.carrier_id_swap)                      // Měníme objekt na prvek pro distinct
                                                          .ToHashSet();                                       // Získáme HashSet z unikátních hodnot

            // Key and value are the same string, so a number found in both sets appears only once
            // in the list.
            foreach (var pno in packageNumbers ?? Enumerable.Empty<string>())
                comboItemsDict[pno] = pno;
            foreach (var pno in packageNumbersSwap ?? Enumerable.Empty<string>())
                comboItemsDict[pno] = pno;
            if (comboItemsDict.Count > 0)
            {
                // DataSource is cleared first because a bound combo cell's Items collection cannot
                // be cleared. The value is reset so it never points at an item missing from the
                // new list.
                cmbCell.DataSource = null;
                cmbCell.Items.Clear();          // Vyčistí seznam položek
                cmbCell.Value = null;           // Smaže hodnotu
                // A BindingSource over the dictionary exposes KeyValuePair entries, hence "Value"
                // for the shown text and "Key" for the stored value.
                cmbCell.DataSource = new BindingSource(comboItemsDict, null);
                cmbCell.DisplayMember = "Value";
                cmbCell.ValueMember = "Key";
                // Items[0] is read after binding, so it holds the first bound pair; the Count
                // check above guarantees it exists.
                var defaultItem = (KeyValuePair<string, string>)cmbCell.Items[0];
                cmbCell.Value = defaultItem.Key;
            }
        }
        /// <summary>
        /// Shows the "Web" label with a tooltip when there is at least one package. With a null or
        /// empty list only the tooltip is cleared, and any earlier Value stays.
        /// </summary>
        public static void FillTextboxWithLinkText(DataGridViewTextBoxCell txtCell, List<Package> packages)
        {
            if (packages != null && packages.Count > 0)
            {
                txtCell.Value = "Web";
                txtCell.ToolTipText = "Po kliknutí se zobrazí webová stránka dopravce se sledováním vybraného balíku";
            }
            else
                txtCell.ToolTipText = "";
        }
        public static List<string> SeparateMails(string mails)
        {
            // Rozdělení pomocí více oddělovačů
            var przbl = mails.Split(new[] { ";", ",", " " }, StringSplitOptions.RemoveEmptyEntries);
            return przbl?.Select(p => p?.Trim()).ToList();
        }

        /// <summary>
        /// Gets an MSAL token for sending mail as emailAddress, first silently from the token cache
        /// and otherwise through an interactive browser sign-in. The authority is the "common"
        /// endpoint, so both personal and organisational accounts can sign in.
        /// </summary>
        private static async Task<AuthenticationResult> GetMS365PublicClientOAuth2CredentialsAsync(
    string ClientId, string TenantId, string emailAddress)
        {
            var options = new PublicClientApplicationOptions
            {
                ClientId = ClientId,            // Client ID aplikace z Azure AD
                TenantId = "common", // Povolení účtů osobních i organizačních 
            };

            var publicClientApp = PublicClientApplicationBuilder
                .Create(options.ClientId)
                .WithAuthority(AzureCloudInstance.AzurePublic, "common", true)
                .WithRedirectUri("http://localhost")
                .Build();

            // Enable token cache
            TokenCacheHelper.EnableSerialization(publicClientApp.UserTokenCache);

            // offline_access asks for a refresh token, so later silent calls can renew the access
            // token without a prompt.
            var scopes = new[] {
                "offline_access",  // Potřebné pro refresh token (nutné pro reálné použití)
                "Mail.Send"          // Odesílání e-mailu
                                };
            try
            {
                // Použij účet z cache odpovídající zadanému e-mailu
                var accounts = await publicClientApp.GetAccountsAsync();
                // The cached account is matched on its username, ignoring case. Accounts cached
                // for other addresses are ignored.
                var userAccount = accounts.FirstOrDefault(a =>
                    a.Username.Equals(emailAddress, StringComparison.OrdinalIgnoreCase));
                // A missing account is turned into MsalUiRequiredException, so it takes the same
                // interactive path as a cached token that can no longer be used silently.
                if (userAccount != null)
                    return await publicClientApp.AcquireTokenSilent(scopes, userAccount).ExecuteAsync();
                else
                    throw new MsalUiRequiredException("no_account", "No account found in the cache.");
            }
            catch (MsalUiRequiredException)
            {
                // The interactive sign-in is cancelled after 300 seconds, so an abandoned browser
                // window ends in a cancellation exception instead of waiting forever. The login
                // hint only pre-fills the address, so the user may still choose another account.
                using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(300));
                return await publicClientApp.AcquireTokenInteractive(scopes)
                    .WithLoginHint(emailAddress)
                    .ExecuteAsync(cts.Token);
            }
        }
/// <summary>
/// Returns the path of the text.json file in the application directory.
/// </summary>
public static string CestaKTextJson()
{
    // BaseDirectory is the application folder, so the path does not depend on the current working
    // directory.
    return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "text.json");
}
        /// <summary>
        /// Creates one sending transport chosen by the Settings flags, in this order of priority:
        /// SmtpGoogleOAuth, then SmtpMS365OAuth, then plain SMTP. The other two tuple items stay
        /// null. Exceptions are caught and their message is returned in err along with whatever was
        /// built so far, so callers check err instead of catching. The incoming err argument is
        /// overwritten at once.
        /// </summary>
        public static async Task<(string err, SmtpClient MailKitClient, GmailService GmailService, GraphServiceClient MSgraphClient)> CreateSmtpClient(Email Settings, string err = "")
        {
            err = "";
            SmtpClient MailKitClient = null;
            GmailService GmailService = null;
            GraphServiceClient MSgraphClient = null;
            try
            {
                if (Settings.SmtpGoogleOAuth)
                {
                    // Vytvoření instance JObject
                    var jsonObject = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(CestaKTextJson()));
                    if (jsonObject != null)
                    {
                        // The "g" section's "cid" and "cp" entries go through DecryptString and
                        // become the Google client id and secret.
                        Newtonsoft.Json.Linq.JObject dataG = (Newtonsoft.Json.Linq.JObject)jsonObject["g"];
                        string clientId = DecryptString((string)dataG["cid"]);
                        string clientSecret = DecryptString((string)dataG["cp"]);
                        // cacheFolder and cacheFolderPrefix rebuild the path of a cached token
                        // file as ApplicationData\CredentialCacheFolder\prefix plus user key. They
                        // are used only for the rename below.
                        string credentialCacheFolder = "CredentialCacheFolder";
                        string cacheFolderPrefix = "Google.Apis.Auth.OAuth2.Responses.TokenResponse-";
                        string cacheFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), credentialCacheFolder);
                        var scopes = new[] { GmailService.Scope.GmailSend, Oauth2Service.Scope.UserinfoEmail };
                        // SmtpUsername serves as the user key for the stored token, so each
                        // configured address gets its own cache entry.
                        var credential = await GoogleWebAuthorizationBroker.AuthorizeAsync(
                                new ClientSecrets { ClientId = clientId, ClientSecret = clientSecret },
                                scopes,
                                Settings.SmtpUsername,
                                new CancellationTokenSource(TimeSpan.FromSeconds(300)).Token, //pokud se nepodaří do 5 minut přihlásit akci zruší
                                new EncryptedDataStore(credentialCacheFolder, false));
                        credential = credential ?? throw new Exception("Přihlášení přes Google účet se nepodařilo.");

                        // A stale token is refreshed before the service is built, so the first
                        // Gmail call does not start with an expired token.
                        if (credential.Token.IsStale)
                        {
                            await credential.RefreshTokenAsync(CancellationToken.None);
                        }
                        // ApplicationName is taken from the entry assembly's name.
                        GmailService = new GmailService(new Google.Apis.Services.BaseClientService.Initializer
                        {
                            HttpClientInitializer = credential,
                            ApplicationName = Assembly.GetEntryAssembly().GetName().Name
                        });
                        // Použití UserInfo API pro získání e-mailu uživatele
                        TokenResponse token = credential.Token;
                        // The ID token is validated with GoogleJsonWebSignature, and its Email
                        // claim tells which account really signed in. Without an ID token the
                        // configured username is kept.
                        if (token.IdToken != null)
                        {
                            var payload = await GoogleJsonWebSignature.ValidateAsync(token.IdToken);
                            // If the user signed in with a different Google account than
                            // configured, the cached token file is moved from the configured
                            // address's name to the real one, replacing any older file there.
                            // SmtpUsername is then changed to match, and the caller sees the
                            // change through the shared Settings object.
                            if ((Settings.SmtpUsername != payload.Email) && !string.IsNullOrEmpty(payload.Email))
                            {
                                // e-mail se zadanými údaji neodpovídá že které je přihlášen Google
                                // pro korektní cache ukládání se přejmenuje patřičně
                                var cacheFullFileNameReq = Path.Combine(cacheFolder, cacheFolderPrefix + Settings.SmtpUsername);
                                var cacheFullFileNameAct = Path.Combine(cacheFolder, cacheFolderPrefix + payload.Email);
                                if (File.Exists(cacheFullFileNameReq))
                                {
                                    if (File.Exists(cacheFullFileNameAct))
                                        File.Delete(cacheFullFileNameAct);
                                    File.Move(cacheFullFileNameReq, cacheFullFileNameAct);
                                }
                                //nastav dle skutečnosti
                                Settings.SmtpUsername = payload.Email;
                            }
                        }
                    }
                }
                else if (Settings.SmtpMS365OAuth)
                {

                    var jsonObject = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(CestaKTextJson()));
                    if (jsonObject != null)
                    {
                        // The "o" section supplies the "cid" and "tid" values, each passed through
                        // DecryptString.
                        Newtonsoft.Json.Linq.JObject dataO = (Newtonsoft.Json.Linq.JObject)jsonObject["o"];
                        var cid = DecryptString((string)dataO["cid"]);
                        var tid = DecryptString((string)dataO["tid"]);
                        // Použijeme BaseBearerTokenAuthenticationProvider pro zabezpečení přístupu
                        var authProvider = new Microsoft.Kiota.Abstractions.Authentication.BaseBearerTokenAuthenticationProvider(
                            new RefreshableTokenProvider(async () =>
                            {
                                // This delegate is not invoked in this method;
                                // RefreshableTokenProvider calls it. Each call goes through the
                                // MSAL cache first and may open a browser, and it overwrites
                                // Settings.SmtpUsername when the signed-in account differs.
                                AuthenticationResult authResult = await GetMS365PublicClientOAuth2CredentialsAsync(cid, tid, Settings.SmtpUsername);
                                if ((Settings.SmtpUsername != authResult.Account.Username && !string.IsNullOrEmpty(authResult.Account.Username)))
                                {
                                    // e-mail se zadanými údaji neodpovídá že které je přihlášen
                                    Settings.SmtpUsername = authResult.Account.Username;
                                }
                                return authResult.AccessToken; // Vrací výchozí AccessToken
                            }));
                        // Vytvoření GraphServiceClient
                        MSgraphClient = new GraphServiceClient(authProvider);
                    }
                }
                else
                {
                    // The MailKit client connects and, if required, authenticates here, so on
                    // success the returned client is ready to send.
                    MailKitClient = new SmtpClient();
                    MailKitClient.Timeout = 60000; // 60 vteřin na spojení a navazování, default je infinite
                                                   // certifikát serveru musí být platný
                    MailKitClient.ServerCertificateValidationCallback = (s, c, h, e) => e == SslPolicyErrors.None;
                    // The allowed protocol versions are limited to TLS 1.0, 1.1 and 1.2.
                    MailKitClient.SslProtocols = SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12;

                    // Zabezpečení spojení se zvolí automaticky podle portu serveru
                    await MailKitClient.ConnectAsync(Settings.SmtpServer, Settings.SmtpPort, MailKit.Security.SecureSocketOptions.Auto);

                    // Servers that accept mail without a login are used without AuthenticateAsync
                    // when SmtpAuthNeeded is false.
                    if (Settings.SmtpAuthNeeded)
                        await MailKitClient.AuthenticateAsync(Settings.SmtpUsername, Settings.SmtpPassword);
                }
            }
            catch (Exception ex)
            {
                // Only the message text is kept; the exception type and stack trace are dropped.
                err = ex.Message;
            }

            // After a failure the tuple may still hold a client created before the exception. For
            // example, a MailKit client whose login failed is still connected, and the Dispose
            // methods can release it.
            return (err, MailKitClient, GmailService, MSgraphClient);
        }

        /// <summary>
        /// Sends QUIT through DisconnectAsync(true) and ignores any failure there so that Dispose
        /// always runs. It returns the same, now disposed, instance rather than null.
        /// </summary>
        public static async Task<SmtpClient> DisposeSmtpClient(SmtpClient MailKitClient)
        {
            // Odpojení serveru v případě, že je klient instalován
            if (MailKitClient != null)
            {
                try
                { await MailKitClient.DisconnectAsync(true); }
                catch (Exception) { };
                MailKitClient.Dispose(); // nemusí jít, ale pokud ano, tak to uvolní balast
            }
            return MailKitClient;
        }
        /// <summary>
        /// Disposes the service if present and always returns null, so the caller can write the
        /// result back into its own variable.
        /// </summary>
        public static GmailService DisposeGMailService(GmailService gmservice)
        {
            if (gmservice != null)
            {
                gmservice.Dispose();
            }
            gmservice = null;
            return gmservice;
        }
        /// <summary>
        /// Disposes the client if present and always returns null, like the Gmail variant.
        /// </summary>
        public static GraphServiceClient DisposeMSgraphClient(GraphServiceClient MSgraphClient)
        {
            MSgraphClient?.Dispose();
            MSgraphClient = null;
            return MSgraphClient;
        }
        /// <summary>
        /// Returns true only for an existing client that MailKit still reports as connected.
        /// </summary>
        public static bool IsSmtpClientConnected(SmtpClient MailKitClient)
        {
            if (MailKitClient != null && MailKitClient.IsConnected)
                return true;
            return false;
        }
        /// <summary>
        /// Only checks that the service object exists and makes no request, so a revoked or expired
        /// grant still reports true.
        /// </summary>
        public static bool IsGMailServiceConnected(GmailService gmservice)
        {
            if (gmservice != null)
                return true;
            return false;
        }
        /// <summary>
        /// Same rule as for Gmail: any non-null client counts as connected.
        /// </summary>
        public static bool IsMSGraphClientConnected(GraphServiceClient MSgraphClient)
        {
            if (MSgraphClient != null)
                return true;
            return false; 
        }
        /// <summary>
        /// Serialises the whole MIME message, headers included, and stores it as base64url without
        /// padding. "+" becomes "-", "/" becomes "_" and trailing "=" are removed, so "ab+/==" ends
        /// as "ab-_".
        /// </summary>
        public static Google.Apis.Gmail.v1.Data.Message ConvertMimeKitToGmailMessage(MimeKit.MimeMessage message)
        {
            var rawMessage = new Google.Apis.Gmail.v1.Data.Message();
            using (var memoryStream = new MemoryStream())
            {
                message.WriteTo(memoryStream);
                var base64EncodedEmail = Convert.ToBase64String(memoryStream.ToArray());

                // Gmail API vyžaduje správný formát pro uložení
                rawMessage.Raw = base64EncodedEmail.Replace('+', '-')
                    .Replace('/', '_')
                    .Replace("=", "");
            }
            return rawMessage;
        }

        /// <summary>
        /// Maps a MimeKit message onto a Graph Message: subject, one body, recipient lists,
        /// Reply-To, the first From mailbox and attachments. When an HTML body exists only it is
        /// carried, and the plain-text alternative is dropped.
        /// </summary>
        public static Microsoft.Graph.Models.Message ConvertMimeKitToMSGraphMessage(MimeKit.MimeMessage mimeMsg)
        {
            // Konverze adresátů (To, Cc, Bcc)
            List<Microsoft.Graph.Models.Recipient> PrevestAdresy(MimeKit.InternetAddressList adresy)
            {
                List<Microsoft.Graph.Models.Recipient> recipients = new List<Microsoft.Graph.Models.Recipient>();
                // Only mailbox entries are converted, each into a Recipient with address and
                // display name.
                foreach (var mailbox in adresy.Mailboxes)
                {
                    recipients.Add(new Microsoft.Graph.Models.Recipient
                    {
                        EmailAddress = new Microsoft.Graph.Models.EmailAddress
                        {
                            Address = mailbox.Address,
                            Name = mailbox.Name // Volitelně
                        }
                    });
                }
                return recipients;
            }
            // Inicializace zprávy Outlook Graph API
            var outlookEmail = new Microsoft.Graph.Models.Message();
            // Předmět
            outlookEmail.Subject = mimeMsg.Subject;
            // Tělo zprávy
            if (!string.IsNullOrEmpty(mimeMsg.HtmlBody))
            {
                outlookEmail.Body = new Microsoft.Graph.Models.ItemBody
                {
                    ContentType = Microsoft.Graph.Models.BodyType.Html,
                    Content = mimeMsg.HtmlBody
                };
            }
            else
            {
                outlookEmail.Body = new Microsoft.Graph.Models.ItemBody
                {
                    ContentType = Microsoft.Graph.Models.BodyType.Text,
                    Content = mimeMsg.TextBody
                };
            }
            // Příjemci (To, Cc, Bcc)
            outlookEmail.ToRecipients = PrevestAdresy(mimeMsg.To);
            // Empty Cc or Bcc lists still produce empty, non-null recipient lists.
            outlookEmail.CcRecipients = PrevestAdresy(mimeMsg.Cc);
            outlookEmail.BccRecipients = PrevestAdresy(mimeMsg.Bcc);
            // ReplyTo (pokud existuje)
            // Odesílatel (From) - obvykle nemusíme nastavovat, sám si nastaví SMTP účtu.
            if ((mimeMsg.ReplyTo.Count > 0))
                outlookEmail.ReplyTo = PrevestAdresy(mimeMsg.ReplyTo);
            // Only the first From mailbox is used, and any further senders are ignored.
            if (mimeMsg.From.Count > 0)
            {
                var firstFrom = mimeMsg.From.Mailboxes.FirstOrDefault();
                if (null != firstFrom)
                    outlookEmail.From = new Microsoft.Graph.Models.Recipient
                    {
                        EmailAddress = new Microsoft.Graph.Models.EmailAddress
                        {
                            Address = firstFrom.Address,
                            Name = firstFrom.Name
                        }
                    };
            }
            // Přílohy a vložené obrázky (Inline Attachments)
            var attachments = new List<Microsoft.Graph.Models.Attachment>();

            // Every leaf MimePart is considered, including parts nested in multipart containers.
            // Text parts without a file name are skipped because they are the bodies already
            // copied above.
            foreach (var part in mimeMsg.BodyParts.OfType<MimePart>())
            {
                var isText = part.ContentType.MediaType.Equals("text", StringComparison.OrdinalIgnoreCase);
                var hasFileName = !string.IsNullOrEmpty(part.FileName);

                // Přidáváme vše kromě textu bez názvu souboru (textové části tvoří tělo zprávy)
                if (!isText || hasFileName)
                {
                    using var ms = new MemoryStream();
                    // DecodeTo undoes the transfer encoding, such as base64, so ContentBytes holds
                    // the decoded file bytes.
                    part.Content.DecodeTo(ms);

                    // A null file name becomes "unnamed_attachment", and ContentType takes the
                    // part's full MIME type.
                    var attachment = new Microsoft.Graph.Models.FileAttachment
                    {
                        OdataType = "#microsoft.graph.fileAttachment",
                        Name = part.FileName ?? "unnamed_attachment",
                        ContentType = part.ContentType.MimeType,
                        ContentBytes = ms.ToArray()
                    };

                    // Pokud je to obrázek pro inline zobrazení
                    if (!string.IsNullOrEmpty(part.ContentId))
                    {
                        attachment.IsInline = true;
                        // Surrounding angle brackets are trimmed, so "<img1@local>" becomes
                        // "img1@local".
                        attachment.ContentId = part.ContentId.Trim('<', '>');
                    }

                    attachments.Add(attachment);
                }
            }
            // When no part qualified, Attachments stays null instead of holding an empty list.
            if (attachments.Any())
            {
                outlookEmail.Attachments = attachments;
            }
            return outlookEmail;
        }
    }









}
