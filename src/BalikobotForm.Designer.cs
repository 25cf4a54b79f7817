using System;
using System.Linq;
using System.Windows.Forms;

namespace TalneZo
{
    partial class BalikobotForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void ChkIncludePDFInvoiceAsBase64_CheckedChanged(object sender, EventArgs e)
        {
            GrpDirForPDFInvoices.Enabled = !((CheckBox)sender).Checked;
        }

        private void ChkIncludePDFInvoiceInMail_CheckedChanged(object sender, EventArgs e)
        {
            if(((CheckBox)sender).Checked)
            {
                ChkIncludePDFInvoiceAsBase64.Enabled = true;
                GrpDirForPDFInvoices.Enabled= !ChkIncludePDFInvoiceAsBase64.Checked;
            }
        }

        private void ChkPrintLabelsUseDefaultPrinterForLabels_CheckedChanged(object sender, EventArgs e)
        {
            if (!((CheckBox)sender).Checked)
            {
                return;
            }
            System.Drawing.Printing.PrinterSettings settings = new System.Drawing.Printing.PrinterSettings();
            if (!string.IsNullOrEmpty(settings?.PrinterName))
            {
                if (Program.frm1.CmbListOfPrintersForLabels.Items.Contains(settings.PrinterName))
                {
                    Program.frm1.CmbListOfPrintersForLabels.SelectedItem = settings.PrinterName;
                }
            }
        }

