/*
 * Exposes the HTTP endpoints that a mobile picking app and external label sources call on this
 * desktop program, using the EmbedIO Web API. Most handlers first call the authentication, profile
 * and mobile-id checks imported from BBWebServer, then read headers, query values or the body.
 * Each one moves its work onto the WinForms UI thread through Program.frm1.Invoke or BeginInvoke,
 * so form and control state is only touched there. Around longer work a wait form is opened and
 * then closed in a finally block. Failures reach the client as HTTP 400. Whether a picking window
 * is found in Application.OpenForms decides which path several handlers take.
 */
using EmbedIO;
using EmbedIO.WebApi;
using static TalneZo.BBWebServer;
using Swan.Logging;
using System;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Collections.Specialized;
using System.IO;
using Newtonsoft.Json.Linq;
using EmbedIO.Routing;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Collections.Generic;

namespace TalneZo
{
    /// <summary>
    /// The route handlers share no fields; all state they use lives on Program.frm1 or in the open
    /// forms.
    /// </summary>
    public sealed class BBController : WebApiController
    {
        [Route(HttpVerbs.Get, "/hello")]
        public string TestComm()
        {
            // This endpoint does no authentication check and only reports who is answering.
            Logger.Info($"Hello request from { HttpContext.Request.RemoteEndPoint.Address } to { HttpContext.Request.LocalEndPoint.Address }");
            string ProfileName = "";
            string BbApiName = "";
            // The controls are read through Invoke because the request runs off the UI thread.
            // Invoke blocks until the lambda has run, so both captured locals are filled before
            // the headers are written.
            Program.frm1.CmbProfiles.Invoke(new MethodInvoker(() =>
            {
                // The null-conditional gives null rather than throwing when no profile is
                // selected.
                ProfileName = Program.frm1.CmbProfiles.SelectedItem?.ToString();
                BbApiName = Program.frm1.TxtBbApiName.Text;
            }));
            HttpContext.Response.Headers.Add("X-BBAPI-User", BbApiName);
            HttpContext.Response.Headers.Add("X-Profile-Name", ProfileName);
            // HELLO_MESSAGE comes from the static import of BBWebServer.
            return HELLO_MESSAGE;
        }

