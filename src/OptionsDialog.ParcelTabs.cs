/*
 * Copies the per-parcel tabs of the options dialog into a shipment record and handles several of
 * the dialog's buttons and grid events. ReadDataFromMultiOptionaTabs walks every tab after the
 * first and builds one RecordOptionsMulti per tab. It parses that tab's text boxes, adds the
 * content grid rows, the Mu fields, the ADR units and the carrier groups allowed by the dialog
 * flags, then appends the result to record.OptionsMulti. Three click handlers share one open-file
 * dialog for their PDF path fields, and the other handlers fill in volume, new grid rows and an
 * age year from user input.
 */
using System;
using System.Security.Policy;
using System.Windows.Forms;

namespace TalneZo
{
    public partial class OptionsDialog : Form
    {
        /// <summary>
        /// Rebuilds record.OptionsMulti from scratch. Each tab must host a control keyed
        /// "OptionsDialogMultiTab"; otherwise the lookup gives null and the first text box read
        /// throws.
        /// </summary>
        public void ReadDataFromMultiOptionaTabs(Record record)
        {
            // Clearing first stops repeated calls from stacking duplicate entries.
            record.OptionsMulti.Clear();

            foreach (TabPage tabPage in TabOptions.TabPages)
            {
                // The first tab is skipped, so only tabs from index 1 on become RecordOptionsMulti
                // entries, added in tab order.
                if (TabOptions.TabPages.IndexOf(tabPage) > 0)
                {
                    OptionsDialogMultiTab c = (OptionsDialogMultiTab)tabPage.Controls["OptionsDialogMultiTab"];

                    // A failed parse leaves the value at 0, so blank or malformed text is stored
                    // as 0 instead of raising. Parsing follows the current culture, so "1,5" and
                    // "1.5" can read differently by locale.
                    float.TryParse(c.TxtOptionsPriceMulti.Text, out var MultiPrice);
                    float.TryParse(c.TxtOptionsHeightMulti.Text, out var MultiHeight);
                    float.TryParse(c.TxtOptionsLenghtMulti.Text, out var MultiLength);
                    float.TryParse(c.TxtOptionsWidthMulti.Text, out var MultiWidth);
                    float.TryParse(c.TxtOptionsWeightMulti.Text, out var MultiWeight);
                    // Volume is taken as typed and is not recomputed from the three dimensions
                    // here.
                    float.TryParse(c.TxtOptionsVolumeMulti.Text, out var MultiVolume);


                    RecordOptionsMulti recordOptionsMulti = new RecordOptionsMulti
                    {
                        Price = MultiPrice,
                        Height = MultiHeight,
                        Length = MultiLength,
                        Width = MultiWidth,
                        Weight = MultiWeight,
                        Volume = MultiVolume,
                        Content = c.TxtOptionsContentMulti.Text,
                    };

                    // Content rows are read only while the grid is enabled; a disabled grid leaves
                    // ListOfContentData as the new object holds it.
                    if (c.GrdOptionsContent.Enabled)
                    {
                        if (c.GrdOptionsContent?.RowCount > 0)
                        {
                            // The loop stops one short of RowCount, so the last row is never read;
                            // when the grid lets users add rows, that is the blank entry line. A
                            // grid with a single row yields no content.
                            for (int i = 0; i < c.GrdOptionsContent.RowCount - 1; i++)
                            {
                                ContentData contentData = new ContentData();
                                // Each cell is fetched by column name and requested as the given
                                // type through GetValueFromCell.
                                contentData.Name = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_name", typeof(string));
                                contentData.NameEn = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_name_en", typeof(string));
                                contentData.NameUa = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_name_ua", typeof(string));

                                contentData.Weight = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_weight", typeof(float));
                                contentData.Pieces = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_pieces", typeof(float));
                                contentData.Price = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_price", typeof(float));
                                contentData.PriceEur = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_price_eur", typeof(float));
                                contentData.PriceGbp = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_price_gbp", typeof(float));
                                contentData.Description = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_description", typeof(string));
                                contentData.CustomCode = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_customs_code", typeof(string));
                                contentData.Country = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_country", typeof(string));
                                contentData.Currency = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_currency", typeof(string));
                                contentData.Ean = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_ean", typeof(string));
                                contentData.InvoiceNumber = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_invoice_number", typeof(string));
                                contentData.InvoiceIssueDate = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_invoice_issue_date", typeof(DateTime));
                                contentData.Eori = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_eori", typeof(string));

                                contentData.FoodOrBook = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_food_or_book", typeof(bool));
                                contentData.Volatile = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_volatile", typeof(bool));

                                contentData.Quantity = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_quantity", typeof(float));
                                contentData.QuantityUnit = ContentData.GetValueFromCell(c.GrdOptionsContent, i, "content_quantity_unit", typeof(string));
                                recordOptionsMulti.ListOfContentData.Add(contentData);
                            }
                        }
                    }

                    // A fresh Mu is always assigned, even for other services, so the ADR read
                    // below can use MuType without a null check.
                    recordOptionsMulti.Mu = new Mu();

                    if (record.IsMuService())
                    {
                        recordOptionsMulti.Mu.MuType = c.CmbOptionsMultiMUType.SelectedValue?.ToString();
                        int.TryParse(c.TxtOptionsMultiMUCount.Text, out var muCount);
                        recordOptionsMulti.Mu.PiecesCount = muCount;

                        float.TryParse(c.TxtOptionsMultiMULoadingLengthPallets.Text, out var LoadingLengthPallets);
                        recordOptionsMulti.Mu.LoadingLengthPallets = LoadingLengthPallets;

                        recordOptionsMulti.Mu.MuSubType = c.CmbOptionsMultiMUSubType.SelectedValue?.ToString();
                        // The sub count is read only when a sub type is selected; otherwise
                        // MuSubCount keeps the value a new Mu starts with.
                        if (!string.IsNullOrEmpty(recordOptionsMulti.Mu.MuSubType))
                        {
                            int.TryParse(c.TxtOptionsMultiMUSubCount.Text, out var muSubCount);
                            recordOptionsMulti.Mu.MuSubCount = muSubCount;
                        }
                    }

                    // ADR units are read for every tab whatever the service, passing the MuType
                    // set above (or left as new) along with the shipper data.
                    recordOptionsMulti.ListOfADRUnits = AdrUnit.ReadDataFromGrid(c.OptionsMultiADRGrid, record.ShipperCode, Program.frm1.BBotObj.AllShippersData, recordOptionsMulti.Mu.MuType);

                    // Each carrier group is read only when its dialog flag is set; otherwise the
                    // field keeps the value the new RecordOptionsMulti starts with.
                    if (FedexAdrZobrazen)
                    {
                        recordOptionsMulti.FedexAdr = FedexAdr.PrectiZeSkupiny(c.GrpOptionsMultiFedexAdr);
                    }

                    if (TntAdrZobrazen)
                    {
                        recordOptionsMulti.TntAdr = TntAdr.PrectiZeSkupiny(c.GrpOptionsMultiTntAdr);
                    }

                    if (FedexBaterieZobrazen)
                    {
                        recordOptionsMulti.FedexBaterie = FedexBaterie.PrectiZeSkupiny(c.GrpOptionsMultiFedexBaterie);
                    }

                    record.OptionsMulti.Add(recordOptionsMulti);
                }
            }
        }

