/*
 * Sends raw bytes (e.g. a ZPL label) straight to a printer through the Windows spooler
 * (winspool.drv: OpenPrinter, StartDocPrinter with data type RAW, WritePrinter). Where there is
 * no Windows spooler (Mono on Linux) the job goes to the print stand-in's log instead
 * (PdfiumViewer.PrintJobLog in the temp folder), so a run can see what would have been printed.
 */
using System;
using System.Runtime.InteropServices;

namespace TalneZo
{
    public static class RawPrinterHelper
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class DOCINFO
        {
            [MarshalAs(UnmanagedType.LPWStr)] public string pDocName;
            [MarshalAs(UnmanagedType.LPWStr)] public string pOutputFile;
            [MarshalAs(UnmanagedType.LPWStr)] public string pDataType;
        }

        [DllImport("winspool.drv", EntryPoint = "OpenPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool OpenPrinter(string szPrinter, out IntPtr hPrinter, IntPtr pd);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "StartDocPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool StartDocPrinter(IntPtr hPrinter, int level, [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFO di);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, int dwCount, out int dwWritten);

        /// <summary>
        /// Writes the first 'length' bytes as one RAW document to the printer. Returns true only
        /// when all of them were written.
        /// </summary>
        public static bool SendBytesToPrinter(string printerName, byte[] bytes, int length)
        {
            if (length < 0 || (length > 0 && (bytes == null || bytes.Length < length)))
                throw new ArgumentOutOfRangeException(nameof(length));

            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                byte[] data = new byte[length];
                if (length > 0)
                    Array.Copy(bytes, data, length);
                PdfiumViewer.PrintJobLog.Record(printerName, "RAW", 0, 1, data, ".raw");
                return true;
            }

            bool success = false;
            int written = 0;
            IntPtr unmanagedBytes = Marshal.AllocCoTaskMem(Math.Max(length, 1));
            try
            {
                if (length > 0)
                    Marshal.Copy(bytes, 0, unmanagedBytes, length);

                if (OpenPrinter(printerName.Normalize(), out IntPtr hPrinter, IntPtr.Zero))
                {
                    DOCINFO di = new DOCINFO { pDocName = "Tisk štítků", pDataType = "RAW" };
                    if (StartDocPrinter(hPrinter, 1, di))
                    {
                        if (StartPagePrinter(hPrinter))
                        {
                            success = WritePrinter(hPrinter, unmanagedBytes, length, out written) && written == length;
                            EndPagePrinter(hPrinter);
                        }
                        EndDocPrinter(hPrinter);
                    }
                    ClosePrinter(hPrinter);
                }
            }
            finally
            {
                Marshal.FreeCoTaskMem(unmanagedBytes);
            }
            return success;
        }
    }
}
