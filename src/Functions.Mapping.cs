/*
 * Picks a parcel carrier and service for an order record from configured item-code mappings, and
 * also loads a carrier list from JSON and shows a message box that closes itself.
 * MapovaniDopravyPodlePolozek first matches mappings against the comma-separated tags and then, if
 * nothing matched, against the order's item codes. Each list of matches goes to
 * MapovaniDopravyPodlePolozekNastavDopravce, which writes ShipperCode and ShipperService onto the
 * record in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Dynamic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using ClosedXML.Excel;
using CommandLine;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Gmail.v1;
using HtmlAgilityPack;
using Microsoft.Graph;
using Microsoft.Identity.Client;
using MimeKit;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using PdfiumViewer;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using RestSharp;

namespace TalneZo
{
    public static partial class Functions
    {
        /// <summary>
        /// Acts only when exactly one non-null mapping is given, so with zero or several matches
        /// the record is left untouched. ShipperCode is replaced only when the caller flags the
        /// current shipper as empty or unknown, while ShipperService is always taken from the
        /// mapping.
        /// </summary>
        private static void MapovaniDopravyPodlePolozekNastavDopravce(List<ServiceMapping> MappingForItems, Record record, Balikobot BBotObj, string ServiceReadFromInternalNoteString, bool ShipperIsEmptyOrNotInBB)
        {
            if (MappingForItems != null && MappingForItems.Count == 1 && MappingForItems[0] != null)
            {
                if (ShipperIsEmptyOrNotInBB) record.ShipperCode = ConvertShipmentCode(MappingForItems[0].ShipperId);
                record.ShipperService = MappingForItems[0].ServiceId;
                // For the zasilkovna carrier with a pickup-point service, a branch id read from
                // the internal note is applied only if it is non-empty and recognised for the
                // record's address country.
                if (record.ShipperCode == "zasilkovna" && (record.ShipperService == "xxx" || MaNamapovanouPobockovouSluzbuZasilkovny(record)))
                {
                    if (!string.IsNullOrEmpty(ServiceReadFromInternalNoteString) && JeZnameIdZasilkovny(ServiceReadFromInternalNoteString, record.AddressCountry))
                        NastavNalezenouPobockuZasilkovny(record, ServiceReadFromInternalNoteString);
                }
            }
        }

        public static void MapovaniDopravyPodlePolozek(
            Record record,
            Settings SetObj,
            Balikobot BBotObj,
            Pohoda PohodaObj,
            string ServiceReadFromInternalNoteString,
            bool ShipperIsEmptyOrNotInBB,
            string ShipperForMappingSearch,
            IEnumerable<XElement> items,
            XNamespace recPrefix,
            string BBStitkyMojeMana)
        {
            var MappingForItems = SetObj.ServicesMapping.GetActiveDocumentItemCodeMappings(ShipperForMappingSearch);
            List<ServiceMapping> MappingForStitkyMojeMana = [];
            if (!string.IsNullOrEmpty(BBStitkyMojeMana))
            {
                // For example "A, b" becomes ["A", "b"], and a mapping whose codes include "B"
                // then matches because the comparison ignores case.
                List<string> StitkySeparated = BBStitkyMojeMana.Split(',')?.Select(p => p?.Trim()).ToList();
                if (StitkySeparated?.Count > 0)
                {
                    MappingForStitkyMojeMana = MappingForItems.Where(map => StitkySeparated.Any(code => (map.ListDocumentItemCodes?.Count()) > 0 && map.ListDocumentItemCodes.Contains(code, StringComparer.OrdinalIgnoreCase))).ToList();
                }
                MapovaniDopravyPodlePolozekNastavDopravce(MappingForStitkyMojeMana, record, BBotObj, ServiceReadFromInternalNoteString, ShipperIsEmptyOrNotInBB);
            }
            // This item-code pass runs when the tag string is empty or no mapping matched a tag.
            // If several mappings matched, the list is non-empty, so this pass is skipped and the
            // setter above changes nothing.
            if (MappingForStitkyMojeMana == null || MappingForStitkyMojeMana.Count() == 0)
            {
                List<string> ItemsCodes = PohodaObj.ReadCodesFromItems(items, recPrefix);
                MappingForStitkyMojeMana = MappingForItems.Where(map => ItemsCodes.Any(code => (map.ListDocumentItemCodes?.Count()) > 0 && map.ListDocumentItemCodes.Contains(code, StringComparer.OrdinalIgnoreCase))).ToList();
                MapovaniDopravyPodlePolozekNastavDopravce(MappingForStitkyMojeMana, record, BBotObj, ServiceReadFromInternalNoteString, ShipperIsEmptyOrNotInBB);
            }
        }

        /// <summary>
        /// With IgnoreShouldSerializeMembers set, Json.NET ignores ShouldSerialize methods, so
        /// members those methods would hide are still written.
        /// </summary>
        static DefaultContractResolver IgnoreShouldSerializeContractResolver = new DefaultContractResolver() { IgnoreShouldSerializeMembers = true };

        public static string SouborNeosetrenychChyb = Path.Combine(Consts.SETTINGS_DIR, "chyby.log");

        /// <summary>
        /// Contains no await, so it completes synchronously, and api is passed back unchanged in
        /// the result. On success the error is an empty string; on any failure shippers is null and
        /// the error names the file and the exception message.
        /// </summary>
        public static async Task<(string API, Dictionary<string, Shipper> shippers, string LoadError)> ImportShippersAsync(string file, string api)
        {
            try
            {
                using var fs = File.OpenRead(file);
                return (api, StreamLoadShippersFromJson(fs), "");
            }
            catch (Exception ex)
            {
                return (api, null, $"Chyba při načítání číselníku dopravců ze souboru '{file}': {ex.Message}");
            }
        }

        /// <summary>
        /// Reads the carrier list cache written by SaveBBDataToFile, off the UI thread, so several
        /// files can load at once. The tuple is the one of ImportShippersAsync.
        /// </summary>
        public static async Task<(string API, Dictionary<string, Shipper> data, string error)> LoadBBDataFromFile(string file, string api)
        {
            (string API, Dictionary<string, Shipper> shippers, string LoadError) res = await Task.Run(() => ImportShippersAsync(file, api));
            return (res.API, res.shippers, res.LoadError);
        }

        /// <summary>
        /// Where the toast goes while the form is minimised: the bottom right corner of the
        /// working area (next to the tray) of the screen the form was on, in the toast's size.
        /// </summary>
        public static Rectangle GetToastRect(Form form)
        {
            Screen screen = form != null ? Screen.FromRectangle(form.RestoreBounds) : Screen.PrimaryScreen;
            Rectangle area = screen.WorkingArea;
            Size size = new Size(300, 70);
            return new Rectangle(area.Right - size.Width - 10, area.Bottom - size.Height - 10, size.Width, size.Height);
        }

        /// <summary>
        /// Ids (ShipmentId of the e-mail templates) under which the account keeps its country
        /// specific Pohoda reports. The invoice PDF uses the key of the reports chosen after the
        /// hand-over to the carrier (-10), as the other report look-ups do.
        /// </summary>
        public enum PohodaReportMinovio
        {
            RODN1_FA_PDF_2_CZ = -10
        }

        public static async Task ShowMessageBoxAsync(int Seconds, string text, string header)
        {
            // The zero-sized form serves as the owner of the message box and is handed to
            // WaitAndClose together with the timeout and the token.
            var form = new Form();
            form.Size = new Size(0, 0);
            using var cts = new CancellationTokenSource();

            try
            {
                var task = Functions.WaitAndClose(form, Seconds, cts.Token);

                if (MessageBox.Show(form, $"{text}{Environment.NewLine}Tento dialog se automaticky zavře za {Seconds} sekund.",
                                    header, MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    // Pressing OK cancels the token. If the waiting task is then already
                    // cancelled, the method returns without awaiting it; otherwise the await
                    // surfaces its result or exception, and the catch closes the form.
                    cts.Cancel();
                }

                if (task.Status == TaskStatus.Canceled)
                {
                    return;
                }

                await task;
            }
            catch (Exception)
            {
                form?.Close();
            }
            finally
            {
                form?.Dispose();
            }
        }
    }
}
