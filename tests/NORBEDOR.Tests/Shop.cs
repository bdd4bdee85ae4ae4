/*
 * Gives the tests a fresh shop and the means to drive and inspect it. NewFolder isolates the local
 * SQLite file per test. ResetServer reloads fixed company data on the MySQL server, and Begin then
 * downloads that data through the program's own methods. Server/ServerRows and Local/LocalRows run
 * parameterised SQL (values bound as @p0, @p1, …) and return rows as string dictionaries. Pump,
 * Click and Enter move the WinForms message loop forward, and Size/Tail and Pdfs/Printed read what
 * the pole display and the PDF printer produced. Boxes records and closes message boxes while
 * those loops run. Parallel runs are switched off because every test shares the working directory,
 * the server data and the output files.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NORBEDOR.Tests
{
    /// <summary>
    /// Test helper. Every test starts in a new working folder (where MyDatabase.sqlite lives). A
    /// shop begins behind the licence check: the program makes its local tables, the helper writes
    /// an activated account into user row 1, and the program's own download methods copy the
    /// company data that the helper put into the MariaDB stand-in.
    /// </summary>
    static class Shop
    {
        /// <summary>
        /// Connection string for the company database on the local server. StartTests builds the
        /// admin database's string from it by swapping the database name.
        /// </summary>
        public const string Company = "SERVER=127.0.0.1;PORT=3306;DATABASE=pos_company;UID=pos_user;PASSWORD=YOUR_DB_PASSWORD";
        /// <summary>
        /// Folder where the PDF printer queue writes one file per print job.
        /// </summary>
        public const string PdfFolder = "/var/spool/cups-pdf/ANONYMOUS";
        /// <summary>
        /// File the till's pole display writes to. Tests read only what is appended after a
        /// recorded length.
        /// </summary>
        public const string PoleOutput = "/tmp/norbedor-pole.out";
        public const string DrawerFile = "/tmp/winspool/receipt";

        public static void NewFolder()
        {
            // A new GUID folder per test keeps each test's MyDatabase.sqlite apart, because the
            // program opens it by relative path.
            string folder = Path.Combine(Path.GetTempPath(), "norbedor-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
            // BackgroundWorker completion events are posted through the current synchronization
            // context. With this context they run on the test thread when Pump handles messages.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        public static string Md5(string text)
        {
            // Produces the password hashes written into the user and staff rows the way the
            // program computes them.
            return functionMd5ForPHP.MD5ForPHP(text);
        }

        public static void Begin(string companyType, int daysLeft = 365)
        {
            NewFolder();
            ResetServer();
            internet net = new internet();
            // Creates the local tables, then row 1 is written with level 9, the given company
            // type, an expiry daysLeft days ahead in yyyy/MM/dd form and this machine's MAC as
            // device identity.
            net.createLocalFileTable("TESTCODE");
            Local("INSERT INTO user (id, firstname, lastname, password, level, company_type, database, expire_date, active, active_code, deviceIdentity) " +
                "VALUES (1, 'Owner', 'Shop', @p0, '9', @p1, 'pos_company', @p2, '1', 'TESTCODE', @p3)",
                Md5("9999"), companyType, DateTime.Now.AddDays(daysLeft).ToString("yyyy/MM/dd"), new macAddress().GetMACAddress());
            // The downloads then copy staff, settings, discounts, printer, products, tax,
            // locations, menus and restaurant products from the server just reset.
            net.insertStaffAccount();
            net.insertSetting();
            net.insertSettingDiscount();
            net.insertSettingPrinter();
            net.insertProduct();
            net.insertTax();
            net.insertLocation();
            net.insertMenu();
            net.insertResProduct();
        }

        static readonly string[] CompanyTables = { "staff", "setting", "setting_discount", "setting_printer", "setting_tax", "setting_sync", "setting_sync_temp",
            "setting_store_device", "product", "res_location", "res_menu", "res_product", "res_table", "sale_info", "sale_product" };

        /// <summary>
        /// Empties every company table, then recreates the single setting_sync row with id 1 that
        /// the tests update by id.
        /// </summary>
        public static void ResetServer()
        {
            foreach (string table in CompanyTables)
            {
                Server("DELETE FROM " + table);
            }
            Server("INSERT INTO setting_sync (id) VALUES (1)");
            // Two staff: Anna, active, with password 1234, and an inactive one with 5555.
            Server("INSERT INTO staff (staff_firstname, staff_lastname, staff_password, staff_level, staff_active) VALUES ('Anna', 'Lee', @p0, '1', 1), ('Old', 'Hand', @p1, '1', 0)", Md5("1234"), Md5("5555"));
            Server("INSERT INTO setting (setting_supplier, setting_department, setting_class, setting_unit, setting_active) VALUES ('Acme', 'Dairy', 'Milk', 'L', 1)");
            // Tax rates used by the worked totals in the tests: 7% PST and 5% GST.
            Server("INSERT INTO setting_tax (pst, gst, lct, glct, hst) VALUES (0.07, 0.05, 0, 0, 0)");
            Server("INSERT INTO setting_printer (setting_printer_receipt, setting_printer_paper, setting_printer_barcode, setting_printer_receipt_title, setting_printer_receipt_address, setting_printer_receipt_address2, setting_printer_receipt_phone) " +
                "VALUES ('receipt', '80mm', '', 'Corner Store', '1 Main St', '', '555-0100')");
            // barcode, description, department, class, gst, pst, deposit, env, price, wholesale, quick sale
            Product("1001", "Milk 2L", "Dairy", "Milk", "1", "0", 0.10, 0.05, 4.80, 3.50, "1");
            Product("1002", "Bread", "Bakery", "Loaf", "1", "1", 0, 0, 2.60, 2.00, "1");
            Product("2001", "Chips", "Snacks", "Chips", "1", "0", 0, 0, 2.00, 1.50, "0");
            Product("2002", "Soda", "Drinks", "Soda", "1", "1", 0, 0, 1.75, 1.00, "0");
            Product("2003", "Candy", "Sweets", "Bar", "0", "0", 0, 0, 1.00, 0.80, "0");
            Product("2004", "Gum", "Sweets", "Gum", "1", "0", 0, 0, 1.25, 1.00, "0");
            Product("2005", "Mints", "Sweets", "Mint", "0", "0", 0, 0, 1.00, 0.80, "0");
            Product("060100039928", "Kit", "Kits", "Kit", "0", "0", 0, 0, 29.99, 29.99, "0");
            Product("060100040078", "Taste", "Kits", "Taste", "0", "0", 0, 0, 9.99, 9.99, "0");
            // department, class, amount, discount, type: 3 chips for 5.00; 0.50 off every 2 sodas;
            // 1.00 off every 4 candy bars; gums at 0.25 each; 0.25 off every mint
            Server("INSERT INTO setting_discount (setting_discount_department, setting_discount_class, setting_discount_amount, setting_discount, setting_discount_type) VALUES " +
                "('Snacks', 'Chips', 3, 5.00, 1), ('Drinks', 'Soda', 2, 0.50, 2), ('Sweets', 'Bar', 4, 1.00, 3), ('', 'Gum', 1, 0.25, 1), ('', 'Mint', 1, 0.25, 2)");
            Server("INSERT INTO res_location (location_name, location_table, location_active) VALUES ('Patio', 25, 1), ('Hall', 6, 1), ('Closed', 4, 0), ('Main Hall', 3, 1)");
            Server("INSERT INTO res_menu (res_menu_name, res_menu_list_number, res_menu_active) VALUES ('Mains', 2, 1), ('Drinks', 1, 1), ('Hot Drinks', 3, 1)");
            Server("INSERT INTO res_product (product_name, product_supplier, product_class, product_department, product_menu, pst_check, gst_check, lct_check, glct_check, " +
                "price_mon, price_tue, price_wed, price_thu, price_fri, price_sat, price_sun, product_type, product_active) VALUES " +
                "('Coffee', 'Acme', 'Hot', 'Bar', 'Drinks', '0', '1', '0', '0', 2.01, 2.02, 2.03, 2.04, 2.05, 2.06, 2.07, 'dish', 1), " +
                "('Soup', 'Acme', 'Hot', 'Kitchen', 'Mains', '1', '1', '0', '0', 6.01, 6.02, 6.03, 6.04, 6.05, 6.06, 6.07, 'dish', 1), " +
                "('Tea', 'Acme', 'Hot', 'Bar', 'Hot Drinks', '0', '1', '0', '0', 1.51, 1.52, 1.53, 1.54, 1.55, 1.56, 1.57, 'dish', 1)");
        }

        public static void Product(string barcode, string description, string department, string klass, string gst, string pst,
            double deposit, double env, double price, double wholesale, string quickSale)
        {
            Server("INSERT INTO product (product_barcode_one, product_barcode_two, product_description, product_image_path, product_supplier, product_department1, product_class1, " +
                "product_units, product_unit, product_gst_check, product_pst_check, product_lct_check, product_bottl_dep, product_env, product_quick_sale, product_sale_price, product_wholesale_price, product_active) " +
                "VALUES (@p0, '', @p1, '', 'Acme', @p2, @p3, 1, 'ea', @p4, @p5, '0', @p6, @p7, @p8, @p9, @p10, 1)",
                barcode, description, department, klass, gst, pst, deposit, env, quickSale, price, wholesale);
        }

        public static void Server(string sql, params object[] values)
        {
            OnServer(sql, values, command => command.ExecuteNonQuery());
        }

        public static List<Dictionary<string, string>> ServerRows(string sql, params object[] values)
        {
            return OnServer(sql, values, command => Read(command.ExecuteReader()));
        }

        /// <summary>
        /// Opens a new connection for each call and runs the delegate inside the using block.
        /// ServerRows therefore reads every row before the connection closes.
        /// </summary>
        static T OnServer<T>(string sql, object[] values, Func<MySqlCommand, T> run)
        {
            using (MySqlConnection connection = new MySqlConnection(Company))
            {
                connection.Open();
                MySqlCommand command = new MySqlCommand(sql, connection);
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                return run(command);
            }
        }

        public static void Local(string sql, params object[] values)
        {
            OnLocal(sql, values, command => command.ExecuteNonQuery());
        }

        public static List<Dictionary<string, string>> LocalRows(string sql, params object[] values)
        {
            return OnLocal(sql, values, command => Read(command.ExecuteReader()));
        }

        /// <summary>
        /// Opens MyDatabase.sqlite in the current directory, so it reaches the database of the
        /// folder set by NewFolder.
        /// </summary>
        static T OnLocal<T>(string sql, object[] values, Func<SQLiteCommand, T> run)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source = MyDatabase.sqlite; Version=3;"))
            {
                connection.Open();
                SQLiteCommand command = connection.CreateCommand();
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                return run(command);
            }
        }

        /// <summary>
        /// Every value is turned into text with ToString. A DBNull becomes an empty string. Columns
        /// are keyed by name, so a repeated name keeps the last value.
        /// </summary>
        static List<Dictionary<string, string>> Read(System.Data.IDataReader reader)
        {
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            while (reader.Read())
            {
                Dictionary<string, string> row = new Dictionary<string, string>();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    row[reader.GetName(i)] = reader.GetValue(i).ToString();
                }
                rows.Add(row);
            }
            reader.Close();
            return rows;
        }

        /// <summary>Runs the message loop until the condition holds (or fails the test after 60 s).</summary>
        public static void Pump(Func<bool> until)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until())
            {
                Assert.True(watch.Elapsed.TotalSeconds < 60, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Application.DoEvents();
        }

        public static T Find<T>(Control root, string text) where T : Control
        {
            return All<T>(root).FirstOrDefault(c => c.Text == text);
        }

        /// <summary>
        /// Depth-first: each control is yielded before its own children, in Controls order. Find
        /// therefore returns the first match in that order, or null.
        /// </summary>
        public static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T found)
                {
                    yield return found;
                }
                foreach (T inner in All<T>(child))
                {
                    yield return inner;
                }
            }
        }

        public static void Click(Control root, string text)
        {
            Button button = Find<Button>(root, text);
            Assert.True(button != null, "no button " + text);
            // DoEvents after the click lets handlers queued by the click run before the test
            // checks their effect.
            button.PerformClick();
            Application.DoEvents();
        }

        public static void Enter(TextBox box, string text)
        {
            box.Text = text;
            // Calls the protected OnKeyDown through reflection, so KeyDown handlers see an Enter
            // key as if it had been typed.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
            Application.DoEvents();
        }

        public static long Size(string file)
        {
            // A missing file counts as length 0, so Tail then reads it from its start once it
            // exists.
            return File.Exists(file) ? new FileInfo(file).Length : 0;
        }

        public static string Tail(string file, long from)
        {
            // FileShare.ReadWrite lets this read succeed while the program still holds the file
            // open for writing.
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Seek(from, SeekOrigin.Begin);
                return new StreamReader(stream).ReadToEnd();
            }
        }

        public static string[] Pdfs()
        {
            return Directory.Exists(PdfFolder) ? Directory.GetFiles(PdfFolder, "*.pdf") : new string[0];
        }

        /// <summary>The text of the PDFs the printer queue writes after the given list, once there are as many as expected.</summary>
        public static string Printed(string[] before, int expected = 1)
        {
            Stopwatch watch = Stopwatch.StartNew();
            string[] pdfs;
            do
            {
                Assert.True(watch.Elapsed.TotalSeconds < 60, "nothing printed");
                Thread.Sleep(300);
                // New files are ordered by write time. The loop waits until at least `expected`
                // exist and none was written in the last 500 ms, so no half-written PDF is read.
                pdfs = Pdfs().Except(before).OrderBy(File.GetLastWriteTime).ToArray();
            }
            while (pdfs.Length < expected || pdfs.Any(pdf => (DateTime.Now - File.GetLastWriteTime(pdf)).TotalMilliseconds < 500));
            string text = "";
            foreach (string pdf in pdfs)
            {
                // pdftotext with -layout writes each PDF's text to standard output, keeping
                // columns apart with spaces.
                Process process = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
                text += process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
            // Runs of spaces become one space, so tests can match strings such as "Cash: 5.20"
            // whatever the column padding was.
            return System.Text.RegularExpressions.Regex.Replace(text, " +", " ");
        }
    }

    /// <summary>
    /// Closes the message boxes the program shows on this thread and keeps their texts. Answer is
    /// the button a Yes/No box gets.
    /// </summary>
    class Boxes : IDisposable
    {
        public readonly List<string> Seen = new List<string>();
        readonly HashSet<Form> closed = new HashSet<Form>();
        public DialogResult Answer = DialogResult.Yes;
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Private text field of the platform's internal message box form, read through reflection.
        /// </summary>
        static readonly FieldInfo text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

        public Boxes()
        {
            timer.Interval = 50;
            // MessageBox.Show runs its own modal loop, which still dispatches this thread's timer
            // ticks. Each open box is therefore caught while it waits.
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The closed set records each box once, even if it is still open on later
                    // ticks. Setting DialogResult on a modal form closes it.
                    if (form.GetType() == text.DeclaringType && closed.Add(form))
                    {
                        Seen.Add((string)text.GetValue(form));
                        form.DialogResult = Answer;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>The boxes seen besides the server's "Connection Success".</summary>
        public List<string> Errors
        {
            get { return Seen.Where(s => s != "Connection Success").ToList(); }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
