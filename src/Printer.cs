namespace TalneZo
{
    /// <summary>
    /// Printing settings of a profile: the printers for labels and protocols and how they are
    /// used, the Pohoda report ids of the printed documents and the invoice attached to mails.
    /// </summary>
    public class Printer
    {
        public string LabelsPrinterName { get; set; }
        public bool PrintLabelsAutomatically { get; set; }
        public bool PrintLabelsDisablePositionDialog { get; set; }
        public bool PrintLabelsDetectPrinterOnRemoteDesktop { get; set; }
        public bool PrintLabelsUncheckRowsAfterLabelsPrinted { get; set; }
        public bool FilterPrintedLabels { get; set; }

        public string ProtocolsPrinterName { get; set; }
        public bool PrintProtocolsAutomatically { get; set; }

        public int OrdersReportId { get; set; }
        public int InvoicesReportId { get; set; }
        public int VydejkyReportId { get; set; }
        public bool PohodaInvoicePrintDD { get; set; }
        public bool IncludePDFInvoiceInMail { get; set; }
        public bool IncludeISDOCInvoiceInMail { get; set; }
        public bool IncludePDFInvoiceAsBase64 { get; set; }
        public string DirForPDFInvoices { get; set; }
    }
}
