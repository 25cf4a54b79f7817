/*
 * Stands in for the NuGet package PdfiumViewer (PDFium renderer and Windows printing; not served
 * here). A plain stand-in: PdfDocument.Load reads the PDF (PDFsharp counts its pages, so a file
 * that is no PDF fails as it would in the renderer), and the PrintDocument from
 * CreatePrintDocument() prints nothing: when Print() is called it records the job (printer,
 * document name, pages, copies and a copy of the PDF) in PrintJobLog.LogFile in the temp folder
 * and cancels the print, so a run can see what would have been printed.
 * Only the members TalneZo calls: PdfDocument.Load(Stream), CreatePrintDocument(), Dispose().
 * PrintJobLog also stands in for the Windows printers where the system has none (Mono without a
 * CUPS printer): it then offers the printers named in env TALNEZO_PRINTERS (';'-separated,
 * default one "TalneZo-tisk"), whose jobs only go to its log.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Globalization;
using System.IO;
using PdfSharp.Pdf.IO;

namespace PdfiumViewer
{
    public class PdfDocument : IDisposable
    {
        private byte[] _data;

        private PdfDocument(byte[] data, int pageCount)
        {
            _data = data;
            PageCount = pageCount;
        }

        public int PageCount { get; }

        public static PdfDocument Load(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));

            byte[] data;
            using (MemoryStream ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                data = ms.ToArray();
            }

            int pages;
            try
            {
                using (MemoryStream ms = new MemoryStream(data))
                using (PdfSharp.Pdf.PdfDocument doc = PdfReader.Open(ms, PdfDocumentOpenMode.Import))
                {
                    pages = doc.PageCount;
                }
            }
            catch (Exception ex)
            {
                throw new IOException("Soubor není platný PDF dokument: " + ex.Message, ex);
            }
            return new PdfDocument(data, pages);
        }

        public PrintDocument CreatePrintDocument()
        {
            if (_data == null)
                throw new ObjectDisposedException(nameof(PdfDocument));
            return new RecordedPrintDocument(_data, PageCount);
        }

        public void Dispose()
        {
            _data = null;
        }

        private class RecordedPrintDocument : PrintDocument
        {
            private readonly byte[] _data;
            private readonly int _pages;

            public RecordedPrintDocument(byte[] data, int pages)
            {
                _data = data;
                _pages = pages;
            }

            protected override void OnBeginPrint(PrintEventArgs e)
            {
                base.OnBeginPrint(e);
                if (e.Cancel)
                    return;
                string printer = PrinterSettings?.PrinterName;
                short copies = PrinterSettings != null ? PrinterSettings.Copies : (short)1;
                PrintJobLog.Record(printer, DocumentName, _pages, copies, _data, ".pdf");
                // No printer is driven: the job ends here.
                e.Cancel = true;
            }
        }
    }

    /// <summary>
    /// The log of print jobs that the stand-in took instead of a printer: one tab-separated line
    /// per job, next to a copy of the printed data.
    /// </summary>
    public static class PrintJobLog
    {
        public static string LogFile => Path.Combine(Path.GetTempPath(), "TalneZo-print.log");

        private static readonly object Zamek = new object();
        private static int Poradi;

        public const string PrintersVariable = "TALNEZO_PRINTERS";

        /// <summary>The printers of the system; where it has none (not on Windows), the stand-in printers.</summary>
        public static List<string> InstalledPrinters()
        {
            List<string> list = PrinterSettings.InstalledPrinters.Cast<string>().ToList();
            if (list.Count == 0 && Environment.OSVersion.Platform != PlatformID.Win32NT)
                list = StandInPrinters();
            return list;
        }

        public static bool IsStandInPrinter(string name)
        {
            return Environment.OSVersion.Platform != PlatformID.Win32NT && PrinterSettings.InstalledPrinters.Count == 0
                && !string.IsNullOrEmpty(name) && StandInPrinters().Contains(name);
        }

        /// <summary>Sets the printer name; for a stand-in printer Mono's lookup of its (missing) CUPS settings is skipped.</summary>
        public static void SetPrinterName(PrinterSettings settings, string name)
        {
            try
            {
                settings.PrinterName = name;
            }
            catch (NullReferenceException) when (IsStandInPrinter(name))
            {
                // Mono has stored the name before it failed to find the printer in CUPS.
            }
        }

        private static List<string> StandInPrinters()
        {
            string names = Environment.GetEnvironmentVariable(PrintersVariable);
            if (string.IsNullOrWhiteSpace(names))
                names = "TalneZo-tisk";
            return names.Split(';').Select(n => n.Trim()).Where(n => n.Length > 0).ToList();
        }

        public static string Record(string printer, string documentName, int pages, int copies, byte[] data, string extension)
        {
            lock (Zamek)
            {
                DateTime now = DateTime.Now;
                string file = Path.Combine(Path.GetTempPath(), "TalneZo-print-" + now.ToString("yyyyMMdd-HHmmss-fff", CultureInfo.InvariantCulture) + "-" + (++Poradi) + extension);
                File.WriteAllBytes(file, data ?? new byte[0]);
                string line = now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                    + "\tprinter=" + printer
                    + "\tdocument=" + documentName
                    + "\tpages=" + pages
                    + "\tcopies=" + copies
                    + "\tbytes=" + (data?.Length ?? 0)
                    + "\tfile=" + file
                    + Environment.NewLine;
                File.AppendAllText(LogFile, line);
                return file;
            }
        }
    }
}
