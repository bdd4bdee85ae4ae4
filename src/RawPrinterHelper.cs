using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Data.SQLite;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NORBEDOR
{
    public partial class RawPrinterHelper : Component
    {
        // Structure and API declarions:
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class DOCINFOA
        {
            /// <summary>
            /// Field order and LPStr marshalling must match the ANSI DOCINFOA that StartDocPrinterA
            /// expects under sequential layout.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDocName;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pOutputFile;
            [MarshalAs(UnmanagedType.LPStr)]
            public string pDataType;
        }



        #region Printer API

        //
        // Windows / Winspool.Drv API & Dll Import Declarations
        //		Source: www.pinvoke.net
        //

        // OpenPrinter - Opens a printer
        [DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenPrinter(
            [MarshalAs(UnmanagedType.LPStr)] string szPrinter,
            out System.IntPtr hPrinter,
            IntPtr pd);

        // ClosePrinter - Closes an open printer
        [DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool ClosePrinter(IntPtr hPrinter);

        // StartDocPrinter - Notifies the spooler that a document is going to be spooled.
        [DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartDocPrinter(
            IntPtr hPrinter,
            Int32 level,
            [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);

        // EndDocPrinter - ends a spooled print job.
        [DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndDocPrinter(IntPtr hPrinter);

        // StartPagePrinter - notifies spooler that a page in the spool job is about to begin.
        [DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartPagePrinter(IntPtr hPrinter);

        // EndPagePrinter - notifies spooler that the calling application has completed a page in the print job.
        [DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndPagePrinter(IntPtr hPrinter);

        // WritePrinter - writes data to the printer
        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, Int32 dwCount,

            out Int32 dwWritten);

        #endregion

        #region Print

        // SendBytesToPrinter()
        // When the function is given a printer name and an unmanaged array of bytes, the function sends those
        // bytes to the print queue.
        // Returns true on success, false on failure.
        public static bool SendBytesToPrinter(string szPrinterName, IntPtr pBytes, Int32 dwCount)
        {
            Int32 dwError = 0, dwWritten = 0;
            IntPtr hPrinter = new IntPtr(0);
            DOCINFOA di = new DOCINFOA();
            // Only the WritePrinter result sets this, so a failure to open, start the document or
            // start the page still returns false.
            bool bSuccess = false; // Assume failure unless you specifically succeed.

            di.pDocName = "My C#.NET RAW Document";
            // The "RAW" data type makes the spooler pass the bytes to the printer without driver
            // rendering.
            di.pDataType = "RAW";

            // Open the printer.
            if (OpenPrinter(szPrinterName.Normalize(), out hPrinter, IntPtr.Zero))
            {
                // Start a document.
                if (StartDocPrinter(hPrinter, 1, di))
                {
                    // Start a page.
                    if (StartPagePrinter(hPrinter))
                    {
                        // Write your bytes.
                        bSuccess = WritePrinter(hPrinter, pBytes, dwCount, out dwWritten);
                        // Each End or Close call runs only when its matching Open or Start
                        // succeeded, so the calls pair up in reverse order.
                        EndPagePrinter(hPrinter);
                    }
                    EndDocPrinter(hPrinter);
                }
                ClosePrinter(hPrinter);
            }

            // If you did not succeed, GetLastError may give more information
            // about why not.
            if (bSuccess == false)
            {
                // This relies on SetLastError = true on the imports; callers receive only the
                // bool.
                dwError = Marshal.GetLastWin32Error();
            }
            return bSuccess;
        }

        #endregion

        public RawPrinterHelper()
        {
            InitializeComponent();
        }

        public RawPrinterHelper(IContainer container)
        {
            // Adding itself to the container lets the container dispose this component along with
            // the rest.
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// This reads the receipt printer name from setting_printer, then sends five raw bytes to
        /// that printer. The send is attempted even when the lookup found no row or failed.
        /// </summary>
        public void openCashDrawer()
        {
            PrinterSettings settings = new PrinterSettings();
            string selected_printer_name = "";
            SQLiteConnection sqlite_conn2 = null;

            try
            {
                string query = "SELECT * FROM setting_printer";

                internet onl = new internet();
                sqlite_conn2 = onl.connectionLocal();

                SQLiteCommand sqlite_cmd2;
                sqlite_cmd2 = sqlite_conn2.CreateCommand();
                sqlite_cmd2.CommandText = query;

                SQLiteDataReader sqlite_datareader2 = sqlite_cmd2.ExecuteReader();

                bool show_error = true;
                while (sqlite_datareader2.Read())
                {
                    // With several rows the last one wins, because each row overwrites the name.
                    selected_printer_name = sqlite_datareader2["receipt"].ToString();

                    show_error = false;
                }

                if (show_error)
                {
                    MessageBox.Show("Not Find Item");
                }

                //database part
                sqlite_datareader2.Close();
                sqlite_conn2.Close();
            }
            catch (Exception)
            {
                // The name shown is whatever was read before the failure.
                MessageBox.Show("Not Find Print" + selected_printer_name);     //open cash drawer
                sqlite_conn2?.Close();
            }

            try
            {
                // These bytes go out unchanged through the RAW job, and the count of 5 used below
                // must equal this array's length.
                byte[] bytes = new byte[]{0x1b, 0x70, 0x00, 0x19, 0xfa};

                IntPtr unmanagedBytes = new IntPtr(0);       //open cash drawer

                // WritePrinter takes an unmanaged pointer, so the bytes are copied into COM task
                // memory, which the garbage collector does not reclaim and FreeCoTaskMem must
                // release.
                unmanagedBytes = Marshal.AllocCoTaskMem(5);         //5 is the numbers of bytes

                Marshal.Copy(bytes, 0, unmanagedBytes, 5);          //5 is the numbers of bytes
                SendBytesToPrinter(selected_printer_name, unmanagedBytes, 5);       //5 is the numbers of bytes
                Marshal.FreeCoTaskMem(unmanagedBytes);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// This uses a fresh helper instance rather than this one; openCashDrawer keeps no instance
        /// state.
        /// </summary>
        private void openDrawer()
        {
            RawPrinterHelper rep = new RawPrinterHelper();
            rep.openCashDrawer();
        }
    }
}