        private async void BtnMoneyS4GetCompanies_Click(object sender, EventArgs e)
        {
            try
            {
                
                MoneyS4Obj.DisposeMoneyS4Client();
                MoneyS4Obj.ClearAccessToken();

                MoneyS4Obj.SetMoneyS4Params(
                    TxtMoneyS4Server.Text,
                    TxtMoneyS4ClientId.Text,
                    TxtMoneyS4ClientSecret.Text,
                    "",
                    Program.frm1.TxtMoneyS4IDVydejniMistoParamName.Text,
                    Program.frm1.TxtMoneyS4PocetBalikuParamName.Text,                
                    Program.frm1.TxtMoneyS4VahaParamName.Text,
                    ChkMoneyS4UseDatesInterval2.Checked,
                    Program.frm1.ChkMoneyS4ObjednavkyPouzitDatumVyrizeni2.Checked,
                    Program.frm1.CmbMoneyS4OrdersStates2.SelectedValue?.ToString(),
                    Program.frm1.TxtMoneyS4FakturyExpediceParamName.Text,
                    Program.frm1.ChkMoneyS4FakturyUseExpediceParam2.Checked,
                    true
                    );

                using (new HourGlass())
                {
                    await MoneyS4Obj.GetAccessToken(); //musime vyzadat accesstoken, protoze nastaveni se muselo menit
                }

                if (!string.IsNullOrEmpty(MoneyS4Obj.AccessToken))
                {
                    //vznikl by nam expired dotaz v AccessToken, proto database s temito poli uzavrem
                    //datasety je pak treba znovunacist (byl by to jiny accesstoken)
                    DbObj.CloseOrdersDb();
                    DbObj.CloseInvoicesDb();
                    DbObj.CloseVydejkyDb();


                    using (new HourGlass())
                    {
                        string APIVersion = "";
                        //Zjistim jestli to funguje
                        try
                        {
                            APIVersion = await MoneyS4Obj.GetAPIVersion();

                            //Ted si zjistime seznam skupin co jsou dostupne
                            //najit jestli se pouzivaji nejake existujici objednavkova/fakturova skupina a pokud ne, tak je pak rucne vybrat 
                            //(treba to kdysi bylo pod nejakym uzivatelem, kteremu se nyni nepodarilo se pripojit)
                            string SelectedGroupForOrders = CmbMoneyS4GroupsOrders.SelectedValue?.ToString(); //muze prijit null (pri prvnim inicializ. to muze prijit null)
                            string SelectedGroupForInvoices = CmbMoneyS4GroupsInvoices.SelectedValue?.ToString(); //muze prijit null (pri prvnim inicializ. to muze prijit null)
                            var ListOfOrderGroups = await MoneyS4Obj.GetListOfGroups("ObjednavkaPrijata");
                            var ListOfInvoicesGroups = await MoneyS4Obj.GetListOfGroups("FakturaVydana");
                            MoneyS4Obj.S4OrdersGroupsDict = ListOfOrderGroups;
                            MoneyS4Obj.S4InvoicesGroupsDict = ListOfInvoicesGroups;

                            Functions.ClearCombobox(CmbMoneyS4GroupsOrders);
                            Functions.ClearCombobox(CmbMoneyS4GroupsOrdersGrid);
                            Functions.FillComboboxFromDict(CmbMoneyS4GroupsOrdersGrid, MoneyS4Obj.S4OrdersGroupsDict);
                            Functions.FillComboboxFromDict(CmbMoneyS4GroupsOrders, MoneyS4Obj.S4OrdersGroupsDict);
                            Functions.SetValueInCombobox(CmbMoneyS4GroupsOrders, SelectedGroupForOrders, true); //selectedValue muze byt null -> pak se nevybere nic, je to ale OK, protoze se zadala chybna skupina nebo je spatne pripojeni

                            Functions.ClearCombobox(CmbMoneyS4GroupsInvoices);
                            Functions.ClearCombobox(CmbMoneyS4GroupsInvoicesGrid);
                            Functions.FillComboboxFromDict(CmbMoneyS4GroupsInvoicesGrid, MoneyS4Obj.S4InvoicesGroupsDict);
                            Functions.FillComboboxFromDict(CmbMoneyS4GroupsInvoices, MoneyS4Obj.S4InvoicesGroupsDict);
                            Functions.SetValueInCombobox(CmbMoneyS4GroupsInvoices, SelectedGroupForInvoices, true); //selectedValue muze byt null -> pak se nevybere nic, je to ale OK, protoze se zadala chybna skupina nebo je spatne pripojeni

                            //Ted si zjistime seznam stavu objednavek
                            string SelectedStateForOrders = CmbMoneyS4OrdersStates.SelectedValue?.ToString(); //muze prijit null (pri prvnim inicializ. to muze prijit null)
                            var ListOfOrderStates = await MoneyS4Obj.GetListOfOrderStatuses();
                            MoneyS4Obj.OrderStavWorkflowDict = ListOfOrderStates;

                            Functions.ClearCombobox(CmbMoneyS4OrdersStates2);
                            Functions.ClearCombobox(CmbMoneyS4OrdersStates);
                            Functions.FillComboboxFromDict(CmbMoneyS4OrdersStates2, MoneyS4Obj.OrderStavWorkflowDict);
                            Functions.FillComboboxFromDict(CmbMoneyS4OrdersStates, MoneyS4Obj.OrderStavWorkflowDict);
                            Functions.SetValueInCombobox(CmbMoneyS4OrdersStates, SelectedStateForOrders, true);

                            MessageBox.Show(
                                "Spojení s Money funguje, API verze je " + APIVersion +
                                ". Podařilo se načíst seznam skupin pro přijaté objednávky (" +
                                (MoneyS4Obj.S4OrdersGroupsDict.Count() - 1).ToString() +
                                ") a vydané faktury (" +
                                (MoneyS4Obj.S4InvoicesGroupsDict.Count() - 1).ToString() +
                                ").",
                                "OK",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(
                                "Spojení s Money funguje, API verze je " + APIVersion +
                                ". Nepodařilo se načíst seznam skupin, chyba: " + ex.Message, 
                                "Pozor",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    } //new HourGlass()
                }
                else
                {
                    MessageBox.Show("Spojení s Money API asi funguje, ale accesstoken je prázdný.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Spojení s Money API nefunguje. " + ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private void ChkMoneyS4UseDatesInterval_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                CmbMoneyS4DatesInterval.Enabled = ChkMoneyS4UseDatesInterval2.Checked = true;
            }
            else
            {
                CmbMoneyS4DatesInterval.Enabled = ChkMoneyS4UseDatesInterval2.Checked = false; ;
            }
        }

        private void CmbMoneyS4DatesInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetMoneyS4DatesInterval();
        }

        private void CmbMoneyS4GroupsOrders_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(CmbMoneyS4GroupsOrders.SelectedValue!=null)
            {
                Functions.SetValueInCombobox(CmbMoneyS4GroupsOrdersGrid, CmbMoneyS4GroupsOrders.SelectedValue.ToString(), true);
            }
        }

        private void CmbMoneyS4GroupsInvoices_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CmbMoneyS4GroupsInvoices.SelectedValue != null)
            {
                Functions.SetValueInCombobox(CmbMoneyS4GroupsInvoicesGrid, CmbMoneyS4GroupsInvoices.SelectedValue.ToString(), true);
            }
        }

        private void ChSmtpGoogleOAuth_CheckedChanged(object sender, EventArgs e)
        {
            TxtSmtpPass.Enabled = !((CheckBox)sender).Checked;
            TxtSmtpPass.ReadOnly = ((CheckBox)sender).Checked;           
        }

        private void ChkMoneyS4FakturyUseExpediceParam_CheckedChanged(object sender, EventArgs e)
        {
            TxtMoneyS4FakturyExpediceParamName.Enabled = ChkMoneyS4FakturyUseExpediceParam2.Checked = ((CheckBox)sender).Checked;
        }

        private void CmbMoneyS4PrepinacGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(CmbMoneyS4PrepinacGrid.SelectedValue?.ToString() == "o")
            {
                PanelMoneyS4NewPanelObj.Enabled = PanelMoneyS4NewPanelObj.Visible = true;
                PanelMoneyS4NewPanelObj.Location = new System.Drawing.Point(155,2);
                PanelMoneyS4NewPanelFa.Enabled = PanelMoneyS4NewPanelFa.Visible = false;
            }
            else if (CmbMoneyS4PrepinacGrid.SelectedValue?.ToString() == "f")
            {
                PanelMoneyS4NewPanelFa.Enabled = PanelMoneyS4NewPanelFa.Visible = true;
                PanelMoneyS4NewPanelFa.Location = new System.Drawing.Point(155, 2);
                PanelMoneyS4NewPanelObj.Enabled = PanelMoneyS4NewPanelObj.Visible = false;
            }
        }

