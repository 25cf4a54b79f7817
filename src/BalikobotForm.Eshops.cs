/*
 * Handles the e-shop and automation parts of the main form's settings. Checkboxes enable their
 * panels or mirror a paired checkbox, and connection tests rebuild a client from the text boxes,
 * log in and fill status comboboxes. Each connection test disposes the old client and sets fresh
 * parameters before any remote call, and long calls run inside an HourGlass scope. Switching
 * profile copies every settings section from the form into SetObj and saves it through DbObj,
 * while the shipment-state combobox keeps the last state key in its Tag so the old state's
 * settings are stored before the new state's load. A background worker checks for a newer
 * application version and asks on the UI thread whether to exit and open the installer link.
 */
using Newtonsoft.Json;
using RestSharp;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        #region event handlers:
        /// <summary>
        /// The serial-port line-endings choice can only be edited while the alternative scanner
        /// mode is checked; the combobox follows the checkbox on every change.
        /// </summary>
        private void ChkSerialScannerAlternative_CheckedChanged(object sender, EventArgs e)
        {
            CmbLineEndingsSerialport.Enabled = ChkSerialScannerAlternative.Checked;
        }

        /// <summary>
        /// Enables the Shoptet automation panel and the "shoptet_automaty" tab of the actions tab
        /// control together, so both always follow the checkbox.
        /// </summary>
        private void ChkAutomatShoptet_CheckedChanged(object sender, EventArgs e)
        {
            var tp = TabControlAutomatyActionsDataSources.TabPages["shoptet_automaty"];
            if (((CheckBox)sender).Checked)
                PanelAutomatShoptet.Enabled = tp.Enabled = true;
            else
                PanelAutomatShoptet.Enabled = tp.Enabled = false;
        }

        /// <summary>
        /// Shows the Shoptet password only while the mouse button is held on the picture box; the
        /// matching MouseUp handler hides it again.
        /// </summary>
        private void pictureBoxShoptetPass_MouseDown(object sender, MouseEventArgs e)
        {
            ShowPasswordChars(TxtShoptetPass);
        }

        private void pictureBoxShoptetPass_MouseUp(object sender, MouseEventArgs e)
        {
            HidePasswordChars(TxtShoptetPass);
        }

        /// <summary>
        /// Tests the Shoptet login with the values currently typed in the form rather than saved
        /// settings, then reloads the order statuses into both status comboboxes. A false login
        /// result gets its own error message, and any exception from the client ends in a separate
        /// error message box.
        /// </summary>
        private async void BtnAutomatShoptetTest_Click(object sender, EventArgs e)
        {
            try
            {
                // The current selections are captured before the comboboxes are cleared, so that
                // after the status list is reloaded the same values can be selected again through
                // SetValueInCombobox.
                string ExistingSendDataSelectedStatus = CmbShoptetSendDataOrderStatus?.SelectedValue?.ToString();
                string ExistingActionSelectedStatus = CmbAutomaty2ActionsShoptetOrderStatus?.SelectedValue?.ToString();
                Functions.ClearCombobox(CmbShoptetSendDataOrderStatus);
                Functions.ClearCombobox(CmbAutomaty2ActionsShoptetOrderStatus);

                // The old write client is disposed before new parameters are set, so the login
                // uses the server, name and password now typed in the form instead of a client
                // built from earlier values.
                ShoptetObj.DisposeShoptetRestClientWrite();
                ShoptetObj.SetShoptetParams(TxtShoptetServer.Text, TxtShoptetName.Text, TxtShoptetPass.Text, true);

                bool Result = false;
                using (new HourGlass())
                {
                    // The HourGlass scope covers only the awaited login; a false result skips
                    // loading statuses and goes to the error branch.
                    Result = await ShoptetObj.LoginInShoptet();
                }

                if (Result)
                {
                    using (new HourGlass())
                    {
                        // The statuses are stored on ShoptetObj.AutomatShoptetStatuses, and that
                        // same dictionary then feeds both comboboxes.
                        ShoptetObj.AutomatShoptetStatuses = await ShoptetObj.GetListOfStatuses();
                    }
                    Functions.FillComboboxFromDict(CmbShoptetSendDataOrderStatus, ShoptetObj.AutomatShoptetStatuses);
                    Functions.SetValueInCombobox(CmbShoptetSendDataOrderStatus, ExistingSendDataSelectedStatus);
                    Functions.FillComboboxFromDict(CmbAutomaty2ActionsShoptetOrderStatus, ShoptetObj.AutomatShoptetStatuses);
                    Functions.SetValueInCombobox(CmbAutomaty2ActionsShoptetOrderStatus, ExistingActionSelectedStatus);
                    
                    //zjistim, kolik zaznamu se podarilo nacist, testuji i null nebo count = 1, protoze u vetsich eshopu se muze null prenastavit na prazdny Dictionary, takze <null> bude plus jeden zaznam
                    int StatusCount = 0;
                    // Worked example: a dictionary of 6 entries reports 5 statuses; a dictionary
                    // of 1 entry, or null, reports 0.
                    if (ShoptetObj.AutomatShoptetStatuses != null && ShoptetObj.AutomatShoptetStatuses.Count() > 1)
                    {
                        StatusCount = ShoptetObj.AutomatShoptetStatuses.Count() - 1;
                    }

                    MessageBox.Show("Přihlášení do Shoptetu proběhlo v pořádku." +
                                    " Podařilo se načíst " + StatusCount.ToString() + " stavů objednávek ze Shoptetu.",
                                    "OK",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show("Nepodařilo se přihlásit do Shoptetu, nepodařilo se získat Csrf token.",
                                    "Chyba",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při komunikaci se Shoptetem: " + ex.Message,
                                "Chyba",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Recomputes the Shoptet date range each time another interval is picked;
        /// SetShoptetDatesInterval does the work.
        /// </summary>
        private void CmbShoptetDatesInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetShoptetDatesInterval();
        }


        /// <summary>
        /// ChkShoptetUseDatesInterval and ChkShoptetUseDatesInterval2 mirror each other. Setting
        /// the partner's Checked raises its CheckedChanged, which sets this one to the value it
        /// already has; WinForms raises CheckedChanged only on a real change, so the round trip
        /// stops after one step.
        /// </summary>
        private void ChkShoptetUseDatesInterval_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
                CmbShoptetDatesInterval.Enabled = ChkShoptetUseDatesInterval2.Checked = true;
            else
                CmbShoptetDatesInterval.Enabled = ChkShoptetUseDatesInterval2.Checked = false;
        }

        /// <summary>
        /// Partner of the handler above: this one enables the From/To date pickers, while the first
        /// checkbox controls the interval combobox.
        /// </summary>
        private void ChkShoptetUseDatesInterval2_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                DateShoptetDateTo.Enabled = DateShoptetDateFrom.Enabled = ChkShoptetUseDatesInterval.Checked = true;
            }
            else
            {
                DateShoptetDateTo.Enabled = DateShoptetDateFrom.Enabled = ChkShoptetUseDatesInterval.Checked = false;
            }
        }

        /// <summary>
        /// The product export settings panel is editable only while product export is switched on.
        /// </summary>
        private void ChkShoptetUseProductExport_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
                PanelShoptetProductsExport.Enabled = true;
            else
                PanelShoptetProductsExport.Enabled = false;
        }

        /// <summary>
        /// Downloads the product export from the URL in the text box. A false result shows nothing;
        /// only a true result or an exception produces a message box.
        /// </summary>
        private async void BtnShoptetProductListUpdateNow_Click(object sender, EventArgs e)
        {
            try
            {
                bool Result = false;
                using (new HourGlass())
                {
                    Result = await ShoptetObj.DownloadProductList(DateTime.MinValue, "1", TxtShoptetProductsExportUrl.Text);
                }
                if (Result)
                {
                    MessageBox.Show("Stažení exportu produktů ze Shoptetu se podařilo.",
                        "OK",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při stahování exportu produktů ze Shoptetu: " + ex.Message,
                                    "Chyba",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The combobox Tag holds the key of the previously selected shipment state. Example: Tag
        /// "A", user picks "B": the settings of "A" are read from the form and stored, the settings
        /// of "B" are filled into the form, and Tag becomes "B". Picking the same key again, or
        /// SetObj still being null, does nothing. With no selected item, ActualState is the empty
        /// string.
        /// </summary>
        private void CmbAutomaty2ShipmentState_SelectedIndexChanged(object sender, EventArgs e)
        {
            //cinnost zajisti nastaveni stavu zasilky a to ho pak vyuzije pro nastaveni pravidel a dat
            string ActualState = "";
            string LastState = (string)CmbAutomaty2ShipmentState.Tag;
            if (CmbAutomaty2ShipmentState.SelectedItem != null)
            {
                ActualState = ((KeyValuePair<string, string>)CmbAutomaty2ShipmentState.SelectedItem).Key;
            }

            //jen kdyz se realne zmenil stav zasilky
            if (ActualState != LastState && SetObj != null)
            {
                //nejprve se ulozi nastaveni noveho stavu, ale jen jestli toto neni prvni inicializace a LastState neni prazdny
                //ti se musí uložit kvuli tem při nastavení hodnot ve formu (např. u checkboxů nebo comboboxů)
                //aby se pak při následném uložení nastavení znova neprovedla cinnosti jako je nahrani vsech
                //ostatnich stavu zasilky z databaze z queue (protoze me zajima i ulozeni stavů pri zavření formu)
                if (!String.IsNullOrEmpty(LastState))
                {
                    // Must run before FillAutomaty2Settings; otherwise the form values of the old
                    // state would be overwritten by the new state's values and lost.
                    SetObj.GetActualAutomaty2Settings(LastState, ChkAutomaty2DoActions.Checked);
                }

                //a pak se natahne nastaveni pro novy stav
                SetObj.FillAutomaty2Settings(ActualState);
                //ulozi se nove stav do Tag pro pouziti v priste
                CmbAutomaty2ShipmentState.Tag = ActualState;
            }
        }

        /// <summary>
        /// The SMS text box is made read-only whenever it is disabled, so after this handler its
        /// ReadOnly flag is always the opposite of Enabled.
        /// </summary>
        private void ChkAutomaty2SendSMS_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                PanelAutomaty2SMS.Enabled = TxtAutomaty2SMSText.Enabled = true;
            }
            else
            {
                PanelAutomaty2SMS.Enabled = TxtAutomaty2SMSText.Enabled = false;
            }
            TxtAutomaty2SMSText.ReadOnly = !TxtAutomaty2SMSText.Enabled;
        }

        /// <summary>
        /// The mail body editor is shown as inactive through its background color: WhiteSmoke when
        /// disabled, White when enabled. From, CC and Subject become read-only whenever the panel
        /// is disabled; the body editor's ReadOnly is not touched here.
        /// </summary>
        private void ChkAutomaty2SendMail_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                PanelAutomaty2Mail.Enabled = TxtAutomaty2MailFrom.Enabled = TxtAutomaty2MailCC.Enabled
                    = TxtAutomaty2MailSubject.Enabled = TxtAutomaty2MailBody.Enabled = true;
                TxtAutomaty2MailBody.BodyBackgroundColor = Color.White;
            }
            else
            {
                PanelAutomaty2Mail.Enabled = TxtAutomaty2MailFrom.Enabled = TxtAutomaty2MailCC.Enabled
                    = TxtAutomaty2MailSubject.Enabled = TxtAutomaty2MailBody.Enabled = false;
                TxtAutomaty2MailBody.BodyBackgroundColor = Color.WhiteSmoke;
            }
            TxtAutomaty2MailFrom.ReadOnly = TxtAutomaty2MailCC.ReadOnly = TxtAutomaty2MailSubject.ReadOnly
                = !PanelAutomaty2Mail.Enabled;
        }

        /// <summary>
        /// The action data-source tabs are usable only while actions are enabled.
        /// </summary>
        private void ChkAutomaty2Actions_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                TabControlAutomatyActionsDataSources.Enabled = true;
            }
            else
            {
                TabControlAutomatyActionsDataSources.Enabled = false;
            }
        }

        /// <summary>
        /// Stores the form values under the currently selected shipment state's key without
        /// switching state. With no state selected, nothing is saved and no message is shown.
        /// </summary>
        private void BtnAutomaty2SaveSettings_Click(object sender, EventArgs e)
        {
            if (CmbAutomaty2ShipmentState.SelectedItem != null)
            {
                var item = (KeyValuePair<string, string>)CmbAutomaty2ShipmentState.SelectedItem;
                SetObj.GetActualAutomaty2Settings(item.Key, ChkAutomaty2DoActions.Checked);
                MessageBox.Show("Nastavení pro tento stav zásilky bylo uloženo.",
                    "OK",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Reveals the Pohoda SQL password while the button is held; the MouseUp handler below
        /// hides it.
        /// </summary>
        private void pictureBoxPohodaSQLPass_MouseDown(object sender, MouseEventArgs e)
        {
            ShowPasswordChars(TxtPohodaSQL_SQLAutentifPass);
        }

        private void pictureBoxPohodaSQLPass_MouseUp(object sender, MouseEventArgs e)
        {
            HidePasswordChars(TxtPohodaSQL_SQLAutentifPass);
        }

        /// <summary>
        /// Same press-to-reveal behaviour for the Fastcentrik password field.
        /// </summary>
        private void pictureBoxFastcentrikPass_MouseDown(object sender, MouseEventArgs e)
        {
            ShowPasswordChars(TxtFastcentrikPass);
        }

        private void pictureBoxFastcentrikPass_MouseUp(object sender, MouseEventArgs e)
        {
            HidePasswordChars(TxtFastcentrikPass);
        }

        /// <summary>
        /// Follows the same sequence as the Shoptet test: keep the selected status, clear the
        /// combobox, dispose the client, set parameters from the form, then log in. After a
        /// successful login, the combobox is filled from FastcentrikObj.AutomatFastcentrikStatuses
        /// as it stands after the login, and the earlier selection is set back. Only one combobox
        /// is refreshed here.
        /// </summary>
        private async void BtnAutomatFastcentrikTest_ClickAsync(object sender, EventArgs e)
        {
            try
            {
                string ExistingSendDataSelectedStatus = CmbFastcentrikSendDataOrderStatus?.SelectedValue?.ToString();
                Functions.ClearCombobox(CmbFastcentrikSendDataOrderStatus);

                FastcentrikObj.DisposeFCRestClient();
                FastcentrikObj.SetFCParams(TxtFastcentrikServer.Text, TxtFastcentrikName.Text, TxtFastcentrikPass.Text, true);

                bool Result = false;
                using (new HourGlass())
                {
                    Result = await FastcentrikObj.LoginInFCAsync();
                }
                if (Result)
                {
                    Functions.FillComboboxFromDict(CmbFastcentrikSendDataOrderStatus, FastcentrikObj.AutomatFastcentrikStatuses);

                    Functions.SetValueInCombobox(CmbFastcentrikSendDataOrderStatus, ExistingSendDataSelectedStatus);

                    MessageBox.Show("Přihlášení do Fastcentriku proběhlo v pořádku.",
                                    "OK",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show("Nepodařilo se přihlásit do Fastcentriku.",
                                    "Chyba",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při komunikaci s Fastcentrikem: " + ex.Message,
                                "Chyba",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The Fastcentrik panel follows its checkbox.
        /// </summary>
        private void ChkAutomatFastcentrik_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
                PanelAutomatFastcentrik.Enabled = true;
            else
                PanelAutomatFastcentrik.Enabled = false;
        }

        /// <summary>
        /// Saves the current form into the profile SetObj points to. When SetObj has no profile
        /// name, it is pointed at the entry named "Výchozí nastavení" from ListOfProfiles. Its Id
        /// and MongoId are copied and the string id refreshed, so the save updates that record.
        /// </summary>
        private void CmbProfilesSelectionChangeCommittedWrapper()
        {
            //je Id prazdne, jedna se o novy profil, takze ho natahnu z listofprofiles, davam tam i ten mongoId a IdString
            if (String.IsNullOrEmpty(SetObj.ProfileName))
            {
                var st = ListOfProfiles.Find(x => x.ProfileName == "Výchozí nastavení");
                SetObj.Id = st.Id;
                SetObj.MongoId = st.MongoId;
                SetObj.UpdateStringIdWithId();
                SetObj.ProfileName = "Výchozí nastavení";
            }


            // Every section is read from the form into SetObj before DbObj.SaveSettings, because
            // the save writes the whole object; a section left out here would be saved with
            // whatever SetObj held before.
            using (new HourGlass())
            {
                //txtbox -> settings, pred pripadnym ulozenim; musím tady dat všechny dosavadní protože provádíme save
                //do toho samého profilu, ze kterého se načíta
                SetObj.ReadDefaultServicesFromGridView();

                SetObj.GetActualMappingSettings();
                SetObj.GetActualPohodaSettings();
                SetObj.GetActualBalikobotSettings();
                SetObj.GetActualEmailSettings(false); //zde v oznamovacim emailu ne testujeme!
                SetObj.GetActualSmsSettings(true);
                SetObj.GetActualRetailysSettings();
                SetObj.GetActualFlexiBeeSettings();

                SetObj.GetActualShoptetSettings();
                SetObj.GetActualWeby24Settings();
                SetObj.GetActualUpgatesSettings();


                SetObj.GetActualMoneyS3Settings();
                SetObj.GetActualMoneyS4Settings();
                SetObj.GetActualPumaSettings();
                SetObj.GetActualCyrilorSettings();
                SetObj.GetActualBaselinkerSettings();
                SetObj.GetActualPrinterSettings();
                SetObj.GetActualBranchesSettings();
                SetObj.GetActualOtherSettings();
                SetObj.GetActualLicenseSettings();
                SetObj.GetActualFilterSettings();
                SetObj.GetActualRetailysFilterSettings();
                // Shipper data is taken from BBotObj rather than from form controls and goes into
                // the same save.
                SetObj.BalikobotData = BBotObj.AllShippersData;

                DbObj.SaveSettings(SetObj);
            }
        }

        /// <summary>
        /// SelectionChangeCommitted fires only for choices the user makes, not when code sets the
        /// selection, so programmatic profile changes do not trigger this save.
        /// </summary>
        private void CmbProfiles_SelectionChangeCommitted(object sender, EventArgs e)
        {
            CmbProfilesSelectionChangeCommittedWrapper();
        }

        /// <summary>
        /// Shared by the plain and the confirming download buttons. Both dates stay
        /// DateTime.MinValue unless the interval checkbox is on and the interval combobox value
        /// parses as an integer count of days.
        /// </summary>
        private async Task ShoptetOrdersListUpdateNowHandler(object sender, EventArgs e)
        {
            try
            {
                bool Result = false;
                using (new HourGlass())
                {
                    DateTime DateFrom = DateTime.MinValue, DateTo = DateTime.MinValue;

                    if (ChkShoptetUseDatesInterval.Checked && CmbShoptetDatesInterval.SelectedValue != null)
                    {
                        int Count;
                        if (Int32.TryParse(CmbShoptetDatesInterval.SelectedValue.ToString(), out Count))
                        {
                            // Example: value "7" at noon gives DateFrom seven days ago at noon and
                            // DateTo now. A value that does not parse leaves both dates at
                            // MinValue, while the checkbox flag is still passed as true.
                            DateFrom = DateTime.Now.AddDays(-1 * Count);
                            DateTo = DateTime.Now;
                        }
                    }

                    // The first argument is fixed to DateTime.MinValue here; the date filter
                    // travels separately in DateFrom and DateTo together with the checkbox flag.
                    Result = await ShoptetObj.DownloadOrdersList(DateTime.MinValue, 1, TxtShoptetExportUrl.Text, ChkShoptetUseDatesInterval.Checked, DateFrom, DateTo);
                }
                if (Result)
                {
                    // The success message names the local file derived from the export URL by
                    // Shoptet.GetLocalOrdersListFilename; a false result shows no message.
                    MessageBox.Show("Stažení exportu objednávek ze Shoptetu se podařilo. Export byl uložen do souboru: " + Shoptet.GetLocalOrdersListFilename(TxtShoptetExportUrl.Text),
                        "OK",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Chyba při stahování exportu objednávek ze Shoptetu: " + ex.Message,
                                    "Chyba",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// An async void wrapper lets the event await the Task-returning handler; exceptions are
        /// already caught inside that handler.
        /// </summary>
        private async void BtnShoptetOrdersListUpdateNow_Click(object sender, EventArgs e)
        {
            await ShoptetOrdersListUpdateNowHandler(sender, e);
        }

        /// <summary>
        /// nastavi "profil: xxx; " na zacatek Text hlavniho formulare
        /// </summary>
        /// <param name="text"></param>
        public static void SetProfileNameText(string text)
        {
            // The caption changed is that of Program.frm1, not of an instance, which is why the
            // method can be static.
            string Actual = Program.frm1.Text;

            if (!String.IsNullOrEmpty(Actual) && Actual.Contains("PROFIL: "))
            {
                // Example: "PROFIL: A; Main" becomes "PROFIL: ; Main" after the regex blanks the
                // lazy match between "PROFIL: " and the first "; ". The Replace then drops
                // "PROFIL: ; " to leave "Main", and a new non-empty text gives "PROFIL: B; Main".
                // An empty text only strips the old prefix.
                Actual = Regex.Replace(Actual, @"(?<=PROFIL: )(.*?)(?=; )", "")?.Replace("PROFIL: ; ", "");
            }
            if (!String.IsNullOrEmpty(text))
                Actual = $"PROFIL: {text}; " + Actual;

            Program.frm1.Text = Actual;
        }


        /// <summary>
        /// Builds a yes/no question from the selected agenda, interval, shipper and filter, and
        /// runs AutomatSendDataHandler only when the user answers Yes; No is the default button.
        /// </summary>
        private async void BtnShoptetSendDataBOIS_Click(object sender, EventArgs e)
        {
            string AgendaText = ((KeyValuePair<string, string>)CmbAutomatSendDataAgenda.SelectedItem).Value;
            string IntervalText = ((KeyValuePair<string, string>)CmbAutomatSendDataDatesInterval.SelectedItem).Value;
            if (IntervalText != null)
                IntervalText = IntervalText.Substring(IntervalText.IndexOf("=") + 1)?.Trim();

            string ShipperText = ((KeyValuePair<string, string>)CmbAutomatSendDataShipper.SelectedItem).Value;
            // The shipper label is trimmed the same way as the interval text.
            if (ShipperText != null)
                ShipperText = ShipperText.Substring(ShipperText.IndexOf("=") + 1)?.Trim();

            string FilterKey = ((KeyValuePair<string, string>)CmbAutomatSendDataFilter.SelectedItem).Key;
            string FilterText = ((KeyValuePair<string, string>)CmbAutomatSendDataFilter.SelectedItem).Value;
            string FilterInfo = "";
            // The filter description is added only when the filter key is "1"; any other key
            // leaves FilterInfo empty.
            if (FilterKey == "1")
            {
                FilterInfo = " pro záznamy '" + (FilterText?.Substring(FilterText.IndexOf("=") + 1)?.Trim()) + "'";
            }
            DialogResult dr = MessageBox.Show("Chcete odeslat data z agendy '" + AgendaText + "' pro dopravce '" + ShipperText + "' za období '"
                + IntervalText + "'" + FilterInfo + "?", "Odeslat data?",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.Yes)
            {
                await AutomatSendDataHandler(sender, e);
            }
        }

        /// <summary>
        /// Ohídání pro mnou umele nastaveny checkbox (neni vidět), nastaví i druhy checkbox
        /// </summary>
        private void ChkCreateLabelUsingScanner_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the hidden checkbox's state to ChkShoptetPrintLabelBOIS. That checkbox's
            // handler copies back only while it is visible, and because the values then match, no
            // further change event is raised.
            if (((CheckBox)sender).Checked)
            {
                ChkShoptetPrintLabelBOIS.Checked = true;
            }
            else
            {
                ChkShoptetPrintLabelBOIS.Checked = false;
            }
        }

        /// <summary>
        /// Ohídání pro mnou umele nastaveny checkbox (neni vidět), nastaví i druhy checkbox
        /// </summary>
        private void ChkShoptetPrintLabelBOIS_CheckedChanged(object sender, EventArgs e)
        {
            // Because of the Visible check, the copy runs only while the user can see this
            // checkbox; while it is hidden, changes to it stay local.
            if (((CheckBox)sender).Visible)
            {
                if (((CheckBox)sender).Checked)
                {
                    ChkCreateLabelUsingScanner.Checked = true;
                }
                else
                {
                    ChkCreateLabelUsingScanner.Checked = false;
                }
            }
        }

        /// <summary>
        /// Confirmation wrapper around ShoptetOrdersListUpdateNowHandler that shows the interval
        /// text from the combobox; answering No, the default, does nothing.
        /// </summary>
        private async void BtnShoptetOrdersListUpdateNowBOIS_Click(object sender, EventArgs e)
        {
            string IntervalText = ((KeyValuePair<string, string>)CmbShoptetDatesInterval.SelectedItem).Value;
            DialogResult dr = MessageBox.Show("Chcete stáhnout objednávky ze Shoptetu za období '"
                + IntervalText + "'?", "Stáhnout objednávky?",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.Yes)
            {
                await ShoptetOrdersListUpdateNowHandler(sender, e);
            }

        }

        /// <summary>
        /// The update interval choice is editable only while the check after start is on.
        /// </summary>
        private void ChkSettingsCheckUpdatesAfterStart_CheckedChanged(object sender, EventArgs e)
        {
            CmbSettingsUpdatesInterval.Enabled = ChkSettingsCheckUpdatesAfterStart.Checked;
        }

        /// <summary>
        /// Runs only when UpdateCheckAfterStart is set. It decides whether a check is due, fetches
        /// version info with _GlobalRestClient, and when a newer version exists shows the prompt
        /// through Invoke, because the worker does not run on the UI thread. Any exception ends the
        /// check silently, without a message.
        /// </summary>
        private async void backgroundWorkerCheckUpdates_DoWork(object sender, DoWorkEventArgs e)
        {
            if (TalneZo.Properties.Settings.Default != null && TalneZo.Properties.Settings.Default.UpdateCheckAfterStart)
            {
                try
                {
                    bool start = false;

                    //datum posledni kontroly
                    DateTime lastChecked = TalneZo.Properties.Settings.Default.UpdateLastChecked;
                    // A check is due when there has never been one (MinValue), when the stored
                    // interval is zero or negative, or when more days than the interval have
                    // passed. Example: interval 7 with the last check 7.5 days ago gives 7.5 > 7,
                    // so it starts; exactly 7.0 days does not.
                    if (lastChecked > DateTime.MinValue)
                    {
                        int days = TalneZo.Properties.Settings.Default.UpdateInterval;
                        if (days > 0)
                        {
                            //kolik je od posledni kontroly dní
                            if ((DateTime.Now - lastChecked).TotalDays > days)
                            {
                                start = true;
                            }
                        }
                        else //hodnota ostatní
                        {
                            start = true;
                        }
                    }
                    else //ne nebylo kontrolováno vůbec
                    {
                        start = true;
                    }

                    if (start)
                    {
                        Version assemlyVersion = (Assembly.GetEntryAssembly() ?? typeof(BalikobotForm).Assembly).GetName().Version; // no entry assembly when hosted (tests)
                        string aplVersionWithoutRevision =
                            assemlyVersion.Major.ToString() + "." + assemlyVersion.Minor.ToString() + "."
                            + assemlyVersion.Build.ToString();

                        //zjisti cislo dostupne verze a zkontroluje, jestli je novejsi nez aktualne instalovana verze
                        RestClient GRest = _GlobalRestClient;
                        // The request goes to "verze.php" under the configured update server URL.
                        // The response is read as ApplicationVersion: Cislo is shown as the
                        // version number and Popis as the news text.
                        var response = await GRest.GetAsync<ApplicationVersion>(Properties.Settings.Default.UpdateServerUrl + "verze.php", new CancellationToken());
                        ApplicationVersion objres = response;
                        string cislo = objres.Cislo;
                        string popis = objres.Popis;

                        //vždycky zaznamenam, že se provádělo - informačně
                        Properties.Settings.Default.UpdateLastChecked = DateTime.Now;

                        if (Functions.JeNovejsiVerze(cislo, aplVersionWithoutRevision)) //je k dispozici novější verze?
                        {
                            // The description passes through TruncateString with a limit of 300,
                            // and "..." is appended to any non-empty result, even one shorter than
                            // the limit.
                            popis = Functions.TruncateString(popis, 300);
                            if (!String.IsNullOrEmpty(popis))
                            {
                                popis += "...";
                            }

                            //k dispozici je novější aktualizace...
                            this.Invoke(new Action(() =>
                            {
                                // Picks the installer link and release date from the version
                                // response; an empty date is left out of the message.
                                var (adresa_instalatoru, datum_vydani) = VyberInstalatorAktualizace(objres);

                                if (MessageBox.Show("K dispozici je nová verze " + cislo + Environment.NewLine
                                    + (String.IsNullOrEmpty(datum_vydani) ? "" : datum_vydani + Environment.NewLine)
                                    + Environment.NewLine + "Novinky:" + Environment.NewLine
                                    + popis + Environment.NewLine + Environment.NewLine
                                    + "Chcete ukončit Balíkobot a stáhnout novou verzi?", "Nová verze",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    // The link is opened only when JeOdkazNaAktualizaci accepts
                                    // it, and the application exits right after starting it.
                                    // Otherwise a warning shows the link without opening it.
                                    if (Functions.JeOdkazNaAktualizaci(adresa_instalatoru))
                                    {
                                        Process.Start(adresa_instalatoru.Trim());
                                        Application.Exit();
                                    }
                                    else
                                    {
                                        MessageBox.Show("Odkaz ke stažení nové verze nevede na https://updates.example, z bezpečnostních důvodů se neotevře." + Environment.NewLine + adresa_instalatoru, "Nová verze",
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                            }));
                        }
                    }
                }

                catch (Exception)
                {
                }
            }

        }

        /// <summary>
        /// The expiration interval choice is editable only while the license check is on.
        /// </summary>
        private void ChkLicenseCheckExpiration_CheckedChanged(object sender, EventArgs e)
        {
            CmbLicenseCheckExpirationInterval.Enabled = ChkLicenseCheckExpiration.Checked;
        }

        /// <summary>
        /// The dashboard opens modally with this form as owner and is disposed by the using block
        /// once it closes.
        /// </summary>
        private void BtnDashboard_Click(object sender, EventArgs e)
        {
            using (Dashboard frmd = new Dashboard { Owner = this })
            {
                frmd.ShowDialog();
            }
        }

        /// <summary>
        /// Weby24 version of the Shoptet interval checkbox pair, with the same mirroring that stops
        /// once both hold the same value.
        /// </summary>
        private void ChkWeby24UseDatesInterval_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
                CmbWeby24DatesInterval.Enabled = ChkWeby24UseDatesInterval2.Checked = true;
            else
                CmbWeby24DatesInterval.Enabled = ChkWeby24UseDatesInterval2.Checked = false;
        }

        private void ChkWeby24UseDatesInterval2_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                DateWeby24DateTo.Enabled = DateWeby24DateFrom.Enabled = ChkWeby24UseDatesInterval.Checked = true;
            }
            else
            {
                DateWeby24DateTo.Enabled = DateWeby24DateFrom.Enabled = ChkWeby24UseDatesInterval.Checked = false;
            }
        }

        /// <summary>
        /// Recomputes the Weby24 date range on each new interval choice.
        /// </summary>
        private void CmbWeby24DatesInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetWeby24DatesInterval();
        }

        /// <summary>
        /// Reloads the documents last shown in the grid for the selected profile. LastDokladyInGrid
        /// holds JSON of a dictionary keyed by profile name, and the stored ActualDb picks which
        /// loader receives the saved document list. Nothing happens when the setting is empty, the
        /// dictionary is empty or the profile has no entry.
        /// </summary>
        private async void BtnRestoreGrid_Click(object sender, EventArgs e)
        {
            //nactu ze settings dict<actualgriddata>
            if (Properties.Settings.Default != null)
            {
                string origText = Properties.Settings.Default.LastDokladyInGrid;
                if (!String.IsNullOrEmpty(origText))
                {
                    Dictionary<string, ActualGridData> dictY = JsonConvert.DeserializeObject<Dictionary<string,ActualGridData>>(origText);
                    if (dictY != null && dictY.Count() > 0)
                    {
                        //dle jmena profilu najdu zaznam
                        if (dictY.ContainsKey(CmbProfiles.SelectedItem?.ToString()))
                        {
                            ActualGridData ac = dictY[CmbProfiles.SelectedItem?.ToString()];
                            if (ac != null)
                            {
                                switch (ac.ActualDb)
                                {
                                    case Db.DbType.Orders:
                                        await btnOrdersReadData(ac.ListOfDoklady, false,false);
                                        break;
                                    case Db.DbType.Invoices:
                                        await btnInvoisecReadData(ac.ListOfDoklady,false);
                                        break;
                                    case Db.DbType.Vydejky:
                                        await btnVydejkyReadData(ac.ListOfDoklady);
                                        break;
                                    // Individual shipments are not reloaded here; the user is
                                    // pointed to the dedicated button instead.
                                    case Db.DbType.Individual:
                                        MessageBox.Show("Pro samostatné zásilky nelze toto tlačítko použít. Samostatné zásilky si nahrajete do hlavní tabulky tlačítkem 'Přenést zásilky do hlavní tabulky' v záložce 'Samostatné zásilky'.",
                                            "Pozor",
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the Weby24 client from the form and tests that the export URL can be reached.
        /// Failures from the test itself are shown by the inner catch. The outer catch handles
        /// errors raised before the inner try, clearing the Weby24 parameters and showing the
        /// exception.
        /// </summary>
        private async void BtnWeby24CheckConnection_Click(object sender, EventArgs e)
        {
            try
            {
                using (new HourGlass())
                {
                    Weby24Obj.DisposeWeby24RestSharpClient();
                    Weby24Obj.SetWeby24Params(TxtWeby24Server.Text, TxtWeby24User.Text, TxtWeby24Pass.Text, TxtWeby24CustomerKey.Text, TxtWeby24CisRadaPrefix.Text, ChkWeby24UseDatesInterval2.Checked, true);
                    try
                    {
                        //s timhle se uzavre cely objednavkovy seznam read-only db, abych ho potom pustil znova kliknutim na tlacitko nacteni
                        //s timhle se uzavre cely factury seznam read-only db, abych ho potom pustil znova kliknutim na tlacitko nacteni
                        //s timhle se uzavre cely vydejky seznam read-only db, abych ho potom pustil znova kliknutim na tlacitko nacteni
                        DbObj.CloseOrdersDb();
                        DbObj.CloseInvoicesDb();
                        DbObj.CloseVydejkyDb();


                        // The three databases are closed before the test, so they are closed even
                        // when the test then fails or throws.
                        if (await Weby24Obj.TestConnectionToExportUrl())
                        {
                            MessageBox.Show("Spojení s Weby24 funguje, export objednávek existuje.",
                                            "OK",
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        }
                        else
                        {
                            MessageBox.Show("Spojení s Weby24 nefunguje, export objednávek neexistuje",
                                            "Chyba",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                        return;
                    }
                    catch (Exception exweb)
                    {
                        MessageBox.Show("Spojení s Weby24 nefunguje. " + exweb.Message,
                                        "Chyba",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            catch (Exception ex1)
            {
                Weby24Obj.ClearParams();
                Functions.ShowExceptionMessage(ex1);
            }
        }

        /// <summary>
        /// While the awaited calls run the UI stays responsive, so _isUpgatesSettingsBusy blocks a
        /// second run and the clicked button is disabled. The finally block clears the flag and
        /// re-enables the button on every path.
        /// </summary>
        private async void BtnUpgatesVerifyPairing_Click(object sender, EventArgs e)
        {
            if (_isUpgatesSettingsBusy)
                return;

            _isUpgatesSettingsBusy = true;
            var clickedButton = sender as Button;
            if (clickedButton != null)
            {
                clickedButton.Enabled = false;
            }

            try
            {
                using (new HourGlass())
                {
                    try
                    {
                        // The pairing code and e-shop URL are exchanged for credentials: Item1
                        // goes to the user box, Item2 to the password box and Item3 to the server
                        // box.
                        var authInfo = await UpgatesObj.VerifyPairingCode(TxtUpgatesPairingCode.Text, TxtUpgatesEshopUrl.Text);

                        TxtUpgatesServer.Text = authInfo.Item3;
                        TxtUpgatesUser.Text = authInfo.Item1;
                        TxtUpgatesPass.Text = authInfo.Item2;

                        UpgatesObj.PairingCode = TxtUpgatesPairingCode.Text.Trim();
                        UpgatesObj.EshopUrl = TxtUpgatesEshopUrl.Text.Trim();

                        // The client is recreated from the credentials just written into the text
                        // boxes, so the following calls use them.
                        UpgatesObj.DisposeUpgatesRestClient();
                        UpgatesObj.SetUpgatesParams(TxtUpgatesServer.Text, TxtUpgatesUser.Text, TxtUpgatesPass.Text,
                            TxtUpgatesCisRadaPrefix.Text, ChkUpgatesUseDatesInterval.Checked, true, TxtUpgatesEshopUrl.Text);

                        // The connection test, statuses and languages are awaited in this order.
                        // An exception in any of them skips the rest and shows the inner error
                        // message, while the text boxes keep the credentials already filled in.
                        await UpgatesObj.TestConnection();
                        // The returned count is reported in the success message.
                        int statusCount = await LoadUpgatesOrderStatusesIntoUI(false);
                        await LoadUpgatesLanguagesIntoUI();

                        MessageBox.Show("Párovací kód byl ověřen, přihlašovací údaje byly doplněny, spojení s Upgates funguje a bylo načteno " + statusCount.ToString() + " stavů objednávek.",
                            "OK",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Nepodařilo se ověřit připojení k Upgates. " + ex.Message,
                            "Chyba",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached only for exceptions outside the inner try, such as one raised while
                // entering the HourGlass scope.
                Functions.ShowExceptionMessage(ex);
            }
            finally
            {
                _isUpgatesSettingsBusy = false;
                if (clickedButton != null)
                {
                    clickedButton.Enabled = true;
                }
            }
        }

        #endregion
    }

}
