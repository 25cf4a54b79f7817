/*
 * Helpers for shipping labels in the order grid: saving shipper data to a file, reading a row's
 * "order_check" cell, deleting or creating labels through wrapper methods, and reporting a failed
 * label save for a row. Three predicates report whether a key has no entry in the Pohoda mass,
 * volume or image lists. Printing reloads the order data, gathers the checked rows and prints a
 * label for each row whose record has no packages yet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Threading.Tasks;
using LiteDB;
using Newtonsoft.Json.Linq;

namespace TalneZo
{
    public partial class BalikobotForm : Form
    {
        private async Task<(string charset, string stringContent)> SaveShipperDataToFileAsync(KeyValuePair<string, Dictionary<string, Shipper>> s)
        {
            // The key picks the file path and is passed on; the dictionary of shippers is the data
            // written.
            return await Functions.SaveBBDataToFile(s.Value, DbObj.GetBBCiselnikFilePathCompleteZKlice(s.Key), s.Key);
        }


        private bool IsRowChecked(DataGridViewRow r)
        {
            return IsChecked(dataGridTable["order_check", r.Index]);
        }


        private async Task<(Record record, string statuz)> DeleteLabelsOfRowAsync(int DeleteRowIndex)
        {
            // The grid row index is turned into a record ID before the record is looked up.
            return await LabelsDeleteWrapperAsync(ListOfRecords[GetIdOfClickedRow(DeleteRowIndex)], DeleteRowIndex, false);
        }


        private async Task<List<Record>> CreateLabelsForShipperAsync(KeyValuePair<string, List<Record>> dopravce)
        {
            return await LabelsCreateWrapperOneShipperAsync(dopravce.Value);
        }


        private void ReportLabelSaveError(int row)
        {
            FillErrorMessage(row, "Nepodařilo se uložit údaje o štítku do databáze. ID problémového záznamu je: " + GetIdOfClickedRow(row), false);
        }


        /// <summary>
        /// Only the key is tested; the float value is ignored.
        /// </summary>
        private bool IsMassMissing(KeyValuePair<int, float> x)
        {
            return !ListOfMassesPohoda.Keys.Contains(x.Key);
        }


        private bool IsVolumeMissing(KeyValuePair<int, float> x)
        {
            return !ListOfVolumesPohoda.Keys.Contains(x.Key);
        }


        private bool IsImageMissing(KeyValuePair<int, string> x)
        {
            return !ListOfImagesPohoda.Keys.Contains(x.Key);
        }


        private async Task PrintLabelsForCheckedRowsAsync()
        {
            source?.Token.ThrowIfCancellationRequested();
            // Data is reread with a savepoint before rows are collected, so labels use the current
            // records.
            await btnOrdersReadData(null, true, CreateSavepoint: true);
            SetObj.GetActualOtherSettings();

            // A set keeps each checked row index once.
            HashSet<int> listOfRowIndexesShippingLabels = dataGridTable.Rows.Cast<DataGridViewRow>().Where(r => IsChecked(dataGridTable["order_check", r.Index])).Select(r => r.Index).ToHashSet();

            using (HourGlass tmpHourGlass = new HourGlass())
            {
                if (ChkNetworkSecurity.Checked)
                {
                    // With the network-security box checked, changed records are dropped from the
                    // set before printing.
                    RemoveListOfChangedRecordsFromList(listOfRowIndexesShippingLabels);
                }
                foreach (int row in listOfRowIndexesShippingLabels)
                {
                    // Cancellation is checked per row, so rows already printed stay printed.
                    source?.Token.ThrowIfCancellationRequested();
                    Record clickedRecord = ListOfRecords[GetIdOfClickedRow(row)];
                    // A record that already has packages is skipped and gets no new label.
                    if (clickedRecord.HasPackages())
                    {
                        continue;
                    }
                    FillParametersOfClickedRecord(clickedRecord, row);
                    await TiskniStitek(row, "");
                }
            }
        }


        private bool IsRowSelected(DataGridViewRow r)
        {
            return IsChecked(dataGridTable["order_check", r.Index]);
        }
    }
}
