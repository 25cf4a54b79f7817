/*
 * Handles part of a settings form. Buttons run a package status check or a send of package data
 * using the values picked in the form, and report the returned counts and errors in a message box.
 * Checkboxes enable their option panels, and further handlers set up two accounting connections.
 * One handler builds an XML dataPack that defines up to five custom parameter fields per agenda,
 * sends it through PohodaObj, and gathers the response notes into one error text. Another resets
 * FlexiBeeObj with the server, user and password from Program.frm1, reloads its company list and
 * empties the filter and invoice-type dictionaries it shares with SetObj. Picking a company then
 * refills the filter combo boxes from those shared dictionaries, so the company combo has items
 * only after that reload.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using RestSharp;
using Newtonsoft.Json;
using System.Data.SqlClient;
using Swan;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using TalneZo;

namespace TalneZo
{
	public partial class BalikobotForm : Form
	{
		/// <summary>
		/// Runs the status check with the values picked in the form and reports the result; an
		/// empty or null error text is the only success test. Each combo value goes through ?., so
		/// a combo with nothing selected passes null instead of throwing.
		/// </summary>
		async Task AutomatCheckNonDeliveredPackagesHandler(object sender, EventArgs e)
        {
            var (errorText, totalTrackerNumbers, totalDeliveredPackages) = await CheckNondeliveredPackages(CmbAutomatCheckStatusesDatesInterval.SelectedValue?.ToString(), CmbAutomatCheckStatusesAgenda.SelectedValue?.ToString(), TxtAutomatCheckStatusesMailAddressTo.Text, TxtAutomatCheckStatusesMailAddressFrom.Text, CmbProfiles.SelectedItem?.ToString());

            if (string.IsNullOrEmpty(errorText))
            {
                string strMessage = "Zjištění stavů balíků proběhlo v pořádku." + Environment.NewLine;
                // If ActualDataSource is null, ?. yields null and the concatenation inserts
                // nothing, so the sentence is shown with an empty name.
                strMessage += "Pokud máte nastaveno ukládání stavů do systému " + SetObj.OtherSettings.ActualDataSource?.ToUpper() + ", tak se stavy zásilek v pořádku uložily." + Environment.NewLine;
                strMessage += "Počet zkontrolovaných zásilek je " + totalTrackerNumbers + "." + Environment.NewLine;
                strMessage += "Počet doručených zásilek je " + totalDeliveredPackages + "." + Environment.NewLine;
                // The e-mail line depends only on the recipient box being filled; the returned
                // tuple carries no result of the send itself.
                if (!string.IsNullOrEmpty(TxtAutomatCheckStatusesMailAddressTo.Text))
                {
                    strMessage += "Report byl odeslán e-mailem.";
                }

                MessageBox.Show(strMessage, "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(errorText, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		/// <summary>
		/// Event handlers need a void signature, so this async void wrapper awaits the
		/// Task-returning handler. An exception that escapes it is raised on the UI synchronization
		/// context rather than returned to a caller.
		/// </summary>
		private async void BtnAutomatCheckNonDeliveredPackages_Click(object sender, EventArgs e)
       	{
       		await AutomatCheckNonDeliveredPackagesHandler(sender, e);
       	}

		/// <summary>
		/// The panel's Enabled state mirrors the checkbox, so all controls inside it are switched
		/// together. The cast requires the sender to be a CheckBox.
		/// </summary>
		private void ChkAutomatCheckStatuses_CheckedChanged(object sender, EventArgs e)
        {
            var chk = (CheckBox)sender;
            if (chk.Checked)
            {
                PanelAutomatCheckStatus.Enabled = true;
            }
            else
            {
                PanelAutomatCheckStatus.Enabled = false;
            }
        }

        private void LblRemoteSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The label's own text is passed as the file name to start, so whatever the label
            // shows decides what is opened.
            Process.Start(LblRemoteSupport.Text);
        }

        /// <summary>
        /// Same pattern as the status-check checkbox, applied to the send-data panel.
        /// </summary>
        private void ChkAutomatSendData_CheckedChanged(object sender, EventArgs e)
        {
            var chk = (CheckBox)sender;
            if (chk.Checked)
            {
                PanelAutomatSendData.Enabled = true;
            }
            else
            {
                PanelAutomatSendData.Enabled = false;
            }
        }

        /// <summary>
        /// Unlike the status check, an error does not replace the report. The sent count, the
        /// post-send errors and the info text are appended in every case, and the box always uses
        /// the Information icon. Example: errorText "X", count 3 and no other texts give "X"
        /// followed by the count line with 3.
        /// </summary>
        async Task AutomatSendDataHandler(object sender, EventArgs e)
        {
            var (errorText, errorAfterSending, infoText, totalSelectedDataForPackages) = await SendDataForPackages(CmbAutomatSendDataDatesInterval.SelectedValue?.ToString(), CmbAutomatSendDataAgenda.SelectedValue?.ToString(), CmbAutomatSendDataFilter.SelectedValue?.ToString(), CmbAutomatSendDataShipper.SelectedValue?.ToString(),  TxtAutomatSendDataMailAddressTo.Text, TxtAutomatSendDataMailAddressFrom.Text, CmbProfiles.SelectedItem?.ToString());

            var strMessage = "";
            if (string.IsNullOrEmpty(errorText))
            {
                strMessage += "Odeslání dat dopravcům proběhlo v pořádku." + Environment.NewLine;
            }
            else
            {
                strMessage += errorText + Environment.NewLine;
            }

            strMessage += "Počet odeslaných zásilek je " + totalSelectedDataForPackages + "." + Environment.NewLine;

            if (!string.IsNullOrEmpty(errorAfterSending))
            {
                strMessage += "Nastaly chyby po odeslání dat: " + errorAfterSending + Environment.NewLine;
            }

            if (!string.IsNullOrEmpty(infoText))
            {
                strMessage += infoText + Environment.NewLine;
            }

            if (!string.IsNullOrEmpty(TxtAutomatSendDataMailAddressTo.Text))
            {
                strMessage += "Report byl odeslán e-mailem.";
            }

            MessageBox.Show(strMessage, "Výsledek", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

		private async void BtnAutomatSendData_Click(object sender, EventArgs e)
       	{
       		await AutomatSendDataHandler(sender, e);
       	}		

        /// <summary>
        /// Builds one dataPack with a dataPackItem for each of the agendas objednavky, faktury and
        /// vydejky, plus prevod when IsSluchadlaProZivotcz accepts TxtBbApiName. Each item holds a
        /// parameter element whose formParameter lists the field definitions. The pack is then sent
        /// through PohodaObj and the outcome is shown.
        /// </summary>
        private async void BtnPohodaE1CreateParameters_Click(object sender, EventArgs e)
        {
            //popis metody je na strankach https://www.stormware.cz/xml/doc/PohodaXML_2_0.pdf
            var dataPack = new XDocument(new XDeclaration("1.0", "utf-8", "yes"));
            // These namespaces are declared on the root with the dat, prm and typ prefixes, so the
            // child elements serialise with those prefixes instead of repeating xmlns on each
            // element.
            XNamespace rspType = @"http://www.stormware.cz/schema/version_2/type.xsd";
            XNamespace rspPrm = @"http://www.stormware.cz/schema/version_2/parameter.xsd";
            XNamespace rspDat = @"http://www.stormware.cz/schema/version_2/data.xsd";

            // These stay null unless the IsSluchadlaProZivotcz check passes. The later blocks that
            // use them repeat the same check on the same text box, and all of these checks must
            // agree or Add would be called on null.
            XElement paramItemSluh = null;
            XElement agendaSluh = null;

            // The ico attribute takes txtPohodaAccountUnit.Text exactly as typed, with no
            // validation here.
            XElement dataPackBody = new XElement(rspDat + "dataPack",
                new XAttribute("application", "Talralio"),
                new XAttribute("note", "Definice volitelnych parametru"),
                new XAttribute("ico", txtPohodaAccountUnit.Text),
                new XAttribute("version", "2.0"),
                new XAttribute("id", "BBVolParametry001"),
                new XAttribute(XNamespace.Xmlns + "dat", rspDat),
                new XAttribute(XNamespace.Xmlns + "prm", rspPrm),
                new XAttribute(XNamespace.Xmlns + "typ", rspType));

            var paramItemObj = new XElement(rspDat + "dataPackItem",
                new XAttribute("version", "2.0"),
                new XAttribute("id", "BBVolParObj"));

            var paramItemFa = new XElement(rspDat + "dataPackItem",
                new XAttribute("version", "2.0"),
                new XAttribute("id", "BBVolParFa"));

            var paramItemVydejka = new XElement(rspDat + "dataPackItem",
                new XAttribute("version", "2.0"),
                new XAttribute("id", "BBVolParVydejka"));

            if (Functions.IsSluchadlaProZivotcz(TxtBbApiName.Text))
            {
                paramItemSluh = new XElement(rspDat + "dataPackItem",
                new XAttribute("version", "2.0"),
                new XAttribute("id", "BBVolParPrevod"));
            }

            var agendaObj = new XElement(rspPrm + "parameter",
                new XAttribute("version", "2.0"),
                new XAttribute("idsAgenda", "objednavky"));

            var agendaFa = new XElement(rspPrm + "parameter",
                new XAttribute("version", "2.0"),
                new XAttribute("idsAgenda", "faktury"));

            var agendaVydejka = new XElement(rspPrm + "parameter",
                new XAttribute("version", "2.0"),
                new XAttribute("idsAgenda", "vydejky"));

            if (Functions.IsSluchadlaProZivotcz(TxtBbApiName.Text))
            {
                agendaSluh = new XElement(rspPrm + "parameter",
                new XAttribute("version", "2.0"),
                new XAttribute("idsAgenda", "prevod"));
            }

            // Shared definition list. Each parameterDef below is created only when its field-name
            // box is non-empty, so if all five boxes are empty the formParameter is sent with no
            // children.
            var paramParameter = new XElement(rspPrm + "formParameter");

            XElement paramParameterBB1 = null;
            if (!string.IsNullOrEmpty(TxtPohodaE1CustomParamsCarrierNrField.Text))
            {
                paramParameterBB1 = new XElement(rspPrm + "parameterDef");
                paramParameterBB1.Add(new XElement(rspPrm + "label", "Číslo zásilky"));
                paramParameterBB1.Add(new XElement(rspPrm + "name", TxtPohodaE1CustomParamsCarrierNrField.Text)); //"VPrBBCarrierNr"
                paramParameterBB1.Add(new XElement(rspPrm + "type", "text"));
                // Text fields get length 250 and memo fields 2000; the two datetime definitions
                // below carry no length element.
                paramParameterBB1.Add(new XElement(rspPrm + "length", "250"));
                paramParameterBB1.Add(new XElement(rspPrm + "use0", "true"));
            }

            XElement paramParameterBB2 = null;
            if (!string.IsNullOrEmpty(TxtPohodaE1CustomParamsTrackUrlField.Text))
            {
                paramParameterBB2 = new XElement(rspPrm + "parameterDef");
                paramParameterBB2.Add(new XElement(rspPrm + "label", "Odkaz"));
                paramParameterBB2.Add(new XElement(rspPrm + "name", TxtPohodaE1CustomParamsTrackUrlField.Text)); //"VPrBBTrackUrl"
                paramParameterBB2.Add(new XElement(rspPrm + "type", "memo"));
                paramParameterBB2.Add(new XElement(rspPrm + "length", "2000"));
                paramParameterBB2.Add(new XElement(rspPrm + "use0", "true"));
            }

            XElement paramParameterBB3 = null;
            if (!string.IsNullOrEmpty(TxtPohodaE1CustomParamsStatusField.Text))
            {
                paramParameterBB3 = new XElement(rspPrm + "parameterDef");
                paramParameterBB3.Add(new XElement(rspPrm + "label", "Stav zásilky"));
                paramParameterBB3.Add(new XElement(rspPrm + "name", TxtPohodaE1CustomParamsStatusField.Text)); //"VPrBBStatus"
                paramParameterBB3.Add(new XElement(rspPrm + "type", "memo"));
                paramParameterBB3.Add(new XElement(rspPrm + "length", "2000"));
                paramParameterBB3.Add(new XElement(rspPrm + "use0", "true"));
            }

            XElement paramParameterBB4 = null;
            if (!string.IsNullOrEmpty(TxtPohodaE1CustomParamsStatusDateField.Text))
            {
                paramParameterBB4 = new XElement(rspPrm + "parameterDef");
                paramParameterBB4.Add(new XElement(rspPrm + "label", "Datum stavu"));
                paramParameterBB4.Add(new XElement(rspPrm + "name", TxtPohodaE1CustomParamsStatusDateField.Text)); //"VPrBBStatusDate"
                paramParameterBB4.Add(new XElement(rspPrm + "type", "datetime"));
                paramParameterBB4.Add(new XElement(rspPrm + "use0", "true"));
            }

            XElement paramParameterBB5 = null;
            if (!string.IsNullOrEmpty(TxtPohodaE1CustomParamsDeliveredDateField.Text))
            {
                paramParameterBB5 = new XElement(rspPrm + "parameterDef");
                paramParameterBB5.Add(new XElement(rspPrm + "label", "Datum doručení"));
                paramParameterBB5.Add(new XElement(rspPrm + "name", TxtPohodaE1CustomParamsDeliveredDateField.Text)); //"VPrBBDeliverDate"
                paramParameterBB5.Add(new XElement(rspPrm + "type", "datetime"));
                paramParameterBB5.Add(new XElement(rspPrm + "use0", "true"));
            }

            // Definitions are added in a fixed order: carrier number, tracking link, status,
            // status date, delivery date, skipping any that were not created.
            if (paramParameterBB1 != null)
            {
                paramParameter.Add(paramParameterBB1);
            }

            if (paramParameterBB2 != null)
            {
                paramParameter.Add(paramParameterBB2);
            }

            if (paramParameterBB3 != null)
            {
                paramParameter.Add(paramParameterBB3);
            }

            if (paramParameterBB4 != null)
            {
                paramParameter.Add(paramParameterBB4);
            }

            if (paramParameterBB5 != null)
            {
                paramParameter.Add(paramParameterBB5);
            }


            //prirazeni elementu k elementum
            agendaObj.Add(paramParameter);
            // LINQ to XML clones an element that already has a parent when it is added again.
            // paramParameter got its parent in the previous line, so agendaFa, agendaVydejka and
            // agendaSluh each receive their own copy of the same definitions.
            agendaFa.Add(paramParameter);
            agendaVydejka.Add(paramParameter);

            if (Functions.IsSluchadlaProZivotcz(TxtBbApiName.Text))
            {
                agendaSluh.Add(paramParameter);
            }

            paramItemObj.Add(agendaObj);
            paramItemFa.Add(agendaFa);
            paramItemVydejka.Add(agendaVydejka);

            if (Functions.IsSluchadlaProZivotcz(TxtBbApiName.Text))
            {
                paramItemSluh.Add(agendaSluh);
            }

            // Items are appended in the order objednavky, faktury, vydejky, then prevod when
            // present.
            dataPackBody.Add(paramItemObj);
            dataPackBody.Add(paramItemFa);
            dataPackBody.Add(paramItemVydejka);

            if (Functions.IsSluchadlaProZivotcz(TxtBbApiName.Text))
            {
                dataPackBody.Add(paramItemSluh);
            }

            // XDocument.ToString omits the XDeclaration, so the text passed to SetInputData starts
            // at the dataPack element.
            dataPack.Add(dataPackBody);

            // Collects every problem as a "note; " piece. Staying empty is the only success
            // condition checked at the end.
            var strErr = "";

            using (new HourGlass())
            {
                try
                {
                    // SetInputData must run before MakeRequestAsync on the same PohodaObj, because
                    // the request is made after the input has been set there.
                    PohodaObj.SetInputData(dataPack.ToString());
                    var doc = await PohodaObj.MakeRequestAsync();
                    // The string casts give null instead of throwing when an attribute is absent;
                    // doc.Root itself is still assumed to exist.
                    var state = (string)doc.Root.Attribute("state");
                    var note = (string)doc.Root.Attribute("note");

                    // Even with an overall ok state, per-item problems are collected. First come
                    // the notes of failed responsePackItems, then every note under a detail
                    // element whatever its item's state. Example: a failing item with note "A" and
                    // a detail note "B" give "A; B; ". A failing item without a note adds nothing.
                    if (state == "ok")
                    {
                        XNamespace rspRdc = @"http://www.stormware.cz/schema/version_2/response.xsd";

                        foreach (XElement itemsPart in doc.Root.Descendants(rspRdc + "responsePackItem"))
                        {
                            var stateItem = (string)itemsPart.Attribute("state");
                            if (stateItem != "ok")
                            {
                                var noteItem = (string)itemsPart.Attribute("note");
                                if (!string.IsNullOrEmpty(noteItem))
                                {
                                    strErr += noteItem + "; ";
                                }
                            }
                        }

                        XNamespace rspRDoc = @"http://www.stormware.cz/schema/version_2/documentresponse.xsd";

                        foreach (XElement itemsPart in doc.Root.Descendants(rspRDoc + "detail"))
                        {
                            var noteItem = (string)itemsPart.Element(rspRDoc + "note");
                            if (!string.IsNullOrEmpty(noteItem))
                            {
                                strErr += noteItem + "; ";
                            }
                        }
                    }
                    else
                    {
                        // Any root state other than "ok" replaces the collected text with the root
                        // note.
                        strErr = note;
                    }
                }
                catch (Exception exc)
                {
                    // Failures in serialising, sending or parsing land here, and their message
                    // becomes the error text.
                    strErr = exc.Message;
                }
            }

            if (!string.IsNullOrEmpty(strErr))
            {
                MessageBox.Show("Volitelné parametry se nepodařilo vytvořit: " + strErr, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Volitelné parametry se podařilo v Pohodě úspěšně vytvořit.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Reconnects FlexiBeeObj and reloads the company list. The company database name is read
        /// from cmbFBUcetniJednotky before that combo is cleared below, then written back with
        /// SetValueInCombobox after refilling. This keeps the earlier choice when it is still in
        /// the new list.
        /// </summary>
        private async void btnFBGetData_Click(object sender, EventArgs e)
        {
            try
            {
                using (new HourGlass())
                {
                    FlexiBeeObj.DisposeFlexiRestClient();
                    FlexiBeeObj.SetFlexiBeeParams(Program.frm1.txtFBServer.Text, Program.frm1.txtFBUser.Text, Program.frm1.txtFBPass.Text, "", true);
                    FlexiBeeObj.SetFlexiBeeCompanyDbName(cmbFBUcetniJednotky.SelectedValue?.ToString(),false);

                    try
                    {
                        // The order, invoice and vydejky data are closed and every dependent combo
                        // is emptied, so nothing from the previous connection stays open or
                        // listed.
                        DbObj.CloseOrdersDb();
                        DbObj.CloseInvoicesDb();
                        DbObj.CloseVydejkyDb();

                        Functions.ClearCombobox(CmbFlexiBeeFiltersOrdersGrid);
                        Functions.ClearCombobox(CmbFlexiBeeFiltersInvoicesGrid);
                        Functions.ClearCombobox(CmbFlexiBeeFiltersVydejkyGrid);
                        Functions.ClearCombobox(cmbFBUcetniJednotky);
                        Functions.ClearCombobox(CmbFlexiBeeFiltersOrders);
                        Functions.ClearCombobox(CmbFlexiBeeFiltersInvoices);
                        Functions.ClearCombobox(CmbFlexiBeeFiltersVydejky);
                        Functions.ClearCombobox(CmbFlexiBeeIssuedInvoicesTypes);

                        // The chained assignment gives SetObj.FlexiBee and FlexiBeeObj the same
                        // new dictionary instance, so entries added later through either one are
                        // seen by both. All four dictionaries start empty and are looked up by
                        // company key when a company is picked.
                        SetObj.FlexiBee.FlexiBeeOrdersFiltersDict = FlexiBeeObj.FlexiBeeOrdersFiltersDict = new Dictionary<string, Dictionary<string, FlexiBeeFilterItem>>();
                        SetObj.FlexiBee.FlexiBeeInvoicesFiltersDict = FlexiBeeObj.FlexiBeeInvoicesFiltersDict = new Dictionary<string, Dictionary<string, FlexiBeeFilterItem>>();
                        SetObj.FlexiBee.FlexiBeeVydejkyFiltersDict = FlexiBeeObj.FlexiBeeVydejkyFiltersDict = new Dictionary<string, Dictionary<string, FlexiBeeFilterItem>>();
                        SetObj.FlexiBee.FlexiBeeIssuedInvoicesTypesDict = FlexiBeeObj.FlexiBeeIssuedInvoicesTypesDict = new Dictionary<string, Dictionary<string, string>>();
                        
                        FlexiBeeObj.FlexiBeeCompaniesDict = await FlexiBeeObj.GetListOfCompanies();

                        // A null or empty list still counts as a working connection and only
                        // raises a warning, because the request itself did not throw.
                        if (FlexiBeeObj.FlexiBeeCompaniesDict != null && FlexiBeeObj.FlexiBeeCompaniesDict.Count() > 0)
                        {
                            Functions.FillComboboxFromDict(cmbFBUcetniJednotky, FlexiBeeObj.FlexiBeeCompaniesDict);
                            Functions.SetValueInCombobox(cmbFBUcetniJednotky, FlexiBeeObj.GetFlexiBeeCompanyDbName(), true);

                            MessageBox.Show("Spojení s FlexiBee funguje, seznam firem se načetl.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show("Spojení s FlexiBee funguje, ale nenačetl se seznam firem z FlexiBee. Má zadaný uživatel přístupová práva alespoň do jedné firmy ve FlexiBee?", "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    catch (Exception exc)
                    {
                        // Exceptions from the connection calls inside the inner try are reported
                        // here as a broken connection, and the parameters are kept.
                        MessageBox.Show("Spojení s FlexiBee nefunguje. " + exc.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception exc)
            {
                // Exceptions raised outside the inner try, such as while disposing the client or
                // setting the parameters, clear FlexiBeeObj's parameters before being shown.
                FlexiBeeObj.ClearParams();
                Functions.ShowExceptionMessage(exc);
            }
        }

        /// <summary>
        /// Asks before overwriting. On Yes the five name boxes get the recommended names, which
        /// BtnPohodaE1CreateParameters_Click then sends as the parameterDef names.
        /// </summary>
        private void BtnPohodaE1FillDefaultParameterNames_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Chcete do názvů databázových polí pro uživatelské parametry vyplnit doporučené názvy? Stávající názvy se přepíšou, pokud už jste nějaké názvy zadali.", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                TxtPohodaE1CustomParamsCarrierNrField.Text = "VPrBBCarrierNr";
                TxtPohodaE1CustomParamsTrackUrlField.Text = "VPrBBTrackUrl";
                TxtPohodaE1CustomParamsStatusField.Text = "VPrBBStatus";
                TxtPohodaE1CustomParamsStatusDateField.Text = "VPrBBStatusDate";
                TxtPohodaE1CustomParamsDeliveredDateField.Text = "VPrBBDeliverDate";
            }
        }

        /// <summary>
        /// Refills the filter and invoice-type combos for the chosen company. A null SelectedItem
        /// leaves everything untouched.
        /// </summary>
        private void cmbFBUcetniJednotky_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cmb = (ComboBox)sender;

            if (cmb.SelectedItem != null)
            {
                // The cast requires the combo's items to be KeyValuePair<string, string>; the Key
                // is used as the company identifier in every dictionary lookup below.
                var selectedCompanyDict = (KeyValuePair<string, string>)cmb.SelectedItem;

                var selectedCompanyStr = selectedCompanyDict.Key;

                // All seven dependent combos are emptied before any lookup. A company with no
                // entry in a dictionary therefore ends with that combo empty rather than showing
                // the previous company's filters.
                DbObj.CloseOrdersDb();
                DbObj.CloseInvoicesDb();
                DbObj.CloseVydejkyDb();

                Functions.ClearCombobox(CmbFlexiBeeFiltersOrdersGrid);
                Functions.ClearCombobox(CmbFlexiBeeFiltersOrders);
                Functions.ClearCombobox(CmbFlexiBeeFiltersInvoicesGrid);
                Functions.ClearCombobox(CmbFlexiBeeFiltersInvoices);
                Functions.ClearCombobox(CmbFlexiBeeFiltersVydejkyGrid);
                Functions.ClearCombobox(CmbFlexiBeeFiltersVydejky);
                Functions.ClearCombobox(CmbFlexiBeeIssuedInvoicesTypes);

                if (!string.IsNullOrEmpty(selectedCompanyStr))
                {
                    // Both the grid combo and the main combo are filled from the same company
                    // entry, but only the main one gets its default filter name preselected.
                    if (FlexiBeeObj.FlexiBeeOrdersFiltersDict.ContainsKey(selectedCompanyStr))
                    {
                        Functions.FillComboboxFromFlexiBeeListOfFilters(CmbFlexiBeeFiltersOrdersGrid, FlexiBeeObj.FlexiBeeOrdersFiltersDict, selectedCompanyStr);
                        Functions.FillComboboxFromFlexiBeeListOfFilters(CmbFlexiBeeFiltersOrders, FlexiBeeObj.FlexiBeeOrdersFiltersDict, selectedCompanyStr);

                        Functions.SetValueInCombobox(CmbFlexiBeeFiltersOrders, FlexiBeeObj.DefaultFilterNameOrders, true);
                    }

                    if (FlexiBeeObj.FlexiBeeInvoicesFiltersDict.ContainsKey(selectedCompanyStr))
                    {
                        Functions.FillComboboxFromFlexiBeeListOfFilters(CmbFlexiBeeFiltersInvoicesGrid, FlexiBeeObj.FlexiBeeInvoicesFiltersDict, selectedCompanyStr);
                        Functions.FillComboboxFromFlexiBeeListOfFilters(CmbFlexiBeeFiltersInvoices, FlexiBeeObj.FlexiBeeInvoicesFiltersDict, selectedCompanyStr);

                        Functions.SetValueInCombobox(CmbFlexiBeeFiltersInvoices, FlexiBeeObj.DefaultFilterNameInvoices, true);
                    }

                    if (FlexiBeeObj.FlexiBeeVydejkyFiltersDict.ContainsKey(selectedCompanyStr))
                    {
                        Functions.FillComboboxFromFlexiBeeListOfFilters(CmbFlexiBeeFiltersVydejkyGrid, FlexiBeeObj.FlexiBeeVydejkyFiltersDict, selectedCompanyStr);
                        Functions.FillComboboxFromFlexiBeeListOfFilters(CmbFlexiBeeFiltersVydejky, FlexiBeeObj.FlexiBeeVydejkyFiltersDict, selectedCompanyStr);

                        Functions.SetValueInCombobox(CmbFlexiBeeFiltersVydejky, FlexiBeeObj.DefaultFilterNameVydejky, true);
                    }

                    // Same lookup for issued invoice types, which fills a single combo and
                    // preselects DefaultIssuedInvoicesType.
                    if (FlexiBeeObj.FlexiBeeIssuedInvoicesTypesDict.ContainsKey(selectedCompanyStr))
                    {
                        Functions.FillComboboxFromFlexiBeeIssuedInvoicesTypes(CmbFlexiBeeIssuedInvoicesTypes, FlexiBeeObj.FlexiBeeIssuedInvoicesTypesDict, selectedCompanyStr);
                        Functions.SetValueInCombobox(CmbFlexiBeeIssuedInvoicesTypes, FlexiBeeObj.DefaultIssuedInvoicesType, true);
                    }
                }
            }
        }
    }
}
