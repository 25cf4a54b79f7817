/*
 * Connects the form to two serial devices, a barcode scanner and a scale, and also holds several
 * settings-tab handlers for licenses, expedition options and a file picker. Scanner bytes arrive
 * on a serial event thread, are read either as whatever is buffered or as one line, and are posted
 * to the UI thread, where SetTextFromScannerAsync passes the code to the first matching open form
 * or to the main grid search. Scale bytes are gathered into frames using start and end codes
 * chosen by the protocol, and each finished frame goes to GetDataFromScale. For protocols that
 * need polling, a timer starts a BackgroundWorker that writes request bytes. The scale port is
 * always closed through ClosePortForSerialScale, which stops the timer and worker before the port
 * closes.
 */
using CsvHelper;
using CsvHelper.Configuration;
using Google.Apis.Auth.OAuth2;
using HtmlAgilityPack;
using Microsoft.Kiota.Abstractions.Authentication;
using MimeKit;
using MongoDB.Driver;
using Newtonsoft.Json;
using PdfiumViewer;
using RestSharp;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Linq;
using System.Net.Http.Headers;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        /// <summary>
        /// Builds scale frames across several DataReceived events, using the shared
        /// SerialPortScaleResponse list as the buffer between calls. The start byte is stored as
        /// part of the frame, and the end byte is not. For example, with CAS_ER_PLUS_12 (start 2,
        /// end 3), the bytes 5,2,65,66,3 work like this: 5 is dropped because no frame has begun, 2
        /// opens the frame, 65 and 66 are added, and 3 sends [2,65,66] to GetDataFromScale.
        /// </summary>
        private void ScalePort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            if (_serialPortScale != null)
            {
                if (_serialPortScale.IsOpen)
                {
                    // A value of -1 means no start marker, so every byte is collected from the
                    // first one onward.
                    int StartCharacter = -1; // Kód znaku začátku - u některých vah není vůbec nastaven
                    int EndCharacter = -1; // Kód znaku konce
                    // A null or unlisted protocol matches no case and leaves both markers at -1. A
                    // received byte (0–255) can never equal -1, so all bytes are collected and
                    // none of them ends a frame.
                    switch (SerialPortScaleProtocolType ?? "")
                    {
                        case "CAS_ER_PLUS_02":
                        case "CAS_ER_PLUS_03":
                        case "CAS_ER_PLUS_10":
                            StartCharacter = 2;
                            EndCharacter = 13;
                            break;
                        case "CAS_ER_PLUS_04":
                        case "CAS_ER_PLUS_05":
                        case "CAS_ER_PLUS_08":
                            StartCharacter = 10;
                            EndCharacter = 13;
                            break;
                        case "CAS_ER_PLUS_07":
                            StartCharacter = -1;
                            EndCharacter = 13;
                            break;
                        case "CAS_ER_PLUS_12":
                            StartCharacter = 2;
                            EndCharacter = 3;
                            break;
                        case "CAS_ER_PLUS_13":
                            StartCharacter = -1;
                            EndCharacter = 30;
                            break;
                        case "CAS_ER_PLUS_14":
                        case "CAS_ER_PLUS_15":
                            StartCharacter = 83;
                            EndCharacter = 30;
                            break;
                        case "MY_WEIGHT_HDCS":
                            StartCharacter = -1;
                            EndCharacter = 10;
                            break;
                        case "MY_WEIGHT_HD":
                            StartCharacter = -1;
                            EndCharacter = 13;
                            break;
                    }

                    // The count is taken once, so exactly that many ReadByte calls are made. Bytes
                    // that arrive during the loop are handled by a later event.
                    int bytes = _serialPortScale.BytesToRead;
                    {
                        for (int i = 0;i < bytes;i++)
                        {
                            byte ReceivedData = (byte) _serialPortScale.ReadByte();
                            // A byte is accepted if there is no start marker, if a frame is
                            // already in progress, or if the byte is the start marker itself.
                            // Bytes outside a frame are dropped.
                            if (StartCharacter == -1 || SerialPortScaleResponse.Count() > 0 || ReceivedData == StartCharacter)
                            {
                                if (ReceivedData != EndCharacter)
                                {
                                    SerialPortScaleResponse.Add(ReceivedData);
                                }
                                else
                                {
                                    // The buffer is copied before it is cleared, so
                                    // GetDataFromScale gets a list that later incoming bytes
                                    // cannot change.
                                    var byResponse = SerialPortScaleResponse.ToList();
                                    SerialPortScaleResponse.Clear();
                                    GetDataFromScale(byResponse);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// May be called from the serial thread. Invoke re-runs the method on the UI thread and
        /// waits for it, and the return stops the first call from also showing the box. Empty or
        /// null text shows nothing.
        /// </summary>
        public void ShowSerialScannerErrorMessage(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<string>(ShowSerialScannerErrorMessage), new object[] { text });
                return;
            }

            if (!string.IsNullOrEmpty(text))
            {
                MessageBox.Show("Nepodařilo se přečíst data ze sériové čtečky alternativním způsobem. Možná nemáte v Balíkobotu v Nastavení/Ostatní nastavený správný Konec řádku, který je nastavený na čtečce." + Environment.NewLine + "Chyba: " + text, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs on the UI thread and sends one scanned code to exactly one target, in this order:
        /// ExpeditionCheck, ExpeditionPicking, ExpeditionPickingNew, UserSelection, OptionsDialog,
        /// and finally the main grid search. An open form earlier in the order takes the code even
        /// when a later one is also open. Empty or null text is ignored.
        /// </summary>
        public async System.Threading.Tasks.Task SetTextFromScannerAsync(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                try
                {
                    // \p{C} matches Unicode control and other invisible characters, so a scan such
                    // as "ABC123\r\n" becomes "ABC123". If the regex throws, the text is kept
                    // unchanged.
                    text = Regex.Replace(text, @"\p{C}+", String.Empty);
                }
                catch (Exception)
                {
                }

                // These look up open forms by their Name. Each value is null when no form with
                // that name is open.
                var ExpeditionCheckOpenForm = Application.OpenForms["ExpeditionCheck"];
                var ExpeditionPickingsOpenForm = Application.OpenForms["ExpeditionPicking"];
                var ExpeditionPickingNewOpenForm = Application.OpenForms["ExpeditionPickingNew"];
                var UserSelectionOpenForm = Application.OpenForms["UserSelection"];
                var OptionsDialogOpenForm = Application.OpenForms["OptionsDialog"];
                // In the check branch the work is done through the ExpeditionCheck member, not
                // through the looked-up form variable.
                if (ExpeditionCheckOpenForm != null)
                {
                    var SerialNumberSelectDialogOpenForm = Application.OpenForms["SerialNumberSelectDialog"];
                    // A scan is treated as a serial number or batch only while one of these three
                    // options is checked. Otherwise it goes straight to the expedition search
                    // below.
                    if ((Program.frm1.ChkExpeditionPohodaUseSerialNumbers.Checked || Program.frm1.ChkExpeditionFlexibeeUseSarze.Checked || Program.frm1.ChkExpeditionFlexibeeUseVyrobniCisla.Checked))
                    {
                        if (SerialNumberSelectDialogOpenForm != null)
                        {
                            if (SerialNumberSelectDialogOpenForm is SerialNumberSelectDialog SerialNumberSelectDlg)
                            {
                                // If the trimmed code matches an entry in the combobox, setting
                                // DialogResult closes the modal dialog with OK.
                                if (Functions.SetValueInCombobox(SerialNumberSelectDlg.CmbSerialNumbers, text.Trim(), true))
                                {
                                    SerialNumberSelectDlg.DialogResult = System.Windows.Forms.DialogResult.OK;
                                }
                                else
                                {
                                    // This all-zero code lets the dialog be skipped with Ignore,
                                    // only for the API name Functions.IsBelveVel accepts; any
                                    // other unmatched code just beeps.
                                    if (Functions.IsBelveVel(TxtBbApiName.Text) && "00000000000".Equals(text.Trim(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        SerialNumberSelectDlg.DialogResult = System.Windows.Forms.DialogResult.Ignore;
                                    }
                                    else
                                    {
                                        Functions.BeepLoud(ChkSerialScannerLoudBeep.Checked);
                                    }
                                }
                                // Returning here stops a code meant for the serial-number dialog
                                // from also being sent to the expedition search.
                                return;
                            }
                        }
                    }
                    if (!ExpeditionCheck.Focused)
                    {
                        ExpeditionCheck.Activate();
                    }
                    {
                        // The scan is sent as if typed: the check type is marked as coming from
                        // the reader, the code is placed in the search box, and Enter is
                        // simulated.
                        ExpeditionCheck.SetCheckType("čtečka");
                        ExpeditionCheck.TxtExpeditionSearchInput.Focus();
                        ExpeditionCheck.TxtExpeditionSearchInput.Text = text.Trim();
                        // A positive result from the Enter handling can trigger repeated submits.
                        // When the option to check all pieces of multi-quantity items is set, each
                        // positive value is written back as the unit quantity and the same code is
                        // submitted again with the second flag, until the result is 0 or less. For
                        // example, if the results are 3 and then 0, the code makes one extra
                        // submit with quantity 3 and then stops.
                        float boxout = await ExpeditionCheck.ExpeditionSearchInputKeyDownWrapper(Keys.Enter);
                        if (boxout > 0.0f)
                        {
                            if (ChkExpeditionUVicenasobnychPolozekOdpipnoutVsechnyPolozky.Checked)
                            {
                                while (boxout > 0.0f)
                                {
                                    ExpeditionCheck.SetTxtExpeditionUnitQuantityValue(boxout);
                                    ExpeditionCheck.SetCheckType("čtečka");

                                    ExpeditionCheck.TxtExpeditionSearchInput.Focus();
                                    ExpeditionCheck.TxtExpeditionSearchInput.Text = text.Trim();
                                    boxout = await ExpeditionCheck.ExpeditionSearchInputKeyDownWrapper(Keys.Enter, true);
                                }
                            }
                        }
                    }
                }
                else if (ExpeditionPickingsOpenForm != null)
                {
                    if (!ExpeditionPicking.Focused)
                    {
                        ExpeditionPicking.Activate();
                    }
                    {
                        ExpeditionPicking.SetCheckType("čtečka");
                        ExpeditionPicking.TxtExpeditionSearchInput.Focus();
                        ExpeditionPicking.TxtExpeditionSearchInput.Text = text.Trim();
                        await ExpeditionPicking.ExpeditionSearchInputKeyDownWrapper(Keys.Enter);
                    }
                }
                else if (ExpeditionPickingNewOpenForm != null)
                {
                    // This form gets the cleaned text without trimming and handles it by itself.
                    this.ExpeditionPickingNew.ZpracujPipnuti(text);
                }

                else if (UserSelectionOpenForm != null)
                {
                    UserSelection frmOpen = (UserSelection)UserSelectionOpenForm;
                    if (!frmOpen.Focused)
                    {
                        frmOpen.Activate();
                    }
                    {
                        frmOpen.TxtUserCode.Focus();
                        frmOpen.TxtUserCode.Text = text.Trim();
                        // The Enter handling here is not awaited, so the method goes on without
                        // waiting for the user-code check.
                        frmOpen.TxtUserCodeKeyDownWrapper(Keys.Enter);
                    }
                }
                else if (OptionsDialogOpenForm != null)
                {
                    OptionsDialog form = (OptionsDialog)OptionsDialogOpenForm;
                    if (!form.Focused)
                    {
                        form.Activate();
                    }
                    {
                        // Maps scanner codes to dialog actions. "ok", "použít" or "pouzit" (case
                        // ignored) confirms the dialog. A positive integer selects the
                        // package-count entry whose text matches exactly. For example, "3" selects
                        // the entry "3" if it exists, otherwise it beeps. "0", "-2" or any other
                        // text also only beeps.
                        string DataClean = text.Trim();
                        if (DataClean.Equals("ok", StringComparison.OrdinalIgnoreCase) || DataClean.Equals("použít", StringComparison.InvariantCultureIgnoreCase) || DataClean.Equals("pouzit", StringComparison.InvariantCultureIgnoreCase))
                        {
                            form.DialogResult = System.Windows.Forms.DialogResult.OK;
                        }
                        else if (Int32.TryParse(DataClean, out int i) && i > 0)
                        {
                            int SearchIndex = form.CmbOptionsPackagesCount.FindStringExact(DataClean);
                            if (SearchIndex > -1)
                            {
                                form.CmbOptionsPackagesCount.SelectedIndex = SearchIndex;
                            }
                            else
                            {
                                Functions.BeepLoud(ChkSerialScannerLoudBeep.Checked);
                            }
                        }
                        else
                        {
                            Functions.BeepLoud(ChkSerialScannerLoudBeep.Checked);
                        }
                    }
                }
                else
                {
                    // Main-grid scans are dropped while ReadingLongData is set.
                    if (!ReadingLongData)
                    {
                        // FrontaVnejsichPozadavku is awaited first, so this search waits behind
                        // other queued outside requests. The release sits in finally, so a failed
                        // search does not block later ones.
                        await FrontaVnejsichPozadavku.WaitAsync();
                        try
                        {
                            if (!this.Focused)
                            {
                                this.Activate();
                            }
                            // The balikobot tab is selected before the search so the grid holding
                            // the results is the one shown.
                            tabControl1.SelectTab("balikobot");
                            TxtSearchGrid.Text = text.Trim();
                            await SearchGridKeyDownWrapper(Keys.Enter, text.Trim());
                        }
                        finally
                        {
                            FrontaVnejsichPozadavku.Release();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Bridges from the serial event thread to the UI thread. It acts only when called off the
        /// form's thread. BeginInvoke posts the async lambda and returns at once, so the serial
        /// thread is not held while the code is processed.
        /// </summary>
        public void SetTextFromScanner(Control control, string text)
        {
            if (this.InvokeRequired)
            {
                System.Func<System.Threading.Tasks.Task> func = new System.Func<System.Threading.Tasks.Task>(async () =>
                {
                    // Nothing awaits the posted task, so errors must be caught here. Each one is
                    // logged and shown together with the scanned code.
                    try
                    {
                        await SetTextFromScannerAsync(text);
                    }
                    catch (Exception ex)
                    {
                        Functions.ZapisNeosetrenouChybu(ex, "zpracování kódu ze sériové čtečky");
                        MessageBox.Show("Chyba při zpracování kódu ze čtečky " + (text?.Trim()) + ":" + Environment.NewLine + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                });
                this.BeginInvoke(func);
            }
        }

        // Čtení dat ze sériové čtečky
        private void Port_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // Default reading mode: everything buffered right now is treated as one code. Whatever
            // is left in the input buffer afterwards is discarded, and a failed discard is
            // ignored.
            if (_serialPort != null)
            {
                if (_serialPort.IsOpen)
                {
                    string rawdata = _serialPort.ReadExisting();
                    SetTextFromScanner(TxtSearchGrid, rawdata);
                    try
                    {
                        _serialPort.DiscardInBuffer(); // vymažu všechno, co ještě v bufferu zbylo
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Alternative reading mode: ReadLine waits up to the ReadTimeout set in
        /// ActivateSerialScanner (1000 ms) for the configured NewLine text.
        /// </summary>
        private void Port_DataReceived_Readline(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            if (_serialPort != null)
            {
                if (_serialPort.IsOpen)
                {
                    try // timeout exception
                    {
                        string rawdata = _serialPort.ReadLine();
                        SetTextFromScanner(TxtSearchGrid, rawdata);
                    }
                    catch (TimeoutException ex)
                    {
                        // After a timeout, the code waits 200 ms so the rest of the transmission
                        // can arrive, then discards it so the next scan starts clean. The user is
                        // then told the line ending may be wrong.
                        System.Threading.Thread.Sleep(200);
                        try
                        {
                            _serialPort.DiscardInBuffer(); // vymažu všechno, co ještě v bufferu zbylo
                        }
                        catch (Exception)
                        {
                        }
                        ShowSerialScannerErrorMessage(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Error callback for both serial ports. Every error is logged, but a message is shown only
        /// while the sending port is a SerialPortMono that is still open.
        /// </summary>
        private void HlasChybuSerialPortu(object sender, string Zarizeni, Exception ex)
        {
            Functions.ZapisNeosetrenouChybu(ex, $"sériový port {Zarizeni}");

            SerialPortMono Port = sender as SerialPortMono;
            if (Port?.IsOpen != true)
            {
                return;
            }

            // Zobrazí se vždy jen jedno hlášení najednou.
            if (Interlocked.Exchange(ref ZobrazujeSeChybaSerialPortu, 1) == 1)
            {
                return; // už se to zobrazuje.
            }

            try
            {
                this.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        MessageBox.Show($"Chyba při čtení dat ze sériového portu {Zarizeni} ({Port.PortName}):{Environment.NewLine}{ex.Message}", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        // The flag is reset only after the message box is closed, so no second box
                        // can open while the first is on screen.
                        Interlocked.Exchange(ref ZobrazujeSeChybaSerialPortu, 0);
                    }
                }));
            }
            catch (Exception)
            {
                // If BeginInvoke itself fails, the flag is reset here. Otherwise it would stay at
                // 1 and no later error would ever be shown.
                Interlocked.Exchange(ref ZobrazujeSeChybaSerialPortu, 0);
            }
        }

        /// <summary>
        /// Does nothing when the port is null or already closed. The port object stays assigned
        /// after closing.
        /// </summary>
        private void CloseSerialPort()
        {
            if (_serialPort != null)
            {
                if (_serialPort.IsOpen)
                {
                    _serialPort.Close();
                }
            }
        }

        /// <summary>
        /// Opens the scanner port when none exists, when it is closed, or when CloseIfAlreadyOpened
        /// is true. An open port with the flag false is left as it is.
        /// </summary>
        private void ActivateSerialScanner(bool CloseIfAlreadyOpened)
        {
            if (_serialPort == null || (_serialPort != null && !_serialPort.IsOpen) || _serialPort != null && _serialPort.IsOpen && CloseIfAlreadyOpened)
            {
                SetObj.GetActualOtherSettingsScanner(SetObj.OtherSettings);
                // If a setting does not parse, TryParse leaves 0, and that value is passed to the
                // port constructor unchanged.
                int.TryParse(SetObj.OtherSettings.ScannerBaudRate, out int BaudRete);
                int.TryParse(SetObj.OtherSettings.ScannerDataBits, out int ScannerDataBits);
                CloseSerialPort();
                _serialPort = new SerialPortMono(SetObj.OtherSettings.ScannerComPort, BaudRete, SetObj.OtherSettings.ScannerParity, ScannerDataBits, SetObj.OtherSettings.ScannerStopBits);
                _serialPort.Handshake = System.IO.Ports.Handshake.None;
                _serialPort.ReadTimeout = 1000;

                if (ChkSerialScannerDTR.Checked)
                {
                    _serialPort.DtrEnable = true;
                }
                else
                {
                    _serialPort.DtrEnable = false;
                }
                // Chooses the reading mode. The alternative mode uses ReadLine with the line
                // ending picked in the combobox, and the default uses ReadExisting. Both handlers
                // are wrapped by ChytejVyjimkySerialPortu, which sends failures to
                // HlasChybuSerialPortu labelled as the scanner.
                if (ChkSerialScannerAlternative.Checked)
                {
                    _serialPort.DataReceived += Functions.ChytejVyjimkySerialPortu(Port_DataReceived_Readline,
                        (s, ex) =>
                        {
                            HlasChybuSerialPortu(sender: s, Zarizeni: "čtečky", ex: ex);
                        });

                    if (!string.IsNullOrEmpty(CmbLineEndingsSerialport.SelectedValue?.ToString()))
                    {
                        _serialPort.NewLine = CmbLineEndingsSerialport.SelectedValue.ToString();
                    }
                }
                else
                {
                    _serialPort.DataReceived += Functions.ChytejVyjimkySerialPortu(Port_DataReceived,
                        (s, ex) =>
                        {
                            HlasChybuSerialPortu(sender: s, Zarizeni: "čtečky", ex: ex);
                        });
                }
                // The port is opened only after the handler is attached and all settings are
                // applied.
                _serialPort.Open();
            }
        }

        /// <summary>
        /// Turning the scanner on focuses the search box and, if a serial scanner is chosen, opens
        /// its port. If opening fails, the checkbox is unchecked, which runs this handler again
        /// through the off branch and closes the port.
        /// </summary>
        private void ChkActivateScanner_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkActivateScanner.Checked)
            {
                CmbMiscLoadRecordFromDefaultAgenda2.Enabled = true;
                TxtSearchGrid.Focus();
                if (Program.frm1.ChkUseSerialScanner.Checked)
                {
                    try
                    {
                        ActivateSerialScanner(true);
                    }
                    catch (Exception ex)
                    {
                        // Error boxes are not shown when the program is run from the command line.
                        if (IsRunFromCommandLine == false)
                        {
                            MessageBox.Show("Nepodařilo se zahájit komunikaci se sériovou čtečkou." + Environment.NewLine + "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        ChkActivateScanner.Checked = false;
                    }
                }
            }
            else
            {
                CmbMiscLoadRecordFromDefaultAgenda2.Enabled = false;
                try
                {
                    CloseSerialPort();
                }
                catch (Exception ex)
                {
                    if (IsRunFromCommandLine == false)
                    {
                        MessageBox.Show("Nepodařilo se ukončit komunikaci se sériovou čtečkou." + Environment.NewLine + "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Unchecking disables the panel and also clears ChkActivateScanner, whose handler then
        /// closes the scanner port.
        /// </summary>
        private void ChkUseSerialScanner_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender)?.Checked == true)
            {
                this.PanelSerialScanner.Enabled = true;
            }
            else
            {
                this.PanelSerialScanner.Enabled = false;
                ChkActivateScanner.Checked = false;
            }
        }

        /// <summary>
        /// After confirmation, the license is marked invalid, the labels show dashes, and
        /// CheckLicense is called with empty values and false.
        /// </summary>
        private void BtnLicenseDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Opravdu chcete smazat existující licenci a ukončit prémiové funkce?", "Smazání licence", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SetObj.LicenseSettings.IsLicenseValid = false;
                string pomlacky = "-----";
                lblLicOwner.Text = pomlacky;
                lblLicNumber.Text = pomlacky;
                lblLicExpiredDate.Text = pomlacky;
                lblLicExpiredDate.ForeColor = System.Drawing.Color.Black;

                txtLicNumber.Text = "";
                txtLicOwner.Text = "";
                SetObj.LicenseSettings.CheckLicense(txtLicNumber.Text, txtLicOwner.Text, false);
            }
        }

        private void BtnLicenseActivate_Click(object sender, EventArgs e)
        {

            txtLicNumber.Text = txtLicNumber.Text.Trim();
            txtLicOwner.Text = txtLicOwner.Text.Trim();
            // Only a license that passes CheckLicense can be copied. If there is more than one
            // profile and the user agrees, it is written into every profile and all profiles are
            // saved. A null ListOfProfiles makes the count comparison false, so nothing is asked.
            if (SetObj.LicenseSettings.CheckLicense(txtLicNumber.Text, txtLicOwner.Text, true))
            {
                if (ListOfProfiles?.Count() > 1 && MessageBox.Show("Chcete tuto licenci uložit i do všech ostatních profilů?", "Dotaz", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    using (new HourGlass())
                    {
                        // All is used only as a loop. The lambda always returns true, so every
                        // profile is visited.
                        ListOfProfiles.All(x =>
                        {
                            x.LicenseSettings.LicenseNumber = txtLicNumber.Text;
                            x.LicenseSettings.LicenseOwner = txtLicOwner.Text;
                            return true;
                        });
                        DbObj.SaveAllProfiles(ListOfProfiles, false);
                    }
                    MessageBox.Show("Licence byla uložena do všech profilů.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Enabling the scale always closes the old port first, and reopens it only if a port is
        /// selected in the combobox.
        /// </summary>
        private void ChkUseScale_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender)?.Checked == true)
            {
                this.PanelScale.Enabled = true;
                ClosePortForSerialScale();

                if (!string.IsNullOrEmpty(CmbScalePort.SelectedValue?.ToString()))
                {
                    OpenPortForSerialScale();
                }
            }
            else
            {
                ChkScaleReadTestData.Checked = false;

                this.PanelScale.Enabled = false;
                ClosePortForSerialScale();
            }
        }

        /// <summary>
        /// Reopens the scale port with the current settings. The frame buffer is reset so bytes
        /// from an earlier session are not mixed into the first frame. If the interval text is not
        /// an integer, the previous SerialPortScaleProtocolInterval is kept. Any failure is
        /// reported unless running from the command line.
        /// </summary>
        private void OpenPortForSerialScale()
        {
            try
            {
                using (new HourGlass())
                {
                    SetObj.GetActualOtherSettingsScale(SetObj.OtherSettings);
                    if (!string.IsNullOrEmpty(CmbScaleType.SelectedValue?.ToString()))
                    {
                        SerialPortScaleProtocolType = CmbScaleType.SelectedValue.ToString();
                    }
                    else
                    {
                        SerialPortScaleProtocolType = "";
                    }

                    if (SerialPortScaleResponse == null)
                    {
                        SerialPortScaleResponse = new List<byte>();
                    }
                    else
                    {
                        SerialPortScaleResponse.Clear();
                    }

                    if (int.TryParse(Program.frm1.TxtScaleInterval.Text, out int IntervalOdpovediVah))
                    {
                        SerialPortScaleProtocolInterval = IntervalOdpovediVah;
                    }

                    int.TryParse(SetObj.OtherSettings.ScaleBaudRate, out int BaudRate);
                    int.TryParse(SetObj.OtherSettings.ScaleDataBits, out int ScaleDataBits);

                    ClosePortForSerialScale();
                    _serialPortScale = new SerialPortMono(SetObj.OtherSettings.ScaleComPort, BaudRate, SetObj.OtherSettings.ScaleParity, ScaleDataBits, SetObj.OtherSettings.ScaleStopBits);
                    _serialPortScale.Handshake = System.IO.Ports.Handshake.XOnXOff;
                    _serialPortScale.ReadTimeout = 300;
                    _serialPortScale.WriteTimeout = 300;
                    _serialPortScale.Open();
                    // The handler is attached after Open, and each failure in it is reported
                    // through HlasChybuSerialPortu labelled as the scale.
                    _serialPortScale.DataReceived += Functions.ChytejVyjimkySerialPortu(ScalePort_DataReceived,
                        (s, ex) =>
                        {
                            HlasChybuSerialPortu(sender: s, Zarizeni: "váhy", ex: ex);
                        });

                    string ScaleProtocolType = SerialPortScaleProtocolType;
                    // Polling runs only for protocols in ListOfScaleProtocolsWithRequests and with
                    // a positive interval.
                    if (Consts.ListOfScaleProtocolsWithRequests.Contains(ScaleProtocolType) && SerialPortScaleProtocolInterval > 0)
                    {
                        // The handler is removed before it is added, so reopening the port never
                        // attaches it twice.
                        ScaleProtocolTimer.Elapsed -= ScaleProtocolTimer_Elapsed;
                        ScaleProtocolTimer.Elapsed += ScaleProtocolTimer_Elapsed;
                        ScaleProtocolTimer.AutoReset = true;
                        // The interval is given in seconds. For example, 2 becomes 2000 ms between
                        // requests.
                        ScaleProtocolTimer.Interval = SerialPortScaleProtocolInterval * 1000;
                        ScaleProtocolTimer_Elapsed(null, null); // okamžitě odesílám poprvé
                        ScaleProtocolTimer.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                if (IsRunFromCommandLine == false)
                {
                    MessageBox.Show("Nepodařilo se zahájit komunikaci se sériovou váhou." + Environment.NewLine + "Chyba: " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The request timer and worker are stopped before the port closes, so no request is
        /// written during or after closing. Errors are ignored so callers can always go on and
        /// reopen.
        /// </summary>
        private void ClosePortForSerialScale()
        {
            try
            {
                using (new HourGlass())
                {
                    StopSendingDataToScaleComPort();
                    if (_serialPortScale != null)
                    {
                        if (_serialPortScale.IsOpen)
                        {
                            _serialPortScale.Close();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A tick is skipped while the previous request is still running, so writes never overlap.
        /// OpenPortForSerialScale also calls this directly with null arguments.
        /// </summary>
        private void ScaleProtocolTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (!SerialScaleSendRequestBackgroundWorker.IsBusy)
            {
                SerialScaleSendRequestBackgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Turning test reading on reopens the port with the current settings. Turning it off
        /// clears both test fields.
        /// </summary>
        private void ChkScaleReadTestData_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender)?.Checked == true)
            {
                this.PanelScaleReadTestData.Enabled = true;
                ClosePortForSerialScale();
                OpenPortForSerialScale();
            }
            else
            {
                TxtScaleTestWeight.Text = TxtScaleTestData.Text = "";
                this.PanelScaleReadTestData.Enabled = false;
            }
        }

        /// <summary>
        /// Any change to a scale parameter closes the port and turns test reading off, so the new
        /// values take effect only when the port is opened again. The interval box is enabled only
        /// for protocols that send requests.
        /// </summary>
        private void DisableReadingTestDataAfterParametersChange_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClosePortForSerialScale();
            ChkScaleReadTestData.Checked = false;
            if (sender is ComboBox)
            {
                if (((ComboBox)sender)?.Name == CmbScaleType.Name)
                {
                    if (Consts.ListOfScaleProtocolsWithRequests.Contains(CmbScaleType.SelectedValue?.ToString()))
                    {
                        TxtScaleInterval.Enabled = true;
                    }
                    else
                    {
                        TxtScaleInterval.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Blocks the caller until the worker is no longer busy. It checks every 50 ms and
        /// processes pending UI messages while it waits.
        /// </summary>
        private void StopSendingDataToScaleComPort()
        {
            ScaleProtocolTimer.Stop();
            if (SerialScaleSendRequestBackgroundWorker != null)
            {
                if (SerialScaleSendRequestBackgroundWorker.IsBusy)
                {
                    SerialScaleSendRequestBackgroundWorker.CancelAsync();
                }
                while (SerialScaleSendRequestBackgroundWorker.IsBusy)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
            }
        }

        /// <summary>
        /// Chooses the request bytes for the current protocol and writes them if the port is open.
        /// Protocols not listed, including some that do have frame markers in
        /// ScalePort_DataReceived, leave the request null and send nothing.
        /// </summary>
        private void SerialScaleSendRequestBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (SerialScaleSendRequestBackgroundWorker != null)
            {
                if (!SerialScaleSendRequestBackgroundWorker.CancellationPending)
                {
                    byte[] requestdata = null;
                    switch (SerialPortScaleProtocolType)
                    {
                        case "CAS_ER_PLUS_02":
                        case "CAS_ER_PLUS_03":
                        case "CAS_ER_PLUS_10":
                            requestdata = new byte[] { 87 };
                            break;
                        case "CAS_ER_PLUS_04":
                        case "CAS_ER_PLUS_05":
                        case "CAS_ER_PLUS_08":
                            requestdata = new byte[] { 87, 13 };
                            break;
                        case "CAS_ER_PLUS_07":
                            requestdata = new byte[] { 36 };
                            break;
                        case "CAS_ER_PLUS_12":
                            requestdata = new byte[] { 4, 5 };
                            break;
                        case "CAS_ER_PLUS_13":
                            requestdata = new byte[] { 5 };
                            break;
                        case "MY_WEIGHT_HD":
                            requestdata = new byte[] { 13 };
                            break;
                    }
                    if (requestdata != null && requestdata.Count() > 0 && _serialPortScale != null && _serialPortScale.IsOpen)
                    {
                        _serialPortScale.Write(requestdata, 0, requestdata.Count());
                    }
                }
                else
                {
                    // When cancellation is pending, nothing is sent and the run is marked as
                    // cancelled.
                    e.Cancel = true;
                    SerialScaleSendRequestBackgroundWorker.Dispose();
                }
            }
        }

        /// <summary>
        /// Turning expedition off also clears every option that depends on it, so none stays active
        /// while its panel is disabled.
        /// </summary>
        private void ChkUseExpedition_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender)?.Checked == true)
            {
                this.PanelExpedition.Enabled = true;
            }
            else
            {
                this.PanelExpedition.Enabled = false;
                ChkOpenExpeditionFormAfterRecordLoad.Checked =
                ChkExpeditionPickingEnabled.Checked =
                ChkExpeditionUseImages.Checked =
                ChkExpeditionFlexibeeUseVyrobniCisla.Checked =
                ChkExpeditionFlexibeeUseSarze.Checked =
                ChkExpeditionPohodaUseSerialNumbers.Checked =
                ChkExpeditionUseDodavatelCodes.Checked =
                ChkExpeditionRequireExpeditionCheckBeforePrintLabel.Checked =
                ChkExpeditionUseSerialScanner.Checked =
                ChkExpeditionFlexibeeUseBaleni.Checked =
                false;
            }
        }

        private void ChkAutomaticDownloadShippersData_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender)?.Checked == true)
            {
                this.PanelAutomaticDownloadShippersData.Enabled = true;
            }
            else
            {
                this.PanelAutomaticDownloadShippersData.Enabled = false;
            }
        }

        /// <summary>
        /// The default button is No. ClearDataGrid(true) runs only on Yes.
        /// </summary>
        private void BtnClearGrid_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Opravdu chcete odstranit všechny doklady z tabulky, aby byla úplně prázdná?" + Environment.NewLine + Environment.NewLine + "Žádná balíková data se nesmažou, žádná data se neuloží, jenom bude zase prázdná tabulka. Doklady si budete muset do tabulky znovu načíst.", "Vyčistit tabulku?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                ClearDataGrid(true);
            }
        }

        /// <summary>
        /// Adds the trimmed text if no entry matches it, ignoring case. For example, "abc " is not
        /// added when "ABC" is already listed. The input field is cleared either way.
        /// </summary>
        private void BtnExpeditionItemAdd_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(TxtExpeditionItemAdd.Text))
            {
                TxtExpeditionItemAdd.Text = TxtExpeditionItemAdd.Text.Trim();
                if (!LstExpeditionItemsWithoutCOntrol.Items.Cast<string>().ToList().Contains(TxtExpeditionItemAdd.Text, StringComparer.OrdinalIgnoreCase))
                {
                    LstExpeditionItemsWithoutCOntrol.Items.Add(TxtExpeditionItemAdd.Text);
                }
                TxtExpeditionItemAdd.Text = "";
            }
        }

        /// <summary>
        /// Removes the selected entry after confirmation, or warns when nothing is selected.
        /// </summary>
        private void BtnExpeditionItemDelete_Click(object sender, EventArgs e)
        {
            if (LstExpeditionItemsWithoutCOntrol.SelectedItem != null)
            {
                if (MessageBox.Show("Opravdu chcete smazat vybranou položku " + LstExpeditionItemsWithoutCOntrol.SelectedItem.ToString() + " ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    object selecteditemtodelete = LstExpeditionItemsWithoutCOntrol.SelectedItem;
                    LstExpeditionItemsWithoutCOntrol.Items.Remove(selecteditemtodelete);
                }
            }
            else
            {
                MessageBox.Show("Není vybraná žádná položka.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void BtnExpeditionItemClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Opravdu chcete smazat všechny položky?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                LstExpeditionItemsWithoutCOntrol.Items.Clear();
            }
        }

        /// <summary>
        /// Pressing Enter in the input field runs the same add logic as the button.
        /// </summary>
        private void TxtExpeditionItemAdd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                BtnExpeditionItemAdd_Click(sender, e);
            }
        }

        /// <summary>
        /// The dialog starts at the stored path if one exists. Choosing OK writes the new path to
        /// both the setting and the text box.
        /// </summary>
        private void BtnSelectPohodaMDBDatabasePath_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(SetObj.OtherSettings.PohodaMDBDatabasePath))
            {
                openFileDialogPohodaMDB.FileName = SetObj.OtherSettings.PohodaMDBDatabasePath;
            }
            if (openFileDialogPohodaMDB.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SetObj.OtherSettings.PohodaMDBDatabasePath = TxtPohodaMDBDatabasePath.Text = openFileDialogPohodaMDB.FileName;
            }
        }
    }
}