        [Route(HttpVerbs.Get, "/picking")]
        public async Task<string> SendPicking([QueryData] NameValueCollection parameters)
        {
            CheckAuthentication(HttpContext);
            // With a form named ExpeditionPicking open, the whole picking dataset is returned
            // without a document number or mobile id. Otherwise a single document is sent to the
            // identified phone.
            if (Application.OpenForms["ExpeditionPicking"] != null) //do pickovaciho okna
            {
                // Task.Run keeps the data gathering off the request thread. A non-empty error
                // turns into a 400, and the headers below are then never added.
                var JsonToSend = await Task.Run(() => ExpeditionPickingCommon.ReturnPickingDataToMobile());
                var json = JsonToSend.response;
                var error = JsonToSend.error;
                if (!string.IsNullOrEmpty(error))
                    throw HttpException.BadRequest($"Chyba při posílání položek pro picking: {error}");
                string ProfileName = "";
                string ActualUserName = "";
                string BbApiName = "";
                Program.frm1.CmbProfiles.Invoke(new MethodInvoker(() =>
                {
                    ProfileName = Program.frm1.CmbProfiles.SelectedItem?.ToString();
                    ActualUserName = Program.frm1.GetActualUserName();
                    BbApiName = Program.frm1.TxtBbApiName.Text;
                }));
                HttpContext.Response.Headers.Add("X-Welbedor-User", ActualUserName);
                HttpContext.Response.Headers.Add("X-BBAPI-User", BbApiName);
                HttpContext.Response.Headers.Add("X-Profile-Name", ProfileName);
                return json;
            }
            else
            {
                // The profile is compared only when the phone sent a non-empty X-Profile-Name
                // header, so older clients without it still pass.
                if (!string.IsNullOrEmpty(ReadItemFromHeader(HttpContext.Request.Headers["X-Profile-Name"])))
                    CheckProfileName(HttpContext); //zkontrolujeme, jestli aktualni profil odpovida tomu z mobilu (pokud je profil vubec prenasen)
                var mobileId = ReadItemFromHeader(HttpContext.Request.Headers["X-Welbedor-MobileId"]);
                // The check is handed the context and not the value read just above, so it looks
                // at the header on its own.
                CheckEmptyMobileId(HttpContext);
                var dokladnr = ReadItemFromParameters("dokladnr", parameters);
                if (!string.IsNullOrEmpty(dokladnr))
                {
                    string ProfileName = "";
                    string ActualUserName = "";
                    string BbApiName = "";
                    Program.frm1.Invoke(new MethodInvoker(() =>
                    {
                        ProfileName = Program.frm1.CmbProfiles.SelectedItem?.ToString();
                        ActualUserName = Program.frm1.GetActualUserName();
                        BbApiName = Program.frm1.TxtBbApiName.Text;
                    }));
                    // TryParse leaves false for a missing or non-boolean value. For example "True"
                    // or "true" gives true, while "1" or an absent parameter gives false.
                    bool.TryParse(ReadItemFromParameters("LoadAlsoFinishedRecords", parameters), out bool bLoadAlsoFinishedRecords);
                    bool.TryParse(ReadItemFromParameters("OnlyPrintLabel", parameters), out bool bOnlyPrintLabel);
                    WaitForm waitForm = null;
                    Task<DialogResult> waitFormTask = null;
                    try
                    {
                        //definice formulare s cekanim
                        Program.frm1.InvokeWaitformIfRequired(out waitForm, out waitFormTask, $"Posílám data do mobilní aplikace '{mobileId}'");
                        // Invoke runs this lambda on the UI thread. That starts the async send
                        // there and hands back its Task, and .Result then blocks the request
                        // thread until the task finishes.
                        Func<Task<(string, string, string)>> onlyTask = async () => await ExpeditionPickingCommon.SendPolozkyForOneDoklad(mobileId, dokladnr, bLoadAlsoFinishedRecords, bOnlyPrintLabel);
                        var JsonToSend = ((Task<(string, string, string)>)(Program.frm1.Invoke(onlyTask))).Result;
                        var json = JsonToSend.Item1;
                        var error = JsonToSend.Item2;
                        var info = JsonToSend.Item3;
                        // A non-empty info takes precedence over error. It comes back as an
                        // indented JSON object like {"info": "..."} with status 405 and without
                        // the user headers.
                        if (!string.IsNullOrEmpty(info))
                        {
                            JObject response = new JObject { { "info", info } };
                            HttpContext.Response.StatusCode = (int)HttpStatusCode.MethodNotAllowed;
                            return JsonConvert.SerializeObject(response, Formatting.Indented);
                        }
                        if (!string.IsNullOrEmpty(error))
                            throw new Exception(error);
                        HttpContext.Response.Headers.Add("X-Welbedor-User", ActualUserName);
                        HttpContext.Response.Headers.Add("X-BBAPI-User", BbApiName);
                        HttpContext.Response.Headers.Add("X-Profile-Name", ProfileName);
                        return json;
                    }
                    catch(Exception e)
                    {
                        // Every failure inside the try, including the error string rethrown above,
                        // becomes a 400 carrying the exception message. The finally still closes
                        // the wait form.
                        throw HttpException.BadRequest(e.Message);
                    }

                    finally
                    {
                        await Program.frm1.InvokeCloseWaitformIfRequired(waitForm, waitFormTask);
                    }

                }
                else
                    throw HttpException.BadRequest($"Z mobilu nepřišlo číslo dokladu.");
            }

        }

        [Route(HttpVerbs.Get, "/images")]
        public async Task SendImages([QueryData] NameValueCollection parameters)
        { //chci posílat obrázky pro konkrétní doklad, který bude načten do mobilního telefonu..
            CheckAuthentication(HttpContext);
            var dokladnr = ReadItemFromParameters("dokladnr", parameters);
            Record oneRec = null;
            if (!string.IsNullOrEmpty(dokladnr))
            {
                // ListOfRecords is enumerated as key/value pairs. The first record whose non-empty
                // PohodaNumber matches dokladnr under current-culture, case-insensitive comparison
                // is used, otherwise null.
                oneRec = Program.frm1.ListOfRecords.Where(r => (!string.IsNullOrEmpty(r.Value.PohodaNumber)) && (r.Value.PohodaNumber.Equals(dokladnr, StringComparison.CurrentCultureIgnoreCase)))
                    .Select(r=> r.Value).FirstOrDefault();
            }

            // With no dokladnr, or no match, a null record is still passed on, and
            // ReturnImagesToMobile decides what that means.
            var ImagesToSend = await Task.Run(() => ExpeditionPickingCommon.ReturnImagesToMobile(oneRec));
            var files = ImagesToSend.Item1;
            var error = ImagesToSend.Item2;
            if (string.IsNullOrEmpty(error))
            {
                // Item1 is treated as a file path. The whole file is loaded into memory and
                // written as the raw response body.
                byte[] bytes = File.ReadAllBytes(files);
                using (Stream stream = HttpContext.OpenResponseStream())
                {
                    await stream.WriteAsync(bytes, 0, bytes.Length);
                }
            }
            else
                throw HttpException.BadRequest($"Chyba při posílání obrázků pro picking: {error}");
        }