        private void BtnOptionsComputeVolume_Click(object sender, EventArgs e)
        {
            // ComputeVolume receives length, height and width in that order. A result of 0 or less
            // leaves the volume box untouched, so missing dimensions don't wipe a typed volume.
            decimal volume = ComputeVolume(TxtOptionsLenght.Value, TxtOptionsHeight.Value, TxtOptionsWidth.Value);
            if (volume > 0)
            {
                TxtOptionsVolume.Value = volume;
            }
        }


        private void OptionsADRGrid_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Fills the row the user just added from the row above it, using the grid that raised
            // the event.
            AdrUnit.FillNewRowWithPreviousRowValues((DataGridView)sender, e.Row.Index);
        }

        private void BtnOptionsDHLServiceDCLPathSelect_Click(object sender, EventArgs e)
        {
            // The shared dialog is pre-filled with the current path so it opens there. When the
            // box is empty, FileName keeps whatever the last of the three path buttons left in it.
            if (!string.IsNullOrEmpty(ChkOptionsDHLServiceDCLPath.Text))
            {
                openFileDialogPDFInvoice.FileName = ChkOptionsDHLServiceDCLPath.Text;
            }

            // Cancelling leaves the path box unchanged.
            if (openFileDialogPDFInvoice.ShowDialog() == DialogResult.OK)
            {
                ChkOptionsDHLServiceDCLPath.Text = openFileDialogPDFInvoice.FileName;
            }
        }

        private void BtnOptionsDHLDEDclPathSelect_Click(object sender, EventArgs e)
        {
            // Same pattern as the DCL button, but it writes into TxtOptionsDHLDEDclPath.
            if (!string.IsNullOrEmpty(TxtOptionsDHLDEDclPath.Text))
            {
                openFileDialogPDFInvoice.FileName = TxtOptionsDHLDEDclPath.Text;
            }

            if (openFileDialogPDFInvoice.ShowDialog() == DialogResult.OK)
            {
                TxtOptionsDHLDEDclPath.Text = openFileDialogPDFInvoice.FileName;
            }
        }

        private void TxtOptionsCPAgeDate_CloseUp(object sender, EventArgs e)
        {
            // Only the year is kept: picking any date in 2005 writes "2005" into TxtOptionsCPAge.
            this.TxtOptionsCPAge.Text = this.TxtOptionsCPAgeDate.Value.Year.ToString();
        }

        private void BtnOptionsUPSInvoicePathSelect_Click(object sender, EventArgs e)
        {
            // Same pre-fill and OK-only update as the other path buttons, applied to the UPS
            // invoice path.
            if (!string.IsNullOrEmpty(ChkOptionsUPSInvoicePath.Text))
            {
                openFileDialogPDFInvoice.FileName = ChkOptionsUPSInvoicePath.Text;
            }

            if (openFileDialogPDFInvoice.ShowDialog() == DialogResult.OK)
            {
                ChkOptionsUPSInvoicePath.Text = openFileDialogPDFInvoice.FileName;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer
            // pass. The base call always runs so the form's own resources are freed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
