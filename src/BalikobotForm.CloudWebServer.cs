/*
 * Handles settings-page events of the partial BalikobotForm. It covers the shared-settings admin
 * right kept through DbObj.DbMongo, cloud type and credential changes, connection tests that fill
 * comboboxes from BaseLinkerObj and MoneyS3Obj, starting and stopping BBWebServer with its tray
 * icon, wait form helpers that move work onto the UI thread, and two label entry points. Many
 * methods read controls through Program.frm1, the shared main form instance, rather than through
 * this. Cloud type toggles pass through CheckDatabaseExistsAfterCloudChecked and
 * MamAktivovatLokalniNastaveni, which fall back to ActivateLocalSettings when settings had come
 * from the cloud. The label entry points select a profile, then an agenda in
 * CmbMiscLoadRecordFromDefaultAgenda2, and then hand the document number to
 * SearchGridKeyDownWrapper as an Enter key press.
 */
namespace TalneZo
{
    using ClosedXML.Excel;
    using EmbedIO;
    using EmbedIO.WebApi;
    using LiteDB;
    using Microsoft.Identity.Client;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using PdfiumViewer;
    using PdfSharp.Drawing;
    using PdfSharp.Pdf;
    using RestSharp;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Diagnostics.Eventing.Reader;
    using System.Drawing.Printing;
    using System.IO;
    using System.IO.Ports;
    using System.Linq;
    using System.Net.Http;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public partial class BalikobotForm
    {
        #region MongoDB settings

        /// <summary>
        /// Gives or drops the right to change shared cloud settings, branching on the sender's
        /// Checked state. When checked, JsemNastavenJakoAdminProSettings reports whether this user
        /// id is already admin and, if not, who is. The user only gets a confirmation when already
        /// admin, and is asked before taking over otherwise. When unchecked, the admin is cleared
        /// only if this user currently holds the right, so unchecking never removes another user's
        /// right.
        /// </summary>
        private async void ChkSettingsInCloudPrimary_Click(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Checked)
            {
                var (Ok, SettingsAdmin) = DbObj.DbMongo.JsemNastavenJakoAdminProSettings(this.GetCloudSettingsUserId());
                if (Ok)
                {
                    MessageBox.Show("Nyní máte právo měnit sdílené nastavení všech uživatelů. Ostatní uživatelé nemohou sdílené nastavení měnit, mohou ho pouze používat.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (MessageBox.Show("Aktuálním správcem sdíleného nastavení je '" + SettingsAdmin + "'. Opravdu si chcete pro sebe nastavit právo měnit sdílené nastavení všech uživatelů? Ostatní uživatelé nebudou moci sdílené nastavení měnit, mohou ho pouze používat.", "Právo měnit sdílené nastavení", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // After taking the right, profiles are reloaded and the default one becomes
                    // SetObj. If no profile has IsProfileDefault set, FirstOrDefault yields null,
                    // SetObj becomes null and the combobox receives a null name to select.
                    DbObj.DbMongo.SetAdmin(this.GetCloudSettingsUserId());

                    ListOfProfiles = DbObj.ReadAllProfiles(0);
                    var defaultProfile = ListOfProfiles.Where(p => p.IsProfileDefault)?.FirstOrDefault();
                    // The list box is refilled before the combobox because
                    // FillComboboxWithProfiles builds its entries from lstSettingList.Items, so
                    // the reverse order would show the previous profile names.
                    lstSettingList.Items.Clear();
                    lstSettingList.Items.AddRange(ListOfProfiles.Select(p => p.ProfileName).ToArray());
                    SetObj = defaultProfile;
                    using (new HourGlass())
                    {
                        await Functions.FillComboboxWithProfiles(CmbProfiles, lstSettingList.Items.Cast<string>().ToList(), defaultProfile?.ProfileName);
                    }

                    MessageBox.Show("Nyní máte právo měnit sdílené nastavení všech uživatelů. Ostatní uživatelé nemohou sdílené nastavení měnit, mohou ho pouze používat.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Declining the takeover reverts the checkbox, so it keeps matching the admin
                    // state stored in DbObj.DbMongo.
                    ChkSettingsInCloudPrimary.Checked = false;
                }
            }
            else
            {
                var (Ok, SettingsAdmin) = DbObj.DbMongo.JsemNastavenJakoAdminProSettings(this.GetCloudSettingsUserId());
                if (Ok)
                {
                    // An empty string is stored as the admin id, which leaves the shared settings
                    // with no admin at all.
                    DbObj.DbMongo.SetAdmin("");
                }
            }
        }

        /// <summary>
        /// Vrati true, pokud je zaskrtle pouziti nastaveni z cloudu a zaroven primarni nastaveni
        /// </summary>
        public bool SettingsCloudMamZaskrtnutyCheckboxPrimarniNastaveni()
        {
            // Both checks read Program.frm1, so the result reflects the shared main form instance
            // whichever instance this is called on.
            return this.SettingsCloudPouzivamNastaveniZCloudu() && Program.frm1.ChkSettingsInCloudPrimary.Checked;
        }

        /// <summary>
        /// Vrati true, pokud je zaskrtle pouziti nastaveni z cloudu
        /// </summary>
        public bool SettingsCloudPouzivamNastaveniZCloudu()
        {
            return Program.frm1.ChkSettingsInCloud.Checked;
        }

        #endregion MongoDB settings

        /// <summary>
        /// Returns the cloud user id kept in TxtSettingsInCloudUserId and creates it on first use.
        /// A new id is the actual user name, an underscore and the Base64 text of a fresh 16-byte
        /// GUID. For example, user name "pc1" gives "pc1_" followed by 24 characters ending in
        /// "==". Because the id is written back into the text box, later calls return the same
        /// value until the box is emptied.
        /// </summary>
        public string GetCloudSettingsUserId()
        {
            if (string.IsNullOrEmpty(Program.frm1.TxtSettingsInCloudUserId.Text))
            {
                Program.frm1.TxtSettingsInCloudUserId.Text = Program.frm1.GetActualUserName(false) + "_" + Convert.ToBase64String(Guid.NewGuid().ToByteArray());
            }
            return Program.frm1.TxtSettingsInCloudUserId.Text;
        }

        /// <summary>
        /// Makes ChkSettingsInCloudPrimary match the admin flag stored in DbObj.DbMongo. Setting
        /// Checked in code does not raise Click, so this never runs ChkSettingsInCloudPrimary_Click
        /// and never changes the stored admin.
        /// </summary>
        public void NastavCheckboxProZapisSettingsDoCloudu()
        {
            var (Ok, SettingsAdmin) = DbObj.DbMongo.JsemNastavenJakoAdminProSettings(this.GetCloudSettingsUserId());
            if (Ok)
            {
                Program.frm1.ChkSettingsInCloudPrimary.Checked = true;
            }
            else
            {
                Program.frm1.ChkSettingsInCloudPrimary.Checked = false;
            }
        }

        /// <summary>
        /// The handler flips Checked itself and passes the new state on. At most one of the two
        /// follow-up calls acts per click. When the type is turned on, only
        /// CheckDatabaseExistsAfterCloudChecked can reset the cloud options. When it is turned off,
        /// only MamAktivovatLokalniNastaveni does, because it receives the negated value.
        /// </summary>
        private async void ChkCloudWelbeDor_Click(object sender, EventArgs e)
        {
            ChkCloudWelbeDor.Checked = !ChkCloudWelbeDor.Checked;
            await CheckDatabaseExistsAfterCloudChecked(ChkCloudWelbeDor.Checked);
            await MamAktivovatLokalniNastaveni(!ChkCloudWelbeDor.Checked);
        }

        /// <summary>
        /// Receives true when the cloud type was just switched off. For false it does nothing, so
        /// turning a cloud type on never touches the cloud-use checkboxes here.
        /// </summary>
        private async Task MamAktivovatLokalniNastaveni(bool CloudJeVypnut)
        {
            if (CloudJeVypnut)
            {
                // cloud je vypnutý, pokud je zaškrtnuto "Nastavení programu", je potřeba znova zobrazit lokální nastavení
                var isChecked = ChkSettingsInCloud.Checked;
                // ChkSettingsInCloud was saved just above because this assignment clears it. Local
                // profiles are reloaded only if settings had been taken from the cloud; when only
                // data was in the cloud, no profile reload happens.
                ChkSettingsInCloud.Checked = ChkDataInCloud.Checked = false;
                if (isChecked)
                {
                    await this.ActivateLocalSettings();
                }
            }
        }

        /// <summary>
        /// Acts only when a cloud type was just turned on and a cloud database name is already
        /// filled in. It advises a connection check and drops both cloud-use options, reloading
        /// local profiles if settings were in the cloud. With an empty name, or when the type was
        /// turned off, nothing happens.
        /// </summary>
        private async Task CheckDatabaseExistsAfterCloudChecked(bool IsChecked)
        {
            if (IsChecked && !string.IsNullOrEmpty(TxtCloudDbName.Text))
            {
                MessageBox.Show("Změnili jste typ cloudu, ale už je vyplněný název cloudové databáze. Doporučuji kliknout na tlačítko 'Kontrola spojení'.", "Hotovo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // typ cloudu se změnil, pokud je zaškrtnuto "Nastavení programu", je potřeba znova zobrazit lokální nastavení
                var isChecked = ChkSettingsInCloud.Checked;
                ChkSettingsInCloud.Checked = ChkDataInCloud.Checked = false;
                if (isChecked)
                {
                    await this.ActivateLocalSettings();
                }
            }
        }

        /// <summary>
        /// Reloads profiles under an hourglass cursor and makes the default profile current. These
        /// are the same steps as the reload in ChkSettingsInCloudPrimary_Click, but with argument 1
        /// instead of 0. The list box is filled before the combobox is built from it, and SetObj
        /// becomes null when no profile is marked default.
        /// </summary>
        private async Task ActivateLocalSettings()
        {
            using (new HourGlass())
            {
                ListOfProfiles = DbObj.ReadAllProfiles(1);
                var defaultProfile = ListOfProfiles.Where(p => p.IsProfileDefault)?.FirstOrDefault();
                lstSettingList.Items.Clear();
                lstSettingList.Items.AddRange(ListOfProfiles.Select(p => p.ProfileName).ToArray());
                SetObj = defaultProfile;
                await Functions.FillComboboxWithProfiles(CmbProfiles, lstSettingList.Items.Cast<string>().ToList(), defaultProfile?.ProfileName);
            }
        }

        private void BtnCloudChangeDbName_Click(object sender, EventArgs e)
        {
            using (SettingCloudDbChangeDialog form = new SettingCloudDbChangeDialog())
            {
                // Both the new and the old name fields of the dialog start with the current name.
                // Only OK copies the edited name back into TxtCloudDbName. This handler opens no
                // connection, hence the advice to run the connection check.
                form.TxtDbName.Text = form.TxtDbNameOld.Text = TxtCloudDbName.Text;
                var result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    TxtCloudDbName.Text = form.TxtDbName.Text;
                    MessageBox.Show("Došlo ke změně názvu cloudové databáze. Doporučuji kliknout na tlačítko 'Kontrola spojení'.", "Hotovo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void BtnCloudChangeDbPass_Click(object sender, EventArgs e)
        {
            using (SettingCloudPassChangeDialog form = new SettingCloudPassChangeDialog())
            {
                // Same pattern for the cloud user password: the dialog gets the current password
                // as both new and old value, and only OK writes the edited one back into
                // TxtCloudUserPass.
                form.TxtPass.Text = form.TxtPassOld.Text = TxtCloudUserPass.Text;
                var result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    TxtCloudUserPass.Text = form.TxtPass.Text;
                    MessageBox.Show("Došlo ke změně hesla cloudového uživatele. Doporučuji kliknout na tlačítko 'Kontrola spojení'.", "Hotovo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private async void ChkCloudAtlas_Click(object sender, EventArgs e)
        {
            // Same toggle sequence as ChkCloudWelbeDor_Click, applied to this cloud type.
            ChkCloudAtlas.Checked = !ChkCloudAtlas.Checked;
            await CheckDatabaseExistsAfterCloudChecked(ChkCloudAtlas.Checked);
            await MamAktivovatLokalniNastaveni(!ChkCloudAtlas.Checked);
        }

        private async void ChkCloudPrivat_Click(object sender, EventArgs e)
        {
            // Same toggle sequence as ChkCloudWelbeDor_Click, applied to this cloud type.
            ChkCloudPrivat.Checked = !ChkCloudPrivat.Checked;
            await CheckDatabaseExistsAfterCloudChecked(ChkCloudPrivat.Checked);
            await MamAktivovatLokalniNastaveni(!ChkCloudPrivat.Checked);
        }

        private void BtnBaseLicenseActivate_Click(object sender, EventArgs e)
        {
        }

        private void BtnLicenceBaseAdminCreateLic_Click(object sender, EventArgs e)
        {
        }

        private void BtnLicenceBaseAdminSaveLic_Click(object sender, EventArgs e)
        {
        }

        private void BtnLicenceBaseAdminDecrypt_Click(object sender, EventArgs e)
        {
            // Strips every leading and trailing double quote, so a pasted "\"abc\"" becomes abc. A
            // null Text stays null through the null-conditional chain.
            txtBaseLicAdminNameEncrypted.Text = txtBaseLicAdminNameEncrypted.Text?.TrimStart('"').TrimEnd('"');
            // Decrypts the cleaned text with Functions.DecryptStringMongo and the fixed key name
            // passed here, and shows the result in the second text box.
            txtBaseLicAdminNameDecrypted.Text = Functions.DecryptStringMongo(txtBaseLicAdminNameEncrypted.Text, "BBApiUser");
        }

        private void BtnLicenceBaseAdminShowStats_Click(object sender, EventArgs e)
        {
            using (var form = new StatsForm())
            {
                // Presets both date pickers to two months before now and selects the first entry
                // in the user and module comboboxes before showing the form modally. The using
                // block disposes the form once it closes.
                form.dateTimePickerDo.Value = form.dateTimePickerOd.Value = DateTime.Now.AddMonths(-2);
                form.comboUsers.SelectedIndex = 0;
                form.comboModul.SelectedIndex = 0;
                form.ShowDialog();
            }
        }

        private void BtnLicenceBaseAdminDeleteLic_Click(object sender, EventArgs e)
        {
        }

        private async void BtnBLTestConnection_Click(object sender, EventArgs e)
        {
            try
            {
                // The old REST client is disposed first, so the values now typed in the text boxes
                // take effect through SetBLParams before statuses are requested.
                BaseLinkerObj.DisposeBLRestClient();

                BaseLinkerObj.SetBLParams(TxtBLAPIServer.Text, TxtBLToken.Text, TxtBLIC.Text, ChkBLUseDatesInterval2.Checked);
                // The fetched status dictionary is kept on BaseLinkerObj as well as shown, so
                // other code can use the statuses loaded by the last successful test.
                BaseLinkerObj.OrderStatusesDict = await BaseLinkerObj.GetListofOrderStatuses();

                //naplni se cb a zaroven si ho zapamatujeme
                Functions.ClearCombobox(CmbBLStatuses);
                // The four status comboboxes are cleared before the result is checked. A test that
                // returns no statuses therefore leaves them empty instead of showing old values.
                // An exception thrown by the fetch skips this clearing and goes straight to the
                // error message.
                Functions.ClearCombobox(CmbBLDefaultStatusList);
                Functions.ClearCombobox(CmbBLOrderStatusListAfterSendData);
                Functions.ClearCombobox(CmbBLOrderStatusListAfterDelivery);
                // With a null dictionary, Count() through ?. gives null, and null > 0 is false, so
                // a missing result takes the failure branch just like an empty one.
                if (BaseLinkerObj.OrderStatusesDict?.Count() > 0)
                {
                    Functions.FillComboboxFromDict(CmbBLStatuses, BaseLinkerObj.OrderStatusesDict);
                    Functions.FillComboboxFromDict(CmbBLDefaultStatusList, BaseLinkerObj.OrderStatusesDict);
                    Functions.FillComboboxFromDict(CmbBLOrderStatusListAfterSendData, BaseLinkerObj.OrderStatusesDict);
                    Functions.FillComboboxFromDict(CmbBLOrderStatusListAfterDelivery, BaseLinkerObj.OrderStatusesDict);
                    // After filling, three comboboxes are set to the default statuses stored on
                    // BaseLinkerObj, so a repeated test keeps the configured choices.
                    Functions.SetValueInCombobox(CmbBLDefaultStatusList, BaseLinkerObj.DefaultOrderStatusInFilter);
                    Functions.SetValueInCombobox(CmbBLOrderStatusListAfterSendData, BaseLinkerObj.DefaultOrderStatusAfterSendData);
                    Functions.SetValueInCombobox(CmbBLOrderStatusListAfterDelivery, BaseLinkerObj.DefaultOrderStatusListAfterDelivery);
                    MessageBox.Show("Spojení s BaseLinker API funguje, bylo načteno " + BaseLinkerObj.OrderStatusesDict?.Count() + " stavů objednávek.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Spojení s BaseLinker API nefunguje.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Spojení s BaseLinker API nefunguje. " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Pokud se odchkne ChkBLUseDatesInterval, odchkne se i ChkBLUseDatesInterval2, daji se disabled
        /// </summary>
        private void ChkBLUseDatesInterval_CheckedChanged(object sender, EventArgs e)
        {
            // Setting ChkBLUseDatesInterval2.Checked raises its CheckedChanged, which writes the
            // same value back to this checkbox. A CheckBox raises the event only when its value
            // actually changes, so the pair settles after one round instead of looping.
            if ((sender as CheckBox).Checked)
            {
                CmbBLDatesInterval.Enabled = ChkBLUseDatesInterval2.Checked = true;
            }
            else
            {
                CmbBLDatesInterval.Enabled = ChkBLUseDatesInterval2.Checked = false;
            }
        }

        /// <summary>
        /// Pokud se odchkne ChkBLUseDatesInterval2, odchkne se i ChkBLUseDatesInterval, obe by se daly disabled
        /// </summary>
        private void ChkBLUseDatesInterval2_CheckedChanged(object sender, EventArgs e)
        {
            // Together with ChkBLUseDatesInterval_CheckedChanged this keeps both checkboxes equal.
            // The write-back to ChkBLUseDatesInterval raises no further event when that box
            // already holds the same value.
            if ((sender as CheckBox).Checked)
            {
                DateBLDateFrom.Enabled = ChkBLUseDatesInterval.Checked = true;
            }
            else
            {
                DateBLDateFrom.Enabled = DateBLDateTo.Enabled = ChkBLUseDatesInterval.Checked = false;
            }
        }

        private void CmbBLDefaultStatusList_SelectedIndexChanged(object sender, EventArgs e)
        {
            //v dropdownu synchronizujeme stejne hodnoty
            if (CmbBLDefaultStatusList.SelectedValue != null)
            {
                // SelectedValue can be null, for example when no item is selected, hence the check
                // above. Otherwise the chosen default status is mirrored into CmbBLStatuses by
                // value.
                Functions.SetValueInCombobox(CmbBLStatuses, CmbBLDefaultStatusList.SelectedValue.ToString());
            }
        }

        /// <summary>
        /// Pri zmene v Combu s moznostmi datumu se zmeni text na dvou datumech, nastavi dropdown do stavu "user" -> nezvoleno
        /// </summary>
        private void CmbBLDatesInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetBLDatesInterval();
        }

        private void ChkExpeditionUseImages_CheckedChanged(object sender, EventArgs e)
        {
            // The Pohoda image group is enabled only when the active data source is POHODA and
            // ChkExpeditionUseImages is checked. Any other source keeps it disabled whatever the
            // checkbox says. The handler reads SetObj.OtherSettings, so SetObj must be set before
            // it runs.
            if (SetObj.OtherSettings.ActualDataSource == Consts.DataSources.POHODA)
            {
                this.GrpExpeditionPohodaImages.Enabled = this.ChkExpeditionUseImages.Checked;
            }
            else
            {
                this.GrpExpeditionPohodaImages.Enabled = false;
            }
        }

        #region Server
        /// <summary>
        /// Starts BBWebServer when the port is valid and expedition is enabled. Port text that is
        /// not a number parses to 0, which is then given to IsWebserverSettingsValid. The
        /// non-short-circuit &amp; evaluates both operands, and both must be true. If the check
        /// fails, the tray icon is left untouched and false is returned. Otherwise the icon is
        /// shown in every case, with a balloon saying whether the server runs or why it failed. The
        /// return value is what RunAsync reported, or false after an exception.
        /// </summary>
        public bool RunWebServer(string port, bool IsExpeditionEnabled, NotifyIcon BBPickingNotifyIcon, ContextMenuStrip BBPickingNotifyIconContextMenuStrip)
        {
            var serverIsRunning = false;
            int.TryParse(port, out var portInt);
            if (BBWebServer.IsWebserverSettingsValid(portInt) & IsExpeditionEnabled)
            {
                try
                {
                    // The logging flag is read from ChkExpeditionWebserverLogging when the server
                    // starts. As a bool it is passed by value, so later changes to the checkbox do
                    // not reach this server instance.
                    Program.frm1.ws = new BBWebServer(portInt, Program.frm1.ChkExpeditionWebserverLogging.Checked);
                    serverIsRunning = ws.RunAsync();
                    if (serverIsRunning)
                    {
                        BBPickingNotifyIcon.BalloonTipIcon = ToolTipIcon.Info;
                        BBPickingNotifyIcon.BalloonTipTitle = BBPickingNotifyIcon.Text = "bServer běží na adrese " + BBWebServer.GetServerUrl(portInt, false);
                        BBPickingNotifyIcon.BalloonTipText = "Nyní můžete do mobilní aplikace načíst seznam položek pro picking...";

                        // The context menu is rebuilt on each successful start, so repeated starts
                        // leave a single Test item. Its Tag holds GetServerUrl(portInt, true),
                        // while the balloon title uses GetServerUrl(portInt, false).
                        BBPickingNotifyIconContextMenuStrip.Items.Clear();
                        ToolStripMenuItem testMenuItem = new ToolStripMenuItem("Test...")
                        {
                            ToolTipText = "Otestovat spojení s bServerem",
                            Tag = BBWebServer.GetServerUrl(portInt, true)
                        };
                        testMenuItem.Click += TestMenuItemClick;
                        BBPickingNotifyIconContextMenuStrip.Items.Add(testMenuItem);
                    }
                    else
                    {
                        BBPickingNotifyIcon.BalloonTipIcon = ToolTipIcon.Error;
                        BBPickingNotifyIcon.BalloonTipTitle = BBPickingNotifyIcon.Text = "bServer neběží";
                        BBPickingNotifyIcon.BalloonTipText = "Nelze komunikovat s mobilní aplikací, zkontrolujte nastavení bServeru...";
                    }
                }
                catch (Exception ex)
                {
                    BBPickingNotifyIcon.BalloonTipIcon = ToolTipIcon.Error;
                    BBPickingNotifyIcon.BalloonTipTitle = BBPickingNotifyIcon.Text = "bServer neběží";
                    BBPickingNotifyIcon.BalloonTipText = "Chyba při spuštění bServeru: " + ex.Message;
                }
                BBPickingNotifyIcon.Visible = true;
                // The 1000 ms value is the balloon timeout passed to ShowBalloonTip.
                BBPickingNotifyIcon.ShowBalloonTip(1000);
            }
            return serverIsRunning;
        }

        /// <summary>
        /// Disposes the running server and announces the stop only when one exists. The icon is
        /// hidden and ws cleared in either case, so a second call only hides the icon again.
        /// </summary>
        public void CloseWebServer(NotifyIcon BBPickingNotifyIcon, ContextMenuStrip BBPickingNotifyIconContextMenuStrip)
        {
            if (Program.frm1.ws != null)
            {
                Program.frm1.ws?.Dispose();
                BBPickingNotifyIcon.BalloonTipIcon = ToolTipIcon.Info;
                BBPickingNotifyIcon.BalloonTipTitle = BBPickingNotifyIcon.Text = "bServer ukončen";
                BBPickingNotifyIcon.BalloonTipText = "Komunikace s mobilní aplikací byla ukončena.";
                BBPickingNotifyIcon.ShowBalloonTip(1000);
            }
            BBPickingNotifyIcon.Visible = false;
            Program.frm1.ws = null;
        }

        private void TestMenuItemClick(object sender, EventArgs e)
        {
            // The URL comes from the Tag set in RunWebServer. A null or empty Tag skips
            // Process.Start, so clicking the item then does nothing.
            var url = (string)((ToolStripMenuItem)sender).Tag;
            if (!string.IsNullOrEmpty(url))
            {
                System.Diagnostics.Process.Start(url);
            }
        }

        #endregion

        #region Pohoda images

        private void BtnExpeditionImagesPohodaDirSelectManual_Click(object sender, EventArgs e)
        {
            // Preselects the current directory in the folder dialog when one is filled in. Cancel
            // leaves the text box unchanged.
            if (!string.IsNullOrEmpty(TxtExpeditionImagesPohodaDir.Text))
            {
                folderBrowserDialog1.SelectedPath = TxtExpeditionImagesPohodaDir.Text;
            }
            DialogResult result = folderBrowserDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                TxtExpeditionImagesPohodaDir.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void ChkExpeditionImagesUsePohodaDir_CheckedChanged(object sender, EventArgs e)
        {
            // Checked enables the manual directory field and its picker, while the cache button is
            // enabled only when the box is unchecked.
            TxtExpeditionImagesPohodaDir.Enabled = this.BtnExpeditionImagesPohodaDirSelectManual.Enabled = (sender as CheckBox).Checked;
            this.BtnExpeditionPohodaClearImageCache.Enabled = !(sender as CheckBox).Checked; //zvlast se maze cache
        }

        private void BtnExpeditionPohodaClearImageCache_Click(object sender, EventArgs e)
        {
            try
            {
                // Deletes the directory from Pohoda.GetImagesDirectoryPath recursively, including
                // the directory itself. If the directory is missing, DirectoryInfo.Delete throws,
                // and the error is shown instead of the success message.
                System.IO.DirectoryInfo di = new DirectoryInfo(Pohoda.GetImagesDirectoryPath());
                di.Delete(true);
                MessageBox.Show("Cache s obrázky smazána.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Cache s obrázky nesmazána." + Environment.NewLine + "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Waitform with progressbar

        /// <summary>
        /// Delegate with the same signature as InvokeWaitform, so the method can be passed to
        /// Control.Invoke, which calls it with an argument array.
        /// </summary>
        public delegate void InvokeWaitformDelegate(out WaitForm waitForm, out Task<DialogResult> waitFormTask, string text);
        /// <summary>
        /// Creates a WaitForm owned by this form with the given label text and starts it through
        /// ShowDialogAsync. The returned task lets the caller wait until the form closes. Both
        /// outputs are meant to go to InvokeCloseWaitformIfRequired later, and this method must run
        /// on the UI thread.
        /// </summary>
        public void InvokeWaitform(out WaitForm waitForm, out Task<DialogResult> waitFormTask, string text)
        {
            waitForm = new WaitForm();
            waitForm.Owner = this;
            waitForm.label1.Text = text;
            waitFormTask = waitForm.ShowDialogAsync();
        }

        /// <summary>
        /// Creates the wait form on the UI thread whichever thread calls it. Both outputs start as
        /// null so that they are assigned on every path before the method returns.
        /// </summary>
        public void InvokeWaitformIfRequired(out WaitForm waitForm, out Task<DialogResult> waitFormTask, string text)
        {
            waitForm = null;
            waitFormTask = null;

            var del = new InvokeWaitformDelegate(this.InvokeWaitform);

            if (this.InvokeRequired)
            {
                // Off the UI thread, Control.Invoke calls the delegate with this array, and the
                // out values of InvokeWaitform are written back into slots 0 and 1. That is why
                // the results are read from the array after the call rather than from the local
                // variables.
                object[] parameters = new object[] { waitForm, waitFormTask, text };
                this.Invoke(del, parameters);
                waitForm = (WaitForm)parameters[0];
                waitFormTask = (Task<DialogResult>)parameters[1];
            }
            else
            {
                this.InvokeWaitform(out waitForm, out waitFormTask, text);
            }
        }

        /// <summary>
        /// Delegate for InvokeCloseWaitform. Returning Task lets the result of Control.Invoke be
        /// cast back and awaited by the caller.
        /// </summary>
        public delegate Task InvokeCloseWaitformDelegate(WaitForm waitForm, Task<DialogResult> waitFormTask);

        // Close wait form
        public async Task InvokeCloseWaitform(WaitForm waitForm, Task<DialogResult> waitFormTask)
        {
            // A null form and a null task are both allowed, so this can be called with the outputs
            // of a wait form that was never created.
            waitForm?.Close();
            waitForm?.Dispose();
            if (waitFormTask != null)
                await waitFormTask; //metoda se nedokonci, dokud se form nezavre
        }

        /// <summary>
        /// Closes the wait form on the UI thread. Off that thread, Control.Invoke runs
        /// InvokeCloseWaitform there and returns its Task, which is cast and awaited, so the caller
        /// still waits until the form has closed. The InvokeRequired check reads Program.frm1,
        /// while the call itself goes to this instance.
        /// </summary>
        public async Task InvokeCloseWaitformIfRequired(WaitForm waitForm, Task<DialogResult> waitFormTask)
        {
            if (Program.frm1.InvokeRequired)
            {
                var del = new InvokeCloseWaitformDelegate(this.InvokeCloseWaitform);
                await (Task)Invoke(del, new object[] { waitForm, waitFormTask });
            }
            else
            {
                await this.InvokeCloseWaitform(waitForm, waitFormTask);
            }
        }

        #endregion

        #region Serial

        #region Com port setting

        private void CmbLineEndingsSerialport_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #endregion

        private void ChkFlexiFaZObj_CheckedChanged(object sender, EventArgs e)
        {
            // PanelFlexiFaZObj is enabled exactly while this checkbox is checked.
            if ((sender as CheckBox).Checked)
            {
                this.PanelFlexiFaZObj.Enabled = true;
            }
            else
            {
                this.PanelFlexiFaZObj.Enabled = false;
            }
        }

        /// <summary>
        /// Tests the MoneyS3Obj settings by obtaining an access token and then loading the company
        /// list. The client and the token are reset first, so the typed server, client id and
        /// secret are used instead of a cached session. Without a token it warns and stops. With
        /// one, the companies fill CmbMoneyS3UcetniJednotky and the stored company is selected
        /// again. An exception at any step is shown with its message.
        /// </summary>
        private async void BtnMoneyS3GetCompanies_Click(object sender, EventArgs e)
        {
            try
            {
                MoneyS3Obj.DisposeMoneyS3Client();
                MoneyS3Obj.ClearAccessToken();
                MoneyS3Obj.SetMoneyS3Params(TxtMoneyS3Server.Text, TxtMoneyS3ClientId.Text, TxtMoneyS3ClientSecret.Text, "", ChkMoneyS3UseDatesInterval2.Checked, CmbMoneyS3UserFields.SelectedValue?.ToString());
                using (new HourGlass())
                {
                    await MoneyS3Obj.GetAccessToken();
                }

                if (!string.IsNullOrEmpty(MoneyS3Obj.AccessToken))
                {
                    using (new HourGlass())
                    {
                        // The current company selection is stored through SetCompanyGuid before
                        // the combobox is cleared a few lines below. In the reverse order the
                        // value read here would come from an empty combobox.
                        this.MoneyS3Obj.SetCompanyGuid(this.CmbMoneyS3UcetniJednotky.SelectedValue?.ToString(), false);
                        // The orders, invoices and Vydejky databases are closed before the company
                        // list is reloaded. This happens even when no companies are found
                        // afterwards.
                        this.DbObj.CloseOrdersDb();
                        this.DbObj.CloseInvoicesDb();
                        this.DbObj.CloseVydejkyDb();

                        Functions.ClearCombobox(CmbMoneyS3UcetniJednotky);

                        MoneyS3Obj.CompaniesDict = await MoneyS3Obj.GetListOfCompanies();
                        // As with the status test, a null dictionary makes the comparison false
                        // and leads to the warning branch.
                        if (MoneyS3Obj.CompaniesDict?.Count() > 0)
                        {
                            Functions.FillComboboxFromDict(CmbMoneyS3UcetniJednotky, MoneyS3Obj.CompaniesDict);
                            Functions.SetValueInCombobox(CmbMoneyS3UcetniJednotky, MoneyS3Obj.GetCompanyGuid());
                            MessageBox.Show("Spojení s MoneyS3 funguje, seznam firem se načetl.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            //nenaslo se nic
                            MessageBox.Show("Spojení s MoneyS3 funguje, ale nenačetl se seznam firem z MoneyS3. Má zadaný uživatel přístupová práva na výpis firem z Money?", "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
                else
                {
                    //nenasel se token
                    MessageBox.Show("Spojení s MoneyS3 API asi funguje, ale accesstoken je prázdný.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Spojení s MoneyS3 API nefunguje. " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Pokud se odchkne ChkMoneyS3UseDatesInterval, odchkne se i ChkMoneyS3UseDatesInterval2, daji se disabled
        /// </summary>
        private void ChkMoneyS3UseDatesInterval_CheckedChanged(object sender, EventArgs e)
        {
            // Same settling as the ChkBLUseDatesInterval pair: the write to
            // ChkMoneyS3UseDatesInterval2 causes one write-back with the same value and then
            // stops.
            if ((sender as CheckBox).Checked)
            {
                CmbMoneyS3DatesInterval.Enabled = ChkMoneyS3UseDatesInterval2.Checked = true;
            }
            else
            {
                CmbMoneyS3DatesInterval.Enabled = ChkMoneyS3UseDatesInterval2.Checked = false;
            }
        }

        /// <summary>
        /// Pokud se odchkne ChkMoneyS3UseDatesInterval2, odchkne se i ChkMoneyS3UseDatesInterval, obe data se daji disabled
        /// </summary>
        private void ChkMoneyS3UseDatesInterval2_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as CheckBox).Checked)
            {
                // In both branches the two date pickers follow the checkbox state, and the
                // write-back to ChkMoneyS3UseDatesInterval raises nothing when the value already
                // matches.
                DateMoneyS3DateFrom.Enabled = DateMoneyS3DateTo.Enabled = ChkMoneyS3UseDatesInterval.Checked = true;
            }
            else
            {
                DateMoneyS3DateFrom.Enabled = DateMoneyS3DateTo.Enabled = ChkMoneyS3UseDatesInterval.Checked = false;
            }
        }

        /// <summary>
        /// Pri zmene v Combu s moznostmi datumu se zmeni text na dvou datumech, nastavi dropdown do stavu "user" -> nezvoleno
        /// </summary>
        private void CmbMoneyS3DatesInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetMoneyS3DatesInterval();
        }

        /// <summary>
        /// Volá se z webserveru, pokud je v query param ?profil=ADMIN&agenda=FA&id=REZ20200630006&tiskarna=...
        /// kdyz se klikne na tlacitko v plusSystemu
        /// </summary>
        /// <param name="agenda">fa | obj | skpv</param>
        /// <param name="profil">nazev profilu</param>
        /// <param name="IDDokladu">cislo dokladu</param>
        /// <param name="TerminalId">klic tiskarny v client_printers.json</param>
        /// <param name="CloseIfError">zda se ma pri chybe zavrit</param>
        /// <returns>text chyby nebo prazdny retezec</returns>
        public async Task<string> PlusSystemCreateLabelFromWebserver(string agenda, string profil, string IDDokladu, string TerminalId, bool CloseIfError)
        {
            // Runs in order: profile, agenda, printer, then printing. Only a profile error stops
            // the method early, and it is returned unchanged. Otherwise the result of
            // SearchGridKeyDownWrapper, or the message of an exception it throws, is returned,
            // with an empty string meaning no error was reported.
            var retError = "";

            //mame nastaveny profil

            retError = await NastavProfilPodleJmena(profil);
            if (!string.IsNullOrEmpty(retError))
            {
                //došlo k nějaké ne zrovna očekávané chybě
                System.Console.WriteLine(retError);
                return retError;
            }

            if (!string.IsNullOrEmpty(profil))
            {
                System.Console.WriteLine("Nastaven profil: " + profil);
            }

            //nastavime agendu

            var AgendaDb = "";
            if (!string.IsNullOrEmpty(agenda))
            {
                // Agenda matching ignores case, so "FA", "fa" and "Fa" all select
                // Db.DbType.Invoices. Any other non-empty value leaves AgendaDb empty, and that
                // empty value is still passed to SetValueInCombobox.
                switch (agenda.ToLowerInvariant())
                {
                    case "fa":
                        AgendaDb = Db.DbType.Invoices.ToString();
                        break;

                    case "obj":
                        AgendaDb = Db.DbType.Orders.ToString();
                        break;

                    case "skpv":
                        AgendaDb = Db.DbType.Vydejky.ToString();
                        break;
                }

                // The agenda reaches the print step only through this combobox selection, because
                // SearchGridKeyDownWrapper receives no agenda argument.
                Functions.SetValueInCombobox(this.CmbMiscLoadRecordFromDefaultAgenda2, AgendaDb, false);

                System.Console.WriteLine("Nastavena agenda: " + AgendaDb);

            }

            //nastavime tiskarnu

            var Tiskarna = "";
            if (!string.IsNullOrEmpty(TerminalId))
            {
                try
                {
                    // client_printers.json in SetObj.GlobalDbDir is read as an object keyed by
                    // terminal id, each value being an object with a "name" field. For example,
                    // {"T1":{"name":"Label1"}} with TerminalId "T1" sets Tiskarna to "Label1". A
                    // missing file, invalid JSON, a node that is not an object, or an unknown id
                    // all leave Tiskarna empty.
                    JObject json = JObject.Parse(System.IO.File.ReadAllText(Path.Combine(SetObj.GlobalDbDir, "client_printers.json")));
                    if (json != null && json[TerminalId] != null)
                    {
                        var ColOfPropertyesOfNode = (JObject)json[TerminalId];
                        if (ColOfPropertyesOfNode != null && ColOfPropertyesOfNode["name"] != null)
                        {
                            Tiskarna = (string)ColOfPropertyesOfNode["name"];
                        }
                    }
                }
                catch (Exception ex1)
                {
                    retError = ex1.Message;
                }

                System.Console.WriteLine("Nastavena tiskarna: " + Tiskarna);
            }

            var Error = !CloseIfError;  //pri ERROR! true - nezavreme formular a necháme hlášení v boxu, které electron odchytíme a vyvoláme sám
                                        //jinak při předání EXIT! false - bude se volat Application.Exit() a zavře se okno, obsah se smaže

            try
            {
                // Simulates Enter in the search grid with the document number and the printer
                // name. The fourth argument is true here, whereas DativeryCreateLabelFromWebserver
                // passes false, an empty printer and its package count instead of 0.
                retError = await this.SearchGridKeyDownWrapper(Keys.Return, IDDokladu, Tiskarna, true, Error, 0);
            }
            catch (Exception ex)
            {
                retError = ex.Message;
            }

            return retError;
        }

        /// <summary>
        ///     Pokud se kliknulo v Dativery bByte na vytisknout stitek, volá se tato metoda
        ///     Profil, agenda a číslo dokladu se nastaví, automaticky se vytiskne štítek
        ///     V tomto případě je potřeba v DB Dativery zapsat do poli:
        ///         profil = název nastaveného profilu
        ///         agenda = obj | fa | skpv
        ///         cislo dokladu
        ///         pocetBaliku = 1 | více...
        /// </summary>
        /// <param name="agenda">obj | fa | skpv</param>
        /// <param name="profil">název nastaveného profilu</param>
        /// <param name="CisloDokladu">cislo dokladu</param>
        /// <param name="CloseIfError">zda se ma pri chybe zavrit</param>
        /// <param name="PocetBaliku">pocet baliku</param>
        /// <returns>text chyby nebo prazdny retezec</returns>
        public async Task<string> DativeryCreateLabelFromWebserver(string agenda, string profil, string CisloDokladu, bool CloseIfError, int PocetBaliku)
        {
            // Same flow as PlusSystemCreateLabelFromWebserver without the printer lookup. It also
            // logs to the console when the profile or the agenda is empty, and logs a final error
            // before returning it.
            var retError = "";

            //mame nastaveny profil
            retError = await NastavProfilPodleJmena(profil);
            if (!string.IsNullOrEmpty(retError))
            {
                //došlo k nějaké ne zrovna očekávané chybě
                System.Console.WriteLine(retError);
                return retError;
            }

            if (!string.IsNullOrEmpty(profil))
            {
                System.Console.WriteLine("Nastaven profil: " + profil);
            }
            else
            {
                System.Console.WriteLine("Profil je prazdny");
            }

            //nastavime agendu

            var AgendaDb = "";
            if (!string.IsNullOrEmpty(agenda))
            {
                // Same case-insensitive mapping: fa selects Invoices, obj selects Orders, skpv
                // selects Vydejky, and anything else sets an empty agenda value.
                switch (agenda.ToLowerInvariant())
                {
                    case "fa":
                        AgendaDb = Db.DbType.Invoices.ToString();
                        break;

                    case "obj":
                        AgendaDb = Db.DbType.Orders.ToString();
                        break;

                    case "skpv":
                        AgendaDb = Db.DbType.Vydejky.ToString();
                        break;
                }

                Functions.SetValueInCombobox(this.CmbMiscLoadRecordFromDefaultAgenda2, AgendaDb, false);

                System.Console.WriteLine("Nastavena agenda: " + AgendaDb);
            }
            else
            {
                System.Console.WriteLine("Agenda je prazdna");
            }

            var Error = !CloseIfError;  //pri ERROR! true - nezavreme formular a necháme hlášení v boxu, které electron odchytíme a vyvoláme sám
                                        //jinak při předání EXIT! false - bude se volat Application.Exit() a zavře se okno, obsah se smaže
            try
            {
                // PocetBaliku is passed through unchanged, and the printer name is always empty on
                // this path because no terminal id is taken.
                retError = await this.SearchGridKeyDownWrapper(Keys.Return, CisloDokladu, "", false, Error, PocetBaliku);
            }
            catch (Exception ex)
            {
                retError = ex.Message;
            }

            if (!string.IsNullOrEmpty(retError))
            {
                System.Console.WriteLine("Chyba: " + retError);
            }

            return retError;
        }
    }
}