        [Route(HttpVerbs.Post, "/picking")]
        public async Task<string> ReceivePicking()
        {

            string ret = "";
            CheckAuthentication(HttpContext);
            var data = await HttpContext.GetRequestBodyAsStringAsync();
            CheckEmptyData(data);
            CheckProfileName(HttpContext); //zkontrolujeme, jestli aktualni profil odpovida tomu z mobilu
            // X-Welbedor-FinishPickingNow is read with the same lenient parse, so anything but
            // "true" in any casing means false.
            bool.TryParse(ReadItemFromHeader(HttpContext.Request.Headers["X-Welbedor-FinishPickingNow"]), out bool bFinishPickingNow);
            var frm = Application.OpenForms["ExpeditionPicking"];
            var frm2 = Application.OpenForms["ExpeditionPickingNew"];
            // Either picking form being open sends the data straight into that window's
            // processing, with no pairing check.
            if (frm != null || frm2 != null) //pokud je pickovací okno otevřene, neřešíme, jestli je doklad spárován a není třeba prasovat obrázky, ale voláme metodu ProcessPickingDataFromMobile přímo
            {
                try
                {
                    //aktualizovat radky v pickovacim formulari - nema se nacitat
                    //aktualizovat radky a natahat obrazky (aktualizaci delat az po aktualizaci formulare..)
                    ProcessPickingDataFromMobileMethod asyncMethod = ExpeditionPickingCommon.ProcessPickingDataFromMobileAsync;
                    // BeginInvoke only posts the call to the ExpeditionPicking form's thread and
                    // returns at once. The client gets "ok" before processing runs, and the catch
                    // below only sees errors raised while posting. Mobile id and document id are
                    // passed empty, and finishing is passed as false.
                    IAsyncResult asyncResult = Program.frm1.ExpeditionPicking.BeginInvoke(asyncMethod, data, "", "", false);
                    ret = "ok";
                }
                catch (Exception e)
                {
                    throw HttpException.BadRequest($"Data přijata na server Balíkobotu, ale nepodařilo se je nahrát do pickovací tabulky, chyba: {e.Message}");
                }

            }
            else
            {
                //klasická situace - nemáme otevřené pickovací okno s nápickovanými daty, ale načteme data a zpracujeme je
                var mobileId = ReadItemFromHeader(HttpContext.Request.Headers["X-Welbedor-MobileId"]);
                CheckEmptyMobileId(HttpContext);
                WaitForm waitForm = null;
                Task<DialogResult> waitFormTask = null;
                try
                {
                    //definice formulare s cekanim
                    Program.frm1.InvokeWaitformIfRequired(out waitForm, out waitFormTask, $"Přijímám data z mobilní aplikace '{mobileId}'");
                    string DokladId = ReadItemFromHeader(HttpContext.Request.Headers["X-Welbedor-DokladId"]);
                    // Here the document id comes from the X-Welbedor-DokladId header, not from a
                    // query parameter.
                    Func<Task<(List<string>, string e)>> onlyTask = async () => await ExpeditionPickingCommon.ProcessPickingDataFromMobileAsync(data, mobileId, DokladId, bFinishPickingNow);
                    var JsonToSend = ((Task<(List<string>, string e)>)(Program.frm1.Invoke(onlyTask))).Result;
                    var error = JsonToSend.e;
                    if (!string.IsNullOrEmpty(error))
                        throw new Exception(error);
                    // Item1 lists the ids of the records that processing finished. It is returned
                    // as an indented JSON array, for example ["A1","A2"], or [] when none
                    // finished.
                    var ListOfFinishedRecords = JsonToSend.Item1;

                    ret = JsonConvert.SerializeObject(ListOfFinishedRecords, Formatting.Indented);
                    // The wait form is closed before the follow-up actions are queued, so it is
                    // not shown while those run.
                    await Program.frm1.InvokeCloseWaitformIfRequired(waitForm, waitFormTask);
                    //aktualizovat radky natazene a udelat tisk + zavrit doklad (pokud se bFinishPickingNow==true) + natahat obrazky pro doklad (pokud se vse zavire) - to hlavni se provadi v metode UdelejAkceSDoklademPoAktualizaciPolozek - spustit zde na pozadi:
                    foreach (var dokladId in ListOfFinishedRecords)
                    {
                        UdelejAkceSDoklademPoAktualizaciPolozekMethod asyncMethod = ExpeditionPickingCommon.UdelejAkceSDoklademPoAktualizaciPolozek;
                        // For each finished id, the follow-up actions (print, close, images) are
                        // posted to the main form with its second argument false and are not
                        // awaited. The HTTP response does not wait for them.
                        IAsyncResult asyncResult = Program.frm1.BeginInvoke(asyncMethod, dokladId, false);
                    }

                }
                catch (Exception e)
                {
                    throw HttpException.BadRequest($"Chyba při zpracování dat: {e.Message}");
                }
                finally
                {
                    await Program.frm1.InvokeCloseWaitformIfRequired(waitForm, waitFormTask);
                }
            }
            return ret;
        }

