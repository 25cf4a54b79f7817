/*
 * Handles the shipment form's editor events and settings-page actions. In the grid, a
 * type-to-filter combo box narrows a branch list as text is typed and restores the full list when
 * editing ends. The settings actions are test sending of e-mail and SMS, an update check and
 * download, news fetched in the background and cached in a temp file, export of checked grid rows
 * to a workbook or semicolon CSV, and order filter management and testing. The combo handlers
 * share three fields: the first keystroke of an edit snapshots the unfiltered list and the
 * selected value and item, and dgwCombo_Finished, reached on Enter or focus loss, restores them
 * and then clears them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using RestSharp;
using Newtonsoft.Json;
using System.IO.Ports;
using ClosedXML.Excel;

using CsvHelper;
using HtmlAgilityPack;
using static TalneZo.Pohoda;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        #region dataGridComboBoxZasilkovna
        /// <summary>
        /// Runs on each keystroke in the editing combo and rebinds it to the entries whose display
        /// text contains the typed text. For example, typing "rno" keeps an entry shown as "Brno"
        /// and drops "Praha".
        /// </summary>
        private void dgwCombo_TextUpdate(object sender, EventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;

            string filter_param = cmb.Text;

            // Only the first keystroke of an edit captures the full list. Later keystrokes would
            // read the already filtered DataSource from cmb.Items and lose entries.
            if (ActuallyEditedOriginalListOfPobocekZasilkovna == null)
            {
                ActuallyEditedOriginalListOfPobocekZasilkovna = cmb.Items?.OfType<KeyValuePair<string, string>>()?.ToDictionary(x => x.Key, x => x.Value);
            }

            // The value selected before typing is stored once per edit, so dgwCombo_Finished can
            // put it back if the user leaves without picking a new entry.
            if (string.IsNullOrEmpty(ActuallyEditedOriginalZasilkovnaValue))
            {
                ActuallyEditedOriginalZasilkovnaValue = (string)cmb.SelectedValue;
            }

            // SelectedIndex is reset to -1 after each rebind, so on later keystrokes this is
            // normally null and the item captured earlier is kept.
            if (cmb.SelectedItem != null)
            {
                ActuallyEditedOriginalZasilkovnaItem = (KeyValuePair<string, string>)cmb.SelectedItem;
            }

            // Case-insensitive substring match in the current culture. An entry with a null
            // display value is dropped, because the lifted comparison of null with 0 is false.
            var filtered_list = ActuallyEditedOriginalListOfPobocekZasilkovna?.Where(x => x.Value?.IndexOf(filter_param, StringComparison.CurrentCultureIgnoreCase) >= 0)?.ToDictionary(c => c.Key, c => c.Value);

            if (filtered_list.Count() > 0)
            {
                // Rebinding resets the combo's text and selection, which is why the typed text and
                // the caret are put back below.
                cmb.DataSource = new BindingSource(filtered_list, null);
                cmb.DisplayMember = "Value";
                cmb.ValueMember = "Key";

                cmb.DroppedDown = true;
                Cursor.Current = Cursors.Default;

                // Clearing the selection stops the first match from being auto-selected and
                // replacing what was typed. The typed text is then restored with the caret at its
                // end and nothing highlighted, so the next keystroke appends.
                cmb.SelectedIndex = -1;
                cmb.Text = filter_param;
                cmb.SelectionStart = filter_param.Length;
                cmb.SelectionLength = 0;
            }
            else
            {
                // With no match the list closes, but the typed text and the full snapshot stay, so
                // the next keystroke filters again from the complete list.
                cmb.DroppedDown = false;
                cmb.SelectionStart = filter_param.Length;
            }
        }

        /// <summary>
        /// Losing focus ends the edit the same way as pressing Enter.
        /// </summary>
        private void dgwCombo_LostFocus(object sender, EventArgs e)
        {
            dgwCombo_Finished(sender, e);
        }

        /// <summary>
        /// Ends an edit by rebinding the combo to the full snapshot. It keeps the entry chosen from
        /// the filtered list, or otherwise restores the value held before typing, then re-attaches
        /// the grid handlers and clears the snapshot.
        /// </summary>
        private void dgwCombo_Finished(object sender, EventArgs e)
        {
            // Without a snapshot there is nothing to restore, so focus loss without typing changes
            // nothing. Because the snapshot is cleared at the end, a LostFocus that follows an
            // Enter also returns here.
            if (!(ActuallyEditedOriginalListOfPobocekZasilkovna?.Count() > 0))
                return;

            ComboBox cmb = (ComboBox)sender;

            string selected_value = (string)cmb.SelectedValue;

            // Typed text that did not end in a selected entry is wiped, so it does not stay
            // visible as if it were a value.
            if (string.IsNullOrEmpty(selected_value))
            {
                cmb.Text = "";
            }
            
            KeyValuePair<string, string> selected_item = new KeyValuePair<string, string>();

            if (cmb.SelectedItem != null)
            {
                selected_item = (KeyValuePair<string, string>)cmb.SelectedItem;
            }

            // The combo's Tag must hold the grid cell being edited, because the restored value is
            // written back into that cell.
            DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)cmb.Tag;

            // The full list is bound before SelectedValue is set, because the wanted key may not
            // be in the filtered list.
            cmb.DataSource = new BindingSource(ActuallyEditedOriginalListOfPobocekZasilkovna, null);
            cmb.DisplayMember = "Value";
            cmb.ValueMember = "Key";

            // A default KeyValuePair means nothing was chosen from the filtered list. In that
            // case, if an item was selected before typing, both the cell and the combo get the
            // original value back, so leaving without a choice undoes the edit.
            if (!Functions.KeyValuePairIsNull(selected_item))
            {
                cmb.SelectedValue = selected_value;
            }
            else
            {
                if (!Functions.KeyValuePairIsNull(ActuallyEditedOriginalZasilkovnaItem))
                {
                    SetValueToComboCell(ref cell, ActuallyEditedOriginalListOfPobocekZasilkovna, ActuallyEditedOriginalZasilkovnaValue);
                    cmb.SelectedValue = ActuallyEditedOriginalZasilkovnaValue;
                }
            }

            // Removing each handler before adding it leaves exactly one subscription however many
            // edits finish. Adding alone would run the handler once more after every finished
            // edit.
            this.dataGridTable.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridTable_CellValueChanged);
            this.dataGridTable.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridTable_CellValueChanged);

            this.dataGridTable.CurrentCellDirtyStateChanged -= new System.EventHandler(dataGridTable_CurrentCellDirtyStateChanged);
            this.dataGridTable.CurrentCellDirtyStateChanged += new EventHandler(dataGridTable_CurrentCellDirtyStateChanged);

            // Clearing the snapshot lets the next TextUpdate take a fresh one from whichever cell
            // is edited next.
            ActuallyEditedOriginalListOfPobocekZasilkovna?.Clear();
            ActuallyEditedOriginalListOfPobocekZasilkovna = null;
            ActuallyEditedOriginalZasilkovnaValue = "";
            ActuallyEditedOriginalZasilkovnaItem = new KeyValuePair<string, string>();
        }

        /// <summary>
        /// Binds a grid combo cell to the given key/value list and selects the given key. It does
        /// nothing for a null or empty list and leaves the cell empty when the value is empty.
        /// </summary>
        private void SetValueToComboCell(ref DataGridViewComboBoxCell cell, Dictionary<string, string> datasrc, string value)
        {
            if (datasrc != null && datasrc.Count() > 0)
            {
                // The value is cleared before the list changes, so the cell never holds a value
                // from the previous list while the new one is bound.
                cell.Value = null;
                cell.DataSource = new BindingSource(datasrc, null);
                cell.DisplayMember = "Value";
                cell.ValueMember = "Key";

                if (cell.Items?.Count > 0 && !string.IsNullOrEmpty(value))
                {
                    cell.Value = value;
                }
            }
        }

        #endregion
        
        /// <summary>
        /// Pressing Enter in the editing combo finishes the edit as focus loss does.
        /// </summary>
        private void dgwCombo_KeyDown(object sender, KeyEventArgs e)
        {
            _ = (ComboBox)sender;

            if (e.KeyCode == Keys.Return)
            {
                dgwCombo_Finished(sender, e);
            }
        }

        /// <summary>
        /// Loads the current e-mail settings, validates them and sends a test message to the test
        /// address. It reports the error text or a success message saying whether the SMTP
        /// connection was secured.
        /// </summary>
        private async void BtnEmailtest_Click(object sender, EventArgs e)
        {
            string err = "";

            //test mailové odeslání předaných údajů
            SetObj.GetActualEmailSettings();

            if (string.IsNullOrEmpty(TxtEmailTestAddress.Text))
            {
                _ = MessageBox.Show("Není zadaný příjemce testovacího e-mailu po předání dat dopravci.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (SetObj.EmailSettings.IsEmailDataValid(ref err))
                {
                    bool Secured = false;

                    using (new HourGlass())
                    {
                        // All three clients start null and are passed into SendMail and returned
                        // from it together with the error text and the secured flag. Each Dispose
                        // helper's return value is stored back, so no client stays open after the
                        // test.
                        MailKit.Net.Smtp.SmtpClient SmtpClient = null;
                        Google.Apis.Gmail.v1.GmailService GmailService = null;
                        Microsoft.Graph.GraphServiceClient MSgraphClient = null;

                             (err, SmtpClient, GmailService, MSgraphClient, Secured) = await Functions.SendMail(SetObj.EmailSettings, SmtpClient, GmailService, MSgraphClient, TxtEmailTestAddress.Text, null, null);

                        SmtpClient = await Functions.DisposeSmtpClient(SmtpClient);

                        GmailService = Functions.DisposeGMailService(GmailService);

                        MSgraphClient = Functions.DisposeMSgraphClient(MSgraphClient);

                        // With either OAuth option, sending may fill in the account name. It is
                        // copied into the user name box only when it is not empty and differs from
                        // what is shown.
                        if (SetObj.EmailSettings.SmtpGoogleOAuth || SetObj.EmailSettings.SmtpMS365OAuth)
                        {
                            if (!string.IsNullOrEmpty(SetObj.EmailSettings.SmtpUsername) && SetObj.EmailSettings.SmtpUsername != TxtSmtpUsername.Text)
                                TxtSmtpUsername.Text = SetObj.EmailSettings.SmtpUsername;
                        }
                    }

                    if (!string.IsNullOrEmpty(err))
                    {
                        _ = MessageBox.Show(err, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        string Info_Secure = "";

                        if (Secured)
                        {
                            Info_Secure = " Komunikace se SMTP serverem JE zabezpečená.";
                        }
                        else
                        {
                            Info_Secure = " Komunikace se SMTP serverem NENÍ zabezpečená.";
                        }

                        _ = MessageBox.Show("Testovací e-mail odeslán." + Info_Secure, "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    _ = MessageBox.Show(err, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Enables or locks the e-mail fields and the test button together. The HTML body editor
        /// gets a white or grey background as its visible state instead of a read-only flag.
        /// </summary>
        private void ChkSendMails_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                TxtEmailFrom.Enabled = TxtEmailCC.Enabled = TxtEmailSubject.Enabled = TxtEmailBodyHtml.Enabled = TxtEmailTestAddress.Enabled = BtnEmailTest.Enabled = TxtEmailCustomHeaders.Enabled = true;
                TxtEmailFrom.ReadOnly = TxtEmailCC.ReadOnly = TxtEmailSubject.ReadOnly = TxtEmailTestAddress.ReadOnly = TxtEmailCustomHeaders.ReadOnly = false;
                TxtEmailBodyHtml.BodyBackgroundColor = Color.White;
            }
            else
            {
                TxtEmailFrom.Enabled = TxtEmailCC.Enabled = TxtEmailSubject.Enabled = TxtEmailBodyHtml.Enabled = TxtEmailTestAddress.Enabled = BtnEmailTest.Enabled = TxtEmailCustomHeaders.Enabled = false;
                TxtEmailFrom.ReadOnly = TxtEmailCC.ReadOnly = TxtEmailSubject.ReadOnly = TxtEmailTestAddress.ReadOnly = TxtEmailCustomHeaders.ReadOnly = true;
                TxtEmailBodyHtml.BodyBackgroundColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Asks the update server for the latest version number and description. If that number is
        /// newer, it shows a download button carrying the chosen installer link; otherwise it
        /// reports the version is current. Any failure, network included, ends in an error message.
        /// </summary>
        private async void BtnCheckVersion_Click(object sender, EventArgs e)
        {
            try
            {
                using (new HourGlass())
                {
                    var Version = (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(BalikobotForm).Assembly).GetName().Version; // no entry assembly when hosted (tests)

                    string versionWithoutRevision = $"{Version.Major}.{Version.Minor}.{Version.Build}";

                    // The response of verze.php is deserialised into ApplicationVersion;
                    // exceptions are caught below.
                    var applicationVersion = await _GlobalRestClient.GetAsync<ApplicationVersion>(Properties.Settings.Default.UpdateServerUrl + "verze.php");

                    string version = applicationVersion.Cislo;
                    string popis = applicationVersion.Popis;

                    // The installer link is kept in the button's Tag, where the download handler
                    // reads it.
                    if (Functions.JeNovejsiVerze(version, versionWithoutRevision))
                    {
                        (string odkaz_ke_stazeni, string text_popisku) = VyberInstalatorAktualizace(applicationVersion);

                        lblVersion1.Visible = lblPopis.Visible = BtnDownloadNewVersion.Visible = true;
                        lblVersion1.Text = "Ke stažení je nová verze " + version + (string.IsNullOrEmpty(text_popisku) ? "" : Environment.NewLine + text_popisku);
                        BtnDownloadNewVersion.Tag = odkaz_ke_stazeni;
                        lblPopis.Text = popis;
                    }
                    else
                    {
                        lblVersion1.Visible = true;
                        lblVersion1.Text = "Vaše verze je aktuální.";
                        lblPopis.Visible = BtnDownloadNewVersion.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Nepodařilo se zkontrolovat aktualizace na internetu. Prosím zkuste to později. Chyba: " + ex.Message, "Nelze zkontrolovat aktualizace", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Lets ApplicationVersion pick the installer link and label text from four inputs:
        /// operating system bitness, process bitness, whether the x64 Ace is installed, and a flag.
        /// The flag is true when the form checkbox is on or any profile with IDsettings has
        /// SavePohodaCONtoMDB set.
        /// </summary>
        private (string, string) VyberInstalatorAktualizace(ApplicationVersion Verze)
        {
            // For example, one profile with IDsettings and SavePohodaCONtoMDB set makes the flag
            // true even when the form checkbox is off.
            bool icon_free = ChkSaveDataToPohodaMDB.Checked || ((ListOfProfiles != null) && ListOfProfiles.Any(x => (x.IDsettings != null) && x.SavePohodaCONtoMDB));

            return Verze.VyberInstalator(Environment.Is64BitOperatingSystem, icon_free, Pohoda.JeNainstalovanyAceX64(), Environment.Is64BitProcess);
        }

        /// <summary>
        /// After confirmation, opens the installer link stored in the button's Tag and closes the
        /// application.
        /// </summary>
        private void BtnDownloadNewVersion_Click(object sender, EventArgs e)
        {
            Button button = (Button)sender;

            if (MessageBox.Show("Chcete ukončit tento program a stáhnout novou verzi?", "Stažení nové verze", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                string odkaz_ke_stazeni = button.Tag?.ToString();

                // A link that JeOdkazNaAktualizaci does not accept is shown in a warning and is
                // not opened.
                if (!Functions.JeOdkazNaAktualizaci(odkaz_ke_stazeni))
                {
                    MessageBox.Show("Odkaz ke stažení nové verze nevede na https://updates.example, z bezpečnostních důvodů se neotevře." + Environment.NewLine + odkaz_ke_stazeni, "Stažení nové verze", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Opens the trimmed link through the shell, sets IsRunFromCommandLine and then
                // exits.
                Process.Start(odkaz_ke_stazeni.Trim());
                IsRunFromCommandLine = true;
                Application.Exit();
            }
        }

        /// <summary>
        /// Runs on the background worker and fills the news label from a JSON file cached in the
        /// temp folder. Each of the three steps swallows its own exceptions, so a failed fetch or a
        /// bad file only leaves the news hidden or unchanged.
        /// </summary>
        private async void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            //získání informačních zpráv ze serveru
            //Získávání novinek lokální pokud je na staženém souboru starším 3 dnů, jeho smazání a stažení nového

            string newsFile = Path.Combine(Path.GetTempPath(), "balikobot_news.json");

            try
            {
                // Fetches again when the cache is missing or was last written more than 3 days
                // ago. For example, a file written 3.5 days ago gives TotalDays 3.5 > 3 and is
                // replaced. File.Delete does not throw for a missing file.
                if (!File.Exists(newsFile) || (File.Exists(newsFile) && (DateTime.Now - File.GetLastWriteTime(newsFile)).TotalDays > 3))
                {
                    File.Delete(newsFile);

                    ApplicationNews applicationNews = await _GlobalRestClient.GetAsync<ApplicationNews>(Properties.Settings.Default.UpdateServerUrl + "info.php");
                    // The cache is deleted before fetching, so if the request fails afterwards no
                    // file remains and the read step below is skipped.
                    File.WriteAllText(newsFile, JsonConvert.SerializeObject(applicationNews));
                }
            }
            catch (Exception)
            {
            }

            try
            {
                if (File.Exists(newsFile))
                {
                    ApplicationNews applicationNews = JsonConvert.DeserializeObject<ApplicationNews>(File.ReadAllText(newsFile));
                    _ = applicationNews.Start;
                    _ = applicationNews.Lenght;
                    _ = applicationNews.Link;
                    string json_Text = applicationNews.Text;
                    byte json_Important = applicationNews.Important;
                    byte json_Display = applicationNews.Display;

                    // Label changes are marshalled to the UI thread through Invoke. Text is shown
                    // only when Display is 1 and highlighted only when Important is also 1; any
                    // other Display value clears the label.
                    LabelNews.Invoke((MethodInvoker)delegate
                    {
                        if (json_Display == 1)
                        {
                            LabelNews.Text = json_Text;

                            if (json_Important == 1)
                            {
                                LabelNews.BackColor = Color.LightYellow;
                            }
                            else
                            {
                                LabelNews.BackColor = Color.Transparent;
                            }
                        }
                        else
                        {
                            LabelNews.Text = json_Text = "";
                        }
                    });
                }
            }
            catch (Exception)
            {
            }

            try
            {
                //jmeno prace s labelem pres invoke
                LabelNews.Invoke((MethodInvoker)delegate
                {
                    bool visibleNews = false;

                    if (!string.IsNullOrEmpty(LabelNews.Text))
                        visibleNews = true;

                    // This nested Invoke already runs on the UI thread. lblNews is shown only when
                    // LabelNews has text.
                    lblNews.Invoke((MethodInvoker)delegate
                    {
                        lblNews.Visible = visibleNews;
                    });
                });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows the accounting unit IC encrypted with SimplerAES in a message box.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string ic = PohodaObj.AccountUnitIC;

            SimplerAES simplerAES = new SimplerAES();

            MessageBox.Show(simplerAES.Encrypt(ic), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Loads the current SMS settings, validates them and sends a test SMS to the test number.
        /// Like the e-mail test, an empty error string means success.
        /// </summary>
        private async void BtnSMSTest_Click(object sender, EventArgs e)
        {
            string err = "";

            //test smsk odeslání předaných údajů
            SetObj.GetActualSmsSettings();

            if (string.IsNullOrEmpty(TxtSmsTestNumber.Text))
            {
                _ = MessageBox.Show("Není zadaný příjemce testovací SMS po předání dat dopravci.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (SetObj.SmsSettings.IsSmsDataValid(ref err))
                {
                    using (new HourGlass())
                    {
                        // SendSms returns the error text, or an empty string on success.
                        err = await SetObj.SmsSettings.SendSms(TxtSmsTestNumber.Text);
                    }

                    if (!string.IsNullOrEmpty(err))
                    {
                        _ = MessageBox.Show(err, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        _ = MessageBox.Show("Testovací SMS odeslána.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    _ = MessageBox.Show(err, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Switches the sender identity boxes by the selected key. "gText" opens the text box and
        /// clears the number, "gOwn" does the reverse, and any other key locks and clears both.
        /// </summary>
        private void CmbSmsSenderIdentification_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox combo = (ComboBox)sender;

            // With no selected item both boxes keep their current state.
            if (combo.SelectedItem != null)
            {
                KeyValuePair<string, string> kvp = (KeyValuePair<string, string>)combo.SelectedItem;

                switch (kvp.Key)
                {
                    case "gText":
                        {
                            TxtSmsSenderTextIdentification.Enabled = true;
                            TxtSmsSenderNumberIdentification.Enabled = false;

                            TxtSmsSenderTextIdentification.ReadOnly = false;
                            TxtSmsSenderNumberIdentification.ReadOnly = true;

                            TxtSmsSenderNumberIdentification.Text = "";

                            break;
                        }
                    case "gOwn":
                        {
                            TxtSmsSenderTextIdentification.Enabled = false;
                            TxtSmsSenderNumberIdentification.Enabled = true;

                            TxtSmsSenderTextIdentification.ReadOnly = true;
                            TxtSmsSenderNumberIdentification.ReadOnly = false;

                            TxtSmsSenderTextIdentification.Text = "";
                            break;
                        }
                    default:
                        {
                            TxtSmsSenderTextIdentification.Enabled = false;
                            TxtSmsSenderNumberIdentification.Enabled = false;

                            TxtSmsSenderTextIdentification.ReadOnly = true;
                            TxtSmsSenderNumberIdentification.ReadOnly = true;

                            TxtSmsSenderTextIdentification.Text = "";
                            TxtSmsSenderNumberIdentification.Text = "";
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Enables or locks the SMS test number, message text and test button together.
        /// </summary>
        private void ChkSendSmsAfterOrder_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                TxtSmsTestNumber.Enabled = TxtSmsText.Enabled = BtnSmsTest.Enabled = true;
                TxtSmsTestNumber.ReadOnly = TxtSmsText.ReadOnly = false;
            }
            else
            {
                TxtSmsTestNumber.Enabled = TxtSmsText.Enabled = BtnSmsTest.Enabled = false;
                TxtSmsTestNumber.ReadOnly = TxtSmsText.ReadOnly = true;
            }
        }

        /// <summary>
        /// Opens the label's own text through the shell as a link.
        /// </summary>
        private void LinkLblBulkGateLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(((LinkLabel)sender).Text);
        }

        /// <summary>
        /// Writes the checked grid rows to the chosen file, exporting only whitelisted columns that
        /// are visible, with each grid column header as the file header.
        /// </summary>
        private void BtnExportXls_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string file = saveFileDialog1.FileName;

                try
                {
                    using (new HourGlass())
                    {
                        System.Data.DataTable dt = new System.Data.DataTable();

                        // A grid column is exported only when it is in this list and visible.
                        List<string> Columns = new List<string>() { "order_nr", "order_doklad", "var_symb", "text", "company", "name", "address", "phone", "mail", "weight", "cod_price", "shipper_name", "service_id", "branch_id", "created", "user_created", "transport", "delivered", "packages", "consign_password", "track_url", "status" };

                        foreach (DataGridViewColumn col in dataGridTable.Columns)
                        {
                            if (Columns.Contains(col.Name))
                            {
                                if (col.Visible)
                                {
                                    dt.Columns.Add(col.HeaderText);
                                }
                            }
                        }

                        // Only rows whose order_check cell is checked are exported. dt_column
                        // follows the header loop's order, because both loops walk grid columns by
                        // index with the same test.
                        foreach (DataGridViewRow dataRow in dataGridTable.Rows)
                        {
                            if (IsChecked(dataGridTable["order_check", dataRow.Index]))
                            {
                                dt.Rows.Add();

                                int dt_row = dt.Rows.Count - 1;
                                int dt_column = 0;

                                foreach (DataGridViewCell dataColumn in dataRow.Cells)
                                {
                                    string col_name = dataGridTable.Columns[dataColumn.ColumnIndex].Name;

                                    if (Columns.Contains(col_name) && dataGridTable.Columns[col_name].Visible)
                                    {
                                        switch (col_name)
                                        {
                                            case "order_nr":
                                            case "var_symb":
                                            case "order_doklad":
                                            case "shipper_name":
                                            case "user_created":
                                            case "text":
                                            case "name":
                                            case "mail":
                                            case "company":
                                            case "address":
                                            case "created":
                                            case "phone":
                                            case "cod_price":
                                            case "transport":
                                            case "delivered":
                                            case "consign_password":
                                                {
                                                    dt.Rows[dt_row][dt_column] = (string)dataColumn.Value;
                                                    break;
                                                }
                                            case "status":
                                                {
                                                    // Status is exported as the cell's tooltip text, not
                                                    // its value.
                                                    dt.Rows[dt_row][dt_column] = dataColumn.ToolTipText;
                                                    break;
                                                }
                                            case "branch_id":
                                            case "service_id":
                                                {
                                                    // A combo cell without a value stays blank;
                                                    // otherwise its displayed text is exported, not the
                                                    // key.
                                                    if (((DataGridViewComboBoxCell)dataColumn).Value == null)
                                                    {
                                                        break;
                                                    }

                                                    dt.Rows[dt_row][dt_column] = (string)dataColumn.EditedFormattedValue;
                                                    break;
                                                }
                                            // All items of the package combo are joined with line
                                            // breaks, so a row with two packages gives two lines
                                            // in one field.
                                            case "packages":
                                                {
                                                    DataGridViewComboBoxCell dataGridComboBoxCell = (DataGridViewComboBoxCell)dataColumn;

                                                    string packagesEncoded = "";
                                                    List<string> packages = new List<string>();

                                                    if (dataGridComboBoxCell != null && dataGridComboBoxCell.Items.Count > 0)
                                                    {
                                                        foreach (KeyValuePair<string, string> item in dataGridComboBoxCell.Items)
                                                        {
                                                            packages.Add(item.Value);
                                                        }

                                                        packagesEncoded = string.Join(Environment.NewLine, packages);
                                                    }

                                                    dt.Rows[dt_row][dt_column] = packagesEncoded;
                                                    break;
                                                }
                                            // Tracking URLs come from the record behind the row,
                                            // found through GetIdOfClickedRow, with one line per
                                            // package.
                                            case "track_url":
                                                {
                                                    Record record2 = ListOfRecords[GetIdOfClickedRow(dataColumn.RowIndex)];
                                                    string packagesEncoded = "";

                                                    if (record2.HasPackages())
                                                    {
                                                        List<string> urls = new List<string>();

                                                        foreach (Package package in record2.ListOfPackages)
                                                        {
                                                            urls.Add(package.track_url.ToString());
                                                        }

                                                        packagesEncoded = string.Join(Environment.NewLine, urls);
                                                    }

                                                    dt.Rows[dt_row][dt_column] = packagesEncoded;
                                                    break;
                                                }
                                            default:
                                                {
                                                    dt.Rows[dt_row][dt_column] = (string)dataColumn.Value;
                                                    break;
                                                }
                                        }

                                        // Only exported cells advance the target column.
                                        dt_column += 1;
                                    }
                                }
                            }
                        }

                        // Filter index 2 writes semicolon-separated text; any other choice writes
                        // a workbook through ClosedXML.
                        switch (saveFileDialog1.FilterIndex)
                        {
                            case 2:
                                {
                                    StringBuilder sb = new StringBuilder();

                                    var headers = dt.Columns.Cast<DataColumn>().Select(column => column.ColumnName);
                                    sb.AppendLine(string.Join(";", headers));

                                    foreach (DataRow row in dt.Rows)
                                    {
                                        // Each field is quoted with inner quotes doubled, so a
                                        // value a "b" becomes "a ""b""". Header names are written
                                        // unquoted.
                                        var fields = row.ItemArray.Select(field => "\"" + field.ToString().Replace("\"", "\"\"") + "\"");
                                        sb.AppendLine(string.Join(";", fields));
                                    }

                                    File.WriteAllText(file, sb.ToString());

                                    break;
                                }
                            default:
                                {
                                    using (var workbook = new XLWorkbook())
                                    {
                                        // The DataTable becomes a worksheet named "Zasilky", with
                                        // its column names as the header row.
                                        workbook.Worksheets.Add(dt, "Zasilky");
                                        workbook.SaveAs(file);
                                    }

                                    break;
                                }
                        }
                    }

                    _ = MessageBox.Show("Informace o zásilkách uloženy do souboru " + file + ".", "Uloženo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception exc)
                {
                    _ = MessageBox.Show("Uložení informací o zásilkách do souboru " + saveFileDialog1.FileName + " se nezdařilo." + Environment.NewLine + "Chyba: " + exc.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Adds the typed filter name through Functions, passing the list box, the filter combo and
        /// the default filter box so they are handled together.
        /// </summary>
        private void BtnFilterOrdersAdd_Click(object sender, EventArgs e)
        {
            Functions.AddItemToListbox(txtOrderFilterNameToAdd, lstFilterListOrders, CmbOrdersFilters, txtDefaultFilterOrders);
        }

        /// <summary>
        /// Removes the selected filter through Functions, which also receives the filter combo and
        /// the default filter box.
        /// </summary>
        private void BtnFilterOrdersRemove_Click(object sender, EventArgs e)
        {
            Functions.RemoveItemFromListBox(lstFilterListOrders, CmbOrdersFilters, txtDefaultFilterOrders);
        }

        /// <summary>
        /// Marks the selected filter as the default through Functions, passing the same three
        /// controls.
        /// </summary>
        private void BtnFilterOrdersSetDefault_Click(object sender, EventArgs e)
        {
            Functions.SetDefaultFilter(lstFilterListOrders, CmbOrdersFilters, txtDefaultFilterOrders);
        }

        /// <summary>
        /// Tests the selected order filter by querying orders through it; without a selection it
        /// only shows a warning.
        /// </summary>
        private async void BtnFilterOrdersTest_Click(object sender, EventArgs e)
        {
            if (lstFilterListOrders.SelectedItem != null)
            {
                using (new HourGlass())
                {
                    try
                    {
                        // Connection data is taken from the form boxes and the selected filter
                        // name before the query, so the test uses unsaved edits.
                        PohodaObj.SetUserData(txtPohodaMserverUrl.Text,
                            txtPohodaName.Text, txtPohodaPass.Text, txtPohodaAccountUnit.Text, lstFilterListOrders.SelectedItem.ToString());

                        var RecordData = await PohodaObj.GetDataFromPohodaByFilter(PohodaObj.FilterName, PohodaObj.AccountUnitIC, Db.DbType.Orders, false);

                        // The query result is passed to TestIfFilterExists with true; query
                        // exceptions end in an error message.
                        this.TestIfFilterExists(RecordData, true);
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show("Nastala chyba při ověřování filtru." + Environment.NewLine + "Chyba: " + exc.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                MessageBox.Show("Není vybraný žádný filtr", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