        private void ChkMoneyS4ObjednavkyPouzitDatumVyrizeni2_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void ChkMoneyS4FakturyUseExpediceParam2_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void ChkMoneyS4ObjednavkyPouzitDatumVyrizeni_CheckedChanged(object sender, EventArgs e)
        {
            ChkMoneyS4ObjednavkyPouzitDatumVyrizeni2.Checked = ((CheckBox)sender).Checked;
        }

        private void CmbMoneyS4OrdersStates_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(CmbMoneyS4OrdersStates.SelectedValue != null)
            {
                Functions.SetValueInCombobox(CmbMoneyS4OrdersStates2, CmbMoneyS4OrdersStates.SelectedValue.ToString(), true);
            }
        }

        private void BtnCSVSourceSelectFile_Click(object sender, EventArgs e)
        {
            if(!string.IsNullOrEmpty(TxtCSVSourcePath.Text) && System.IO.File.Exists(TxtCSVSourcePath.Text))
            {
                openFileDialogCSV.FileName = TxtCSVSourcePath.Text;
            }
            else
            {
                openFileDialogCSV.FileName = "";
            }
            if (openFileDialogCSV.ShowDialog() == DialogResult.OK)
            {
                TxtCSVSourcePath.Text = openFileDialogCSV.FileName;
            }
            
        }

        private void BtnCSVReadTest_Click(object sender, EventArgs e)
        {
            //Zkusím precist CSV
            try
            {
                PumaObj.SetCSVParams(TxtCSVSourcePath.Text, TxtCSVDbName.Text, true);
                int count = PumaObj.ReadCountOfCSVRows();

                if (count>0)
                {
                    MessageBox.Show("Vše OK, z CSV souboru bylo načteno " + count.ToString() + " řádků.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Z CSV souboru bylo načteno " + count.ToString() + " řádků, něco je asi špatně.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show("Z CSV souboru se nepodařilo načíst data. Chyba: " + ex.Message, "Chyba", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private async void BtnCSVReadOrdersAutomat_Click(object sender, EventArgs e)
        {
            //Zkusím precist CSV se zadanym intervalem
            source = new System.Threading.CancellationTokenSource();

            try
            {
                while (true) //nekonecna smycka, pujde zastavit kliknutim na Stop
                {
                    await System.Threading.Tasks.Task.Run(
                        async delegate {
                            if (this.InvokeRequired)
                            {
                                await (System.Threading.Tasks.Task)this.Invoke((Func<System.Threading.Tasks.Task>)(async () => {
                                    //Tady je tak trochu hack, protoze to vola asynchroni funkci za behu aplikace, to stoji chvili, ale funguje to OK.
                                    //Pac obdobne v jine forme synchroni funkce nezobrazi progress bar, tohle mi progress bar zobrazi na spravne misto.

                                    await PumaObj.ReadOrdersFromPumaCSV();

                                }));
                            }
                        } 
                        , source.Token); //pokud to skonci programove v catchi

                    if (Int32.TryParse(TxtCSVRepeatInterval.Text, out int interval))
                    {
                        //protoze je Task.Run asynchronni, budeme se s tim vlaknem zde na zaver odlouchat bezpecne takhle
                        if (interval > 0)
                        {
                            await System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(interval), source.Token);
                        }                    
                    }                
                }
                 
            }
            catch (OperationCanceledException ex) when (ex.CancellationToken == source.Token)
            {
                MessageBox.Show("Došlo k ručnímu přerušení automatického zpracování CSV souboru: " + ex.Message, "Ukončeno", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            catch(Exception ex)
            {
                MessageBox.Show("Došlo k chybě při automatickém zpracování CSV souboru: " + ex.Message, "Chyba", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void BtnCSVReadOrdersAutomatStop_Click(object sender, EventArgs e)
        {
            if(source != null)
            {
                source.Cancel();
            }
        }

        private void ChkExpeditionFlexibeeUseVyrobniCisla_CheckedChanged(object sender, EventArgs e)
        {
            if(((CheckBox)sender).Checked)
            {
                ChkExpeditionFlexibeeUseSarze.Checked=ChkExpeditionFlexibeeUseSarze.Enabled=false;
            }
            else
            {
                ChkExpeditionFlexibeeUseSarze.Enabled=true;
            }
        }

        private void radioPass_CheckedChanged(object sender, EventArgs e)
        {           
            if(((RadioButton)sender).Checked)
            {
                TxtSmtpPass.Enabled=TxtSmtpServer.Enabled=TxtSmtpPort.Enabled=true;
                TxtSmtpPass.ReadOnly=TxtSmtpServer.ReadOnly=TxtSmtpPort.ReadOnly=false;
            }
        }

        private void radioGoogle_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                TxtSmtpPass.Enabled = TxtSmtpServer.Enabled = TxtSmtpPort.Enabled = false;
                TxtSmtpPass.ReadOnly = TxtSmtpServer.ReadOnly = TxtSmtpPort.ReadOnly = true;
            }
        }

        private void radioMS365_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                TxtSmtpPass.Enabled = TxtSmtpServer.Enabled = TxtSmtpPort.Enabled = false;
                TxtSmtpPass.ReadOnly = TxtSmtpServer.ReadOnly = TxtSmtpPort.ReadOnly = true;
            }
        }
    }
}