        //metoda pro oschovani Formu na pickovani (dovolat se pres Platformu lze jen na jeden)
        private delegate Task<(List<string>, string e)> ProcessPickingDataFromMobileMethod(string data, string mobileId, string dokladId, bool bFinishPickingNow);

        /// <summary>
        /// This is the delegate type for posting the per-document follow-up to the main form. Its
        /// bool is passed as false above.
        /// </summary>
        private delegate Task UdelejAkceSDoklademPoAktualizaciPolozekMethod(string dokladId, bool bOnlyPrintLabel);

        //metoda pro naparovani dokladu v tabulce a mobilni appce
        [Route(HttpVerbs.Get, "/pair")]
        public async Task<bool> PairRecord([QueryData] NameValueCollection parameters)
        {
            // The false start value is never returned: a missing document number or a non-empty
            // message throws, so the method returns only true or a 400.
            bool ret = false;
            CheckAuthentication(HttpContext);
            CheckProfileName(HttpContext); //zkontrolujeme, jestli aktualni profil odpovida tomu z mobilu
            var mobileId = ReadItemFromHeader(HttpContext.Request.Headers["X-Welbedor-MobileId"]);
            CheckEmptyMobileId(HttpContext);
            var dokladnr = ReadItemFromParameters("dokladnr", parameters);
            if (!string.IsNullOrEmpty(dokladnr))
            {
                WaitForm waitForm = null;
                Task<DialogResult> waitFormTask = null;
                try
                {
                    //definice formulare s cekanim
                    Program.frm1.InvokeWaitformIfRequired(out waitForm, out waitFormTask, $"Páruji doklad z mobilní aplikace '{mobileId}'");
                    // The third argument true selects pairing. UnPairRecord calls the same method
                    // with false. An empty returned message means success.
                    Func<Task<string>> onlyTask = async () => await ExpeditionPickingCommon.PairUnpairOneRecordToMobile(dokladnr, mobileId, true);
                    var hlaska = ((Task<string>)(Program.frm1.Invoke(onlyTask))).Result;
                    if (!string.IsNullOrEmpty(hlaska))
                        throw new Exception(hlaska);
                    ret = true;
                }
                catch(Exception e)
                {
                    throw HttpException.BadRequest($"Chyba při párování dokladu: {e.Message}");
                }
                finally
                {
                    await Program.frm1.InvokeCloseWaitformIfRequired(waitForm, waitFormTask);
                }
            }
            else
                throw HttpException.BadRequest($"Z mobilu nepřišlo číslo dokladu.");
            return ret;
        }

