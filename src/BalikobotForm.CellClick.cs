/*
 * Handles content clicks in the main order grid. A click on a button column runs the action named
 * by the column: remove the row, run the expedition check dialog, delete shipment data, edit
 * parameters, create, print or delete a label, track, print the document, fetch the price, open
 * the mobile id menu, create a B2A label or open combined shipments. A click on a text column
 * shows the full error, copies the order number or opens the tracking link. Every button action
 * first maps the row to its Record and copies the row's grid values into it, and most actions that
 * change data first check whether the database copy has changed when ChkNetworkSecurity is on. The
 * expedition case fills both grids of the ExpeditionCheck dialog from ActualRecord, shows the
 * dialog, saves the result and recolours the row's button. When the check is complete, it may call
 * this handler again for the create_label and print_label columns.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        /// <summary>
        /// Handles clicks on button and text cells of the main order grid. Button actions run only
        /// when the clicked cell is enabled; clicks on the header row (RowIndex -1) are ignored by
        /// both branches.
        /// </summary>
        private async Task dgtCellContentClickHandlerAsync(object sender, DataGridViewCellEventArgs e, bool SpustenoPoPipnutiCteckou = false, string PrinterName = "")
        {
            // The column lookups use grid, but several cases read and write dataGridTable by name.
            // When the expedition case calls this handler again, it passes dataGridTable as the
            // sender, so on that path both names refer to the same grid.
            DataGridView grid = (DataGridView)sender;
            // Only columns of type DataGridViewDisableButtonColumn take this branch. Clicks on any
            // other column type, such as check box or combo box columns, fall through to the text
            // column test and do nothing there.
            if (grid.Columns[e.ColumnIndex] is DataGridViewDisableButtonColumn && e.RowIndex >= 0)
            {
                // Every case reads the Enabled flag of this cell before acting, except
                // spojene_zasilky, which runs whenever its column is clicked.
                DataGridViewDisableButtonCell buttonCell = (DataGridViewDisableButtonCell)grid[e.ColumnIndex, e.RowIndex];
                // Only the package_price case assigns this variable, when it stores the error text
                // returned by AddLabel.
                string strError = "";
                // The grid row index is not used directly as the list index; GetIdOfClickedRow
                // maps the row to the record, so sorting or deleting rows does not pick the wrong
                // order.
                Record record = ListOfRecords[GetIdOfClickedRow(e.RowIndex)];
                // Copies current grid values (for example the chosen branch or parameters) into
                // the record before any action, so each case works with what the user sees in the
                // row.
                FillParametersOfClickedRecord(record, e.RowIndex);
                // A column name with no matching case does nothing more. The record lookup and
                // FillParametersOfClickedRecord above have still run for that click.
                switch (grid.Columns[e.ColumnIndex].Name)
                {
                    // Removing the row calls nothing on the record or the database;
                    // DeleteRowFromMainGrid gets only the grid row index.
                    case "delete_row":
                        if (buttonCell.Enabled)
                        {
                            if (MessageBox.Show("Opravdu chcete smazat řádek z tabulky? Žádná balíková ani jiná data se nesmažou, pouze se odstraní tento řádek z tabulky.", "Potvrzení smazání řádku", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // Only the grid row is removed; the record's parcel and database
                                // data stay untouched, as the confirmation text says.
                                DeleteRowFromMainGrid(e.RowIndex);
                            }
                        }
                        break;

                    // The expedition case has three stages: it prepares the dialog's columns and
                    // loads data for the items, rebuilds both grids from ActualRecord, and after
                    // OK saves the check and updates the row's button and follow-up actions.
                    case "expedition":
                        if (buttonCell.Enabled)
                        {
                            // ActualRecord is what the expedition dialog and the later save work
                            // on; it must be set before any of the loaders below read
                            // ActualRecord.ListOfItems.
                            ActualRecord = record;
                            // zmenaDat starts true, so a record whose pickup is not yet ordered is
                            // always opened for editing.
                            bool zmenaDat = true;
                            // A record whose pickup was already ordered is opened read only:
                            // zmenaDat false skips the database change check, all data loading,
                            // and disables the editing buttons further down.
                            if (ActualRecord.IsSvezeno())
                            {
                                zmenaDat = false;
                            }
                            // dalsi kontrola je kvuli tomu, ze kvuli nacitani koncovych zakazniku nemusi byt v databazi - napriklad kvuli duplikaci dokladu na krok 1 (adresy) neni uz v Pohode, ani v databazi - to se musi nacist z Pohody.
                            if (zmenaDat && ChkNetworkSecurity.Checked && record.CheckIfRecordWasChangedInDatabase(out long nacteno, out string recordStringId))
                            {
                                // The break leaves the whole switch, so the scanner is not
                                // activated and the dialog does not open. The user sees only the
                                // message that GetMessageIfRecordHasChanged built from the loaded
                                // value and the record id.
                                MessageBox.Show(Functions.GetMessageIfRecordHasChanged(recordStringId, nacteno), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                            // Both the expedition switch and the global scanner switch must be on.
                            // A failure to open the serial port only shows a message; the check
                            // continues without the scanner.
                            if (ChkExpeditionUseSerialScanner.Checked && ChkUseSerialScanner.Checked)
                            {
                                // Only the scanner activation is guarded. The loaders further down
                                // are awaited without a try block, so any exception they throw
                                // leaves this handler.
                                try
                                {
                                    ActivateSerialScanner(true);
                                }
                                catch (Exception ex)
                                {
                                    // The message joins a fixed text, a line break and the
                                    // exception's Message, so the user sees the port error text
                                    // itself.
                                    MessageBox.Show(String.Concat("Nepodařilo se zahájit komunikaci se sériovou čtečkou.", Environment.NewLine, "Chyba: ", ex.Message), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            // pokud se pouziva spojeni primo na Pohodu pro cteni vyrobnich/evidencnich cisel
                            if (ChkExpeditionPohodaUseSerialNumbers.Checked)
                            {
                                // The serial number column is set up by a chain whose first
                                // matching option wins. The order is: the direct serial number
                                // option, then the data source test, then the batch and production
                                // number options, and otherwise the columns are hidden. This first
                                // branch does not set the header text, so the column keeps
                                // whatever header an earlier opening of the same ExpeditionCheck
                                // instance gave it.
                                ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_serial_numbers"].Visible = true;
                                ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_serial_numbers"].Visible = true;
                            }
                            // vyrobni cislo ze Shoptetu
                            else if (SetObj.OtherSettings.ActualDataSource == "shoptet")
                            {
                                // For this data source the serial column is shown and renamed,
                                // regardless of the batch and production number options, because
                                // this branch comes before them in the chain.
                                ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_serial_numbers"].Visible = true;
                                ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_serial_numbers"].Visible = true;
                                ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_serial_numbers"].HeaderText = "Sériové číslo";
                                ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_serial_numbers"].HeaderText = "Sériové číslo";
                            }
                            else if (ChkExpeditionFlexibeeUseSarze.Checked || ChkExpeditionFlexibeeUseVyrobniCisla.Checked)
                            {
                                // Both the batch option and the production number option make the
                                // column visible; the nested test below then picks only the header
                                // text.
                                ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_serial_numbers"].Visible = true;
                                ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_serial_numbers"].Visible = true;
                                // When both options are checked, the production number header
                                // wins, because it is tested first.
                                if (ChkExpeditionFlexibeeUseVyrobniCisla.Checked)
                                {
                                    ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_serial_numbers"].HeaderText = "Výrobní čísla";
                                    ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_serial_numbers"].HeaderText = "Výrobní čísla";

                                }
                                else if (ChkExpeditionFlexibeeUseSarze.Checked)
                                {
                                    ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_serial_numbers"].HeaderText = "Dostupné šarže";
                                    ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_serial_numbers"].HeaderText = "Dostupné šarže";
                                }

                            }
                            else
                            {
                                // With none of the options set, the serial column is hidden in
                                // both grids, but the cells are still filled by the row loop
                                // below.
                                ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_serial_numbers"].Visible = false;
                                ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_serial_numbers"].Visible = false;
                            }
                            // vyrobni cislo z Pohody
                            if (ChkExpeditionPohodaReadSerialNumbersFromPohoda.Checked && zmenaDat)
                            {
                                // The option that loads serial numbers directly is tested before
                                // the option that loads evidence numbers through the other
                                // connection. The row loop uses the same precedence, so only one
                                // of the dictionaries ListOfEvidencniCislaPohoda and
                                // ListOfEvidencniCislaFlexiBee is read for a given opening.
                                await ReadSerialNumbersFromPohoda(ChkExpeditionPohodaReadSerialNumbersFromPohoda.Checked, ChkExpeditionUseImages.Checked, zmenaDat, ActualRecord.ListOfItems, PohodaObj.AccountUnitIC);
                            }
                            // evidencni cisla z FlexiBee
                            else if (ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee.Checked && zmenaDat)
                            {
                                // The text of TxtExpeditionFlexiBeeIDUlozenehoDotazuProSarze is
                                // passed as it stands; this code does not check it for being empty
                                // or numeric.
                                await ReadSerialNumbersFromFlexibee(ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee.Checked, zmenaDat, TxtExpeditionFlexiBeeIDUlozenehoDotazuProSarze.Text, ActualRecord.ListOfItems);
                            }
                            // NullValue is set to null so rows without an image show an empty cell
                            // instead of the default missing-image placeholder.
                            if (ChkExpeditionUseImages.Checked)
                            {
                                // The image columns are switched on before any rows exist, so
                                // every row added below gets an image cell that
                                // SetImageToImageCell can fill.
                                ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_image"].Visible = true;
                                ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_image"].Visible = true;
                                ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_image"].DefaultCellStyle.NullValue = null;
                                ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_image"].DefaultCellStyle.NullValue = null;
                            }
                            else
                            {
                                ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_image"].Visible = false;
                                ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_image"].Visible = false;
                            }
                            // The supplier code column is also always shown for the shoptet
                            // source, even when the supplier codes option is off.
                            if (ChkExpeditionUseDodavatelCodes.Checked || SetObj.OtherSettings.ActualDataSource == "shoptet")
                            {
                                // Visibility only decides whether the supplier code column is
                                // shown. The row loop still writes DodavatelEAN and the stock id
                                // Tag into the cell when the column is hidden.
                                ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_dodavatel_ean"].Visible = true;
                                ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_dodavatel_ean"].Visible = true;
                            }
                            else
                            {
                                ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_dodavatel_ean"].Visible = false;
                                ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_dodavatel_ean"].Visible = false;
                            }
                            if (SetObj.OtherSettings.ActualDataSource == "flexibee")
                            {
                                // The position column is shown for only one data source value; the
                                // string comparison is exact and case-sensitive. The wrap settings
                                // below still change this column when it is hidden.
                                ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_position"].Visible = true;
                                ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_position"].Visible = true;
                            }
                            else
                            {
                                ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_position"].Visible = false;
                                ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_position"].Visible = false;
                            }

                            // Supplier codes are loaded only when the data may change; in
                            // read-only mode whatever is already in ListOfDodavatelKodyPohoda is
                            // used.
                            if (ChkExpeditionUseDodavatelCodes.Checked && zmenaDat)
                            {
                                // This call runs before the row loop, which reads
                                // ListOfDodavatelKodyPohoda by StockItemId to build each item's
                                // comma-joined supplier codes.
                                await ReadDodavatelCodesFromPohoda(ChkExpeditionUseDodavatelCodes.Checked, zmenaDat, ActualRecord.ListOfItems, PohodaObj.AccountUnitIC);
                            }
                            if (SetObj.OtherSettings.ActualDataSource == "shoptet" && ChkShoptetUseProductExport.Checked)
                            {
                                // The update interval is passed as SelectedValue?.ToString(),
                                // which is null when the combo box has nothing selected. The PLU
                                // header is changed only for this data source and is not reset
                                // here for the others, so a reused dialog keeps the last header
                                // text set.
                                await ReadShoptetProducts(ChkShoptetUseProductExport.Checked, ChkExpeditionUseImages.Checked, SetObj.OtherSettings.ActualDataSource, CmbShoptetProductListUpdateInterval.SelectedValue?.ToString(), TxtShoptetProductsExportUrl.Text, ShoptetObj.ProductListUpdateTime, ActualRecord.ListOfItems);
                                ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_plu"].HeaderText = "PLU; ISBN; Číslo dílu výrobce (MPN)";
                                ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_plu"].HeaderText = "PLU; ISBN; Číslo dílu výrobce (MPN)";
                            }
                            if (SetObj.OtherSettings.ActualDataSource == "pohoda" && ChkExpeditionUseImages.Checked)
                            {
                                // For this data source, image data is loaded before the download
                                // loop below, which reads ListOfImagesPohoda by StockItemId to
                                // decide which items have an image to fetch.
                                await ReadImagesFromPohoda(ChkExpeditionUseImages.Checked, SetObj.OtherSettings.ActualDataSource, ActualRecord.ListOfItems, PohodaObj.AccountUnitIC);
                            }
                            // Images held by the old rows are collected before the rows are
                            // cleared and freed afterwards, so the bitmaps from the previous
                            // opening of the dialog are released instead of left in memory.
                            List<Image> imgs = Functions.ObrazkyVMrizkach(ExpeditionCheck.ExpeditionFromGrid, ExpeditionCheck.ExpeditionToGrid);
                            // Rows.Clear empties both grids before the refill, so rows from an
                            // earlier opening of the dialog never mix with the new ones.
                            ExpeditionCheck.ExpeditionFromGrid.Rows.Clear();
                            ExpeditionCheck.ExpeditionFromGrid.ClearSelection();
                            ExpeditionCheck.ExpeditionToGrid.Rows.Clear();
                            ExpeditionCheck.ExpeditionToGrid.ClearSelection();
                            // UvolniObrazky receives the images collected before the clear, when
                            // no remaining row refers to them any more.
                            Functions.UvolniObrazky(imgs);

                            // The wrap setting changes the name and position columns in both grids
                            // together, so rows in the two grids keep comparable heights.
                            if (ChkExpeditionWrapProductName.Checked)
                            {
                                ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_name"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                                ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_name"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                                ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_position"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                                ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_position"].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                            }
                            else
                            {
                                ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_name"].DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                                ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_name"].DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                                ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_position"].DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                                ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_position"].DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                            }
                            // The row height is applied only for a positive integer; empty or
                            // invalid text keeps the current template height. It must be set
                            // before rows are added, because the template affects only new rows.
                            if (int.TryParse(TxtExpeditionRowHeight.Text, out int txtVyska) && txtVyska > 0)
                            {
                                // The chained assignment gives both grids the same template
                                // height. For example, the text "40" sets 40 pixels in the left
                                // grid and the right grid.
                                ExpeditionCheck.ExpeditionFromGrid.RowTemplate.Height = ExpeditionCheck.ExpeditionToGrid.RowTemplate.Height = txtVyska;
                            }

                            // id holds the index returned by Rows.Add for the row being filled. It
                            // is reset to 0 before the second grid is filled, although each Add
                            // overwrites it anyway.
                            int id = 0;
                            if (ChkExpeditionUseImages.Checked)
                            {
                                // Images are downloaded only for items that will actually appear
                                // in the left grid (something still to check), using the same
                                // condition as the row loop below. Errors are collected so one
                                // failing image does not stop the others, and the joined message
                                // is cut to 500 characters.
                                if (SetObj.OtherSettings.ActualDataSource == "pohoda")
                                {
                                    string strErrorNacteniObrazku = "";
                                    using (new HourGlass())
                                    {
                                        foreach (RecordItem Item in ActualRecord.ListOfItems)
                                        {
                                            // Items with a StockItemId of zero or less have no
                                            // stock entry to look up, so they get no downloaded
                                            // image and keep their current ImagePath.
                                            if (Item.StockItemId > 0)
                                            {
                                                if (ListOfImagesPohoda.ContainsKey(Item.StockItemId))
                                                {
                                                    if (Item.LeftForCheck > 0 || Item.Amount != Item.Checked)
                                                    {
                                                        try
                                                        {
                                                            // Only a successful download replaces
                                                            // Item.ImagePath. When GetAndSaveImage throws, the
                                                            // item keeps its earlier path and the exception text
                                                            // is collected for the summary message.
                                                            Item.ImagePath = await PohodaObj.GetAndSaveImage(ListOfImagesPohoda[Item.StockItemId], ChkExpeditionImagesUsePohodaDir.Checked, TxtExpeditionImagesPohodaDir.Text);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            // Each error message ends with a line break, so the
                                                            // summary shows one failure per line before it is
                                                            // cut to length.
                                                            strErrorNacteniObrazku += ex.Message + Environment.NewLine;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(strErrorNacteniObrazku))
                                    {
                                        MessageBox.Show(Functions.TruncateString(strErrorNacteniObrazku, 500), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                            }

                            // The left grid lists only items that still need checking: either
                            // something is left to check, or the checked amount differs from the
                            // ordered amount. Example: Amount 3, Checked 3, LeftForCheck 0 gives
                            // no row; Amount 3, Checked 4 gives a row.
                            foreach (RecordItem Item in ActualRecord.ListOfItems)
                            {
                                if (Item.LeftForCheck > 0 || Item.Amount != Item.Checked)
                                {
                                    // Rows.Add() returns the index of the new row, and each cell
                                    // is fetched by column name and that index. The index is valid
                                    // because the grid is sorted only after the loop.
                                    id = ExpeditionCheck.ExpeditionFromGrid.Rows.Add();
                                    var upFromOrder = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionFromGrid["expedition_from_order", id];
                                    var upFromId = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionFromGrid["expedition_from_id", id];
                                    var upFromCode = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionFromGrid["expedition_from_code", id];
                                    var upFromEan = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionFromGrid["expedition_from_ean", id];
                                    var upFromDodavatelEan = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionFromGrid["expedition_from_dodavatel_ean", id];
                                    var upFromPlu = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionFromGrid["expedition_from_plu", id];
                                    var upFromName = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionFromGrid["expedition_from_name", id];
                                    var upFromAmount = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionFromGrid["expedition_from_amount", id];
                                    var upFromChecked = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionFromGrid["expedition_from_checked", id];
                                    var upFromLeft = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionFromGrid["expedition_from_left_for_check", id];
                                    var upFromStatus = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionFromGrid["expedition_from_status", id];
                                    var upFromSerial = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionFromGrid["expedition_from_serial_numbers", id];
                                    // The image cell is cast to DataGridViewImageCell and every
                                    // other cell to DataGridViewTextBoxCell; a column of another
                                    // cell type under one of these names would make the cast
                                    // throw.
                                    var upFromImage = (DataGridViewImageCell)ExpeditionCheck.ExpeditionFromGrid["expedition_from_image", id];
                                    var upFromPosition = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionFromGrid["expedition_from_position", id];

                                    // Supplier codes are looked up only for items linked to a
                                    // stock item; others keep whatever DodavatelEAN they already
                                    // carry.
                                    if (Item.StockItemId > 0)
                                    {
                                        // Supplier codes of the stock item are joined with commas,
                                        // with empty codes left out, and stored on the item so the
                                        // checked grid and later scanning see the same value.
                                        if (ListOfDodavatelKodyPohoda.ContainsKey(Item.StockItemId) && ListOfDodavatelKodyPohoda[Item.StockItemId]?.Count() > 0)
                                        {
                                            List<string> listDodavatelKodu = ListOfDodavatelKodyPohoda[Item.StockItemId]?.Select(x => x.CarKod)?.ToList();
                                            // For example, codes "A1", "" and "B2" give
                                            // DodavatelEAN "A1,B2". If the dictionary has no entry
                                            // for the stock id, the item's earlier value is kept.
                                            Item.DodavatelEAN = String.Join(",", listDodavatelKodu?.Where(x => !string.IsNullOrEmpty(x)));
                                        }


                                    }

                                    // Order is written to every row because both grids are sorted
                                    // by this column after filling. Id is what the OK handling
                                    // below matches checked rows against.
                                    upFromOrder.Value = Item.Order;
                                    upFromId.Value = Item.Id;
                                    upFromCode.Value = Item.Code;
                                    // The null test allows for a position cell not being returned
                                    // for the row.
                                    if (upFromPosition != null)
                                    {
                                        upFromPosition.Value = Item.Position;
                                    }
                                    // The note is shown in brackets after the name only in the
                                    // left grid; the right grid shows the bare name.
                                    if (!string.IsNullOrEmpty(Item.Note))
                                    {
                                        // For example, Name "Cable" with Note "2 m" is shown as
                                        // "Cable (2 m)". Only the display cell gets this text;
                                        // Item.Name itself stays unchanged.
                                        upFromName.Value = (Item.Name + " (" + Item.Note + ")");
                                    }
                                    else
                                    {
                                        upFromName.Value = Item.Name;
                                    }
                                    upFromEan.Value = Item.EAN;
                                    // The left grid shows the supplier codes just joined above, or
                                    // the item's earlier value when no codes were loaded for it.
                                    upFromDodavatelEan.Value = Item.DodavatelEAN;
                                    // The stock item id is kept in the cell Tag so the dialog can
                                    // map a scanned supplier code back to its item.
                                    upFromDodavatelEan.Tag = Item.StockItemId;
                                    upFromPlu.Value = Item.PLU;
                                    // Amount, Checked and LeftForCheck are copied as numbers, so
                                    // the dialog works from the values the record holds when it
                                    // opens.
                                    upFromAmount.Value = Item.Amount;
                                    upFromChecked.Value = Item.Checked;
                                    upFromLeft.Value = Item.LeftForCheck;
                                    // SetImageToImageCell gets the path even when it is empty, for
                                    // items that have no downloaded image.
                                    Functions.SetImageToImageCell(upFromImage, Item.ImagePath);

                                    // pokud se pouziva spojeni primo na Pohodu pro cteni vyrobnich/evidencnich cisel
                                    if (Item.StockItemId > 0)
                                    {
                                        // Serial numbers are filled only for items linked to a
                                        // stock item. The direct serial option is tested first,
                                        // then the evidence number option, then the production
                                        // number option, and the last branch copies the item's own
                                        // SerialNumber.
                                        if (ChkExpeditionPohodaReadSerialNumbersFromPohoda.Checked)
                                        {
                                            if (ListOfEvidencniCislaPohoda.ContainsKey(Item.StockItemId))
                                            {
                                                // The dictionary entry for the stock id is passed as
                                                // it stands, with an empty string as the third
                                                // argument.
                                                Functions.FillCellWithSerialNumbersPohoda(upFromSerial, ListOfEvidencniCislaPohoda[Item.StockItemId], "");
                                            }
                                        }
                                        else if (ChkExpeditionFlexiBeeReadSerialNumbersFromFlexiBee.Checked)
                                        {
                                            if (ListOfEvidencniCislaFlexiBee.ContainsKey(Item.StockItemId))
                                            {
                                                Functions.FillCellWithSerialNumbersFlexiBee(upFromSerial, ListOfEvidencniCislaFlexiBee[Item.StockItemId], "");
                                            }
                                        }
                                        else if (ChkExpeditionFlexibeeUseVyrobniCisla.Checked)
                                        {
                                            // The production numbers left to pick are the item's
                                            // own list minus those already used in the check. For
                                            // example, SerialNumber "S1,S2,S3" and one checked
                                            // entry with CheckedSerialNumber "S2" show "S1,S3".
                                            string vyrCislaPuvodni = Item.SerialNumber;
                                            if (!string.IsNullOrEmpty(vyrCislaPuvodni))
                                            {
                                                // Split(',') does no trimming, so "S1, S2" gives
                                                // "S1" and " S2". The leading space would keep " S2"
                                                // from matching a checked "S2".
                                                List<string> seznamVyrCisel = vyrCislaPuvodni.Split(',').ToList();
                                                if (seznamVyrCisel != null && seznamVyrCisel.Count() > 0)
                                                {
                                                    // The subtraction runs only when exactly one checked
                                                    // entry has the same StockItemId and that entry
                                                    // holds serial numbers. With two or more such
                                                    // entries, the full original list is shown.
                                                    List<RecordItem> polozkaZKontroly = ActualRecord.ListOfCheckedItems?.FindAll(x => x.StockItemId == Item.StockItemId);
                                                    if (polozkaZKontroly.Count() == 1 && !string.IsNullOrEmpty(polozkaZKontroly[0].CheckedSerialNumber))
                                                    {
                                                        List<string> seznamVyrCisel2 = polozkaZKontroly[0].CheckedSerialNumber.Split(',').ToList();
                                                        if (seznamVyrCisel2 != null && seznamVyrCisel2.Count() > 0)
                                                        {
                                                            foreach (string vyrCislo in seznamVyrCisel2)
                                                            {
                                                                if (seznamVyrCisel.Contains(vyrCislo))
                                                                {
                                                                    // List.Remove takes out one occurrence per checked
                                                                    // serial, so a number listed twice in SerialNumber
                                                                    // and checked once stays in the list once.
                                                                    seznamVyrCisel.Remove(vyrCislo);
                                                                }
                                                            }
                                                            // The remaining numbers are joined back with commas.
                                                            // When every number was already checked, the cell
                                                            // gets an empty string.
                                                            vyrCislaPuvodni = String.Join(",", seznamVyrCisel.ToArray());
                                                        }
                                                    }
                                                }
                                            }
                                            // FillCellWithValue is also reached when SerialNumber
                                            // is empty, and then it receives that empty value.
                                            Functions.FillCellWithValue(upFromSerial, vyrCislaPuvodni);
                                        }
                                        else
                                        {
                                            Functions.FillCellWithValue(upFromSerial, Item.SerialNumber);
                                        }
                                    }
                                    // A negative remainder means the ordered amount is now smaller
                                    // than what was already checked; the row then carries a status
                                    // text explaining this.
                                    if (Item.LeftForCheck < 0)
                                    {
                                        // Only negative remainders get this text. A zero or
                                        // positive remainder leaves the status cell as the new row
                                        // created it.
                                        upFromStatus.Value = "Nezkontrolované množství je záporné. Zřejmě se množství položky v Pohodě snížilo oproti předchozímu zkontrolovanému stavu. Doporučuji smazat tuto položku ze zkontrolovaných položek a začít kontrolu znova.";
                                    }
                                }
                            }
                            // Both grids are sorted by the order column so rows appear in document
                            // order no matter how the lists were built.
                            ExpeditionCheck.ExpeditionFromGrid.Sort(ExpeditionCheck.ExpeditionFromGrid.Columns["expedition_from_order"], System.ComponentModel.ListSortDirection.Ascending);
                            // From here the right grid is filled from
                            // ActualRecord.ListOfCheckedItems.
                            id = 0;
                            // The right grid always shows every checked item, including ones no
                            // longer present in the order items; these are detected after the
                            // dialog closes.
                            foreach (RecordItem item in ActualRecord.ListOfCheckedItems)
                            {
                                // Each checked entry gets its own row, so one stock item checked
                                // in several steps can appear on several rows.
                                id = ExpeditionCheck.ExpeditionToGrid.Rows.Add();
                                var upToOrder = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionToGrid["expedition_to_order", id];
                                var upToId = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionToGrid["expedition_to_id", id];
                                var upToCode = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionToGrid["expedition_to_code", id];
                                var upToEan = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionToGrid["expedition_to_ean", id];
                                var upToDodavatelEan = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionToGrid["expedition_to_dodavatel_ean", id];
                                var upToPlu = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionToGrid["expedition_to_plu", id];
                                var upToName = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionToGrid["expedition_to_name", id];
                                var upToAmount = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionToGrid["expedition_to_amount", id];
                                var upToChecked = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionToGrid["expedition_to_checked", id];
                                var upToCheckedScanner = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionToGrid["expedition_to_checked_scanner", id];
                                var upToCheckedHand = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionToGrid["expedition_to_checked_hand", id];
                                var upToDate = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionToGrid["expedition_to_date", id];
                                var upToUser = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionToGrid["expedition_to_user", id];
                                var upToSerial = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionToGrid["expedition_to_serial_numbers", id];
                                var upToImage = (DataGridViewImageCell)ExpeditionCheck.ExpeditionToGrid["expedition_to_image", id];
                                var upToPosition = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionToGrid["expedition_to_position", id];
                                // The right grid receives the same Order, Id and Code as the left,
                                // so rows for one item line up after both grids are sorted by
                                // order.
                                upToOrder.Value = item.Order;
                                upToId.Value = item.Id;
                                upToCode.Value = item.Code;
                                if(upToPosition != null)
                                {
                                    upToPosition.Value = item.Position;
                                }
                                upToEan.Value = item.EAN;
                                upToDodavatelEan.Value = item.DodavatelEAN;
                                // As in the left grid, the stock item id is stored in the Tag of
                                // the supplier code cell.
                                upToDodavatelEan.Tag = item.StockItemId;
                                upToPlu.Value = item.PLU;
                                upToName.Value = item.Name;
                                upToAmount.Value = item.Amount;
                                upToChecked.Value = item.Checked;
                                // The hand and scanner counts are shown separately, next to the
                                // total Checked value.
                                upToCheckedHand.Value = item.CheckedByHand;
                                upToCheckedScanner.Value = item.CheckedByScanner;
                                upToUser.Value = item.CheckUser;
                                // The right grid shows the serial numbers recorded during the
                                // check, not the item's available SerialNumber.
                                upToSerial.Value = item.CheckedSerialNumber;
                                Functions.SetImageToImageCell(upToImage, item.ImagePath);
                                // A default CheckDate means no check time was recorded, so the
                                // date cell is left empty instead of showing the minimum date.
                                if (item.CheckDate > DateTime.MinValue)
                                {
                                    // The date uses a fixed sortable format, for example
                                    // "2024-03-05 14:07:09", regardless of the system culture.
                                    upToDate.Value = item.CheckDate.ToString("yyyy-MM-dd HH:mm:ss");
                                }
                            }
                            // The second grid is sorted the same way as the first, by order
                            // ascending.
                            ExpeditionCheck.ExpeditionToGrid.Sort(ExpeditionCheck.ExpeditionToGrid.Columns["expedition_to_order"], System.ComponentModel.ListSortDirection.Ascending);
                            // In read-only mode all transfer buttons and OK are disabled and OK is
                            // hidden, so the dialog can only be closed without saving.
                            if (zmenaDat)
                            {
                                // The transfer buttons, the remove button and OK are set
                                // explicitly on every opening. A dialog reused after a read-only
                                // opening is enabled again here.
                                ExpeditionCheck.BtnExpeditionLeftToRight.Enabled = true;
                                ExpeditionCheck.BtnExpeditionRightToLeftHand.Enabled = true;
                                ExpeditionCheck.BtnExpeditionRightToLeftScanner.Enabled = true;
                                ExpeditionCheck.BtnExpeditionRemoveRowFromCheckedGrid.Enabled = true;
                                ExpeditionCheck.BtnExpeditionOk.Enabled = true;
                                ExpeditionCheck.BtnExpeditionOk.Visible = true;
                            }
                            else
                            {
                                ExpeditionCheck.BtnExpeditionLeftToRight.Enabled = false;
                                ExpeditionCheck.BtnExpeditionRightToLeftHand.Enabled = false;
                                ExpeditionCheck.BtnExpeditionRightToLeftScanner.Enabled = false;
                                ExpeditionCheck.BtnExpeditionRemoveRowFromCheckedGrid.Enabled = false;
                                ExpeditionCheck.BtnExpeditionOk.Enabled = false;
                                ExpeditionCheck.BtnExpeditionOk.Visible = false;
                            }
                            // The document text for the header is read from the main grid's text
                            // cell, cast to string, instead of from the record, so the header
                            // matches what the row shows.
                            DataGridViewTextBoxCell upCheckDokladInfo = (DataGridViewTextBoxCell)grid["text", e.RowIndex];
                            // Each header line of the dialog is cut to 150 characters to keep the
                            // label layout. The firm and name parts are added only when present.
                            ExpeditionCheck.LblExpeditionDokladInfo.Text = ActualRecord.PohodaNumber + ": " + Functions.TruncateString((string)upCheckDokladInfo.Value, 150) + Environment.NewLine;
                            // novyText holds one header line at a time and is reset for the
                            // address line. When neither firm nor name is present, the second
                            // header line stays empty but is still followed by a line break.
                            string novyText = "";
                            if (!String.IsNullOrEmpty(record.AddressFirm))
                            {
                                // The "; " separator follows the firm even when no name comes
                                // after it, for example "Firma: ACME; ".
                                novyText = "Firma: " + record.AddressFirm + "; ";
                            }
                            if (!String.IsNullOrEmpty(record.AddressName))
                            {
                                novyText += "Jméno: " + record.AddressName;
                            }
                            ExpeditionCheck.LblExpeditionDokladInfo.Text += (Functions.TruncateString(novyText, 150) + Environment.NewLine);
                            // The address line is always written. Its parts are joined as street,
                            // then zip and city, so empty fields leave only the separators.
                            novyText = "Adresa: " + record.AddressStreet + ", " + record.AddressZip + " " + record.AddressCity;
                            ExpeditionCheck.LblExpeditionDokladInfo.Text += Functions.TruncateString(novyText, 150);

                            // For these API accounts the chosen branch and parcel count are also
                            // shown. The branch text is taken from EditedFormattedValue so an
                            // uncommitted selection in the combo box is used.
                            if (Functions.IsMinovio(TxtBbApiName.Text) || Functions.IsRalsalia(TxtBbApiName.Text) || Functions.IsSolterelSk(Program.frm1.TxtBbApiName.Text) || Functions.IsSolterelCz(TxtBbApiName.Text))
                            {
                                // The branch cell is read from the clicked row of the grid passed
                                // as sender. A cell whose Value is null adds no branch line, but
                                // the parcel count line below is still appended.
                                DataGridViewComboBoxCell cellBranches = (DataGridViewComboBoxCell)grid["branch_id", e.RowIndex];
                                if (cellBranches?.Value != null)
                                {
                                    string branchName = (string)cellBranches.EditedFormattedValue;
                                    if (!string.IsNullOrEmpty(branchName))
                                    {
                                        ExpeditionCheck.LblExpeditionDokladInfo.Text += Environment.NewLine + "Pobočka: " + Functions.TruncateString(branchName, 150);
                                    }
                                }
                                // The parcel count line is appended without truncation, after the
                                // branch line when one is present.
                                ExpeditionCheck.LblExpeditionDokladInfo.Text += Environment.NewLine + "Počet balíků: " + record.PackagesCount;
                            }
                            // isReady is taken before the dialog opens; it is true when the
                            // expedition was already complete, and later suppresses the automatic
                            // label and invoice printing so they run only once.
                            bool isReady = ActualRecord.IsExpeditionOk(out string errorText);
                            if (isReady)
                            {
                                // The OK label state reflects isReady, which is computed from the
                                // record as it is before the dialog opens. The errorText output is
                                // not used here.
                                ExpeditionCheck.VisibleOKLabel();
                            }
                            else
                            {
                                ExpeditionCheck.InvisibleOKLabel();
                            }
                            // Setting Owner makes this form the owner of the modal dialog.
                            // ShowDialog blocks this handler until the dialog closes.
                            ExpeditionCheck.Owner = this;
                            // Any result other than OK skips saving. Values the loaders and the
                            // row loop wrote onto the items, such as ImagePath and DodavatelEAN,
                            // still stay on the record in memory.
                            if (ExpeditionCheck.ShowDialog() == DialogResult.OK)
                            {
                                // The checked items are copied from the dialog to ActualRecord
                                // before saving; a failed save is only reported, and the grid
                                // update below still runs.
                                ExpeditionCheck.SaveCheckedItemsToActualRecord();
                                // record and ActualRecord are the same object here, so the save
                                // writes the checked items copied just before.
                                if (!DbObj.SaveRecord(record, ChkNetworkSecurity.Checked))
                                {
                                    MessageBox.Show("Nepodařilo se uložit kontrolu expedice zásilky do databáze.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                // kvuli spravne informaci o dokladu po nakontrolovani se musi nastavit Pridal v hlavni tabulce
                                if (Functions.IsLanriVia(TxtBbApiName.Text))
                                {
                                    // The user cell is updated only while the record has no
                                    // packages, and only for the account this test names.
                                    if (!record.HasPackages())
                                    {
                                        ((DataGridViewTextBoxCell)dataGridTable["user_created", e.RowIndex]).Value = GetActualUserName(true, record);
                                    }
                                }
                                // strChybneZaznamy collects the names of checked rows whose Id no
                                // longer matches any order item. It also decides the colour of the
                                // button below.
                                string strChybneZaznamy = "";
                                // More checked rows than order items means some checked item no
                                // longer exists in the order; their names are listed for the user.
                                // The cast to int expects every id cell to hold an int.
                                if (ActualRecord.ListOfItems.Count() < ExpeditionCheck.ExpeditionToGrid.Rows.Count)
                                {
                                    foreach (DataGridViewRow checkRow in ExpeditionCheck.ExpeditionToGrid.Rows)
                                    {
                                        DataGridViewTextBoxCell toId = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionToGrid["expedition_to_id", checkRow.Index];
                                        int bbToId = (int)toId.Value;
                                        // A checked row counts as orphaned when no order item has
                                        // the same Id.
                                        if (ActualRecord.ListOfItems.Where(d => d.Id == bbToId).FirstOrDefault() == null)
                                        {
                                            DataGridViewTextBoxCell toName = (DataGridViewTextBoxCell)ExpeditionCheck.ExpeditionToGrid["expedition_to_name", checkRow.Index];
                                            // Names are joined with "; ", for example "Cable;
                                            // Plug; ", and then appended to the fixed message.
                                            strChybneZaznamy += ((string)toName.Value + "; ");
                                        }
                                    }
                                    MessageBox.Show(String.Concat("Byly nalezeny položky, které byly již dříve zkontrolovány, ale nyní nejsou v seznamu položek v Pohodě. Zkontrolujte tyto položky: ", strChybneZaznamy));
                                }
                                // The colour is applied to the expedition button in dataGridTable
                                // at the clicked row index.
                                var buttonCheckCell = (DataGridViewDisableButtonCell)dataGridTable["expedition", e.RowIndex];
                                // The expedition button turns green only when no item has zero
                                // amount, nothing is left to check and no orphaned checked rows
                                // were found; otherwise it turns bold red.
                                if (ActualRecord.GetPocetPolozekSNulovymMnozstvim() == 0)
                                {
                                    // Any nonzero remainder, negative ones included, counts as
                                    // unfinished. An item with LeftForCheck -1 therefore still
                                    // turns the button red.
                                    if (ActualRecord.ListOfItems.Where(item => item.LeftForCheck != 0).Count() == 0 && string.IsNullOrEmpty(strChybneZaznamy))
                                    {
                                        // A new Font is built from the grid's own family and size,
                                        // so only the style changes between green and red.
                                        buttonCheckCell.Style.Font = new Font(dataGridTable.Font.FontFamily, dataGridTable.Font.Size, FontStyle.Regular);
                                        buttonCheckCell.Style.ForeColor = Color.Green;
                                        // Label creation and printing are started by calling the
                                        // same click handler for those columns, and only when
                                        // their buttons are enabled. This is skipped when the
                                        // dialog was opened from a scanner read, when the
                                        // expedition was already complete, or when an already
                                        // printed label is not to be printed again.
                                        if (Functions.IsBranoTia(TxtBbApiName.Text) && !SpustenoPoPipnutiCteckou && ChkExpeditionUseSerialScanner.Checked && ChkCreateLabelUsingScanner.Checked && !isReady && !(ChkSerialScannerNetiskniJizVytisknutyStitek.Checked && ListOfRecords[GetIdOfClickedRow(e.RowIndex)].HasPackages()))
                                        {
                                            // vygenerovat stitek
                                            int idStitek = dataGridTable.Columns["create_label"].Index;
                                            // Each follow-up action is started only when its own
                                            // button cell is enabled, so the row's current state
                                            // still controls whether creating or printing the
                                            // label is allowed.
                                            DataGridViewDisableButtonCell cellOk = (DataGridViewDisableButtonCell)dataGridTable[idStitek, e.RowIndex];
                                            if (cellOk.Enabled)
                                            {
                                                DataGridViewCellEventArgs arg = new DataGridViewCellEventArgs(idStitek, e.RowIndex);
                                                // The recursive call uses the default parameters:
                                                // SpustenoPoPipnutiCteckou is false and PrinterName
                                                // is empty. It looks the record up again and copies
                                                // the row's grid values before running create_label.
                                                await dgtCellContentClickHandlerAsync(dataGridTable, arg);
                                            }

                                            // vytisknout stitek
                                            int idStitek2 = dataGridTable.Columns["print_label"].Index;
                                            // The print_label cell is read after the create_label
                                            // call has been awaited, so its Enabled state reflects
                                            // any UpdateButtons call the label creation made.
                                            DataGridViewDisableButtonCell cellOk2 = (DataGridViewDisableButtonCell)dataGridTable[idStitek2, e.RowIndex];
                                            if (cellOk2.Enabled)
                                            {
                                                DataGridViewCellEventArgs arg = new DataGridViewCellEventArgs(idStitek2, e.RowIndex);
                                                await dgtCellContentClickHandlerAsync(dataGridTable, arg);
                                            }
                                        }
                                        // The document is printed automatically only when the
                                        // check was not already complete before the dialog opened.
                                        // The print_primary case below can print it by hand.
                                        if (ChkExpeditionPohodaPrintPrimaryDoklad.Checked && !isReady)
                                        {
                                            string strError2 = "";
                                            // The default report id may be replaced by a
                                            // country-specific one for this account; a value of 0
                                            // or less means no report is set and an error naming
                                            // the missing setting is shown.
                                            int iZaklSestava = Functions.GetReportId(DbObj.ActualDatabase, ref strError2);
                                            if (Functions.IsMinovio(TxtBbApiName.Text))
                                            {
                                                // The email settings are loaded before
                                                // GetReportIdBasedOnCountry reads
                                                // SetObj.EmailSettings. The enum value is passed to
                                                // that lookup as an int.
                                                Program.frm1.SetObj.GetActualEmailSettings(true);
                                                int jineCislo = SetObj.EmailSettings.GetReportIdBasedOnCountry(DbObj.ActualDatabase, record.AddressCountry, (int)Functions.PohodaReportMinovio.RODN1_FA_PDF_2_CZ);
                                                if (jineCislo > 0)
                                                {
                                                    iZaklSestava = jineCislo;
                                                }
                                            }
                                            if (iZaklSestava > 0)
                                            {
                                                string res = "";
                                                using (new HourGlass())
                                                {
                                                    // The document is identified by its PohodaId as a
                                                    // single-element string list. A non-empty returned
                                                    // string is treated as the error text.
                                                    res = await PohodaObj.PrintDoklad(new List<string>() { record.PohodaId.ToString() }, PohodaObj.AccountUnitIC, DbObj.ActualDatabase, "", iZaklSestava);
                                                }
                                                if (!string.IsNullOrEmpty(res))
                                                {
                                                    MessageBox.Show("Při tisku nastala chyba: " + res, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                }
                                            }
                                            else
                                            {
                                                // strError2 holds the text that GetReportId returned
                                                // by reference, which is inserted into the message.
                                                MessageBox.Show("Nezadali jste ID tiskové sestavy z Pohody pro " + strError2 + ". ID tiskové sestavy musíte zadat v menu Nastavení/Tiskárny.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        buttonCheckCell.Style.Font = new Font(dataGridTable.Font.FontFamily, dataGridTable.Font.Size, FontStyle.Bold);
                                        buttonCheckCell.Style.ForeColor = Color.Red;
                                    }
                                }
                                else
                                {
                                    // This branch is reached when at least one item has a zero
                                    // amount, whatever the other checks show.
                                    buttonCheckCell.Style.Font = new Font(dataGridTable.Font.FontFamily, dataGridTable.Font.Size, FontStyle.Bold);
                                    buttonCheckCell.Style.ForeColor = Color.Red;
                                }
                            }
                        }
                        break;

                    case "delete_data":
                        if (buttonCell.Enabled)
                        {
                            // In individual database mode this case only shows a message, and
                            // nothing is deleted.
                            if (!DbObj.IsIndividualDb())
                            {
                                // Data of a document inside a combined shipment cannot be deleted
                                // while the combined shipment has a label, since that label covers
                                // this document too.
                                if (record.JeSoucastiSpojeneZasilky() && record.RecordAggregated.HasPackages())
                                {

                                    MessageBox.Show("Tento doklad je součástí spojené zásilky, která už má vytvořený štítek. Data k dokladu proto nelze smazat. Smažte nejdříve štítek ze spojené zásilky.", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                else
                                {
                                    string zpravaDelete = "";
                                    // The confirmation text depends on the state: pickup already
                                    // ordered, label created, or only parameters set. The default
                                    // button is No.
                                    if (record.IsSvezeno())
                                    {
                                        // For a record whose pickup was already ordered, the
                                        // message warns that the parcel number and tracking will
                                        // be lost and that the step cannot be undone.
                                        zpravaDelete = "Tuto akci využijete, pokud už máte odeslaná data dopravci a chcete přesto informace o této zásilce z Balíkobotu smazat." + Environment.NewLine + Environment.NewLine + "Opravdu chcete přijít o zásilková data a informace o svozu u tohoto dokladu? Ztratíte existující číslo zásilky, nebudete moci sledovat zásilku v Balíkobotu." + Environment.NewLine + Environment.NewLine + "Operace je nevratná!";
                                    }
                                    else if (record.HasPackages())
                                    {
                                        zpravaDelete = "Tuto akci využijete, pokud chcete u dokladu 'vyčistit' data - smazat štítek a ostatní parametry zásilky (nastavený dopravce, výše dobírky atd.)." + Environment.NewLine + Environment.NewLine + "Chcete smazat štítek a všechna zásilková data u tohoto dokladu?";
                                    }
                                    else
                                    {
                                        zpravaDelete = "Tuto akci využijete, pokud chcete u dokladu 'vyčistit' data - smazat parametry zásilky (nastavený dopravce, výše dobírky atd.)." + Environment.NewLine + Environment.NewLine + "Chcete smazat nastavené parametry zásilky u tohoto dokladu?";
                                    }
                                    if (MessageBox.Show(zpravaDelete, "Potvrzení smazání dat", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                    {
                                        string strErrorStorno = "";
                                        using (new HourGlass())
                                        {
                                            // The record's data is cancelled first and the row is
                                            // removed from the database and grid even if the
                                            // cancellation returned an error; the error is then
                                            // reported as deleted but not cancelled.
                                            strErrorStorno = await record.DeleteRecordData();
                                            // DeleteRecord and DeleteRowFromMainGrid are reached
                                            // through Program.frm1 instead of this instance.
                                            Program.frm1.DbObj.DeleteRecord(record);
                                            Program.frm1.DeleteRowFromMainGrid(e.RowIndex);
                                        }
                                        if (!string.IsNullOrEmpty(strErrorStorno))
                                        {
                                            // The warning places the cancellation error text after
                                            // a blank line, below the statement that the data was
                                            // deleted.
                                            MessageBox.Show("Vybraný doklad byl smazán z tabulky včetně všech svých zásilkových dat, ale zásilku se nepodařilo stornovat u Balíkobotu. " + Environment.NewLine + Environment.NewLine + strErrorStorno, "Smazáno, zásilka nestornována", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                        }
                                        else
                                        {
                                            MessageBox.Show("Vybraný doklad byl smazán z tabulky včetně všech svých zásilkových dat.", "Smazáno", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show("Pro samostatné zásilky nelze použít tento způsob smazání dat. Prosím smažte zásilku přímo v tabulce samostatných zásilek.", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        break;

                    case "parameters":
                        if (buttonCell.Enabled)
                        {
                            // Parameter editing is delegated entirely to HandleParamsDialog with
                            // the row index and record.
                            HandleParamsDialog(e.RowIndex, record, true);
                        }
                        break;

                    case "print_label":
                        if (buttonCell.Enabled)
                        {
                            // Each label action repeats the database change check so it never
                            // works on data another workstation has changed meanwhile.
                            if (ChkNetworkSecurity.Checked && record.CheckIfRecordWasChangedInDatabase(out long nacteno, out string recordStringId))
                            {
                                MessageBox.Show(Functions.GetMessageIfRecordHasChanged(recordStringId, nacteno), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                            // PrintLabel returns whether printing succeeded; all the follow-up
                            // steps below run only when it returns true. PrinterName is passed on,
                            // and it is empty when the handler is started by a grid click.
                            if (await record.PrintLabel(ChkPrintLabelsDisablePositionDialog.Checked, ChkPrintLabelsAutomatically.Checked, CmbListOfPrintersForLabels, Functions.IsDaldeza(Program.frm1.TxtBbApiName.Text), PrinterName))
                            {
                                // After a successful print the row's check box is cleared; for a
                                // combined shipment all its child rows are unchecked instead. Any
                                // failure clearing the check box is ignored.
                                if (ChkPrintLabelsUncheckRowsAfterLabelsPrinted.Checked)
                                {
                                    if (record.JeSoucastiSpojeneZasilky())
                                    {
                                        // For a combined shipment, the aggregated record clears
                                        // the check boxes of its child rows.
                                        record.RecordAggregated.OdskrtnutiVytisknutychChildrenRadku(true);
                                    }
                                    else
                                    {
                                        try
                                        {
                                            DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)grid["order_check", e.RowIndex];
                                            // The check box is changed only when it already holds
                                            // a bool, so a cell whose value was never set stays as
                                            // it is.
                                            if (chk.Value is bool)
                                            {
                                                chk.Value = false;
                                                // RefreshEdit lets the grid show the new value even
                                                // when the check box cell is in edit mode.
                                                Program.frm1.dataGridTable.RefreshEdit();
                                            }
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }
                                // The printed mark is saved only after a fresh change check, so it
                                // does not overwrite a newer version of the record.
                                if (ChkFilterPrintedLabels.Checked)
                                {
                                    if (ChkNetworkSecurity.Checked && record.CheckIfRecordWasChangedInDatabase(out long nacteno2, out string recordStringId2))
                                    {
                                        MessageBox.Show(Functions.GetMessageIfRecordHasChanged(recordStringId2, nacteno2), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        // This break also skips the automatic pickup order below,
                                        // although the label has already been printed.
                                        break;
                                    }
                                    // SetPrinted receives the network safety flag and the current
                                    // time as the print time.
                                    record.SetPrinted(ChkNetworkSecurity.Checked, DateTime.Now);
                                }
                                // For these API accounts, printing a label also orders the carrier
                                // pickup for it, but only when a label exists and no pickup was
                                // ordered yet.
                                if((Functions.IsVzduchotechnika(Program.frm1.TxtBbApiName.Text) || Functions.IsMinovio(Program.frm1.TxtBbApiName.Text) || Functions.IsValnoVexcz(TxtBbApiName.Text) || Functions.IsRalveVo(TxtBbApiName.Text)
                                    || Functions.IsSolterelSk(Program.frm1.TxtBbApiName.Text) || Functions.IsDorvetia(Program.frm1.TxtBbApiName.Text)
                                    || Functions.IsIntercut(Program.frm1.TxtBbApiName.Text) || Functions.IsCalberioCz(Program.frm1.TxtBbApiName.Text) || Functions.IsIxletorSk(Program.frm1.TxtBbApiName.Text) || Functions.IsTalmero(Program.frm1.TxtBbApiName.Text)
                                    || Functions.IsGaldevex(Program.frm1.TxtBbApiName.Text) || Functions.IsLanriVia(Program.frm1.TxtBbApiName.Text) || Functions.IsRalsalia(Program.frm1.TxtBbApiName.Text))
                                    && record.HasPackages() && !record.IsSvezeno())
                                {
                                    // automaticky objednani preprav stitku, jen pokud se neobjednal jiz predtim
                                    Dictionary<string, List<string>> dictSvoz = new Dictionary<string, List<string>>
                                    {
                                        { record.ShipperCode, new List<string>() { record.StringId } },
                                    };
                                    // The transport dialog is created only to drive
                                    // OrderTransportForOneShipper and is disposed at the end of
                                    // the using block. This code never shows it.
                                    using (OrderTransportDialog svoz = new OrderTransportDialog())
                                    {
                                        svoz.dataGridOrder.Rows.Clear();
                                        // The single row holds the shipper code, the shipper name,
                                        // the parcel count and the current time. The record list
                                        // in the order button's Tag tells the ordering method
                                        // which record to send.
                                        svoz.dataGridOrder.Rows.Add(new object[] { record.ShipperCode, Balikobot.JmenoDopravce(record.ShipperCode), record.PackagesCount, DateTime.Now });
                                        ((DataGridViewButtonCell)svoz.dataGridOrder["order", 0]).Tag = new List<Record>() { record };
                                        // Row 0 is the only row in the dialog's grid, and the
                                        // result of the order is read afterwards from its result
                                        // cell.
                                        await svoz.OrderTransportForOneShipper(svoz.dataGridOrder, 0, true, false);
                                        // Any result other than "Data odeslána" is treated as an
                                        // error and placed before the row's existing error text,
                                        // so earlier messages are kept.
                                        string cellResult = ((DataGridViewTextBoxCell)svoz.dataGridOrder["result", 0]).Value?.ToString();
                                        if (!String.IsNullOrEmpty(cellResult) && !cellResult.Equals("Data odeslána", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            string strError3 = String.Concat("Při předání dat pro dopravce ", Balikobot.JmenoDopravce(record.ShipperCode), " nastala chyba: ", cellResult);
                                            // The current text of the errors cell is read so the
                                            // new error can be placed before it.
                                            string currentState = dataGridTable["errors", e.RowIndex].Value?.ToString();
                                            if (!string.IsNullOrEmpty(currentState))
                                            {
                                                // For example, an existing text "Old error" becomes
                                                // the new message, a line break and then "Old
                                                // error".
                                                Program.frm1.FillErrorMessage(e.RowIndex, String.Concat(strError3, Environment.NewLine, currentState));
                                            }
                                            else
                                            {
                                                Program.frm1.FillErrorMessage(e.RowIndex, strError3);
                                            }
                                        }
                                    }
                                    // Buttons are refreshed because ordering the pickup changes
                                    // which actions are allowed for the row.
                                    UpdateButtons(record, e.RowIndex);
                                }
                            }
                        }
                        break;

                    case "create_label":
                        if (buttonCell.Enabled)
                        {
                            if (ChkNetworkSecurity.Checked && record.CheckIfRecordWasChangedInDatabase(out long nacteno, out string recordStringId))
                            {
                                MessageBox.Show(Functions.GetMessageIfRecordHasChanged(recordStringId, nacteno), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                            using (new HourGlass())
                            {
                                // pokud uz tento stitek existuje, je povolene ho pouze smazat
                                if (record.HasPackages())
                                {
                                    // The setting is reloaded before CheckIfLabelAlreadyExists is
                                    // read. Whatever its value, the break means an existing label
                                    // is never generated again; the flag only decides whether an
                                    // error is written to the row.
                                    SetObj.GetActualOtherSettings();
                                    if (!SetObj.OtherSettings.CheckIfLabelAlreadyExists)
                                    {
                                        FillErrorMessage(e.RowIndex, "Od verze 2.8.70 nelze přegenerovat existující štítek. Musíte štítek nejdříve smazat a pak vytvořit nový.");
                                    }
                                    break;
                                }
                                else
                                {
                                    // stitek pro stejny doklad se nesmi vytvaret dvakrat soucasne
                                    if (!StitkyVeVytvareni.Add(record.StringId))
                                    {
                                        break;
                                    }
                                }
                                try
                                {
                                    // AddLabel returns an error text, which is written to the row
                                    // even when it is empty. The buttons are then refreshed for
                                    // the record's new state.
                                    string strError20 = await record.AddLabel(e.RowIndex, true, false, true);
                                    FillErrorMessage(e.RowIndex, strError20);
                                    UpdateButtons(record, e.RowIndex);
                                }
                                finally
                                {
                                    // The finally block removes the StringId even when AddLabel
                                    // throws, so a later click can try again.
                                    StitkyVeVytvareni.Remove(record.StringId);
                                }
                            }
                        }
                        break;

                    case "delete_label":
                        if (buttonCell.Enabled)
                        {
                            if (ChkNetworkSecurity.Checked && record.CheckIfRecordWasChangedInDatabase(out long nacteno, out string recordStringId))
                            {
                                MessageBox.Show(Functions.GetMessageIfRecordHasChanged(recordStringId, nacteno), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                            if (MessageBox.Show("Opravdu chcete smazat štítek u tohoto záznamu?", "Potvrzení smazání štítků", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // When the user confirms, the check results are reset as well:
                                // checked items are removed and every item goes back to nothing
                                // checked with the full amount left.
                                if (Functions.ConfirmDeleteExpedition(ChkUseExpedition.Checked, record.IsSvezeno(), record.ListOfCheckedItems)) {
                                    record.ListOfCheckedItems?.Clear();
                                    // For example, an item with Amount 5 and Checked 3 ends with
                                    // Checked 0 and LeftForCheck 5. The reset happens before
                                    // DropLabel runs and does not depend on its result.
                                    record.ListOfItems.ForEach(x => { x.Checked = 0; x.LeftForCheck = x.Amount; });
                                }
                                using (new HourGlass())
                                {
                                    // DropLabel returns an error text, which is written to the
                                    // row, and the buttons are then refreshed.
                                    string strError21 = await record.DropLabel(e.RowIndex, true, true);
                                    FillErrorMessage(e.RowIndex, strError21);
                                    UpdateButtons(record, e.RowIndex);
                                }
                            }
                        }
                        break;

                    case "read_record_from_system":
                        if (buttonCell.Enabled)
                        {
                            // Reading from the source system is handed to UpdateRecordFromSystem
                            // with the row index and the record.
                            await UpdateRecordFromSystem(e.RowIndex, true, record);
                        }
                        break;
                    case "read_record_from_db":
                        if (buttonCell.Enabled)
                        {
                            using (new HourGlass())
                            {
                                // When the read returns null, nothing is changed and no message is
                                // shown; the hourglass simply ends.
                                Record recordDb = null;
                                // kazda vyberovka jde cist z jine databaze...
                                if (DbObj.IsIndividualDb())
                                {
                                    recordDb = DbObj.ReadIndividiRecordById(record);
                                }
                                else
                                {
                                    recordDb = DbObj.ReadRecordById(record);
                                }
                                if (recordDb != null)
                                {
                                    // vzit si text z gridu, protoze tam muze byt neco navic
                                    string strOld = dataGridTable["text", e.RowIndex]?.Value?.ToString();
                                    // The database values overwrite the in-memory record, and the
                                    // shipper name is then set to an empty string.
                                    record.FillRecordDataFromDB(recordDb);
                                    record.SetShipperName("");

                                    List<Dictionary<string, string>> ListOfServicesToFill = new List<Dictionary<string, string>>();
                                    if (!String.IsNullOrEmpty(record.ShipperCode) && Balikobot.SHIPPERS_AVAILABLE.Contains(record.ShipperCode))
                                    {
                                        if (BBotObj.AllShippersData.ContainsKey(record.ShipperCode) && BBotObj.AllShippersData[record.ShipperCode] != null)
                                        {
                                            ListOfServicesToFill = BBotObj.AllShippersData[record.ShipperCode].services;
                                        }
                                    }
                                    // The grid row is redrawn from the refreshed record, with
                                    // strOld passed so the text cell can keep what the grid
                                    // showed. The row's error cell is cleared.
                                    Functions.FillOneDatagridRowWithData(record, e.RowIndex, strOld, DbObj.ActualDatabase);
                                    UpdateButtons(record, e.RowIndex);
                                    FillErrorMessage(e.RowIndex, "");
                                    if (DbObj.IsIndividualDb())
                                    {
                                        // The refreshed record is saved back with the same choice
                                        // of storage as the read, individual or common.
                                        DbObj.SaveIndividiRecord(record, ChkNetworkSecurity.Checked);
                                    }
                                    else
                                    {
                                        DbObj.SaveRecord(record, ChkNetworkSecurity.Checked);
                                    }

                                    MessageBox.Show("Data aktualizována.", "OK", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }
                        break;

                    case "track_label":
                        if (buttonCell.Enabled)
                        {
                            // The tracking dialog is disposed when the block ends. TrackLabelAsync
                            // fills it with the data it loads.
                            using (var fTracking = new TrackingDialog())
                            {
                                string error = "";
                                using (new HourGlass())
                                {
                                    error = await record.TrackLabelAsync(e.RowIndex, fTracking);
                                    FillErrorMessage(e.RowIndex, error);
                                }
                                // The tracking dialog is shown only when loading the tracking data
                                // returned no error.
                                if (string.IsNullOrEmpty(error))
                                {
                                    fTracking.Owner = this;
                                    fTracking.ShowDialog();
                                }
                            }
                        }
                        break;
                    case "print_primary":
                        if (buttonCell.Enabled)
                        {
                            string strErrorPohoda = "";
                            // Manual document printing uses the same report lookup as the
                            // automatic print after the expedition check, including the
                            // country-specific replacement for one account.
                            int iZatlaceni = Functions.GetReportId(DbObj.ActualDatabase, ref strErrorPohoda);
                            // u nekterych zakazniku se musi kvuli zahranicnim objednavkam pouzit jina tiskova sestava
                            if (Functions.IsMinovio(TxtBbApiName.Text))
                            {
                                Program.frm1.SetObj.GetActualEmailSettings(true);
                                int jineCislo = SetObj.EmailSettings.GetReportIdBasedOnCountry(DbObj.ActualDatabase, record.AddressCountry, (int)Functions.PohodaReportMinovio.RODN1_FA_PDF_2_CZ);
                                if (jineCislo > 0)
                                {
                                    iZatlaceni = jineCislo;
                                }
                            }
                            // A report id of zero or less prints nothing; the message names the
                            // missing setting returned in strErrorPohoda.
                            if (iZatlaceni > 0)
                            {
                                string res = "";
                                using (new HourGlass())
                                {
                                    res = await PohodaObj.PrintDoklad(new List<string>() { record.PohodaId.ToString() }, PohodaObj.AccountUnitIC, DbObj.ActualDatabase, "", iZatlaceni);
                                }
                                if (!string.IsNullOrEmpty(res))
                                {
                                    MessageBox.Show("Při tisku nastala chyba: " + res, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            else
                            {
                                MessageBox.Show("Nezadali jste ID tiskové sestavy z Pohody pro " + strErrorPohoda + ". ID tiskové sestavy musíte zadat v menu Nastavení/Tiskárny.", "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        break;
                    case "package_price":
                        if (buttonCell.Enabled)
                        {
                            using (new HourGlass())
                            {
                                // The extra flag makes AddLabel fetch the parcel price; no label
                                // is said to be created here and the buttons are not refreshed.
                                strError = await record.AddLabel(e.RowIndex, true, false, false, true);
                                // The returned text is written to the row's error cell, even when
                                // it is empty.
                                FillErrorMessage(e.RowIndex, strError);
                            }
                        }
                        break;
                    case "mobile_id":
                        // The mobile id menu is offered only before pickup. It is rebuilt on each
                        // click and offers unpairing only when an id is set; it opens to the left
                        // of the cell.
                        if (buttonCell.Enabled && !record.IsSvezeno())
                        {
                            // The menu is enabled again on every click before its items are
                            // rebuilt.
                            contextMenuStripMobilniId.Enabled = true;
                            // Old items are removed first, so a repeated click never shows the
                            // unpair entry twice.
                            Functions.VyprazdniPolozkyMenu(contextMenuStripMobilniId.Items);

                            if (!String.IsNullOrEmpty(record.MobileId))
                            {
                                // The record is stored in the item's Tag, so the click handler can
                                // find which record to unpair.
                                var menuPolozkaOdpar = new ToolStripMenuItem
                                {
                                    Text = "Odpárovat",
                                    Tag = record,
                                };
                                // prirad menu eventhandler kliku
                                menuPolozkaOdpar.Click += this.TsmMobilniIdEmpty_Click;
                                // prirad polozku menu stripu
                                contextMenuStripMobilniId.Items.Add(menuPolozkaOdpar);
                            }

                            Rectangle r = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                            // The menu is placed with its right edge at the cell's left edge, 10
                            // pixels above the cell top. For example, r.Left 500 and a menu width
                            // 120 open it at x 380.
                            contextMenuStripMobilniId.Show(grid, new Point(r.Left - contextMenuStripMobilniId.Width, r.Top - 10));

                        }
                        break;
                    case "create_b2a_label":
                        if (buttonCell.Enabled)
                        {
                            if (ChkNetworkSecurity.Checked && record.CheckIfRecordWasChangedInDatabase(out long nacteno, out string recordStringId))
                            {
                                MessageBox.Show(Functions.GetMessageIfRecordHasChanged(recordStringId, nacteno), "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }
                            // B2A labels exist only for some carrier, service and country
                            // combinations, and only when the record has no label yet.
                            if (Functions.IsB2AEnabled(record.ShipperCode, record.ShipperService, record.AddressCountry))
                            {
                                if (record.HasPackages())
                                {
                                    // The IsB2A flag only picks which message explains why no new
                                    // B2A label can be created.
                                    if (record.IsB2A)
                                    {
                                        MessageBox.Show("K této zásilce již existuje B2A štítek včetně objednané B2A přepravy, nelze vytvořit nový B2A štítek.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    else
                                    {
                                        MessageBox.Show("K této zásilce již existuje štítek, nelze vytvořit B2A štítek.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                                else
                                {
                                    if (MessageBox.Show("Opravdu chcete vytvořit B2A štítek a objednat B2A přepravu u tohoto záznamu?", "Potvrzení vytvoření B2A štítku", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        using (new HourGlass())
                                        {
                                            // The third argument set to true is what makes this
                                            // AddLabel call differ from the plain create_label
                                            // call.
                                            string strError20 = await record.AddLabel(e.RowIndex, true, true, true, false);
                                            FillErrorMessage(e.RowIndex, strError20);
                                            UpdateButtons(record, e.RowIndex);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show("Pro vybraného dopravce a vybranou službu nelze vytvořit B2A štítek.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }

                        }
                        break;
                    case "spojene_zasilky":
                        // Clicks on combined shipments are handed to KliknutoNaSpojeneZasilky with
                        // the event and the record, without checking whether the button is
                        // enabled.
                        KliknutoNaSpojeneZasilky(e, record);
                        break;
                }


            }
            else if (grid.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn && e.RowIndex >= 0)
            {
                // The filter is created for every text cell click, but only the track_url case
                // uses it.
                CarrierMatch packageFilter = new CarrierMatch();
                switch (grid.Columns[e.ColumnIndex].Name)
                {
                    case "errors":
                        // The errors cell is read from dataGridTable, not from the grid passed as
                        // sender.
                        DataGridViewTextBoxCell ch = (DataGridViewTextBoxCell)dataGridTable["errors", e.RowIndex];
                        // The full error is shown only when the cell has both a value and a
                        // tooltip, since the cell itself may show a shortened text.
                        if (ch.Value?.ToString() is string chValue && !String.IsNullOrEmpty(chValue) && !String.IsNullOrEmpty(ch.ToolTipText))
                        {
                            // The tooltip text, not the cell value, is shown, so the user sees the
                            // full message.
                            MessageBox.Show(ch.ToolTipText, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }
                        break;
                    case "order_nr":
                        // The value is read with ?. so an empty cell gives null and nothing is
                        // copied.
                        string orderNr = grid["order_nr", e.RowIndex].Value?.ToString();
                        if (!string.IsNullOrEmpty(orderNr))
                        {
                            // Clipboard.SetText throws on an empty string, which the check avoids.
                            Clipboard.SetText(orderNr);
                        }
                        break;
                    case "track_url":
                        // The parcel number shown in the row is used to find the package: Ces
                        // matches the tracked package, Cet an exchange package, which has no
                        // tracking link.
                        packageFilter.carrierId = dataGridTable["packages", e.RowIndex].Value?.ToString();
                        if (!String.IsNullOrEmpty(packageFilter.carrierId))
                        {
                            Record recordTracking = ListOfRecords[GetIdOfClickedRow(e.RowIndex)];
                            // The first package whose carrier id matches the number shown in the
                            // row is used; the other packages of the record are not consulted.
                            Package balik = recordTracking.ListOfPackages.FirstOrDefault(packageFilter.MatchesCarrier);
                            if (balik != null && balik.track_url != null)
                            {
                                string url = balik.track_url.ToString();
                                // A link pointing to the generic search page is not opened, as it
                                // is no real tracking link.
                                if (!String.IsNullOrEmpty(url) && !url.StartsWith("http://www.google.cz", StringComparison.OrdinalIgnoreCase))
                                {
                                    // OtevriOdkaz receives the link as a string only after the
                                    // empty test and the prefix test have passed.
                                    Functions.OtevriOdkaz(url);
                                }
                            }
                            else
                            {
                                if (recordTracking.IsB2A)
                                {
                                    MessageBox.Show("Toto je B2A zásilka, která nemá sledovací odkaz, tuto zásilku nelze sledovat přes web.", "Nelze sledovat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                                else
                                {
                                    // This lookup runs only when no tracked package matched and
                                    // the record is not B2A. If the number matches no exchange
                                    // package either, nothing is shown.
                                    Package okBalik = recordTracking.ListOfPackages.FirstOrDefault(packageFilter.MatchesSwappedCarrier);
                                    if (okBalik != null)
                                    {
                                        MessageBox.Show("Číslo " + packageFilter.carrierId + " patří k výměnné zásilce. Výměnnou zásilku nelze sledovat přes Balíkobot. Lze sledovat pouze hlavní zásilku.", "Nelze sledovat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An empty packages cell means the row has no parcel number to look
                            // up.
                            MessageBox.Show("Číslo balíku neexistuje, zásilku nelze sledovat.", "Nelze sledovat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;
                }
            }
        }
    }
}
