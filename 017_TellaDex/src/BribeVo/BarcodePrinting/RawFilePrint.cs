/*
 * A whole file is read into memory, copied to unmanaged memory, and written as one RAW spooler job
 * in the sequence open printer, start document, start page, write, end page, end document, close.
 * The result is true only if the write reported every byte.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace BribeVo.BarcodePrinting
{
    /// <summary>
    /// Sends a file's bytes unchanged to a printer queue (the printer's own language, such as a
    /// label printer's PRN commands) through the Windows spooler.
    /// </summary>
    public static class RawFilePrint
    {
        /// <summary>
        /// The sequential layout keeps the field order of the Win32 DOC_INFO_1 structure. Being a
        /// class, it is passed to StartDocPrinter by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class DOCINFOW
        {
            [MarshalAs(UnmanagedType.LPWStr)] public string pDocName;
            /// <summary>
            /// pOutputFile stays null, so the job goes to the printer and not to a file.
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)] public string pOutputFile;
            [MarshalAs(UnmanagedType.LPWStr)] public string pDataType;
        }

        [DllImport("winspool.drv", EntryPoint = "OpenPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool OpenPrinter(string printerName, out IntPtr hPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "StartDocPrinterW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool StartDocPrinter(IntPtr hPrinter, int level, [In] DOCINFOW docInfo);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, int count, out int written);

        /// <summary>
        /// True when every byte of the file reached the printer queue.
        /// </summary>
        public static bool SendFileToPrinter(string printerName, string fileName)
        {
            // The whole file is loaded at once. A missing or unreadable file throws instead of
            // returning false.
            byte[] bytes = File.ReadAllBytes(fileName);
            return SendBytesToPrinter(printerName, bytes, Path.GetFileName(fileName));
        }

        private static bool SendBytesToPrinter(string printerName, byte[] bytes, string documentName)
        {
            IntPtr hPrinter;
            // If the printer cannot be opened, false is returned before any memory is allocated,
            // so nothing needs freeing.
            if (!OpenPrinter(printerName.Normalize(), out hPrinter, IntPtr.Zero))
            {
                return false;
            }
            bool sent = false;
            // WritePrinter takes a raw pointer, so the bytes are copied into memory the garbage
            // collector will not move.
            IntPtr unmanagedBytes = Marshal.AllocCoTaskMem(bytes.Length);
            try
            {
                Marshal.Copy(bytes, 0, unmanagedBytes, bytes.Length);
                // Level 1 in the call below matches this DOC_INFO_1 layout. The "RAW" data type
                // makes the spooler pass the bytes unchanged.
                DOCINFOW docInfo = new DOCINFOW { pDocName = documentName, pDataType = "RAW" };
                if (StartDocPrinter(hPrinter, 1, docInfo))
                {
                    if (StartPagePrinter(hPrinter))
                    {
                        int written;
                        // A short write counts as failure even if WritePrinter returns true.
                        sent = WritePrinter(hPrinter, unmanagedBytes, bytes.Length, out written) && written == bytes.Length;
                        // The page and the document are ended even after a failed write, so the
                        // job is closed. Each end is called only if its start succeeded.
                        EndPagePrinter(hPrinter);
                    }
                    EndDocPrinter(hPrinter);
                }
            }
            finally
            {
                // The finally block frees the buffer and closes the handle even if Marshal.Copy or
                // a spooler call throws.
                Marshal.FreeCoTaskMem(unmanagedBytes);
                ClosePrinter(hPrinter);
            }
            return sent;
        }
    }
}