        //metoda pro odparovani dokladu v tabulce a mobilni appce
        [Route(HttpVerbs.Get, "/unpair")]
        public async Task<bool> UnPairRecord([QueryData] NameValueCollection parameters)
        {
            bool ret = false;
            CheckAuthentication(HttpContext);
            CheckProfileName(HttpContext); //zkontrolujeme, jestli aktualni profil odpovida tomu z mobilu
            var mobileId = ReadItemFromHeader(HttpContext.Request.Headers["X-Welbedor-MobileId"]);
            CheckEmptyMobileId(HttpContext);
            var dokladnr = ReadItemFromParameters("dokladnr", parameters);
            if (!string.IsNullOrEmpty(dokladnr))
            {
                WaitForm waitForm = null;
                Task<DialogResult> waitFormTask = null;
                try
                {
                    //definice formulare s cekanim
                    Program.frm1.InvokeWaitformIfRequired(out waitForm, out waitFormTask, $"Odpáruji doklad z mobilní aplikace '{mobileId}'");
                    // Passing false makes the shared pair/unpair routine unpair the document from
                    // this phone.
                    Func<Task<string>> onlyTask = async () => await ExpeditionPickingCommon.PairUnpairOneRecordToMobile(dokladnr, mobileId, false);
                    var hlaska = ((Task<string>)(Program.frm1.Invoke(onlyTask))).Result;
                    if (!string.IsNullOrEmpty(hlaska))
                        throw new Exception(hlaska);
                    ret = true;
                }
                catch (Exception e)
                {
                    throw HttpException.BadRequest($"Chyba při odpárování dokladu: {e.Message}");
                }
                finally
                {
                    await Program.frm1.InvokeCloseWaitformIfRequired(waitForm, waitFormTask);
                }
            }
            else
                throw HttpException.BadRequest($"Z mobilu nepřišlo číslo dokladu.");
            return ret;
        }


        [Route(HttpVerbs.Post, "/picking_finish")]
        public async Task<string> ReceivePickingFinish()
        {

            string ret = "";
            CheckAuthentication(HttpContext);
            var data = await HttpContext.GetRequestBodyAsStringAsync();
            CheckEmptyData(data);
            CheckProfileName(HttpContext); //zkontrolujeme, jestli aktualni profil odpovida tomu z mobilu
            var frm = Application.OpenForms["ExpeditionPicking"];
            var frm2 = Application.OpenForms["ExpeditionPickingNew"];
            // With a picking window open, the body is echoed back unchanged and nothing is stored
            // here.
            if (frm != null || frm2!= null) //pokud je pickovací okno otevřené vráti se pouze data z mobilu (ulozi se na strane pohody az po prijmu dat z mobilu)
            {
                ret = data;
            }
            else
            {
                //klasická situace - nemáme otevřené pickovací okno s nápickovanými daty, ale načteme data a zpracujeme je
                var mobileId = ReadItemFromHeader(HttpContext.Request.Headers["X-Welbedor-MobileId"]);
                CheckEmptyMobileId(HttpContext);
                WaitForm waitForm = null;
                Task<DialogResult> waitFormTask = null;
                try
                {
                    //definice formulare s cekanim
                    Program.frm1.InvokeWaitformIfRequired(out waitForm, out waitFormTask, $"Ukončuji picking z mobilní aplikace '{mobileId}'");
                    // FinishPicking returns the finished record ids and an error text, which are
                    // handled as in ReceivePicking but with no follow-up actions queued.
                    Func<Task<(List<string>, string e)>> onlyTask = async () => await ExpeditionPickingCommon.FinishPicking(data, mobileId);
                    var JsonToSend = ((Task<(List<string>, string e)>)(Program.frm1.Invoke(onlyTask))).Result;
                    var error = JsonToSend.e;
                    if (!string.IsNullOrEmpty(error))
                        throw new Exception(error);
                    var ListOfFinishedRecords = JsonToSend.Item1;
                    ret = JsonConvert.SerializeObject(ListOfFinishedRecords, Formatting.Indented);
                }
                catch (Exception e)
                {
                    throw HttpException.BadRequest($"Chyba při ukončení pickingu: {e.Message}");
                }
                finally
                {
                    await Program.frm1.InvokeCloseWaitformIfRequired(waitForm, waitFormTask);
                }
            }
            return ret;
        }

