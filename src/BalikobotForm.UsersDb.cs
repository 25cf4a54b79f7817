/*
 * Handles several actions from the form's settings and tools tabs. It reloads stored labels from
 * the local database by created, printed or sent date and hands their numbers to the reader for
 * the chosen agenda. It builds the user list from the users textbox, lets the user pick one, and
 * composes the user name written to records. It also shrinks or purges the per-agenda databases,
 * tests the Cyrilor API login and the built-in web server, and syncs DPD additional-service
 * checkboxes with lists of service codes. The methods share form state such as DbObj, SetObj,
 * ListOfUsers and ActuallyLoggedUser.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Linq;

namespace TalneZo
{
    public partial class BalikobotForm
    {
        /// <summary>
        /// btn: Načíst halolady
        /// </summary>
        private async void BtnLoadLabels_Click(object sender, EventArgs e)
        {
            // The try covers both the database read and the awaited agenda readers, so an
            // exception from any of them ends in the single error box below instead of escaping
            // the async void handler.
            try
            {
                // The filter type is a raw string; a value other than the three cases leaves
                // ListOfRecords null, and the user then sees the "no label found" warning.
                var VybranyTyp = CmbLoadLabelsFilterType.SelectedValue?.ToString();
                // When the agenda combo value does not parse as Db.DbType, the method does nothing
                // and shows no message.
                if (Enum.TryParse(CmbLoadLabelsFilterAgenda.SelectedValue?.ToString(), out Db.DbType VybranaAgenda))
                {
                    System.Collections.Generic.List<Record> ListOfRecords = null;

                    // The hourglass covers only the database query; the agenda readers further
                    // down run after it has been disposed.
                    using (var hg = new HourGlass())
                    {
                        switch (VybranyTyp)
                        {
                            case "created":
                                ListOfRecords =
                                    DbObj.ReadCreatedRecordsByDates( // načítám záznamy objednávek
                                        DateLabelsFilterFrom.Value,
                                        DateLabelsFilterTo.Value,
                                        CmbProfiles.SelectedItem?.ToString(),
                                        VybranaAgenda,
                                        true);
                                break;

                            case "printed":
                                // Printed labels can be filtered only when that option is switched
                                // on in settings; otherwise the method returns early and nothing
                                // is loaded.
                                if (ChkFilterPrintedLabels.Checked)
                                {
                                    ListOfRecords =
                                        DbObj.ReadPrintedRecordsByDate( // načítám záznamy objednávek
                                            DateLabelsFilterFrom.Value,
                                            DateLabelsFilterTo.Value,
                                            CmbProfiles.SelectedItem?.ToString(),
                                            VybranaAgenda);
                                }
                                else
                                {
                                    MessageBox.Show(
                                        "Pro načítání vytisknutých štítků si nejdříve musíte v 'Nastavení/Tiskárny' zapnout 'Možnost filtrování podle vytisknutých štítků'.",
                                        "Pozor",
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }

                                break;

                            case "sent":
                                ListOfRecords =
                                    DbObj.ReadSentRecordsByDate( // načítám záznamy objednávek
                                        DateLabelsFilterFrom.Value,
                                        DateLabelsFilterTo.Value,
                                        CmbProfiles.SelectedItem?.ToString(),
                                        VybranaAgenda);
                                break;
                        }
                    }

                    // Only a non-empty result is passed on; both null and an empty list fall
                    // through to the same warning.
                    if (ListOfRecords != null && ListOfRecords.Count() > 0)
                    {
                        // Both key lists are built in record order, but only one is used: the
                        // Individual agenda takes StringId values, while orders, invoices and
                        // výdejky take PohodaNumber values.
                        var LstOfPohodaNumbers = ListOfRecords.Select(x => x.PohodaNumber)?.ToList();
                        var LstOfStringIds = ListOfRecords.Select(x => x.StringId)?.ToList();

                        // An agenda outside these four cases reads nothing and shows no message.
                        switch (VybranaAgenda)
                        {
                            case Db.DbType.Orders:
                                await this.btnOrdersReadData(LstOfPohodaNumbers, false, false);
                                break;

                            case Db.DbType.Invoices:
                                await this.btnInvoisecReadData(LstOfPohodaNumbers, false);
                                break;

                            case Db.DbType.Vydejky:
                                await this.btnVydejkyReadData(LstOfPohodaNumbers);
                                break;

                            case Db.DbType.Individual:
                                await this.btnIndividualReadData(LstOfStringIds);
                                break;
                        }
                    }
                    else
                    {
                        MessageBox.Show(
                            "Pro zadaná kritéria nebyl v databázi nalezený žádný štítek.",
                            "Pozor",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            } catch (Exception ex)
            {
                MessageBox.Show("Nastala chyba při načítání štítků. Chyba: " + ex.Message, "Chyba",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// Returns true only when picking is enabled and either the storages checkbox is ticked or
        /// the position name is filled in. For example, picking on, storages off and name "A1"
        /// gives true, while picking off gives false whatever the other two hold.
        /// </summary>
        public bool WantReadStoragesFromPohoda()
        {
            if (ChkExpeditionPickingEnabled.Checked &&
                (ChkExpeditionPickingPohodaUseStorages.Checked || !string.IsNullOrEmpty(TxtExpeditionPickingPohodaVPrPoziceName.Text)))
            {
                return true;
            }
            return false;
        }

        private void ChkUsersShowUserDialog_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// ukáže formulář se seznamem uživatelů a pokud klikne, nastaví jeho jméno jako aktuálně zadané
        /// </summary>
        private void UkazSeznamUzivatelu()
        {
            // The active user is cleared before the dialog opens, so cancelling the selection
            // leaves nobody logged in.
            LblActiveUser.Text = "";
            ActuallyLoggedUser = null;

            if (TxtUsersList.Lines.Length > 0)
            {
                // The list is rebuilt on every call from the current textbox lines, and blank or
                // whitespace-only lines are skipped.
                ListOfUsers = new System.Collections.Generic.List<User>();
                for (int i = 0; i < Program.frm1.TxtUsersList.Lines.Length; i++)
                {
                    var line = Program.frm1.TxtUsersList.Lines[i]?.Trim();
                    if (!string.IsNullOrEmpty(line)) // je to uživatelský řádek
                    {
                        // At most 24 users are taken; any further non-empty lines are ignored.
                        if (ListOfUsers.Count() < 24)
                        {
                            // Collects the text inside each [..] pair on the line. For "Jan Novák
                            // [42]" this gives ["42"], so the code is "42" and the name is "Jan
                            // Novák".
                            System.Collections.Generic.List<string> regexResult  = System.Text.RegularExpressions.Regex
                                .Matches(line, @"\[([^]]*)\]")
                                .Cast<System.Text.RegularExpressions.Match>()
                                .Select(x => x.Groups[1].Value)
                                .ToList();
                            // A line with no brackets or with two or more bracket groups, such as
                            // "A [1] [2]", keeps the whole trimmed line as the name and gets no
                            // code.
                            if (regexResult != null && regexResult.Count() == 1)
                            {
                                var userCode = regexResult[0]?.Trim();
                                // The lazy pattern strips every bracketed group. With exactly one
                                // match, this removes just the code and the leftover text is
                                // trimmed.
                                var userName = System.Text.RegularExpressions.Regex
                                    .Replace(line, @"\[(.*?)\]", string.Empty)?.Trim();
                                ListOfUsers.Add(new User {Name = userName, Code = userCode});
                            }
                            else
                            {
                                ListOfUsers.Add(new User { Name = line });
                            }
                        }
                    }
                }

                using (var frm = new UserSelection())
                {

                    // vypíšu si do formulářky seznam uživatelů
                    for (int i = 0; i < ListOfUsers.Count(); i++)
                    {
                        string ButtonName = "BtnUser" + i.ToString();
                        // Buttons are found by the names BtnUser0, BtnUser1 and so on in the
                        // dialog's table layout; an index with no matching button is skipped
                        // silently.
                        if (frm.tableLayoutPanel1.Controls[ButtonName] is Button btn)
                        {
                            btn.Text = ListOfUsers[i].Name;
                            if (!string.IsNullOrEmpty(ListOfUsers[i].Code))
                            {
                                // The code is shown on a second line of the button text, in
                                // brackets.
                                btn.Text = btn.Text + Environment.NewLine + @"[" + ListOfUsers[i].Code + @"]";
                            }
                            btn.Visible = true;
                            btn.Tag = ListOfUsers[i];

                            if (Functions.IsAutodilyTellero(TxtBbApiName.Text))
                            {
                                btn.Enabled = false; // to uživatel nemůže používat, jinak se bude krýt s radiobuttony "tisknout pouze vybranou/všechny"
                            }
                        }
                    }
                    // Focus starts in the code textbox, so the user can type a code straight away
                    // instead of clicking a button.
                    frm.ActiveControl = frm.TxtUserCode;
                    frm.TxtUserCode.Focus();
                    // The user is set only when the dialog returns OK and also supplies a non-null
                    // SelectedUser; any other result keeps the cleared state from the top of the
                    // method.
                    if (frm.ShowDialog() == DialogResult.OK && frm.SelectedUser != null)
                    {
                        ActuallyLoggedUser = frm.SelectedUser;
                        LblActiveUser.Text = ActuallyLoggedUser.GetUserName();
                    }
                }
            }
            else
            {
                MessageBox.Show(
                    "V Nastavení/Profily nemáte zadaný žádný seznam uživatelů.",
                    "Seznam uživatelů neexistuje",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// vrátí aktuálně aktivního uživatele (pokud je zadáva uživatell)
        /// </summary>
        public string GetActualUserName(bool UzivatelKteryKontrolovalPolozky = false, Record r = null)
        {
            // A logged-in user always takes priority, even when the checked-items summary is
            // requested.
            if (ActuallyLoggedUser != null)
            {
                return ActuallyLoggedUser.GetUserName();
            }

            // When the summary is requested for a record, the method returns an empty string if no
            // item qualifies; it does not fall back to the Windows user name in that case.
            if (UzivatelKteryKontrolovalPolozky && r != null)
            {
                if (r.ListOfCheckedItems?.Count() > 0)
                {
                    // Only items with a real check date (later than DateTime.MinValue) and a
                    // non-empty CheckUser are counted.
                    var tmpLst = new System.Collections.Generic.List<RecordItem>(r.ListOfCheckedItems.Where(x =>
                        x.CheckDate > DateTime.MinValue && !string.IsNullOrEmpty(x.CheckUser)));
                    if (tmpLst != null && tmpLst.Count() > 0)
                    {
                        // The hash set removes repeated user names, so each checker is listed
                        // once.
                        var checkUsers = tmpLst.Select(x => x.CheckUser)?.ToHashSet();
                        var checkUserStr = String.Join(", ", checkUsers);
                        // Checked values are summed across all qualifying items, and the latest
                        // CheckDate is taken. For example, Eva with 2 and Petr with 3 gives "Eva,
                        // Petr (5) (<latest date>)", with the date formatted in the current
                        // culture's short pattern.
                        var checkCount = tmpLst.Select(x => x.Checked).Sum();
                        var chkMaxDate = tmpLst.Select(x => x.CheckDate).OrderByDescending(x => x).FirstOrDefault();
                        return checkUserStr + " (" + checkCount + ") (" + chkMaxDate.ToShortDateString() + ")";
                    }

                    return "";
                }
                return "";
            }
            // With no logged-in user and no summary requested, the name of the current Windows
            // account is returned.
            return Environment.UserName;
        }

        private void BtnChangeUser_Click(object sender, EventArgs e)
        {
            this.UkazSeznamUzivatelu();
        }

        private void TxtIndividiAddressCountry_Leave(object sender, EventArgs e)
        {
            // The shipper change handler is rerun only for zasilkovna with a non-empty country,
            // and only when MaZasilkovnaOddelenePobocky returns false.
            if (CmbIndividiShipper.SelectedValue?.ToString() == "zasilkovna" && !string.IsNullOrEmpty(TxtIndividiAddressCountry.Text) &&
                !BBotObj.MaZasilkovnaOddelenePobocky())
            {
                this.CmbIndividiShipper_SelectedIndexChanged(sender, e);
            }
        }

        private void BtnRepairOrdersDb_Click(object sender, EventArgs e)
        {
            try
            {
                using (var hg = new HourGlass())
                {
                    DbObj?.ShrinkOrdersDb();
                }
                MessageBox.Show("Oprava databáze objednávek dokončena.", "OK",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            } catch (Exception ex)
            {
                MessageBox.Show("Oprava databáze objednávek se nezdařila, chyba: " + ex.Message, "Chyba",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void BtnRepairInvoicesDb_Click(object sender, EventArgs e)
        {
            try
            {
                using (var hg = new HourGlass())
                {
                    DbObj?.ShrinkInvoicesDb();
                }
                MessageBox.Show("Oprava databáze faktur dokončena.", "OK",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Oprava databáze faktur se nezdařila, chyba: " + ex.Message, "Chyba",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void BtnRepairVydejkyDb_Click(object sender, EventArgs e)
        {
            try
            {
                using (var hg = new HourGlass())
                {
                    DbObj?.ShrinkVydejkyDb();
                }
                MessageBox.Show("Oprava databáze výdejek dokončena.", "OK",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Oprava databáze výdejek se nezdařila, chyba: " + ex.Message, "Chyba",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void BtnRepairIndividualDb_Click(object sender, EventArgs e)
        {
            try
            {
                using (var hg = new HourGlass())
                {
                    DbObj?.ShrinkIndividualDb();
                }
                MessageBox.Show("Oprava databáze samostatných zásilek dokončena.", "OK",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Oprava databáze samostatných zásilek se nezdařila, chyba: " + ex.Message, "Chyba",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Shrinks the settings database and reports the outcome the same way as the per-agenda
        /// repair buttons above.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            try
            {
                using (var hg = new HourGlass())
                {
                    DbObj?.ShrinkSettingsDbUsing();
                }
                MessageBox.Show("Oprava databáze s nastavením dokončena.", "OK",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            } catch (Exception ex)
            {
                MessageBox.Show("Oprava databáze s nastavením se nezdařila, chyba: " + ex.Message, "Chyba",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void LblLinkTeamViewer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The label's displayed text is passed to Process.Start as the target, so changing
            // that text changes what gets opened.
            Process.Start(LblLinkTeamViewer.Text);
        }

        private void ChkSerialScannerDTR_CheckedChanged(object sender, EventArgs e)
        {
            this.ChkSerialScannerAlternative_CheckedChanged(sender, e);
        }

        private async void BtnCyrilorCheckConnection_Click(object sender, EventArgs e)
        {
            try
            {
                CyrilorObj.DisposeCyrilorRestClient(); // nejdříve rozpojím předchozí spojení, pokud tam bylo
                // The old token is cleared before the new login, so the non-empty check below
                // reflects only this request and not an earlier session.
                CyrilorObj.ClearAccessToken();
                CyrilorObj.SetCyrilorParams(TxtCyrilorAPIServer.Text, TxtCyrilorAPIUser.Text,
                    TxtCyrilorAPIPass.Text, TxtCyrilorDbName.Text, TxtCyrilorCisRadaPrefix.Text, ChkCyrilorUseDatesInterval2.Checked, true);
                await CyrilorObj.GetAccessToken();
                // Success is judged only by a non-empty AccessToken. A call that returns without
                // throwing but leaves the token empty produces a warning instead.
                if (!string.IsNullOrEmpty(CyrilorObj.AccessToken))
                {
                    MessageBox.Show("Spojení se Cyrilor API funguje, podařilo se načíst accesstoken.", "OK",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Spojení se Cyrilor API asi funguje, ale accesstoken je prázdný.", "Chyba",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Spojení se Cyrilor API nefunguje. " + ex.Message, "Chyba",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Vyčte ze zadaného groupboxu seznam zaškrtnutých doplňkových služeb DPD
        private System.Collections.Generic.List<string> ReadAdditionalServicesFromGroupbox(GroupBox grp)
        {
            // Only direct children of the group box are scanned, so checkboxes placed inside a
            // nested container are not seen. The Tag text is used as the service code, and a
            // ticked box without a Tag is ignored. A null group box gives an empty list, not null.
            var lstOfServices = new System.Collections.Generic.List<string>();

            if (grp != null)
            {
                foreach (Control c in grp.Controls)
                {
                    if (c is CheckBox chk)
                    {
                        if (chk.Checked && chk.Tag != null)
                        {
                            lstOfServices.Add(chk.Tag.ToString());
                        }
                    }
                }
            }

            return lstOfServices;
        }

        // Zaškrtne v GroupBoxu doplňkové služby DPD
        private void FillAdditionalServicesToGroupbox(GroupBox grp, System.Collections.Generic.List<string> ListOfServices)
        {
            // For a null or empty list, the checkboxes are left exactly as they are rather than
            // unticked. Otherwise every direct child checkbox is set, ticked only if its Tag
            // matches a listed code, ignoring case.
            if (ListOfServices?.Count() > 0 && grp != null)
            {
                foreach (Control c in grp.Controls)
                {
                    if (c is CheckBox chk)
                    {
                        if (chk.Tag != null && ListOfServices.Contains(chk.Tag.ToString(), StringComparer.OrdinalIgnoreCase))
                        {
                            chk.Checked = true;
                        }
                        else
                        {
                            chk.Checked = false;
                        }
                    }
                }
            }
        }

        private void ChkCyrilorUseDatesInterval_CheckedChanged(object sender, EventArgs e)
        {
            // The two interval checkboxes mirror each other. Setting the other box's Checked
            // raises its handler, which sets this box to the value it already has. CheckedChanged
            // fires only on a real change, so the exchange stops after one round. Ticking either
            // box enables both the interval combo and the date pickers.
            if (((System.Windows.Forms.CheckBox)sender).Checked)
            {
                CmbCyrilorDatesInterval.Enabled = ChkCyrilorUseDatesInterval2.Checked = true;
            }
            else
            {
                CmbCyrilorDatesInterval.Enabled = ChkCyrilorUseDatesInterval2.Checked = false;
            }
        }

        private void ChkCyrilorUseDatesInterval2_CheckedChanged(object sender, EventArgs e)
        {
            if (((System.Windows.Forms.CheckBox)sender).Checked)
            {
                DateCyrilorDateTo.Enabled = DateCyrilorDateFrom.Enabled = ChkCyrilorUseDatesInterval.Checked = true;
            }
            else
            {
                DateCyrilorDateTo.Enabled = DateCyrilorDateFrom.Enabled = ChkCyrilorUseDatesInterval.Checked = false;
            }
        }

        private void CmbCyrilorDatesInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetCyrilorDatesInterval();
        }

        private async void BtnExpeditionWebserverTest_Click(object sender, EventArgs e)
        {
            // A port that does not parse becomes 0, and IsWebserverSettingsValid then decides
            // whether that value is usable.
            int.TryParse(TxtExpeditionWebserverPort.Text, out var tmpPort);
            if (BBWebServer.IsWebserverSettingsValid(tmpPort))
            {
                bool serverRunning = false;
                BBWebServer srv = null;
                try
                {
                    using (var hg = new HourGlass())
                    {
                        srv = new BBWebServer(tmpPort, ChkExpeditionWebserverLogging.Checked);
                        // RunAsync returns a bool here rather than a task, so whether the server
                        // started is known as soon as the call returns.
                        serverRunning = srv.RunAsync();
                    }

                    if (serverRunning)
                    {
                        // go with testing of answer
                        try
                        {
                            using (var httpclient = new System.Net.Http.HttpClient())
                            {
                                string strAnswer;
                                using (var hg = new HourGlass())
                                {
                                    // The request uses GetServerUrl with true, while the messages
                                    // show the address from GetServerUrl with false.
                                    strAnswer = await httpclient.GetStringAsync(BBWebServer.GetServerUrl(tmpPort, true));
                                }

                                // The reply must equal HELLO_MESSAGE exactly; any other body is
                                // reported as a wrong answer together with the text that was
                                // received.
                                if (strAnswer == BBWebServer.HELLO_MESSAGE)
                                {
                                    MessageBox.Show(
                                        "Webserver komunikuje správně na adrese " +
                                        BBWebServer.GetServerUrl(tmpPort, false), "OK", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                                }
                                else
                                {
                                    MessageBox.Show(
                                        "Webserver asi spuštěn na adrese " + BBWebServer.GetServerUrl(tmpPort, false) +
                                        ", ale chybná odpověď ze serveru: " + strAnswer, "Chyba",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                        }
                        catch (Exception e2)
                        {
                            // This inner catch separates a failed request to a running server from
                            // a failure to start it, which the outer catch reports.
                            MessageBox.Show(
                                "Webserver asi spuštěn na adrese " + BBWebServer.GetServerUrl(tmpPort, false) +
                                ", ale chyba při komunikaci se serverem." + e2.Message, "Chyba", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Webserver neběží", "Chyba", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
                catch (Exception e1)
                {
                    MessageBox.Show("Chyba při spuštění webserveru: " + e1.Message, "Chyba", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                finally
                {
                    // The test server is disposed on every path, including errors, so it exists
                    // only for the length of this check.
                    srv?.Dispose();
                }
            }
            else
            {
                MessageBox.Show("Webserver nelze spustit, zkontrolujte číslo portu atd.", "Chyba",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        private void BtnDeleteOrdersDb_Click(object sender, EventArgs e)
        {
            DeleteDataFromDb(CmbDatafilesDeleteDataInterval.SelectedValue?.ToString(),  Db.DbType.Orders);
        }

        private void BtnDeleteInvoicesDb_Click(object sender, EventArgs e)
        {
            DeleteDataFromDb(CmbDatafilesDeleteDataInterval.SelectedValue?.ToString(), Db.DbType.Invoices);
        }

        private void BtnDeleteVydejkyDb_Click(object sender, EventArgs e)
        {
            DeleteDataFromDb(CmbDatafilesDeleteDataInterval.SelectedValue?.ToString(), Db.DbType.Vydejky);
        }

        private void BtnDeleteIndividualDb_Click(object sender, EventArgs e)
        {
            DeleteDataFromDb(CmbDatafilesDeleteDataInterval.SelectedValue?.ToString(), Db.DbType.Individual);
        }

        private void DeleteDataFromDb(string Interval, Db.DbType db)
        {
            // The question shows the combo's display text, while the deletion uses the Interval
            // argument taken from the combo's selected value.
            if (MessageBox.Show("Opravdu chcete smazat data o zásilkách, které byly odeslané před více než " +
                                CmbDatafilesDeleteDataInterval.Text + "?", "",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                long deleted = 0;
                // When the interval does not parse, intervalInDays stays 0 and that value is
                // passed on to DeleteRecordsFromDbByDate.
                int.TryParse(Interval, out int intervalInDays);
                // With no database object, the confirmed request does nothing and shows no
                // message.
                if (DbObj != null)
                {
                    try
                    {
                        using (var hg = new HourGlass())
                        {
                            // Each deletion is followed by a shrink of the same agenda's database
                            // inside the same hourglass, and the count reported below comes from
                            // the delete call.
                            deleted = DbObj.DeleteRecordsFromDbByDate(intervalInDays, db);
                            // zkrátit databázi
                            switch (db)
                            {
                                case Db.DbType.Orders:
                                    DbObj.ShrinkOrdersDb();
                                    break;
                                case Db.DbType.Invoices:
                                    DbObj.ShrinkInvoicesDb();
                                    break;
                                case Db.DbType.Vydejky:
                                    DbObj.ShrinkVydejkyDb();
                                    break;
                                case Db.DbType.Individual:
                                    DbObj.ShrinkIndividualDb();
                                    break;
                            }
                        }
                        MessageBox.Show("Bylo smazáno " + deleted + " zásilek.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Smazání starých zásilek se nezdařilo, chyba: " + ex.Message, "Chyba",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void LblManual_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(LblManual.Text);
        }

        /// <summary>
        /// Ruční načtení čísel objednávek
        /// </summary>
        private async void BtnCyrilorMultiInput_Click(object sender, EventArgs e)
        {
            using (var frm = new MultiOrderNumbersInput())
            {
                frm.ActiveControl = frm.TxtNumbersInput;
                frm.TxtNumbersInput.Focus();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // An empty input does nothing. Otherwise the typed lines are added after the
                    // numbers of the records already loaded, so those records are read again
                    // together with the new ones.
                    if (!string.IsNullOrEmpty(frm.TxtNumbersInput.Text))
                    {
                        var listOfNumbers = new System.Collections.Generic.List<string>();
                        // ListOfRecords is enumerated as key/value pairs, and each record's
                        // PohodaNumber comes from the pair's Value.
                        var lstTmp = ListOfRecords?.Select(x => x.Value.PohodaNumber)?.ToList();
                        if (lstTmp != null && lstTmp.Count() > 0)
                        {
                            listOfNumbers.AddRange(lstTmp);
                        }
                        // Every typed line is added as it is, so duplicates and blank lines are
                        // passed on to the reader unchanged.
                        listOfNumbers.AddRange(frm.TxtNumbersInput.Lines?.ToList());
                        await this.btnOrdersReadData(listOfNumbers, false, false);
                    }
                }
            }
        }

        /// <summary>
        /// nastaví skupinu obrazovky pro správu hlavní databáze
        /// </summary>
        private void ShowGlobalDbDirSelection(bool Show)
        {
            // One chained assignment gives Visible and Enabled of every per-agenda directory
            // control the value !Show. For example, Show = true hides and disables the orders,
            // invoices and výdejky directory controls, and the two lines below show the global
            // directory controls.
            TxtOrdersDbDir.Visible = TxtInvoicesDbDir.Visible = TxtVydejkyDbDir.Visible = LblOrdersDbDir.Visible = 
                LblInvoicesDbDir.Visible = LblVydejkyDbDir.Visible = BtnSelectOrdersDbDir.Visible = BtnSelectInvoicesDbDir.Visible =
                BtnSelectVydejkyDbDir.Visible = BtnSelectVydejkyDbDir.Enabled =  BtnSelectInvoicesDbDir.Enabled =
                    TxtOrdersDbDir.Enabled = TxtInvoicesDbDir.Enabled = TxtVydejkyDbDir.Enabled =  LblOrdersDbDir.Enabled = LblInvoicesDbDir.Enabled =
                        LblVydejkyDbDir.Enabled = BtnSelectOrdersDbDir.Enabled = !Show;

            TxtGlobalDbDir.Visible = LblGlobalDbDir.Visible = BtnSelectGlobalDbDir.Visible = Show;
            TxtGlobalDbDir.Enabled = LblGlobalDbDir.Enabled = BtnSelectGlobalDbDir.Enabled = Show;
        }

        /// <summary>
        /// Nastaví panel pro správu adresáře pro databázi
        /// </summary>
        private void ShowIndividiDbDirSelection(bool Show)
        {
            PanelIndividiSelectDbDir.Visible = PanelIndividiSelectDbDir.Enabled = Show;
        }

        /// <summary>
        /// Podle zadané cesty, pokusí se doplnit cestu pro individuální zásilky nebo zobrazit manuální nastavení
        /// </summary>
        private void SetIndividiDbDirBasedOnGlobalDbDir(string GlobalDbDir, bool SetNewIndividiDir)
        {
            // Three cases are handled. An empty individual directory takes the global one and
            // hides the panel. A directory equal to the global one, ignoring case, only hides the
            // panel; for example "D:\Data" and "d:\data" count as equal. A different directory is
            // overwritten only when SetNewIndividiDir is true; otherwise the panel is shown so it
            // can be set by hand.
            if (string.IsNullOrEmpty(TxtInvividualDbDir.Text))
            {
                // The textbox and SetObj.IndividualDbDir are assigned together, so the setting
                // follows the displayed path.
                TxtInvividualDbDir.Text = SetObj.IndividualDbDir = GlobalDbDir;
                this.ShowIndividiDbDirSelection(false);
            } else if (string.Compare(TxtInvividualDbDir.Text, GlobalDbDir, StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                this.ShowIndividiDbDirSelection(false);
            } else
            {
                if (SetNewIndividiDir)
                {
                    TxtInvividualDbDir.Text = SetObj.IndividualDbDir = GlobalDbDir;
                    this.ShowIndividiDbDirSelection(false);
                    return;
                }
                this.ShowIndividiDbDirSelection(true);
            }
        }
    }
}
