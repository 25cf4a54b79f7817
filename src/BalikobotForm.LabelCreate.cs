/*
 * Creates shipping labels for the rows checked in the grid. Each checked row is screened first: a
 * record already being created is skipped, a record that already has packages is not re-labelled,
 * and a B2A record gets an error message. The remaining records are grouped by ShipperCode and
 * sent to LabelsCreateWrapperOneShipperAsync, one call per shipper, all running concurrently. The
 * returned records are saved together, and any row whose save failed gets an error message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

using System.Net.Http;
using RestSharp;
using MongoDB.Driver.Linq;
using System.Net.NetworkInformation;

using ClosedXML.Excel;
using CsvHelper;
using System.Reflection.Emit;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using HtmlAgilityPack;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;
using Google.Apis.Gmail.v1.Data;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using Google.Apis.Util;
using static TalneZo.BalikobotForm;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using static System.Collections.Specialized.BitVector32;

namespace TalneZo
{
	public partial class BalikobotForm : Form
	{
		/// <summary>
		/// Each queued record's StringId is appended to the caller's ZakladaneZaznamy, so the
		/// caller can see which records were sent for creation.
		/// </summary>
		private async Task LabelCreate(List<string> ZakladaneZaznamy)
        {
			SetObj.GetActualOtherSettings();
            // Collecting into a HashSet means each checked row index appears only once.
            HashSet<int> vybraneRadky = dataGridTable.Rows.Cast<DataGridViewRow>()
				.Where(r => IsChecked(dataGridTable["order_check", r.Index])).Select(r => r.Index)
				.ToHashSet();
			List<int> DeleteRowIndex = new List<int>();
			List<int> CreateRowIndex = new List<int>();
			using (HourGlass h = new HourGlass())
			{
				// With network security on, the selection is filtered before any record is
				// screened or queued.
				if(ChkNetworkSecurity.Checked)
					RemoveListOfChangedRecordsFromList(vybraneRadky);
				foreach (int rowIndex in vybraneRadky)
				{
					// Metoda LabelCreate je spouštěna hromadně, tudíž je potřeba, aby do metod FillErrorMessage a UpdateButtons
					// byl posílán správný index zaznamu v listu
					var record = ListOfRecords[GetIdOfClickedRow(rowIndex)];
					// StitkyVeVytvareni holds records whose labels are already being created, so a
					// row selected again meanwhile is skipped without any message.
					if (!StitkyVeVytvareni.Contains(record.StringId))
					{
						if (!record.IsSvezeno() && !record.IsB2A && !record.JeSoucastiSpojeneZasilky())
						{
							FillParametersOfClickedRecord(record, rowIndex);
							// When CheckIfLabelAlreadyExists is true, a record that already has
							// packages is skipped silently rather than reported.
							if(record.HasPackages()) // pokud je komponent Packages vyplněn, tak existuje již štítek
							{
								if (!SetObj.OtherSettings.CheckIfLabelAlreadyExists)
									FillErrorMessage(rowIndex, "Od verze 2.8.70 nelze přegenerovat existující štítek. Musíte štítek nejdříve smazat a pak vytvořit nový.", false);
							}
							else
							{
								CreateRowIndex.Add(rowIndex);
	                            // The record is marked as in progress here, before any request is
	                            // sent, so a later run skips it at the check above.
	                            StitkyVeVytvareni.Add(record.StringId);
								ZakladaneZaznamy.Add(record.StringId);
							}
						}
						else if (record.IsB2A)
						{
							FillErrorMessage(rowIndex, "K této zásilce již existuje B2A štítek, proto není možné k ní vytvořit běžný štítek.", false);
							UpdateButtons(record, rowIndex);
						}
					}
				}
			}
			using (HourGlass hh = new HourGlass())
			{
				if (DeleteRowIndex is { } && DeleteRowIndex.Count() > 0)
				{
					var storno = DeleteRowIndex.
						Select(async (DeleteRowIndex) => await LabelsDeleteWrapperAsync(ListOfRecords[GetIdOfClickedRow(DeleteRowIndex)], DeleteRowIndex, false));
					var StornoResult = await Task.WhenAll(storno);
					DbObj.SaveRecordsMany(StornoResult.Where(r => string.IsNullOrEmpty(r.Item2)).Select(r => r.Item1).ToList(), Program.frm1.ChkNetworkSecurity.Checked);
				}
			}
			using (HourGlass hh = new HourGlass())
			{
                if (CreateRowIndex is { } && CreateRowIndex.Count() > 0)
				{
                    Dictionary<string, List<Record>> dictionaryAPIkonto = new Dictionary<string, List<Record>>();

                    foreach (var row in CreateRowIndex)
                    {
                        Record kniha = ListOfRecords[GetIdOfClickedRow(row)];
                        // Records with an empty ShipperCode are left out of every request and get
                        // no error message.
                        if (!String.IsNullOrEmpty(kniha.ShipperCode))
						{
                            if (!dictionaryAPIkonto.ContainsKey(kniha.ShipperCode))
                            {
                                dictionaryAPIkonto[kniha.ShipperCode] = new List<Record>();
                            }
                            dictionaryAPIkonto[kniha.ShipperCode].Add(kniha);
                        }
                    }

                    // Each call returns the records for its shipper, and the per-shipper lists are
                    // flattened below into one batch for saving.
                    var ListOflabelResponses = await Task.WhenAll(dictionaryAPIkonto.Select(dopravce => LabelsCreateWrapperOneShipperAsync(dopravce.Value)));

                    var saveListOfRecords = ListOflabelResponses.SelectMany(dopravce => dopravce).ToList();

                    // The code reads databaseResults as one flag per saved record, in the same
                    // order as saveListOfRecords.
                    var databaseResults = DbObj.SaveRecordsMany(saveListOfRecords, Program.frm1.ChkNetworkSecurity.Checked);

                    // Remove all correctly created records
                    for (int i = databaseResults.Count() - 1; i >= 0; i--)
                    {
                        // The loop runs backwards so RemoveAt does not shift entries it has yet to
                        // visit. For example, with results [true, false, true], index 2 and then
                        // index 0 are removed, leaving only the record that failed to save.
                        if (databaseResults[i])
                        {
                            saveListOfRecords.RemoveAt(i);
                        }
                    }

                    // Show up messages to user
                    Functions.GetRowIndexesFromListOfRecords(saveListOfRecords)?.ForEach(row => FillErrorMessage(row, "Nepodařilo se uložit údaje o štítku do databáze. ID problémového záznamu je: " + GetIdOfClickedRow(row), false));
			    }
			}
        }
	}
}
