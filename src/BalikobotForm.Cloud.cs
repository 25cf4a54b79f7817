/*
 * Drives the form's cloud database screens. The Atlas button calls the Atlas Admin API in a fixed
 * order: it finds or creates the BBProject project, posts an access-list entry, creates a database
 * user, then finds or creates BBCluster and polls until the cluster reports an srvAddress, before
 * handing over to MongoCreateDbAndUser. The three provider checkboxes keep at most one provider
 * group visible, and every change drops the Mongo connection. Connection checks and database
 * creation share one pattern: disconnect, connect, run the check, and disconnect again in finally,
 * with a WaitForm shown meanwhile. The remaining handlers size or prune cloud collections and move
 * the local cloud settings between JSON files, the form and the cloud profile store.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using RestSharp;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        #region Cloud MongoDb 5

        /// <summary>
        /// Each step opens its own WaitForm through DialogExt.ShowDialogAsync. In finally it closes
        /// and disposes that form and awaits the dialog task, so the next step starts with no
        /// dialog open. AuthError decides whether the Atlas steps run at all.
        /// MongoCreateDbAndUser(false) runs at the end whether or not AuthError was set; only a
        /// failed project creation returns before it.
        /// </summary>
        private async void BtnCloudTestConnection_Click(object sender, EventArgs e)
        {
            WaitForm waitForm = new();
            Task<DialogResult>? waitFormTask = null;

            // The Atlas Admin API v1.0 base URL is used for every request below. The public key is
            // the credential's user name and the private key its password.
            var options = new RestClientOptions("https://cloud.mongodb.com/api/atlas/v1.0/")
            {
                Credentials = new System.Net.NetworkCredential(TxtMongoDbApiPublicKey.Text, TxtMongoDbApiPrivateKey.Text) // Digest: odpovi HttpClientHandler
            };
            RestClient MongoDbClient = new RestClient(options);
            MongoDbClient.AddDefaultHeader("Accept-Encoding", "gzip, deflate").AddDefaultHeader("Accept-Charset", "utf-8");
            // ProjectId stays empty until a response body carries an "id". If it is still empty
            // after the lookup, the project is created.
            string ProjectId = "";
            bool AuthError = false;

            try
            {
                // kontrola existence projektu "BBproject"
                waitForm.label1.Text = "Kontroluji existenci projektu BBProject v databázi...";
                waitFormTask = DialogExt.ShowDialogAsync(waitForm);
                // The project is looked up by name. A 200 with an "id" fills ProjectId. Any other
                // status except 401 leaves ProjectId empty, so the project is created below.
                var request = new RestRequest("/groups/byName/BBProject");
                RestResponse response;
                using (new HourGlass())
                    response = await MongoDbClient.ExecuteAsync(request);

                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var content = response.Content;
                    if (!string.IsNullOrEmpty(content))
                    {
                        var respObj = Newtonsoft.Json.Linq.JObject.Parse(content);
                        if (respObj != null && respObj["id"] != null)
                            ProjectId = respObj["id"].ToString();
                    }                    
                }
                else if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    try
                    {
                        // A 401 whose errorCode is NOT_IN_GROUP is handled like a missing project,
                        // so AuthError stays false and creation goes ahead. Any other 401 body, or
                        // one that fails to parse, sets AuthError, and every Atlas step below is
                        // skipped.
                        var ObjRet = Newtonsoft.Json.Linq.JObject.Parse(response.Content);
                        if (ObjRet != null && ObjRet["errorCode"] != null && ((string)ObjRet["errorCode"]).Equals("NOT_IN_GROUP", StringComparison.OrdinalIgnoreCase))
                            AuthError = false;
                        else
                            AuthError = true;
                    }
                    catch (Exception)
                    {
                        AuthError = true;
                    }                    
                }
            }
            finally
            {
                // The wait form is closed and disposed before its ShowDialogAsync task is awaited.
                // Every later step repeats this with a fresh WaitForm.
                waitForm?.Close();
                waitForm?.Dispose();
                await waitFormTask;
            }

            if(!AuthError)
            {
                if (string.IsNullOrEmpty(ProjectId))
                {
                    // zalozeni noveho projektu "BBproject"
                    try
                    {
                        waitForm = new WaitForm();
                        waitForm.label1.Text = "Zakládám nový projekt BBProject do databáze...";
                        waitFormTask = DialogExt.ShowDialogAsync(waitForm);
                        // The request posts name and orgId. Only a 201 Created whose body has an
                        // "id" yields the new ProjectId; otherwise the check below shows an error
                        // and returns.
                        Dictionary<string, string> body = new()
                        {
                            { "name", "BBProject" },
                            { "orgId", TxtMongoDbOrgId.Text },
                        };
                        var request = new RestRequest("groups", Method.Post) { RequestFormat = DataFormat.Json }.AddBody(Newtonsoft.Json.JsonConvert.SerializeObject(Newtonsoft.Json.Linq.JObject.FromObject(body)), "application/json");
                        RestResponse response;
                        using (new HourGlass())
                            response = await MongoDbClient.ExecuteAsync(request);
                        if (response.StatusCode == System.Net.HttpStatusCode.Created)
                        {
                            var content = response.Content;
                            if (!string.IsNullOrEmpty(content))
                            {
                                var respObj = Newtonsoft.Json.Linq.JObject.Parse(content);
                                if (respObj != null && respObj["id"] != null)
                                    ProjectId = respObj["id"].ToString();
                            }
                        }
                    }
                    finally
                    {
                        waitForm?.Close();
                        waitForm?.Dispose();
                        await waitFormTask;
                    }
                }

                if (string.IsNullOrEmpty(ProjectId))
                {
                    MessageBox.Show("Nepodařilo se založit projekt BBProject v databázi.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // nastaveni pristupu adres do projektu "BBproject" 
                try
                {
                    waitForm = new WaitForm();
                    waitForm.label1.Text = "Nastavuji přístup do databáze...";
                    waitFormTask = DialogExt.ShowDialogAsync(waitForm);
                    Dictionary<string, string> body1 = new()
                    {
                        { "ipAddress", "0.0.0.0/0" },
                        { "comment", "BB Pristup odkudkoli" },
                    };
                    // The access-list endpoint is sent a JSON array, so the single entry is
                    // wrapped in a one-element list before serialization. The response is not
                    // inspected, and a failure here does not stop the following steps.
                    var request1 = new RestRequest($"groups/{ProjectId}/accessList", Method.Post) { RequestFormat = DataFormat.Json }.AddBody(Newtonsoft.Json.JsonConvert.SerializeObject(Newtonsoft.Json.Linq.JArray.FromObject(new List<Dictionary<string, string>>() { body1 })), "application/json");
                    RestResponse response1;
                    using (new HourGlass())
                        response1 = await MongoDbClient.ExecuteAsync(request1);
                }
                finally
                {
                    waitForm?.Close();
                    waitForm?.Dispose();
                    await waitFormTask;
                }

                // nastaveni uzivatele do projektu "BBproject"
                try
                {
                    waitForm = new WaitForm();
                    waitForm.label1.Text = $"Nastavuji uživatele {DbObj.DbMongo.GetMongoUserName()} v databázi.{Environment.NewLine}To bude trvat cca 1 minutu...";
                    waitFormTask = DialogExt.ShowDialogAsync(waitForm);
                    // A password is generated into the form field only when the field is blank, so
                    // an existing password is kept on repeated runs.
                    if (string.IsNullOrEmpty(Program.frm1.TxtCloudUserPass.Text))
                        Program.frm1.TxtCloudUserPass.Text = DbObj.DbMongo.GenerateMongoUserPass();
                    // The user is created in the admin database with the single role atlasAdmin.
                    Dictionary<string, object> body = new()
                    {
                        { "databaseName", "admin" },
                        { "username", DbObj.DbMongo.GetMongoUserName() },
                        { "password", DbObj.DbMongo.GetMongoUserPass() },
                        { "roles", new List<Dictionary<string, string>>()
                            {
                                new Dictionary<string, string>()
                                {
                                    { "databaseName", "admin" },
                                    { "roleName", "atlasAdmin" },
                                }
                            }
                        },
                    };
                    var request = new RestRequest($"groups/{ProjectId}/databaseUsers", Method.Post) { RequestFormat = DataFormat.Json }.AddBody(Newtonsoft.Json.JsonConvert.SerializeObject(Newtonsoft.Json.Linq.JObject.FromObject(body)), "application/json");
                    RestResponse response;
                    using (new HourGlass())
                        response = await MongoDbClient.ExecuteAsync(request);
                    // Both Created and Conflict lead to a GET of the user. The 30-second pause
                    // runs only when that GET returns OK and the POST returned Created, so a
                    // Conflict response costs no wait.
                    if (response.StatusCode is System.Net.HttpStatusCode.Created or System.Net.HttpStatusCode.Conflict)
                    {
                        request = new RestRequest($"groups/{ProjectId}/databaseUsers/admin/{DbObj.DbMongo.GetMongoUserName()}", Method.Get);
                        using (new HourGlass())
                            if ((await MongoDbClient.ExecuteAsync(request)).StatusCode == System.Net.HttpStatusCode.OK && response.StatusCode == System.Net.HttpStatusCode.Created)
                                await Task.Delay(30000); // novy uzivatel tak musi chvilku pockat nez se aktivuje
                    }
                }
                finally
                {
                    waitForm?.Close();
                    waitForm?.Dispose();
                    await waitFormTask;
                }

                // srvAddress stays empty unless the cluster reports one. If it is empty after the
                // lookup, the cluster is created and polled below.
                string srvAddress = "";

                // kontrola existence clusteru "BBcluster"
                try
                {
                    waitForm = new WaitForm();
                    waitForm.label1.Text = "Kontroluji existenci clusteru BBCluster...";
                    waitFormTask = DialogExt.ShowDialogAsync(waitForm);
                    // A 200 that carries srvAddress writes it to both the local variable and
                    // TxtMongoDbServerAddress. A cluster that exists but has no srvAddress yet
                    // also falls through to the creation branch.
                    var request = new RestRequest($"groups/{ProjectId}/clusters/BBCluster");
                    RestResponse response;
                    using (new HourGlass())
                        response = await MongoDbClient.ExecuteAsync(request);
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        var content = response.Content;
                        if (!string.IsNullOrEmpty(content))
                        {
                            var respObj = Newtonsoft.Json.Linq.JObject.Parse(content);
                            if (respObj != null && respObj["srvAddress"] != null)
                                TxtMongoDbServerAddress.Text = srvAddress = respObj["srvAddress"].ToString();
                        }
                    }
                }
                finally
                {
                    waitForm?.Close();
                    waitForm?.Dispose();
                    await waitFormTask;
                }

                if (string.IsNullOrEmpty(srvAddress))
                {
                    // zalozeni noveho clusteru "BBcluster"
                    try
                    {
                        waitForm = new WaitForm();
                        waitForm.label1.Text = $"Zakládám nový cluster pod jménem BBCluster.{Environment.NewLine}To bude trvat cca 1 až 3 minuty...";
                        waitFormTask = DialogExt.ShowDialogAsync(waitForm);
                        // The request asks for a cluster named BBCluster with the provider
                        // settings below, sent as strings exactly as written.
                        Dictionary<string, object> body = new()
                        {
                            { "name", "BBCluster" },
                            { "providerSettings", new Dictionary<string, string>()
                                {
                                    { "providerName", "TENANT" },
                                    { "regionName", "EUROPE_WEST" },
                                    { "instanceSizeName", "M0" },
                                    { "backingProviderName", "AZURE" },
                                }
                            },
                        };
                        var request = new RestRequest($"groups/{ProjectId}/clusters", Method.Post) { RequestFormat = DataFormat.Json }.AddBody(Newtonsoft.Json.JsonConvert.SerializeObject(Newtonsoft.Json.Linq.JObject.FromObject(body)), "application/json");
                        RestResponse response;
                        using (new HourGlass())
                            response = await MongoDbClient.ExecuteAsync(request);
                        if (response.StatusCode == System.Net.HttpStatusCode.Created)
                        {
                            // cekani na zalozeni noveho clusteru "BBcluster"
                            request = new RestRequest($"groups/{ProjectId}/clusters/BBCluster");
                            // Polling ends on the first 200 that carries srvAddress, or on any
                            // non-200 response. Otherwise the loop waits 30 seconds after every
                            // poll, the last one included, so 20 polls mean up to 20 requests and
                            // 10 minutes of delay. srvAddress may still be empty after that, and
                            // the method still continues to MongoCreateDbAndUser.
                            const int MaxClusterPolls = 20; // 20 x 30 s = 10 minut
                            for (int poll = 0; poll < MaxClusterPolls; poll++)
                            {
                                using (new HourGlass())
                                {
                                    response = await MongoDbClient.ExecuteAsync(request);
                                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                                    {
                                        var content = response.Content;
                                        if (!string.IsNullOrEmpty(content))
                                        {
                                            var respObj = Newtonsoft.Json.Linq.JObject.Parse(content);
                                            if (respObj != null && respObj["srvAddress"] != null)
                                            {
                                                TxtMongoDbServerAddress.Text = srvAddress = respObj["srvAddress"].ToString();
                                                break;
                                            }
                                        }
                                    }
                                    else
                                        break;
                                    await Task.Delay(30000);
                                }                                
                            }
                        }
                    }
                    finally
                    {
                        waitForm?.Close();
                        waitForm?.Dispose();
                        await waitFormTask;
                    }
                }
            }

            await MongoCreateDbAndUser(false);
        }

        /// <summary>
        /// Checking this box unchecks the other two providers and hides their groups. Those
        /// assignments change their Checked values and so run their own CheckedChanged handlers.
        /// This group's visibility and the enabled state of GrpCloudDataSettings follow this box,
        /// and the Mongo connection is dropped on every change, checked or unchecked.
        /// </summary>
        private void ChkCloudWelbeDor_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkCloudWelbeDor.Checked)
            {
                ChkCloudPrivat.Checked = GrpCloudPrivatSettings.Visible = false;
                ChkCloudAtlas.Checked = GrpCloudAtlasSettings.Visible = false;
            }
            GrpCloudWelbeDorSettings.Visible = GrpCloudDataSettings.Enabled = ChkCloudWelbeDor.Checked;
            DbObj.DbMongo.DisconnectFromMongo();
        }

        private void ChkCloudAtlas_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkCloudAtlas.Checked)
            {
                ChkCloudWelbeDor.Checked = GrpCloudWelbeDorSettings.Visible = false;
                ChkCloudPrivat.Checked = GrpCloudPrivatSettings.Visible = false;
                // The Atlas and Privat groups are both moved to the same point, so whichever one
                // is visible takes the same place. The WelbeDor handler does not move its group.
                GrpCloudAtlasSettings.Location = new Point(395, 14);
            }
            GrpCloudAtlasSettings.Visible = GrpCloudDataSettings.Enabled = ChkCloudAtlas.Checked;
            DbObj.DbMongo.DisconnectFromMongo();
        }

        /// <summary>
        /// The method disconnects first, so ConnectToMongo(false) starts from a fresh connection,
        /// and then asks CheckServer4uUser. The finally block disconnects again, so no connection
        /// outlives the check. An exception fills err. A failed connect or a false result shows no
        /// message at all.
        /// </summary>
        private async Task CloudCheckConnection()
        {
            string err = "";

            WaitForm waitForm = new();
            Task<DialogResult>? waitFormTask = null;

            bool UserCreated = false;
            try
            {
                waitForm.label1.Text = "Připojuji se do cloudu a kontroluji existenci databáze a uživatele...";
                waitFormTask = DialogExt.ShowDialogAsync(waitForm);
                using (new HourGlass())
                {
                    DbObj.DbMongo.DisconnectFromMongo();
                    if (DbObj.DbMongo.ConnectToMongo(false))
                        UserCreated = await DbObj.DbMongo.CheckServer4uUser();
                }
            }
            catch (Exception ex)
            {
                err = "Nepodařilo se připojit do cloudu, chyba: " + ex.Message;
            }
            finally
            {
                waitForm?.Close();
                waitForm?.Dispose();
                await waitFormTask;
                DbObj.DbMongo.DisconnectFromMongo();
            }

            if (!string.IsNullOrEmpty(err))
                MessageBox.Show(err, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (UserCreated)
                MessageBox.Show("Spojení s cloudovým serverem funguje, data jsou v databázi " + DbObj.DbMongo.GetPublicMongoDatabaseName(), "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private async void BtnCloudWelbeDorSetConnection_Click(object sender, EventArgs e)
        {
            await CloudCheckConnection();
        }

        private void ChkDataInCloud_CheckedChanged(object sender, EventArgs e)
        {
            EnableFunctionsBasedOnDatabase();
        }

        private async void BtnCloudGetDatabaseSize_Click(object sender, EventArgs e)
        {
            using (new HourGlass())
            {
                // Each collection's size comes from GetCollectionSize and is shown with two
                // decimals.
                float size = await DbObj.DbMongo.GetCollectionSize(Db.DbType.Orders);
                LblCloudOrdersSize.Text = Functions.ConvertFloatToString(size, 2);
                size = await DbObj.DbMongo.GetCollectionSize(Db.DbType.Invoices);
                LblCloudInvoicesSize.Text = Functions.ConvertFloatToString(size, 2);
                size = await DbObj.DbMongo.GetCollectionSize(Db.DbType.Vydejky);
                LblCloudVydejkySize.Text = Functions.ConvertFloatToString(size, 2);
            }

            // If the combo value is missing or not a number, TryParse leaves ItemsKeepInDays at 0,
            // and that 0 is passed on.
            int.TryParse(CmbCloudDeleteDataInterval.SelectedValue?.ToString(), out int ItemsKeepInDays);

            using (new HourGlass())
            {
                // DeleteRecordsFromDbByDate is called here with true, whereas the delete button
                // calls it with false. The returned counts go to the count labels.
                long cnt = DbObj.DbMongo.DeleteRecordsFromDbByDate(ItemsKeepInDays, Db.DbType.Orders, true);
                LblCloudOrdersCount.Text = cnt.ToString();
                cnt = DbObj.DbMongo.DeleteRecordsFromDbByDate(ItemsKeepInDays, Db.DbType.Invoices, true);
                LblCloudInvoicesCount.Text = cnt.ToString();
                cnt = DbObj.DbMongo.DeleteRecordsFromDbByDate(ItemsKeepInDays, Db.DbType.Vydejky, true);
                LblCloudVydejkyCount.Text = cnt.ToString();
            }
        }

        /// <summary>
        /// The day count is read the same way as in the size button, and each collection is passed
        /// to DeleteRecordsFromDbByDate with false. The local shrink runs only when IsMongoAtlas is
        /// false. Any exception from the deletes or shrinks is shown as one error message, and no
        /// counts are reported.
        /// </summary>
        private void BtnCloudDeleteDatabase_Click(object sender, EventArgs e)
        {
            int.TryParse(CmbCloudDeleteDataInterval.SelectedValue?.ToString(), out int ItemsKeepInDays);

            long deletedCntOrders, deletedCntInvoices;
            long deletedCntVydejky = 0;

            try
            {
                using (new HourGlass())
                {
                    deletedCntOrders = DbObj.DbMongo.DeleteRecordsFromDbByDate(ItemsKeepInDays, Db.DbType.Orders, false);
                    deletedCntInvoices = DbObj.DbMongo.DeleteRecordsFromDbByDate(ItemsKeepInDays, Db.DbType.Invoices, false);
                    deletedCntVydejky = DbObj.DbMongo.DeleteRecordsFromDbByDate(ItemsKeepInDays, Db.DbType.Vydejky, false);

                    if (!DbObj.DbMongo.IsMongoAtlas())
                    {
                        DbObj.ShrinkOrdersDb();

                        DbObj.ShrinkInvoicesDb();

                        DbObj.ShrinkVydejkyDb();
                    }
                }

                MessageBox.Show($"Z agendy {Db.DbGetHumanName(Db.DbType.Orders)} bylo smazáno {deletedCntOrders} zásilek." + Environment.NewLine +
                        $"Z agendy {Db.DbGetHumanName(Db.DbType.Invoices)} bylo smazáno {deletedCntInvoices} zásilek." + Environment.NewLine +
                        $"Z agendy {Db.DbGetHumanName(Db.DbType.Vydejky)} bylo smazáno {deletedCntVydejky} zásilek.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Smazání starých zásilek se nezdařilo, chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private async void BtnCloudPrivatSetConnection_Click(object sender, EventArgs e)
        {
            await CloudCheckConnection();
        }

        private void ChkCloudPrivat_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkCloudPrivat.Checked)
            {
                ChkCloudWelbeDor.Checked = GrpCloudWelbeDorSettings.Visible = false;
                ChkCloudAtlas.Checked = GrpCloudAtlasSettings.Visible = false;
                GrpCloudPrivatSettings.Location = new Point(395, 14);
            }
            GrpCloudPrivatSettings.Visible = GrpCloudDataSettings.Enabled = ChkCloudPrivat.Checked;
            DbObj.DbMongo.DisconnectFromMongo();
        }

        /// <summary>
        /// The admin creation runs only when TxtCloudSShPass is non-empty; the value itself is not
        /// passed on here.
        /// </summary>
        private async void BtnCloudCreateDbServer4u_Click(object sender, EventArgs e)
        {
            // server4u
            if (string.IsNullOrEmpty(TxtCloudSShPass.Text))
            {
                MessageBox.Show("Zadej admin heslo do Mongo databáze.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                await MongoCreateDbAndUser(true);
            }
        }

        /// <summary>
        /// admin selects how ConnectToMongo connects: the button handlers pass true and the Atlas
        /// flow passes false. The database name and user password come straight from TxtCloudDbName
        /// and TxtCloudUserPass. As in CloudCheckConnection, the connection is dropped before and
        /// after, and a false connect or a false result shows no message.
        /// </summary>
        private async Task MongoCreateDbAndUser(bool admin)
        {
            string err = "";

            WaitForm waitForm = new();
            Task<DialogResult>? waitFormTask = null;

            bool UserCreated = false;
            try
            {
                waitForm.label1.Text = "Připojuji se na cloud a vytvářím databázi a uživatele...";
                waitFormTask = DialogExt.ShowDialogAsync(waitForm);
                using (new HourGlass())
                {
                    DbObj.DbMongo.DisconnectFromMongo();
                    if (DbObj.DbMongo.ConnectToMongo(admin))
                        UserCreated = await DbObj.DbMongo.CreateServer4uDbAndUser(TxtCloudDbName.Text, TxtCloudUserPass.Text);
                }
            }
            catch (Exception ex)
            {
                err = "Nepodařilo se připojit do cloudu a vytvořit databázi a uživatele, chyba: " + ex.Message;
            }
            finally
            {
                waitForm?.Close();
                waitForm?.Dispose();
                await waitFormTask;
                DbObj.DbMongo.DisconnectFromMongo();
            }

            if (!string.IsNullOrEmpty(err))
                MessageBox.Show(err, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (UserCreated)
                MessageBox.Show("Databáze a uživatel vytvořeny v pořádku.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The admin name and the password must both be filled in before creation runs.
        /// </summary>
        private async void BtnCloudCreateDbPrivat_Click(object sender, EventArgs e)
        {
            // privat
            if (string.IsNullOrEmpty(TxtMongoCloudPrivatAdminUser.Text) || string.IsNullOrEmpty(TxtMongoCloudPrivatAdminPass.Text))
            {
                MessageBox.Show("Zadejte admin jméno a heslo do vaší Mongo databáze.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                await MongoCreateDbAndUser(true);
            }
        }

        #endregion Cloud MongoDb 5

        #region CloudSettings

        /// <summary>
        /// The panel follows the sender's Checked state. The sender must be a CheckBox, or the cast
        /// throws.
        /// </summary>
        public void ChkSettingsInCloud_CheckedChanged(object sender, EventArgs e)
        {
            PanelSettingsInCloud.Visible = ((CheckBox)sender).Checked;
        }

        private async void BtnCloudAtlasCheckConnection_Click(object sender, EventArgs e)
        {
            await CloudCheckConnection();
        }

        /// <summary>
        /// Current values are pulled from the form into SetLocalObj, which is then written as
        /// indented JSON. The success message appears only if serializing and writing threw no
        /// exception.
        /// </summary>
        private void BtnCloudSaveSettingsToFile_Click(object sender, EventArgs e)
        {
            // define dbFilename if is not defined yet
            DbObj.GetSettingsDbFilename();

            if (SettingsSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string SettingsFilename = SettingsSaveFileDialog.FileName;
                try
                {
                    using (new HourGlass())
                    {
                        SetLocalObj.GetSettingsFromGUI();
                        string fileContent = Newtonsoft.Json.JsonConvert.SerializeObject(SetLocalObj, Newtonsoft.Json.Formatting.Indented);
                        System.IO.File.WriteAllText(SettingsFilename, fileContent);
                    }
                    MessageBox.Show("Nastavení cloudu bylo uloženo do: " + SettingsFilename, "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Nepodařilo se uložit nastavení cloudu do: " + SettingsFilename + Environment.NewLine + "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The loaded JSON replaces SetLocalObj with a new object, but the previous Id is kept and
        /// put back. FillSettingsToGUI runs before the Id is restored, so the form is filled from
        /// the file's own values.
        /// </summary>
        private void BtnCloudLoadSettingsFromFile_Click(object sender, EventArgs e)
        {
            if (SettingsOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                string SettingsFilename = SettingsOpenFileDialog.FileName;
                try
                {
                    using (new HourGlass())
                    {
                        string fileContent = System.IO.File.ReadAllText(SettingsFilename);
                        int tmpId = SetLocalObj.Id;
                        SetLocalObj = Newtonsoft.Json.JsonConvert.DeserializeObject<SettingsLocal>(fileContent);
                        SetLocalObj.FillSettingsToGUI();
                        SetLocalObj.Id = tmpId;
                        MessageBox.Show("Nastavení cloudu bylo nahráno ze souboru: " + SettingsFilename, "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Nepodařilo se nahrát nastavení cloudu ze souboru: " + SettingsFilename + Environment.NewLine +"Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The current settings are saved first, and then ChkSettingsInCloud is inverted. The
        /// branch below tests the sender's Checked state as it stands after that inversion. One
        /// branch adopts or uploads cloud profiles and the other switches back to local settings,
        /// and each No answer sets ChkSettingsInCloud to a fixed value.
        /// </summary>
        private async void ChkSettingsInCloud_Click(object sender, EventArgs e)
        {
            // je treba zajistit save toho co je lokalne jinak pak v databazi nastavení hledá v nesprávné collection
            using (new HourGlass())
                await BtnSaveSettingsWrapper(false);

            ChkSettingsInCloud.Checked = !ChkSettingsInCloud.Checked; // nastavim zpet protoze to nechci menit hned protoze ted muzu mit vicero obchodu, musim se zeptat!
            if (((CheckBox)sender).Checked)
            {
                // The profiles read by ReadAllProfiles(0) decide the path. A non-empty list offers
                // to adopt them, and a null or empty one offers to upload the local profiles.
                List<Settings> cloudList = new();
                using (new HourGlass())
                    cloudList = DbObj.ReadAllProfiles(0);
                if (cloudList != null && cloudList.Count() > 0)
                {
                    if (MessageBox.Show("V cloudu už existuje sdílené nastavení. Chcete ho použít?", "Použít existující sdílené nastavení?", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        // Adopting replaces ListOfProfiles, refills lstSettingList with the
                        // profile names and makes the first profile flagged IsProfileDefault the
                        // active SetObj. The combo box is then filled with those names and selects
                        // that profile.
                        ListOfProfiles = cloudList;
                        var SetNew = ListOfProfiles.Where(p => p.IsProfileDefault == true).FirstOrDefault();
                        // nactu profily do dropdownlistu v gui
                        lstSettingList.Items.Clear();
                        lstSettingList.Items.AddRange(ListOfProfiles.Select(p => p.ProfileName).ToArray());
                        SetObj = SetNew;

                        // pouzity profil si taky compboboxu do GUI                  
                        using (new HourGlass())
                            await Functions.FillComboboxWithProfiles(CmbProfiles, lstSettingList.Items.Cast<string>().ToList(), SetNew?.ProfileName);

                        MessageBox.Show("Nyní používáte v Balíkobotu sdílené cloudové nastavení.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                        ChkSettingsInCloud.Checked = false;

                }
                else
                {
                    if (MessageBox.Show("V cloudu ještě neexistuje sdílené nastavení. Chcete tam nahrát vaše lokální nastavení?", "Nahrát nové sdílené nastavení?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // nahraji svoje lokalni nastaveni do cloudu a aktivuji cloud
                        // dam si progress bar protoze muzou byt profily 2
                        WaitForm waitForm = new();
                        waitForm.label1.Text = "Nahrávám nastavení na cloud...";
                        Task<DialogResult> waitFormTask = DialogExt.ShowDialogAsync(waitForm);
                        string err = "";
                        // ChkSettingsInCloudPrimary is checked before the upload starts. SetAdmin
                        // and CreateSettingsDbUsing(true) run before each profile in
                        // ListOfProfiles is saved with the true flag. A failure stops the loop,
                        // and its message is shown after the wait form has closed.
                        ChkSettingsInCloudPrimary.Checked = true; // stále budu aktuální svoje lokální nastavení používat        
                        try
                        {
                            using (new HourGlass())
                            {
                                DbObj.DbMongo.SetAdmin(GetCloudSettingsUserId());
                                DbObj.CreateSettingsDbUsing(true);
                                foreach (var item in ListOfProfiles)
                                    DbObj.SaveSettings(item, true);
                            }
                        }
                        catch (Exception ex)
                        {
                            err = ex.Message;
                        }
                        finally
                        {
                            waitForm?.Close();
                            waitForm?.Dispose();
                            await waitFormTask;
                        }
                        if (!string.IsNullOrEmpty(err))
                            MessageBox.Show("Nepodařilo se nahrát nastavení do cloudu. Chyba: " + err, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        else
                            MessageBox.Show("Nastavení se úspěšně nahrálo do cloudu.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                        ChkSettingsInCloud.Checked = false;
                }
            }
            else
            {
                if (MessageBox.Show("Opravdu chcete přejít ze sdíleného nastavení na původní lokální nastavení?", "Přechod na lokální nastavení", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // ActivateLocalSettings is awaited before the confirmation, so the message
                    // appears only after the switch has finished.
                    await ActivateLocalSettings();                    

                    MessageBox.Show("Nyní používáte v Balíkobotu původní lokální nastavení.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                    ChkSettingsInCloud.Checked = true;
            }
        }

        #endregion CloudSettings
    }
}