        [Route(HttpVerbs.Post, "/plussystem/create_label")]
        public async Task<string> PlusSystemCreateLabel()
        {
            string ret = "";

            CheckAuthentication(HttpContext);
            var dataStr = await HttpContext.GetRequestBodyAsStringAsync();
            CheckEmptyData(dataStr);
            Options datObj = JsonConvert.DeserializeObject<Options>(dataStr);
            // Only an exact, case-sensitive Zdroj of "plussystem" is processed. Any other source
            // returns an empty body with the default status.
            if (datObj.Zdroj == "plussystem")
            {
                // FrontaVnejsichPozadavku is awaited before the work and released in the outer
                // finally. This serializes label requests, shared with the Dativery endpoint, and
                // makes sure a slot taken is always given back.
                await Program.frm1.FrontaVnejsichPozadavku.WaitAsync();
                try
                {
                    WaitForm waitForm = null;
                    Task<DialogResult> waitFormTask = null;
                    try
                    {
                        //definice formulare s cekanim
                        Program.frm1.InvokeWaitformIfRequired(out waitForm, out waitFormTask, $"Generuji štítek pro PlusSystém");
                        // The called method returns "" on success or an error text, so a
                        // successful request answers with an empty body.
                        Func<Task<string>> onlyTask = async () => await Program.frm1.PlusSystemCreateLabelFromWebserver(datObj.Typ, datObj.Profil, datObj.Id, datObj.Terminal, datObj.ZavritPriChybe); //zde pouze vrati chybu, pokud nejaka probehla nebo "" pokud OK
                        var s = ((Task < string>)Program.frm1.Invoke(onlyTask)).Result;
                        if (!string.IsNullOrEmpty(s))
                            throw new Exception(s);
                        ret = s;
                    }
                    catch (Exception e)
                    {
                        JObject response = new JObject { { "error", e.Message} };
                        HttpContext.Response.StatusCode = (int)HttpStatusCode.BadRequest;
                        // On failure the status is 400 and the body is the plain message text, not
                        // JSON.
                        ret = e.Message;
                    }
                    finally
                    {
                        await Program.frm1.InvokeCloseWaitformIfRequired(waitForm, waitFormTask);
                    }
                }
                finally
                {
                    Program.frm1.FrontaVnejsichPozadavku.Release();
                }

            }
            return ret;
        }



        [Route(HttpVerbs.Post, "/dativery/create_label")]
        public async Task<string> DativeryCreateLabel()
        {
            string ret = "";
            CheckAuthentication(HttpContext);
            // Progress of this endpoint is also written to the console at each stage.
            Console.WriteLine($"********* Generuji štítek pro Dativery **********");
           var dataStr = await HttpContext.GetRequestBodyAsStringAsync();
            Console.WriteLine($"Endpoint: {HttpContext.Request.Url.AbsoluteUri}");
            Console.WriteLine($"Data: {dataStr}");
            CheckEmptyData(dataStr);
            // Unlike the PlusSystem route, no Zdroj check is made; Number and PocetBaliku are used
            // instead of Id and Terminal.
            Options datObj = JsonConvert.DeserializeObject<Options>(dataStr);
            await Program.frm1.FrontaVnejsichPozadavku.WaitAsync();
            try
            {
                WaitForm waitForm = null;
                Task<DialogResult> waitFormTask = null;
                try
                {
                    //definice formulare s cekanim
                    Program.frm1.InvokeWaitformIfRequired(out waitForm, out waitFormTask, $"Generuji štítek pro Dativery");
                    Console.WriteLine($"Volam fci DativeryCreateLabel");
                    Func<Task<string>> onlyTask = async () => await Program.frm1.DativeryCreateLabelFromWebserver(datObj.Typ, datObj.Profil, datObj.Number, datObj.ZavritPriChybe, datObj.PocetBaliku); //zde pouze vrati chybu, pokud nejaka probehla nebo "" pokud OK
                    var s = ((Task<string>)Program.frm1.Invoke(onlyTask)).Result;
                    Console.WriteLine($"Konec DativeryCreateLabel");
                    if (!string.IsNullOrEmpty(s))
                        throw new Exception(s);
                    ret = s;
                    Console.WriteLine($"OK");
                }
                catch (Exception e)
                {
                    JObject response = new JObject { { "error", e.Message } };
                    HttpContext.Response.StatusCode = (int)HttpStatusCode.BadRequest;
                    // Errors come back as an indented JSON object of the form {"error": "..."}
                    // with status 400. Success returns an empty body.
                    ret = JsonConvert.SerializeObject(response, Formatting.Indented);
                    Console.WriteLine($"Chyba: {ret}");
                }
                finally
                {
                    await Program.frm1.InvokeCloseWaitformIfRequired(waitForm, waitFormTask);
                    Console.WriteLine();
                }
            }
            finally
            {
                // Released only after the wait form has been closed, so the next queued label
                // request starts after this one is fully done.
                Program.frm1.FrontaVnejsichPozadavku.Release();
            }

            return ret;
        }

    }
}
