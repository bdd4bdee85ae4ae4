/*
 * Keeps a local SQLite file, MyDatabase.sqlite, in step with a remote MySQL server for a
 * point-of-sale client. Activation goes through createLocalFileTable. It builds the local schema
 * when the file is missing, empties the copied tables, then has insertAdminAccount pull the
 * account row for the activation code from the pos_admin database into local user row 1. That
 * row's database column names the store database that connectionBasic opens, so every store-side
 * method needs activation to have run first. The insert methods then copy active reference rows
 * (staff, settings, products, taxes, restaurant data) from the store database into local tables,
 * and the delete methods empty those tables. The upload methods push one day's local sales to the
 * store database. Each method opens and closes its own connections, and most report failures in a
 * message box instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data.SQLite;
using System.IO;
using MySql.Data.MySqlClient;


using System.Data;
using System.Text.RegularExpressions;

namespace NORBEDOR
{
    /// <summary>
    /// Carries no state of its own besides the macAddress helper. Callers create an instance and
    /// call its methods in whatever order their screens need, subject to the activation order
    /// described at the top of the file.
    /// </summary>
    class internet
    {
        /// <summary>
        /// Imported from wininet.dll. It returns true when Windows reports any network connection.
        /// The out flags describing the connection kind are discarded by the only caller.
        /// </summary>
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int description, int reservedValue);

        /// <summary>
        /// Static, so forms can test connectivity without an instance. It asks only the local
        /// operating system, so a true result does not prove the MySQL server is reachable. Several
        /// methods below use it as a gate before any remote work.
        /// </summary>
        public static bool isInternetAvailable()
        {
            // Declared only to satisfy the out parameter; its value is never read.
            int description;
            return InternetGetConnectedState(out description, 0);
        }
        /// <summary>
        /// Shared helper whose GetMACAddress result serves as this device's identity. That result
        /// is written to user_device_identity, setting_sync, setting_sync_temp, sale_info,
        /// sale_product and setting_store_device, and remote rows are matched against it.
        /// </summary>
        macAddress macAddress = new macAddress();
        /// <summary>
        /// Paints the given label green with "Online" or red with "Offline" according to
        /// isInternetAvailable. It touches no database.
        /// </summary>
        public void checkConnection(Label topConnection)
        {
            if (isInternetAvailable())
            {
                topConnection.Text = "Online";
                topConnection.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                topConnection.Text = "Offline";
                topConnection.ForeColor = System.Drawing.Color.Red;
            }
        }

   
     

        /// <summary>
        /// Opens a connection to the fixed pos_admin database on the server named by the
        /// MySqlServer app setting, on port 3306. The caller receives it open and must close it.
        /// Convert Zero Datetime=True makes the MySQL connector turn zero dates into
        /// DateTime.MinValue instead of throwing when they are read.
        /// </summary>
        public MySqlConnection connectionAdmin()
        {
            string myConnection = "SERVER=" + System.Configuration.ConfigurationManager.AppSettings["MySqlServer"] + ";PORT=3306;DATABASE=pos_admin;UID=pos_user;PASSWORD=YOUR_DB_PASSWORD;Convert Zero Datetime=True";

            // Only MySqlException is caught here. Any other exception type from opening propagates
            // to the caller.
            try
            {
                MySqlConnection databaseConnection = new MySqlConnection(myConnection);
                databaseConnection.Open();
                // When the open succeeds this raises a "Connection Success" box on every call. A
                // single checkActiveCode therefore shows two of these boxes, one from activeSystem
                // and one from its own query.
                if (databaseConnection.State == System.Data.ConnectionState.Open) {
                    MessageBox.Show("Connection Success");
                }
                    
                return databaseConnection;
            }
            catch (MySqlException ex)
            {
                // After showing the server error, control falls through to return null. None of
                // the callers in this class test for null; their next command on it throws, and
                // their own catch blocks handle that.
                MessageBox.Show(ex.Message);
            }

            return null;
        }


        /// <summary>
        /// Opens the per-store database, whose name comes from the local user row 1 through
        /// getDatabase. There is no try block, so a failure to open throws straight into the
        /// calling method's catch. The caller owns the returned open connection and must close it.
        /// </summary>
        public MySqlConnection connectionBasic()
        {
            MySqlConnection databaseConnection = new MySqlConnection();
            // Before activation the local user table has no row 1, getDatabase returns an empty
            // string, and the connection string then selects no database. Queries on unqualified
            // table names then fail.
            string myConnection = "SERVER=" + System.Configuration.ConfigurationManager.AppSettings["MySqlServer"] + ";PORT=3306;DATABASE="+ getDatabase() + ";UID=pos_user;PASSWORD=YOUR_DB_PASSWORD;Convert Zero Datetime=True";
            databaseConnection.ConnectionString = myConnection;
            databaseConnection.Open();
            
            return  databaseConnection;
        }

        /// <summary>
        /// Returns a new open connection on each call, and the caller must close it. The path is
        /// relative, so the file resolves against the process working directory. System.Data.SQLite
        /// creates a missing file when opening by default, so any File.Exists check on this path
        /// must run before the first call here.
        /// </summary>
        public SQLiteConnection connectionLocal()
        {
            
            // WAL, so that a reader still open on one connection does not lock out later writes.
            SQLiteConnection myLocalConnection = new SQLiteConnection("Data Source = " + "MyDatabase.sqlite" + "; Version=3; Journal Mode=Wal;");
            myLocalConnection.Open();
            return myLocalConnection;
        }

        /// <summary>
        /// Returns the company_type stored in local user row 1. The starting value "9999" comes
        /// back unchanged when the file is missing, when the row is absent, or when an exception is
        /// caught. A missing file with no connection also shows a prompt. A missing file while
        /// online returns the starting value silently.
        /// </summary>
        public string checkFileJump()
        {
            string company_type="9999";

            try
            {
                // This check must come before connectionLocal. Opening the connection would create
                // the file and make the later branch read an empty file with no user table.
                if (!File.Exists("MyDatabase.sqlite"))
                {
                    if (!isInternetAvailable())
                    {
                        MessageBox.Show("Please Ensure Internet Connection.");
                        return company_type;
                    }

                }
                else
                {
                    SQLiteCommand command_check = connectionLocal().CreateCommand();
                    command_check.CommandText = "SELECT * FROM user WHERE id=1";
                    SQLiteDataReader checkResult_ = command_check.ExecuteReader();
                    // id is the integer primary key, so at most one row matches. The loop
                    // therefore assigns company_type once or not at all.
                    while (checkResult_.Read())
                    {
                        company_type = checkResult_["company_type"].ToString();
                    }
                    return company_type;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 1");
            }

            return company_type;
            
        }


        /// <summary>
        /// Routes startup to a sales screen using the same lookup as the string overload. "0" shows
        /// market, "1" shows restaurant, and any other value, including "9999" when the row is
        /// missing, also shows market. form1 is hidden instead of closed, so it stays alive behind
        /// the shown form.
        /// </summary>
        public void checkFileJump(Form1 form1)
        {
            try
            {
                if (!File.Exists("MyDatabase.sqlite"))
                {
                    if (!isInternetAvailable())
                    {
                        MessageBox.Show("Please Ensure Internet Connection.");
                    }

                }
                else
                {
                    string company_type = "9999";
                    SQLiteCommand command_check = connectionLocal().CreateCommand();
                    command_check.CommandText = "SELECT * FROM user WHERE id=1";
                    SQLiteDataReader checkResult_ = command_check.ExecuteReader();
                    while (checkResult_.Read())
                    {
                        company_type = checkResult_["company_type"].ToString();
                    }
                    // Both forms are constructed before the switch, although only one is shown.
                    // Whatever their constructors do runs for both.
                    market market = new market();
                    restaurant restaurant = new restaurant();

                    switch (company_type)
                    {
                        case "0":
                            market.Show();
                            form1.Visible = false;
                            break;
                        case "1":
                            restaurant.Show();
                            form1.Visible = false;
                            break;
                        default:
                            market.Show();
                            form1.Visible = false;
                            break;
                    }

                }

            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 2");
            }

           
        }





        /// <summary>
        /// Activation entry point. Only when isInternetAvailable is true does it sanitise the code,
        /// create the schema if the file is absent, clear every copied table, and pull the admin
        /// account. It returns 5 on every path, including offline and after a caught exception, so
        /// the return value says nothing about success.
        /// </summary>
        public int createLocalFileTable(string active_code)
        {
            try
            {
                if (isInternetAvailable())
                {
                    // Keeps ASCII letters and digits only. For example, "ab-12 CD" becomes
                    // "ab12CD", and that cleaned value is what gets sent to the server and stored
                    // locally.
                    active_code = Regex.Replace(active_code, "[^a-zA-Z0-9]", "");
                    if (!File.Exists("MyDatabase.sqlite"))
                    {
                        // The file is created explicitly before the connection opens, and the
                        // tables are created only in this branch. An existing file keeps its
                        // schema even if that schema differs from the statements below.
                        SQLiteConnection.CreateFile("MyDatabase.sqlite");
                        SQLiteConnection myLocalConnection = connectionLocal();
                        // One command object is reused for every CREATE statement by replacing
                        // CommandText. Each statement runs separately, with no transaction, so a
                        // failure midway leaves a file with only some tables. On the next run
                        // File.Exists skips creation entirely.
                        SQLiteCommand command = myLocalConnection.CreateCommand();

                        // create user table
                        command.CommandText = "CREATE TABLE user (id integer primary key NOT NULL, firstname, lastname, password, level, company_type, database, expire_date, active, active_code, deviceIdentity, auto_sync_time)";
                        // Most columns are declared without a type, so SQLite gives them no
                        // affinity and stores values in whatever type the parameter carries. The
                        // copy methods bind strings, so these columns hold text.
                        command.ExecuteNonQuery();

                        // create staff_login table
                        command.CommandText = "CREATE TABLE staff_login (id integer primary key NOT NULL, staff_id, staff_name, staff_login_time)";
                        command.ExecuteNonQuery();

                        // create setting table
                        command.CommandText = "CREATE TABLE setting (id integer primary key NOT NULL, supplier, department, class, unit, active)";
                        command.ExecuteNonQuery();

                        // create discount table
                        command.CommandText = "CREATE TABLE setting_discount (id integer primary key NOT NULL, department, class, amount, discount, discount_type)";
                        command.ExecuteNonQuery();

                        // create printer table
                        command.CommandText = "CREATE TABLE setting_printer (id integer primary key NOT NULL, receipt, paper, barcode, receipt_title, receipt_address, receipt_address2, receipt_phone)";
                        command.ExecuteNonQuery();

                        // create tax table
                        command.CommandText = "CREATE TABLE setting_tax (id integer primary key NOT NULL, pst, gst, lct, glct, hst)";
                        command.ExecuteNonQuery();

                        // create product table
                        command.CommandText = "CREATE TABLE product (id integer primary key NOT NULL, product_id, barcode_one, barcode_two, description, image_path, supplier, department, class, units integer, unit, gst_check, pst_check, lct_check, bottl_dep double, env double, quick_sale, sale_price double, wholesale_price double, active integer, inventory integer)";
                        // units, active and inventory have integer affinity and bottl_dep, env and
                        // the prices have real affinity. Numeric-looking strings bound by
                        // insertProduct are converted on storage, so "3" in units is stored as the
                        // integer 3, while non-numeric text stays text.
                        command.ExecuteNonQuery();

                        // create sale info table
                        command.CommandText = "CREATE TABLE sale_info (id integer primary key NOT NULL, invoice, cash, cc, cash_change, redeem_lotto, pur_lotto, subtotal, gst, pst, lct, env, dep, total, round_total, saved, time, return_to_company, staff_id, helper)";
                        command.ExecuteNonQuery();

                        // create sale product table
                        command.CommandText = "CREATE TABLE sale_product (id integer primary key NOT NULL, product_id, barcode, description, amount, price, invoice, time, return_to_company, helper)";
                        command.ExecuteNonQuery();

                        // create res location table
                        command.CommandText = "CREATE TABLE location (id integer primary key NOT NULL, location_name, location_table)";
                        command.ExecuteNonQuery();

                        // create menu table
                        command.CommandText = "CREATE TABLE menu (id integer primary key NOT NULL, res_menu_name, res_menu_list_number)";
                        command.ExecuteNonQuery();

                        // create sale res product table
                        command.CommandText = "CREATE TABLE res_product (id integer primary key NOT NULL, product_name, product_supplier, product_class, product_department, product_menu, pst_check, gst_check, lct_check, glct_check, price_mon, price_tue, price_wed, price_thu, price_fri, price_sat, price_sun, type)";
                        command.ExecuteNonQuery();

                        // create res temporary sale table
                        command.CommandText = "CREATE TABLE saleSmTemp (id integer primary key NOT NULL, product_id, barcode, amount, description, price, time, helper, customerNumber)";
                        command.ExecuteNonQuery();

                        // create other info table
                        command.CommandText = "CREATE TABLE otherInfo (id integer primary key NOT NULL, labelSubtotalNumber, labelGstNumber, labelPstNumber, labelEnvNumber, labelDepNumber, labelTotalNumber, textBoxCash, textBoxCreditCard, textBoxChange, textBoxRedeemLotto, textBoxPurchaseLotto, textBoxLottoOverlay, customerNumber)";
                        command.ExecuteNonQuery();
                        myLocalConnection.Close();
                    }

                    // Every reference table is emptied before the fresh copy, and user is emptied
                    // too. sale_info, sale_product, staff_login, saleSmTemp and otherInfo are not
                    // touched, so locally recorded sales survive re-activation.
                    deleteDataStaff();
                    deleteDataSetting();
                    deleteDataDiscount();
                    deleteDataPrinter();
                    deleteDataProduct();
                    deleteDataLocation();
                    deleteDataMenu();
                    deleteDataDish();
                    deleteDataTax();
                    // Runs after deleteDataStaff has emptied user. With no explicit id, SQLite
                    // gives the new row rowid max+1, which is 1 in an empty table, and every later
                    // lookup of id=1 depends on that.
                    insertAdminAccount(active_code);

                }
                else
                {
                    MessageBox.Show("Internet Connection Not Available");
                }
            }catch (Exception er)
            {
                MessageBox.Show(er.Message+" Internet Error 3");
            }
           
            // The other data copies (staff, settings, products and so on) are not started here.
            // They are separate public calls the caller makes afterwards.
            return 5;
        }

        
 /////////////////////////////////////////////////////////////////////
        //            check active code if exist of not
        public bool checkActiveCode(string active_code,Label time,string device_identity)
        {
            // Logs the attempt through activeSystem before checking anything, so every call, valid
            // or not, adds a remote log row. It then looks up active remote users with this hash
            // and accepts the device when user_device_identity, split on '!', contains
            // device_identity. For example, "aa!bb" with device "bb" splits into "aa" and "bb" and
            // returns true.
            bool result = true;
            try
            {
                // time.Text is already a string, and the extra ToString returns the same text. The
                // label's current text is what gets recorded as the activation time.
                activeSystem(active_code, time.Text.ToString(),device_identity);
                MySqlConnection connectionAdmin = this.connectionAdmin();
                // user_active is compared with the string '0'. The hash is bound as a parameter
                // rather than concatenated into the SQL.
                string myActiveCodeCheckConnection = "SELECT * FROM user WHERE user_hash = @active_code AND user_active>'0'";
                MySqlCommand command_check = new MySqlCommand(myActiveCodeCheckConnection, connectionAdmin);
                command_check.CommandType = System.Data.CommandType.Text;
                command_check.Parameters.AddWithValue("@active_code", active_code);
                MySqlDataReader checkResult_ = command_check.ExecuteReader();
                while (checkResult_.Read())
                {
                    string[] temp = checkResult_["user_device_identity"].ToString().Split('!');
                    foreach (string s in temp) 
                    {
                        if (s == device_identity)
                        {
                            // Returns on the first matching identity without reading further rows.
                            // With several matching users, the first one the server returns that
                            // lists this device decides the result.
                            return true;

                        }
                    }
                   
                }
                checkResult_.Close();
                connectionAdmin.Close();
                // Reached only when no row matched, either because there was no active user with
                // the hash or because none listed this device. The method then returns false.
                result=false;
            }
            catch( Exception e)
            {
                MessageBox.Show(e.Message+" check error 1");
            }
            return result;
        }

        /// <summary>
        /// Reads the database column of local user row 1 on a connection it closes itself. It
        /// returns an empty string when the row is missing. connectionBasic calls this on each
        /// open, so every store-side method reads the local file first.
        /// </summary>
        private string getDatabase()
        {
            SQLiteConnection myLocalConnectiondb = connectionLocal();
            
            SQLiteCommand command_check = myLocalConnectiondb.CreateCommand();

            string database="";

            command_check.CommandText = "SELECT * FROM user WHERE id=1";
            SQLiteDataReader checkResult_ = command_check.ExecuteReader();
            while (checkResult_.Read())
            {
                database = checkResult_["database"].ToString();
               
            }
            checkResult_.Close();
            myLocalConnectiondb.Close();

            return database;
        }

        /// <summary>
        /// Inserts one row into user_system_active on the admin database recording the code, time
        /// text and device identity. It has no catch, so a failure here propagates into
        /// checkActiveCode's catch before any lookup happens.
        /// </summary>
        private void activeSystem(string active_code,string time,string device_identity)
        {
            MySqlConnection connectionAdmin = this.connectionAdmin();
            string myActiveConnection = "INSERT INTO user_system_active (user_system_actived, user_system_active_time, user_system_active_device_identity) VALUES (@active_code, @time, @device_identity)";
            MySqlCommand command = new MySqlCommand(myActiveConnection, connectionAdmin);
            command.Parameters.AddWithValue("@active_code", active_code);
            command.Parameters.AddWithValue("@time", time);
            command.Parameters.AddWithValue("@device_identity", device_identity);
            command.ExecuteNonQuery();
            connectionAdmin.Close();
        }

        /////////////////////////////////////////////////////////////////////
        //            insert active code information
        public int insertAdminAccount(string active_code)
        {
            // Runs in two phases on one admin connection. First it sets the remote user's
            // user_device_identity to this device's identity alone, replacing whatever list was
            // stored there. Then it reads that user row back and inserts a local user row with the
            // same fields. auto_sync_time is left empty here and filled later by
            // updateUserAutoSyncTime.
            try
            {
                MySqlConnection connectionAdmin = this.connectionAdmin();
                string myUpdateConnection = "UPDATE user SET user_device_identity=@device_identity WHERE user_hash=@active_code";
                MySqlCommand command_update = new MySqlCommand(myUpdateConnection, connectionAdmin);
                command_update.Parameters.AddWithValue("@device_identity", macAddress.GetMACAddress());
                command_update.Parameters.AddWithValue("@active_code", active_code);
                // The update runs whether or not any row has this hash. If no row matches, nothing
                // changes remotely and the following read finds nothing, so no local row is
                // written.
                command_update.ExecuteNonQuery();


                // The local connection is opened while the admin connection stays open, and the
                // SQLite insert runs while the MySQL reader is still open. This works because the
                // two are different connections.
                SQLiteConnection myLocalConnection = connectionLocal();
                SQLiteCommand command = (SQLiteCommand)myLocalConnection.CreateCommand();
                // Unlike checkActiveCode, this lookup has no user_active filter, so an inactive
                // account is still copied locally.
                string myactiveConnection = "SELECT * FROM user WHERE user_hash = @active_code";
                MySqlCommand command_check = new MySqlCommand(myactiveConnection, connectionAdmin);
                command_check.CommandType = System.Data.CommandType.Text;
                command_check.Parameters.AddWithValue("@active_code", active_code);
                MySqlDataReader checkResult_ = command_check.ExecuteReader();

                while (checkResult_.Read())
                {
                    string firstName = checkResult_["user_firstName"].ToString();
                    string lastName = checkResult_["user_lastName"].ToString();
                    string password = checkResult_["user_password"].ToString();
                    string company_type = checkResult_["user_company_type"].ToString();
                    string level = checkResult_["user_level"].ToString();
                    string database = checkResult_["user_database"].ToString();
                    string expire_date = checkResult_["user_expire_date"].ToString();
                    string active = checkResult_["user_active"].ToString();

                    command.CommandText = "INSERT INTO user(firstName, lastName, password, company_type, level, database, expire_date, active, active_code, deviceIdentity) " +
                                                                 "VALUES (@firstName, @lastName, @password, @company_type, @level, @database, @expire_date, @active, @active_code, @deviceIdentity)";
                    // Parameters are cleared on each pass because the same SQLite command object
                    // is reused for every remote row. Without this, AddWithValue would append a
                    // second set of parameters with the same names.
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@firstName", firstName);
                    command.Parameters.AddWithValue("@lastName", lastName);
                    command.Parameters.AddWithValue("@password", password);
                    command.Parameters.AddWithValue("@company_type", company_type);
                    command.Parameters.AddWithValue("@level", level);
                    command.Parameters.AddWithValue("@database", database);
                    command.Parameters.AddWithValue("@expire_date", expire_date);
                    command.Parameters.AddWithValue("@active", active);
                    command.Parameters.AddWithValue("@active_code", active_code);
                    // The device identity is read again here instead of reusing the value written
                    // remotely above. Both calls go through the same helper.
                    command.Parameters.AddWithValue("@deviceIdentity", macAddress.GetMACAddress());
                    command.ExecuteNonQuery();


                }

                checkResult_.Close();
                connectionAdmin.Close();
                myLocalConnection.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 4");
            }
            
            // Returns 5 on every path, whether or not a row was copied.
            return 5;
        }

        
        /////////////////////////////////////////////////////////////////////
        //            get staff account information
        public int insertStaffAccount()
        {
            // Copies every remote staff row with staff_active=1 into the local user table, next to
            // the admin row. Only name, password, level and active are filled. Run after
            // activation: staff rows then take rowids 2 and up, and lookups of id=1 keep reading
            // the admin row. deleteDataStaff is the only method that empties this table, so
            // repeated calls append duplicates.
            try
            {
                MySqlConnection connectionBasic = this.connectionBasic();
                SQLiteConnection myLocalConnection = connectionLocal();
                SQLiteCommand command = myLocalConnection.CreateCommand();
                string mystaffConnection = "SELECT * FROM staff WHERE staff_active=1";
                MySqlCommand command_check = new MySqlCommand(mystaffConnection, connectionBasic);
                command_check.CommandType = System.Data.CommandType.Text;
                // The MySQL reader stays open while each SQLite insert runs. That is allowed
                // because the reader and the inserts use separate connections.
                MySqlDataReader checkResult_ = command_check.ExecuteReader();

                while (checkResult_.Read())
                {
                    string staff_firstname = checkResult_["staff_firstname"].ToString();
                    string staff_lastname = checkResult_["staff_lastname"].ToString();
                    string staff_password = checkResult_["staff_password"].ToString();
                    string staff_level = checkResult_["staff_level"].ToString();
                    string staff_active = checkResult_["staff_active"].ToString();

                    command.CommandText = "INSERT INTO user(firstname, lastname, password, level, active) " +
                                                                 "VALUES (@firstname, @lastname, @password, @level, @active)";
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@firstname", staff_firstname);
                    command.Parameters.AddWithValue("@lastname", staff_lastname);
                    command.Parameters.AddWithValue("@password", staff_password);
                    command.Parameters.AddWithValue("@level", staff_level);
                    command.Parameters.AddWithValue("@active", staff_active);
                    command.ExecuteNonQuery();
                }
                checkResult_.Close();
                connectionBasic.Close();
                myLocalConnection.Close();
                // It runs inside the same try, after the connections close, so it is reached only
                // when the staff copy finished without an exception.
                updateUserAutoSyncTime(); //intentionally put here
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 5");
            }
            
            // Returns 10 on every path.
            return 10;
        }

        /// <summary>
        /// Reads auto_sync_time from remote setting_sync row 1, appends ":00", and writes the
        /// result to local user row 1. For example, a remote "21:30" is stored as "21:30:00". When
        /// the remote row is missing, or local row 1 is absent, nothing changes. It returns 15 on
        /// every path.
        /// </summary>
        public int updateUserAutoSyncTime()
        {
            try
            {
                MySqlConnection connectionBasic = this.connectionBasic();
                SQLiteConnection myLocalConnection = connectionLocal();
                SQLiteCommand command = myLocalConnection.CreateCommand();
                string mystaffConnection = "SELECT * FROM setting_sync WHERE id=1";
                MySqlCommand command_check = new MySqlCommand(mystaffConnection, connectionBasic);
                command_check.CommandType = System.Data.CommandType.Text;
                MySqlDataReader checkResult_ = command_check.ExecuteReader();

                while (checkResult_.Read())
                {
                    string auto_sync_time = checkResult_["auto_sync_time"].ToString()+":00";
                    
                    command.CommandText = "UPDATE user SET auto_sync_time=@auto_sync_time WHERE id=1";
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@auto_sync_time", auto_sync_time);
                    command.ExecuteNonQuery();
                }
                checkResult_.Close();
                connectionBasic.Close();
                myLocalConnection.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 6");
            }
            
            return 15;
        }

        /// <summary>
        /// Returns local user row 1's auto_sync_time. The result is an empty string if the row is
        /// missing, the column was never filled, or an error is shown.
        /// </summary>
        public string getAutoSyncTime()
        {
            string time="";
            try
            {
                SQLiteConnection connectionLocal = this.connectionLocal();
                SQLiteCommand command_check = connectionLocal.CreateCommand();
                command_check.CommandText = "SELECT * FROM user WHERE id=1";
                SQLiteDataReader checkResult_ = command_check.ExecuteReader();
                while (checkResult_.Read())
                {
                    time = checkResult_["auto_sync_time"].ToString();
                }

                // Only the connection is closed here. The reader and its command are left to their
                // owners.
                connectionLocal.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 7");
            }

            return time;
        }
        /////////////////////////////////////////////////////////////////////
        //            delete staff account information       
        public void deleteDataStaff()
        {
            // Empties the whole local user table, admin row included, since every row inserted by
            // this class has a positive rowid. Until insertAdminAccount runs again, getDatabase
            // returns an empty string and connectionBasic cannot select a database.
            try
            {
                SQLiteConnection myLocalConnection = this.connectionLocal();
                SQLiteCommand command = myLocalConnection.CreateCommand();
                command.CommandText = "DELETE FROM user WHERE id>0";
                command.ExecuteNonQuery();
                myLocalConnection.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 8");
            }
        }


        /////////////////////////////////////////////////////////////////////
        //            get setting information
        public int insertSetting()
        {
            // Appends every remote setting row with setting_active=1 to the local setting table.
            // It does not clear the table first, so call deleteDataSetting beforehand or rows
            // repeat. Returns 20 on every path.
            try
            {
                MySqlConnection connectionBasic = this.connectionBasic();
                SQLiteConnection myLocalConnection = connectionLocal();
                SQLiteCommand command = myLocalConnection.CreateCommand();
                string mysettingConnection = "SELECT * FROM setting WHERE setting_active=1";
                MySqlCommand command_check = new MySqlCommand(mysettingConnection, connectionBasic);
                command_check.CommandType = System.Data.CommandType.Text;
                MySqlDataReader checkResult_ = command_check.ExecuteReader();

                while (checkResult_.Read())
                {
                    string supplier = checkResult_["setting_supplier"].ToString();
                    string department = checkResult_["setting_department"].ToString();
                    // Named classs because class is a C# keyword.
                    string classs = checkResult_["setting_class"].ToString();
                    string unit = checkResult_["setting_unit"].ToString();
                    string active = checkResult_["setting_active"].ToString();


                    command.CommandText = "INSERT INTO setting(supplier, department, class, unit, active) " +
                                                                 "VALUES (@supplier, @department, @class, @unit, @active)";
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@supplier", supplier);
                    command.Parameters.AddWithValue("@department", department);
                    command.Parameters.AddWithValue("@class", classs);
                    command.Parameters.AddWithValue("@unit", unit);
                    command.Parameters.AddWithValue("@active", active);
                    command.ExecuteNonQuery();
                }
                checkResult_.Close();
                connectionBasic.Close();
                myLocalConnection.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 9");
            }
            
            return 20;
        }

        /// <summary>
        /// Deletes every local setting row. Errors are shown in a box and not rethrown, so a caller
        /// cannot tell whether the delete happened.
        /// </summary>
        public void deleteDataSetting()
        {
            try
            {
                SQLiteConnection myLocalConnection = this.connectionLocal();
                SQLiteCommand command = myLocalConnection.CreateCommand();
                command.CommandText = "DELETE FROM setting WHERE id>0";
                command.ExecuteNonQuery();
                myLocalConnection.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 10");
            }
        }


        /////////////////////////////////////////////////////////////////////
        //            get discount setting information
        public int insertSettingDiscount()
        {
            // Copies all remote setting_discount rows with no active filter, as strings. Like the
            // other copies it appends, so deleteDataDiscount must run first to avoid duplicates.
            // Returns 30 on every path.
            try
            {
                MySqlConnection connectionBasic = this.connectionBasic();
                SQLiteConnection myLocalConnection = connectionLocal();
                SQLiteCommand command = myLocalConnection.CreateCommand();
                string mysettingConnection = "SELECT * FROM setting_discount";
                MySqlCommand command_check = new MySqlCommand(mysettingConnection, connectionBasic);
                command_check.CommandType = System.Data.CommandType.Text;
                MySqlDataReader checkResult_ = command_check.ExecuteReader();

                while (checkResult_.Read())
                {
                    string department = checkResult_["setting_discount_department"].ToString();
                    string classs = checkResult_["setting_discount_class"].ToString();
                    string amount = checkResult_["setting_discount_amount"].ToString();
                    string discount = checkResult_["setting_discount"].ToString();
                    string discount_type = checkResult_["setting_discount_type"].ToString();


                    command.CommandText = "INSERT INTO setting_discount(department, class, amount, discount, discount_type) " +
                                                                 "VALUES (@department, @class, @amount, @discount, @discount_type)";
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@department", department);
                    command.Parameters.AddWithValue("@class", classs);
                    command.Parameters.AddWithValue("@amount", amount);
                    command.Parameters.AddWithValue("@discount", discount);
                    command.Parameters.AddWithValue("@discount_type", discount_type);
                    command.ExecuteNonQuery();
                }
                checkResult_.Close();
                connectionBasic.Close();
                myLocalConnection.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 11");
            }
            
            return 30;
        }

        /// <summary>
        /// Empties the local setting_discount table, as activation does before a fresh copy.
        /// </summary>
        public void deleteDataDiscount()
        {
            try
            {
                SQLiteConnection myLocalConnection = this.connectionLocal();
                SQLiteCommand command = myLocalConnection.CreateCommand();
                command.CommandText = "DELETE FROM setting_discount WHERE id>0";
                command.ExecuteNonQuery();
                myLocalConnection.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 12");
            }
        }

        /////////////////////////////////////////////////////////////////////
        //            get printer setting information 
        public int insertSettingPrinter()
        {
            // Copies every remote setting_printer row into the local table, mapping each
            // setting_printer_ column to its short local name. It appends without clearing and
            // returns 40 on every path.
            try
            {
                MySqlConnection connectionBasic = this.connectionBasic();
                SQLiteConnection myLocalConnection = connectionLocal();
                SQLiteCommand command = myLocalConnection.CreateCommand();
                string mysettingConnection = "SELECT * FROM setting_printer";
                MySqlCommand command_check = new MySqlCommand(mysettingConnection, connectionBasic);
                command_check.CommandType = System.Data.CommandType.Text;
                MySqlDataReader checkResult_ = command_check.ExecuteReader();

                while (checkResult_.Read())
                {
                    string receipt = checkResult_["setting_printer_receipt"].ToString();
                    string paper = checkResult_["setting_printer_paper"].ToString();
                    string barcode = checkResult_["setting_printer_barcode"].ToString();
                    string receipt_title = checkResult_["setting_printer_receipt_title"].ToString();
                    string receipt_address = checkResult_["setting_printer_receipt_address"].ToString();
                    string receipt_address2 = checkResult_["setting_printer_receipt_address2"].ToString();
                    string receipt_phone = checkResult_["setting_printer_receipt_phone"].ToString();


                    command.CommandText = "INSERT INTO setting_printer(receipt, paper, barcode, receipt_title, receipt_address, receipt_address2, receipt_phone) " +
                                                                 "VALUES (@receipt, @paper, @barcode, @receipt_title, @receipt_address, @receipt_address2, @receipt_phone)";
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@receipt", receipt);
                    command.Parameters.AddWithValue("@paper", paper);
                    command.Parameters.AddWithValue("@barcode", barcode);
                    command.Parameters.AddWithValue("@receipt_title", receipt_title);
                    command.Parameters.AddWithValue("@receipt_address", receipt_address);
                    command.Parameters.AddWithValue("@receipt_address2", receipt_address2);
                    command.Parameters.AddWithValue("@receipt_phone", receipt_phone);
                    command.ExecuteNonQuery();
                }
                checkResult_.Close();
                connectionBasic.Close();
                myLocalConnection.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 13");
            }
            
            return 40;
        }

        /// <summary>
        /// Empties the local setting_printer table. Errors are only shown, never rethrown.
        /// </summary>
        public void deleteDataPrinter()
        {
            try
            {
                SQLiteConnection myLocalConnection = this.connectionLocal();
                SQLiteCommand command = myLocalConnection.CreateCommand();
                command.CommandText = "DELETE FROM setting_printer WHERE id>0";
                command.ExecuteNonQuery();
                myLocalConnection.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 14");
            }
        }



        /////////////////////////////////////////////////////////////////////
        //            get product setting information  
        public int insertProduct()
        {
            // Copies active remote products into the local product table. The remote id is stored
            // in product_id while the local id is assigned anew, so the two numbers differ.
            // department and class come from the remote columns ending in 1. inventory always
            // starts at "0". Returns 60 on every path.
            try
            {
                MySqlConnection connectionBasic = this.connectionBasic();
                SQLiteConnection myLocalConnection = connectionLocal();
                SQLiteCommand command = myLocalConnection.CreateCommand();
                string mysettingConnection = "SELECT * FROM product WHERE product_active=1";
                MySqlCommand command_check = new MySqlCommand(mysettingConnection, connectionBasic);
                command_check.CommandType = System.Data.CommandType.Text;
                MySqlDataReader checkResult_ = command_check.ExecuteReader();

                while (checkResult_.Read())
                {
                    string productid = checkResult_["id"].ToString();
                    string barcode1 = checkResult_["product_barcode_one"].ToString();
                    // Keeps only the first run of digits. For example, "BC-00123-7" becomes
                    // "00123", and a value with no digit becomes an empty string. Leading zeros
                    // survive because the result stays a string, but storing it in the untyped
                    // barcode column keeps it as text.
                    barcode1 = Regex.Match(barcode1, @"\d+").Value;
                    string barcode2 = checkResult_["product_barcode_two"].ToString();
                    barcode2 = Regex.Match(barcode2, @"\d+").Value;
                    string description = checkResult_["product_description"].ToString();
                    string image_path = checkResult_["product_image_path"].ToString(); ;
                    string supplier = checkResult_["product_supplier"].ToString();
                    string department = checkResult_["product_department1"].ToString();
                    string classs = checkResult_["product_class1"].ToString();
                    string unit_no = checkResult_["product_units"].ToString();
                    string unit = checkResult_["product_unit"].ToString();
                    string gst_check = checkResult_["product_gst_check"].ToString();
                    string pst_check = checkResult_["product_pst_check"].ToString();
                    string lct_check = checkResult_["product_lct_check"].ToString();
                    string bottl_dep = checkResult_["product_bottl_dep"].ToString();
                    string env = checkResult_["product_env"].ToString();
                    string quick_sale = checkResult_["product_quick_sale"].ToString();
                    string sale_price = checkResult_["product_sale_price"].ToString();
                    string wholesale_price = checkResult_["product_wholesale_price"].ToString();
                    string active = checkResult_["product_active"].ToString();
                    

                    command.CommandText = "INSERT INTO product(product_id, barcode_one, barcode_two, description, image_path, supplier, department, class, units, unit, gst_check, pst_check, lct_check, bottl_dep, env, quick_sale, sale_price, wholesale_price, active, inventory) " +
                                                                 "VALUES (@product_id, @barcode_one, @barcode_two, @description, @image_path, @supplier, @department, @class, @units, @unit, @gst_check, @pst_check, @lct_check, @bottl_dep, @env, @quick_sale, @sale_price, @wholesale_price, @active, @inventory)";
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@product_id", productid);
                    command.Parameters.AddWithValue("@barcode_one", barcode1);
                    command.Parameters.AddWithValue("@barcode_two", barcode2);
                    command.Parameters.AddWithValue("@description", description);
                    command.Parameters.AddWithValue("@image_path", image_path);
                    command.Parameters.AddWithValue("@supplier", supplier);
                    command.Parameters.AddWithValue("@department", department);
                    command.Parameters.AddWithValue("@class", classs);
                    command.Parameters.AddWithValue("@units", unit_no);
                    command.Parameters.AddWithValue("@unit", unit);
                    command.Parameters.AddWithValue("@gst_check", gst_check);
                    command.Parameters.AddWithValue("@pst_check", pst_check);
                    command.Parameters.AddWithValue("@lct_check", lct_check);
                    command.Parameters.AddWithValue("@bottl_dep", bottl_dep);
                    command.Parameters.AddWithValue("@env", env);
                    command.Parameters.AddWithValue("@quick_sale", quick_sale);
                    command.Parameters.AddWithValue("@sale_price", sale_price);
                    command.Parameters.AddWithValue("@wholesale_price", wholesale_price);
                    command.Parameters.AddWithValue("@active", active);
                    // Every copied product starts with inventory 0. Any stock count already held
                    // locally is lost because deleteDataProduct ran first during activation.
                    command.Parameters.AddWithValue("@inventory", "0");
                    command.ExecuteNonQuery();
                }
                checkResult_.Close();
                connectionBasic.Close();
                myLocalConnection.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 15");
            }
            
            return 60;
        }

        /// <summary>
        /// Empties the local product table. Local sales reference products only by copied values,
        /// so sale rows are unaffected.
        /// </summary>
        public void deleteDataProduct()
        {
            try
            {
                SQLiteConnection myLocalConnection = this.connectionLocal();
                SQLiteCommand command = myLocalConnection.CreateCommand();
                command.CommandText = "DELETE FROM product WHERE id>0";
                command.ExecuteNonQuery();
                myLocalConnection.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 16");
            }
        }

        /////////////////////////////////////////////////////////////////////
        //            get location setting information  
        public int insertLocation()
        {
            // Copies remote res_location rows whose location_active is 1 into the local location
            // table, name and table fields only. Appends, and returns 70 on every path.
            try
            {
                MySqlConnection connectionBasic = this.connectionBasic();
                SQLiteConnection myLocalConnection = connectionLocal();
                SQLiteCommand command = myLocalConnection.CreateCommand();
                string mysettingConnection = "SELECT * FROM res_location WHERE location_active=1";
                MySqlCommand command_check = new MySqlCommand(mysettingConnection, connectionBasic);
                command_check.CommandType = System.Data.CommandType.Text;
                MySqlDataReader checkResult_ = command_check.ExecuteReader();

                while (checkResult_.Read())
                {
                    string res_location_name = checkResult_["location_name"].ToString();
                    string res_location_table = checkResult_["location_table"].ToString();


                    command.CommandText = "INSERT INTO location(location_name, location_table) " +
                                                                 "VALUES (@location_name, @location_table)";
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@location_name", res_location_name);
                    command.Parameters.AddWithValue("@location_table", res_location_table);
                    command.ExecuteNonQuery();
                }
                checkResult_.Close();
                connectionBasic.Close();
                myLocalConnection.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 17");
            }
            
            return 70;
        }

        /// <summary>
        /// Empties the local location table.
        /// </summary>
        public void deleteDataLocation()
        {
            try
            {
                SQLiteConnection myLocalConnection = this.connectionLocal();
                SQLiteCommand command = myLocalConnection.CreateCommand();
                command.CommandText = "DELETE FROM location WHERE id>0";
                command.ExecuteNonQuery();
                myLocalConnection.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 18");
            }
        }

        /////////////////////////////////////////////////////////////////////
        //            get menu setting information  
        public int insertMenu()
        {
            // Copies active remote res_menu rows, keeping their name and list number, into the
            // local menu table. Appends, and returns 80 on every path.
            try
            {
                MySqlConnection connectionBasic = this.connectionBasic();
                SQLiteConnection myLocalConnection = connectionLocal();
                SQLiteCommand command = myLocalConnection.CreateCommand();
                string mysettingConnection = "SELECT * FROM res_menu WHERE res_menu_active=1";
                MySqlCommand command_check = new MySqlCommand(mysettingConnection, connectionBasic);
                command_check.CommandType = System.Data.CommandType.Text;
                MySqlDataReader checkResult_ = command_check.ExecuteReader();

                while (checkResult_.Read())
                {
                    string res_menu_name = checkResult_["res_menu_name"].ToString();
                    string res_menu_list_number = checkResult_["res_menu_list_number"].ToString();


                    command.CommandText = "INSERT INTO menu(res_menu_name, res_menu_list_number) " +
                                                                 "VALUES (@res_menu_name, @res_menu_list_number)";
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@res_menu_name", res_menu_name);
                    command.Parameters.AddWithValue("@res_menu_list_number", res_menu_list_number);
                    command.ExecuteNonQuery();
                }
                
                checkResult_.Close();
                connectionBasic.Close();
                myLocalConnection.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 19");
            }
            return 80;
        }

        /// <summary>
        /// Empties the local menu table.
        /// </summary>
        public void deleteDataMenu()
        {
            try
            {
                SQLiteConnection myLocalConnection = this.connectionLocal();
                SQLiteCommand command = myLocalConnection.CreateCommand();
                command.CommandText = "DELETE FROM menu WHERE id>0";
                command.ExecuteNonQuery();
                myLocalConnection.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 20");
            }
        }

        /////////////////////////////////////////////////////////////////////
        //            get res product setting information 
        public int insertResProduct()
        {
            // Copies active remote res_product rows, including seven per-weekday prices, into
            // local res_product. The remote product_type column lands in the local column type.
            // Appends, and returns 100 on every path.
            try
            {
                MySqlConnection connectionBasic = this.connectionBasic();
                SQLiteConnection myLocalConnection = connectionLocal();
                SQLiteCommand command = myLocalConnection.CreateCommand();
                string mysettingConnection = "SELECT * FROM res_product WHERE product_active=1";
                MySqlCommand command_check = new MySqlCommand(mysettingConnection, connectionBasic);
                command_check.CommandType = System.Data.CommandType.Text;
                MySqlDataReader checkResult_ = command_check.ExecuteReader();

                while (checkResult_.Read())
                {
                    string product_name = checkResult_["product_name"].ToString();
                    string product_supplier = checkResult_["product_supplier"].ToString();
                    string product_class = checkResult_["product_class"].ToString();
                    string product_department = checkResult_["product_department"].ToString();
                    string product_menu = checkResult_["product_menu"].ToString();
                    string pst_check = checkResult_["pst_check"].ToString();
                    string gst_check = checkResult_["gst_check"].ToString();
                    string lct_check = checkResult_["lct_check"].ToString();
                    string glct_check = checkResult_["glct_check"].ToString();
                    string price_mon = checkResult_["price_mon"].ToString();
                    string price_tue = checkResult_["price_tue"].ToString();
                    string price_wed = checkResult_["price_wed"].ToString();
                    string price_thu = checkResult_["price_thu"].ToString();
                    string price_fri = checkResult_["price_fri"].ToString();
                    string price_sat = checkResult_["price_sat"].ToString();
                    string price_sun = checkResult_["price_sun"].ToString();
                    string product_type = checkResult_["product_type"].ToString();



                    command.CommandText = "INSERT INTO res_product(product_name, product_supplier, product_class, product_department, product_menu, pst_check, gst_check, lct_check, glct_check, price_mon, price_tue, price_wed, price_thu, price_fri, price_sat, price_sun, type) " +
                                                                 "VALUES (@product_name, @product_supplier, @product_class, @product_department, @product_menu, @pst_check, @gst_check, @lct_check, @glct_check, @price_mon, @price_tue, @price_wed, @price_thu, @price_fri, @price_sat, @price_sun, @type)";
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@product_name", product_name);
                    command.Parameters.AddWithValue("@product_supplier", product_supplier);
                    command.Parameters.AddWithValue("@product_class", product_class);
                    command.Parameters.AddWithValue("@product_department", product_department);
                    command.Parameters.AddWithValue("@product_menu", product_menu);
                    command.Parameters.AddWithValue("@pst_check", pst_check);
                    command.Parameters.AddWithValue("@gst_check", gst_check);
                    command.Parameters.AddWithValue("@lct_check", lct_check);
                    command.Parameters.AddWithValue("@glct_check", glct_check);
                    command.Parameters.AddWithValue("@price_mon", price_mon);
                    command.Parameters.AddWithValue("@price_tue", price_tue);
                    command.Parameters.AddWithValue("@price_wed", price_wed);
                    command.Parameters.AddWithValue("@price_thu", price_thu);
                    command.Parameters.AddWithValue("@price_fri", price_fri);
                    command.Parameters.AddWithValue("@price_sat", price_sat);
                    command.Parameters.AddWithValue("@price_sun", price_sun);
                    command.Parameters.AddWithValue("@type", product_type);
                    command.ExecuteNonQuery();
                }
                checkResult_.Close();
                connectionBasic.Close();
                myLocalConnection.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 201");
            }
            
            return 100;
        }

        /// <summary>
        /// Empties local res_product, the table insertResProduct fills.
        /// </summary>
        public void deleteDataDish()
        {
            try
            {
                SQLiteConnection myLocalConnection = this.connectionLocal();
                SQLiteCommand command = myLocalConnection.CreateCommand();
                command.CommandText = "DELETE FROM res_product WHERE id>0";
                command.ExecuteNonQuery();
                myLocalConnection.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 202");
            }
        }

        /////////////////////////////////////////////////////////////////////
        //            get tax setting information
        public int insertTax()
        {
            // Copies every remote setting_tax row. The find methods below read only local id 1, so
            // after deleteDataTax empties the table the first copied row becomes id 1 and any
            // further rows are ignored by them. Returns 65 on every path.
            try
            {
                MySqlConnection connectionBasic = this.connectionBasic();
                SQLiteConnection myLocalConnection = connectionLocal();
                SQLiteCommand command = myLocalConnection.CreateCommand();
                string mysettingConnection = "SELECT * FROM setting_tax";
                MySqlCommand command_check = new MySqlCommand(mysettingConnection, connectionBasic);
                command_check.CommandType = System.Data.CommandType.Text;
                MySqlDataReader checkResult_ = command_check.ExecuteReader();

                while (checkResult_.Read())
                {
                    string pst = checkResult_["pst"].ToString();
                    string gst = checkResult_["gst"].ToString();
                    string lct = checkResult_["lct"].ToString();
                    string glct = checkResult_["glct"].ToString();
                    string hst = checkResult_["hst"].ToString();

                    command.CommandText = "INSERT INTO setting_tax(pst, gst, lct, glct, hst) " +
                                                                 "VALUES (@pst, @gst, @lct, @glct, @hst)";
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@pst", pst);
                    command.Parameters.AddWithValue("@gst", gst);
                    command.Parameters.AddWithValue("@lct", lct);
                    command.Parameters.AddWithValue("@glct", glct);
                    command.Parameters.AddWithValue("@hst", hst);
                    command.ExecuteNonQuery();
                }
                
                checkResult_.Close();
                connectionBasic.Close();
                myLocalConnection.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 205");
            }
            return 65;
        }

        /// <summary>
        /// Empties local setting_tax. Until insertTax runs again, the find methods below find no
        /// row and return 0.
        /// </summary>
        public void deleteDataTax()
        {
            try
            {
                SQLiteConnection myLocalConnection = this.connectionLocal();
                SQLiteCommand command = myLocalConnection.CreateCommand();
                command.CommandText = "DELETE FROM setting_tax WHERE id>0";
                command.ExecuteNonQuery();
                myLocalConnection.Close();
            }catch(Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 206");
            }
        }

        /// <summary>
        /// Writes '0' to every sync flag of remote setting_sync row 1 and stamps this device's
        /// identity. There is no try block, so connection or query errors propagate to the caller.
        /// </summary>
        public void updateSyncStatus()
        {
            MySqlConnection connectionBasic = this.connectionBasic();
            string mysettingConnection = "UPDATE setting_sync SET staff='0',location='0',setting='0',discount='0',printer='0',product='0',sale_info='0', device_identity=@device_identity WHERE id=1";
            MySqlCommand command_check = new MySqlCommand(mysettingConnection, connectionBasic);
            command_check.Parameters.AddWithValue("@device_identity", macAddress.GetMACAddress());
            command_check.ExecuteNonQuery();
            connectionBasic.Close();
        }

        /// <summary>
        /// Records one sync event in remote setting_sync_temp. checkUpdate must hold at least eight
        /// values, in the same order checkSyncUpdate produces them. cashier must contain a space,
        /// because the second space-separated word is stored as helper; for example, "Staff A"
        /// stores "A". Fewer words throw IndexOutOfRangeException, which is not caught here.
        /// </summary>
        public void insertSyncStatus(string[] checkUpdate,string labe_time,string cashier)
        {
            string[] helper = cashier.Split(' ');
            MySqlConnection connectionBasic = this.connectionBasic();
            string mysettingConnection = "INSERT INTO setting_sync_temp(staff, location, setting, discount, printer, product, sale_info, auto_sync, time, helper, device_identity) VALUES (@staff, @location, @setting, @discount, @printer, @product, @sale_info, @auto_sync, @time, @helper, @device_identity)";
            MySqlCommand command_check = new MySqlCommand(mysettingConnection, connectionBasic);
            command_check.Parameters.AddWithValue("@staff", checkUpdate[0]);
            command_check.Parameters.AddWithValue("@location", checkUpdate[1]);
            command_check.Parameters.AddWithValue("@setting", checkUpdate[2]);
            command_check.Parameters.AddWithValue("@discount", checkUpdate[3]);
            command_check.Parameters.AddWithValue("@printer", checkUpdate[4]);
            command_check.Parameters.AddWithValue("@product", checkUpdate[5]);
            command_check.Parameters.AddWithValue("@sale_info", checkUpdate[6]);
            command_check.Parameters.AddWithValue("@auto_sync", checkUpdate[7]);
            command_check.Parameters.AddWithValue("@time", labe_time);
            command_check.Parameters.AddWithValue("@helper", helper[1]);
            command_check.Parameters.AddWithValue("@device_identity", macAddress.GetMACAddress());
            command_check.ExecuteNonQuery();
            connectionBasic.Close();
        }

        /// <summary>
        /// Reads the eight sync flags from remote setting_sync and joins them with single spaces in
        /// the order staff, location, setting, discount, printer, product, sale_info, auto_sync.
        /// For example, flags 1,0,0,0,1,0,0,1 give "1 0 0 0 1 0 0 1". With several rows the last
        /// one read wins. On error or with no rows the result is seven spaces.
        /// </summary>
        public string checkSyncUpdate()
        {
            string staff="";
            string location = "";
            string setting = "";
            string discount = "";
            string printer = "";
            string product = "";
            string sale_info = "";
            string auto_sync="";
            try
            {
                MySqlConnection connectionBasic = this.connectionBasic();
                string mysettingConnection = "SELECT * FROM setting_sync";
                MySqlCommand command_check = new MySqlCommand(mysettingConnection, connectionBasic);
                command_check.CommandType = System.Data.CommandType.Text;
                MySqlDataReader checkResult_ = command_check.ExecuteReader();

                while (checkResult_.Read())
                {
                    staff = checkResult_["staff"].ToString();
                    location = checkResult_["location"].ToString();
                    setting = checkResult_["setting"].ToString();
                    discount = checkResult_["discount"].ToString();
                    printer = checkResult_["printer"].ToString();
                    product = checkResult_["product"].ToString();
                    sale_info = checkResult_["sale_info"].ToString();
                    auto_sync = checkResult_["auto_sync"].ToString();
                }
                checkResult_.Close();
                connectionBasic.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 21");
            }
            
            return staff + " " + location + " " + setting + " " + discount + " " + printer + " " + product + " " + sale_info + " " + auto_sync;
        }

        /////////////////////////////////////////////////////////////////////
        //            find active in basic information
        public string findActiveCode()
        {
            // Returns the activation code stored in local user row 1, or an empty string when the
            // row is missing. It has no try block, so a missing table throws to the caller.
            SQLiteConnection myLocalConnection = connectionLocal();
            SQLiteCommand command_check = myLocalConnection.CreateCommand();

            command_check.CommandText = "SELECT * FROM user WHERE id='1'";
            SQLiteDataReader checkResult_ = command_check.ExecuteReader();
            while (checkResult_.Read())
            {
                // The return happens on the first row, before the reader is closed. Only the
                // no-row path reaches the Close below.
                return checkResult_["active_code"].ToString();
            }
            checkResult_.Close();
            return "";
        }

        /////////////////////////////////////////////////////////////////////
        //           test upload data information
        public string findUploadTime()
        {
            // Returns sale_info_sync_date from remote setting_sync, keeping the last row read. The
            // result is an empty string on error or when there are no rows.
            string last_sync_time = "";
            try
            {
                MySqlConnection connectionBasic = this.connectionBasic();
                string mysettingConnection = "SELECT * FROM setting_sync";
                MySqlCommand command_check = new MySqlCommand(mysettingConnection, connectionBasic);
                command_check.CommandType = System.Data.CommandType.Text;
                MySqlDataReader checkResult_ = command_check.ExecuteReader();

                while (checkResult_.Read())
                {
                    last_sync_time = checkResult_["sale_info_sync_date"].ToString();
                }
                checkResult_.Close();
                connectionBasic.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 22");
            }
            
            return last_sync_time;
        }

        public string findCashOutDate()
        {
            // Same shape as findUploadTime, but it reads the cash_out_date column and reports
            // errors with its own message text.
            string last_cashout_date = "";
            try
            {
                MySqlConnection connectionBasic = this.connectionBasic();
                string mysettingConnection = "SELECT * FROM setting_sync";
                MySqlCommand command_check = new MySqlCommand(mysettingConnection, connectionBasic);
                command_check.CommandType = System.Data.CommandType.Text;
                MySqlDataReader checkResult_ = command_check.ExecuteReader();

                while (checkResult_.Read())
                {
                    last_cashout_date = checkResult_["cash_out_date"].ToString();
                }
                checkResult_.Close();
                connectionBasic.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error Cash Out");
            }
            return last_cashout_date;
        }

        /// <summary>
        /// Pushes local sales whose date(time) equals timestamp to the store database, so timestamp
        /// must be in the YYYY-MM-DD form SQLite's date() returns. A remote sale counts as the same
        /// one when time, helper, device identity and total all match. A new sale gets an invoice
        /// and its products inserted. A matched sale keeps its remote invoice and has its products
        /// deleted and inserted again. Returns 50 on every path.
        /// </summary>
        public int uploadLocalToOnline(string timestamp)
        {
            try
            {
                if (isInternetAvailable())
                {
                    // Read once so the same identity is used for matching and for every row
                    // written during this upload.
                    string macAddress = this.macAddress.GetMACAddress();
                    MySqlConnection connectionBasic = this.connectionBasic();
                    SQLiteConnection myLocalConnection = this.connectionLocal();
                    SQLiteCommand command_Info = myLocalConnection.CreateCommand();
                    SQLiteCommand command_Product = myLocalConnection.CreateCommand();

                    string max_invoice = "";
                    string order_time = "";
                    string order_helper = "";
                    string order_invoice = "";
                    string order_invoice_check="";
                    string order_total="";

                    command_Info.CommandText = "SELECT * FROM sale_info WHERE date(time)=@timestamp ORDER BY id";
                    command_Info.Parameters.AddWithValue("@timestamp", timestamp);
                    // The outer reader stays open across the whole loop, while command_Product
                    // runs further readers on the same SQLite connection. SQLite allows several
                    // open readers on one connection.
                    SQLiteDataReader testResult_ = command_Info.ExecuteReader();

                    while (testResult_.Read())
                    {
                        bool newdatabase = true;

                        order_time = testResult_["time"].ToString();
                        order_helper = testResult_["helper"].ToString();
                        order_invoice = testResult_["invoice"].ToString();
                        order_total = testResult_["total"].ToString();

                        // Matching uses the local time and total strings compared with the remote
                        // columns. A sale whose total changed locally after an earlier upload no
                        // longer matches and is treated as new.
                        string mycheckConnection = "SELECT * FROM sale_info WHERE sale_info_time=@time AND helper=@helper AND sale_info_device_identity=@device_identity AND sale_info_total=@total ORDER BY id";
                        MySqlCommand command_checktwo = new MySqlCommand(mycheckConnection, connectionBasic);
                        command_checktwo.CommandType = System.Data.CommandType.Text;
                        command_checktwo.Parameters.AddWithValue("@time", order_time);
                        command_checktwo.Parameters.AddWithValue("@helper", order_helper);
                        command_checktwo.Parameters.AddWithValue("@device_identity", macAddress);
                        command_checktwo.Parameters.AddWithValue("@total", order_total);
                        MySqlDataReader checkResult = command_checktwo.ExecuteReader();
                        while (checkResult.Read())
                        {

                            newdatabase = false;
                            // If several remote rows match, the invoice of the last one read is
                            // used for the delete and reinsert below.
                            order_invoice_check = checkResult["sale_info_invoice"].ToString();

                        }
                        // Connector/NET allows only one open reader per MySQL connection. Each
                        // remote reader is therefore closed before the next command runs on
                        // connectionBasic.
                        checkResult.Close();


                        // get the unique invoice number
                        string mymaxConnection = "SELECT max(id) as lagernumber FROM sale_info";
                        MySqlCommand command_checkone = new MySqlCommand(mymaxConnection, connectionBasic);
                        command_checkone.CommandType = System.Data.CommandType.Text;
                        MySqlDataReader checkResult_one = command_checkone.ExecuteReader();
                        while (checkResult_one.Read())
                        {
                            // max(id) on an empty table yields NULL, which becomes an empty
                            // string. max_invoice then keeps its earlier value: "" on the first
                            // sale, or the previous sale's number later in the loop.
                            if (checkResult_one["lagernumber"].ToString() != "")
                            {
                                max_invoice = checkResult_one["lagernumber"].ToString();
                            }
                        }
                        // The maximum is fetched even for matched sales, although only the
                        // new-sale branch uses max_invoice.
                        checkResult_one.Close();

                        // test if there is any data to be inserted
                        if (newdatabase)
                        {
                            // insert sale info table
                            string myinsertConnectionInfo = "INSERT INTO sale_info (sale_info_invoice, sale_info_cash, sale_info_cc, sale_info_cash_change, sale_info_redeem_lotto, sale_info_pur_lotto, sale_info_subtotal, sale_info_gst, sale_info_pst, sale_info_env, sale_info_dep, sale_info_total, sale_info_round_total, sale_info_saved, sale_info_time, sale_info_return_to_company, sale_info_device_identity, sale_info_staff_id, helper) VALUES (@invoice, @cash, @cc, @cash_change, @redeem_lotto, @pur_lotto, @subtotal, @gst, @pst, @env, @dep, @total, @round_total, @saved, @time, @return_to_company, @device_identity, @staff_id, @helper)";
                            // The local lct column has no remote counterpart and is not sent.
                            // Every other money and time field is copied as text from the current
                            // outer row.
                            MySqlCommand command_insert = new MySqlCommand(myinsertConnectionInfo, connectionBasic);
                            command_insert.Parameters.AddWithValue("@invoice", max_invoice);
                            command_insert.Parameters.AddWithValue("@cash", testResult_["cash"].ToString());
                            command_insert.Parameters.AddWithValue("@cc", testResult_["cc"].ToString());
                            command_insert.Parameters.AddWithValue("@cash_change", testResult_["cash_change"].ToString());
                            command_insert.Parameters.AddWithValue("@redeem_lotto", testResult_["redeem_lotto"].ToString());
                            command_insert.Parameters.AddWithValue("@pur_lotto", testResult_["pur_lotto"].ToString());
                            command_insert.Parameters.AddWithValue("@subtotal", testResult_["subtotal"].ToString());
                            command_insert.Parameters.AddWithValue("@gst", testResult_["gst"].ToString());
                            command_insert.Parameters.AddWithValue("@pst", testResult_["pst"].ToString());
                            command_insert.Parameters.AddWithValue("@env", testResult_["env"].ToString());
                            command_insert.Parameters.AddWithValue("@dep", testResult_["dep"].ToString());
                            command_insert.Parameters.AddWithValue("@total", testResult_["total"].ToString());
                            command_insert.Parameters.AddWithValue("@round_total", testResult_["round_total"].ToString());
                            command_insert.Parameters.AddWithValue("@saved", testResult_["saved"].ToString());
                            command_insert.Parameters.AddWithValue("@time", testResult_["time"].ToString());
                            command_insert.Parameters.AddWithValue("@return_to_company", testResult_["return_to_company"].ToString());
                            command_insert.Parameters.AddWithValue("@device_identity", macAddress);
                            command_insert.Parameters.AddWithValue("@staff_id", testResult_["staff_id"].ToString());
                            command_insert.Parameters.AddWithValue("@helper", testResult_["helper"].ToString());
                            command_insert.ExecuteNonQuery();


                            /* 
                                  delete autoincrement and reassign 
                            */
                            order_invoice = testResult_["invoice"].ToString();
                            
                            // delete autoincrement product table
                            string mydeleteConnection = "ALTER TABLE sale_product AUTO_INCREMENT=1";
                            // MySQL will not set AUTO_INCREMENT below the current maximum id.
                            // Setting it to 1 therefore moves the counter to one past the highest
                            // remaining sale_product id.
                            MySqlCommand command_delete = new MySqlCommand(mydeleteConnection, connectionBasic);
                            command_delete.ExecuteNonQuery();

                            // Test product table for upload
                            command_Product.CommandText = "SELECT * FROM sale_product WHERE date(time)=@timestamp AND invoice=@invoice ORDER BY id";
                            command_Product.Parameters.Clear();
                            command_Product.Parameters.AddWithValue("@timestamp", timestamp);
                            command_Product.Parameters.AddWithValue("@invoice", testResult_["invoice"].ToString());
                            // Local products are found by the local invoice number, but they are
                            // written remotely under max_invoice, so the remote sale_info and
                            // sale_product rows share that value.
                            SQLiteDataReader testProductResult_ = command_Product.ExecuteReader();
                            while (testProductResult_.Read())
                            {
                                string myproductinsertConnection = "INSERT INTO sale_product (sale_product_id, sale_product_barcode, sale_product_description, sale_product_amount, sale_product_price, sale_product_invoice, sale_product_time, sale_product_return_to_company, sale_product_device_identity, helper) VALUES (@product_id, @barcode, @description, @amount, @price, @invoice, @time, @return_to_company, @device_identity, @helper)";
                                MySqlCommand command_productinsert = new MySqlCommand(myproductinsertConnection, connectionBasic);
                                command_productinsert.Parameters.AddWithValue("@product_id", testProductResult_["product_id"].ToString());
                                command_productinsert.Parameters.AddWithValue("@barcode", testProductResult_["barcode"].ToString());
                                command_productinsert.Parameters.AddWithValue("@description", testProductResult_["description"].ToString());
                                command_productinsert.Parameters.AddWithValue("@amount", testProductResult_["amount"].ToString());
                                command_productinsert.Parameters.AddWithValue("@price", testProductResult_["price"].ToString());
                                command_productinsert.Parameters.AddWithValue("@invoice", max_invoice);
                                command_productinsert.Parameters.AddWithValue("@time", testProductResult_["time"].ToString());
                                command_productinsert.Parameters.AddWithValue("@return_to_company", testProductResult_["return_to_company"].ToString());
                                command_productinsert.Parameters.AddWithValue("@device_identity", macAddress);
                                command_productinsert.Parameters.AddWithValue("@helper", testProductResult_["helper"].ToString());
                                command_productinsert.ExecuteNonQuery();

                            }
                            testProductResult_.Close();

                        }
                        else
                        {
                            // delete old sale product rows

                            string mydeleteConnection = "DELETE FROM sale_product WHERE sale_product_invoice = @invoice";
                            // Removes every remote product row carrying the matched invoice, from
                            // any device, before the local lines are inserted again. This keeps
                            // repeated uploads of one sale from doubling its product rows.
                            MySqlCommand command_delete = new MySqlCommand(mydeleteConnection, connectionBasic);
                            command_delete.Parameters.AddWithValue("@invoice", order_invoice_check);
                            command_delete.ExecuteNonQuery();

                            

                            /* 
                                 delete autoincrement and reassign 
                            */

                            // delete autoincrement product table
                            mydeleteConnection = "ALTER TABLE sale_product AUTO_INCREMENT=1";
                            // Runs after the delete, so the counter drops to just past the
                            // remaining maximum and the reinserted lines reuse ids freed at the
                            // top of the range.
                            command_delete = new MySqlCommand(mydeleteConnection, connectionBasic);
                            command_delete.ExecuteNonQuery();

                            // Test product table for upload
                            command_Product.CommandText = "SELECT * FROM sale_product WHERE date(time)=@timestamp AND invoice=@invoice ORDER BY id";
                            command_Product.Parameters.Clear();
                            command_Product.Parameters.AddWithValue("@timestamp", timestamp);
                            // Here the local invoice read at the top of this pass is used. It
                            // equals testResult_["invoice"], which the new-sale branch reads
                            // directly.
                            command_Product.Parameters.AddWithValue("@invoice", order_invoice);
                            SQLiteDataReader testProductResult_ = command_Product.ExecuteReader();
                            while (testProductResult_.Read())
                            {
                                string myproductinsertConnection = "INSERT INTO sale_product (sale_product_id, sale_product_barcode, sale_product_description, sale_product_amount, sale_product_price, sale_product_invoice, sale_product_time, sale_product_return_to_company, sale_product_device_identity, helper) VALUES (@product_id, @barcode, @description, @amount, @price, @invoice, @time, @return_to_company, @device_identity, @helper)";
                                MySqlCommand command_productinsert = new MySqlCommand(myproductinsertConnection, connectionBasic);
                                command_productinsert.Parameters.AddWithValue("@product_id", testProductResult_["product_id"].ToString());
                                command_productinsert.Parameters.AddWithValue("@barcode", testProductResult_["barcode"].ToString());
                                command_productinsert.Parameters.AddWithValue("@description", testProductResult_["description"].ToString());
                                command_productinsert.Parameters.AddWithValue("@amount", testProductResult_["amount"].ToString());
                                command_productinsert.Parameters.AddWithValue("@price", testProductResult_["price"].ToString());
                                // Reinserted lines take the remote invoice found by the match, not
                                // the local one.
                                command_productinsert.Parameters.AddWithValue("@invoice", order_invoice_check);
                                command_productinsert.Parameters.AddWithValue("@time", testProductResult_["time"].ToString());
                                command_productinsert.Parameters.AddWithValue("@return_to_company", testProductResult_["return_to_company"].ToString());
                                command_productinsert.Parameters.AddWithValue("@device_identity", macAddress);
                                command_productinsert.Parameters.AddWithValue("@helper", testProductResult_["helper"].ToString());
                                command_productinsert.ExecuteNonQuery();

                            }
                            testProductResult_.Close();
                        }
                    }
                    // Closed only after every sale is handled. An exception midway leaves the
                    // sales already written in place, with no transaction rolling them back.
                    testResult_.Close();
                    myLocalConnection.Close();
                    connectionBasic.Close();

                }
                else
                {
                    MessageBox.Show("Please ENSURE the internet connection");
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 23");
            }

            return 50;
        }

        /// <summary>
        /// Same upload as uploadLocalToOnline, but only local sales whose helper equals staff_name
        /// are selected. The matching, invoice assignment, AUTO_INCREMENT reset and product
        /// reinsert steps are the same. Error text is shared with the other upload. Returns 50 on
        /// every path.
        /// </summary>
        public int uploadLocalToOnlineByStaff(string timestamp,string staff_name)
        {
            try
            {
                if (isInternetAvailable())
                {
                    string macAddress = this.macAddress.GetMACAddress();
                    MySqlConnection connectionBasic = this.connectionBasic();
                    SQLiteConnection myLocalConnection = this.connectionLocal();
                    SQLiteCommand command_Info = myLocalConnection.CreateCommand();
                    SQLiteCommand command_Product = myLocalConnection.CreateCommand();

                    string max_invoice = "";
                    string order_time = "";
                    string order_helper = "";
                    string order_invoice = "";
                    string order_invoice_check = "";
                    string order_total = "";

                    // The staff filter applies only to the local selection. The remote match and
                    // the delete by invoice are not limited to this staff member.
                    command_Info.CommandText = "SELECT * FROM sale_info WHERE date(time)=@timestamp AND helper=@helper ORDER BY id";
                    command_Info.Parameters.AddWithValue("@timestamp", timestamp);
                    command_Info.Parameters.AddWithValue("@helper", staff_name);
                    SQLiteDataReader testResult_ = command_Info.ExecuteReader();

                    while (testResult_.Read())
                    {
                        bool newdatabase = true;

                        order_time = testResult_["time"].ToString();
                        order_helper = testResult_["helper"].ToString();
                        order_invoice = testResult_["invoice"].ToString();
                        order_total = testResult_["total"].ToString();

                        string mycheckConnection = "SELECT * FROM sale_info WHERE sale_info_time=@time AND helper=@helper AND sale_info_device_identity=@device_identity AND sale_info_total=@total ORDER BY id";
                        MySqlCommand command_checktwo = new MySqlCommand(mycheckConnection, connectionBasic);
                        command_checktwo.CommandType = System.Data.CommandType.Text;
                        command_checktwo.Parameters.AddWithValue("@time", order_time);
                        command_checktwo.Parameters.AddWithValue("@helper", order_helper);
                        command_checktwo.Parameters.AddWithValue("@device_identity", macAddress);
                        command_checktwo.Parameters.AddWithValue("@total", order_total);
                        MySqlDataReader checkResult = command_checktwo.ExecuteReader();
                        while (checkResult.Read())
                        {

                            newdatabase = false;
                            order_invoice_check = checkResult["sale_info_invoice"].ToString();

                        }
                        checkResult.Close();


                        // get the unique invoice number
                        string mymaxConnection = "SELECT max(id) as lagernumber FROM sale_info";
                        MySqlCommand command_checkone = new MySqlCommand(mymaxConnection, connectionBasic);
                        command_checkone.CommandType = System.Data.CommandType.Text;
                        MySqlDataReader checkResult_one = command_checkone.ExecuteReader();
                        while (checkResult_one.Read())
                        {
                            if (checkResult_one["lagernumber"].ToString() != "")
                            {
                                max_invoice = checkResult_one["lagernumber"].ToString();
                            }
                        }
                        checkResult_one.Close();

                        // test if there is any data to be inserted
                        if (newdatabase)
                        {
                            // insert sale info table
                            string myinsertConnectionInfo = "INSERT INTO sale_info (sale_info_invoice, sale_info_cash, sale_info_cc, sale_info_cash_change, sale_info_redeem_lotto, sale_info_pur_lotto, sale_info_subtotal, sale_info_gst, sale_info_pst, sale_info_env, sale_info_dep, sale_info_total, sale_info_round_total, sale_info_saved, sale_info_time, sale_info_return_to_company, sale_info_device_identity, sale_info_staff_id, helper) VALUES (@invoice, @cash, @cc, @cash_change, @redeem_lotto, @pur_lotto, @subtotal, @gst, @pst, @env, @dep, @total, @round_total, @saved, @time, @return_to_company, @device_identity, @staff_id, @helper)";
                            MySqlCommand command_insert = new MySqlCommand(myinsertConnectionInfo, connectionBasic);
                            command_insert.Parameters.AddWithValue("@invoice", max_invoice);
                            command_insert.Parameters.AddWithValue("@cash", testResult_["cash"].ToString());
                            command_insert.Parameters.AddWithValue("@cc", testResult_["cc"].ToString());
                            command_insert.Parameters.AddWithValue("@cash_change", testResult_["cash_change"].ToString());
                            command_insert.Parameters.AddWithValue("@redeem_lotto", testResult_["redeem_lotto"].ToString());
                            command_insert.Parameters.AddWithValue("@pur_lotto", testResult_["pur_lotto"].ToString());
                            command_insert.Parameters.AddWithValue("@subtotal", testResult_["subtotal"].ToString());
                            command_insert.Parameters.AddWithValue("@gst", testResult_["gst"].ToString());
                            command_insert.Parameters.AddWithValue("@pst", testResult_["pst"].ToString());
                            command_insert.Parameters.AddWithValue("@env", testResult_["env"].ToString());
                            command_insert.Parameters.AddWithValue("@dep", testResult_["dep"].ToString());
                            command_insert.Parameters.AddWithValue("@total", testResult_["total"].ToString());
                            command_insert.Parameters.AddWithValue("@round_total", testResult_["round_total"].ToString());
                            command_insert.Parameters.AddWithValue("@saved", testResult_["saved"].ToString());
                            command_insert.Parameters.AddWithValue("@time", testResult_["time"].ToString());
                            command_insert.Parameters.AddWithValue("@return_to_company", testResult_["return_to_company"].ToString());
                            command_insert.Parameters.AddWithValue("@device_identity", macAddress);
                            command_insert.Parameters.AddWithValue("@staff_id", testResult_["staff_id"].ToString());
                            command_insert.Parameters.AddWithValue("@helper", testResult_["helper"].ToString());
                            command_insert.ExecuteNonQuery();


                            /* 
                                  delete autoincrement and reassign 
                            */
                            order_invoice = testResult_["invoice"].ToString();

                            // delete autoincrement product table
                            string mydeleteConnection = "ALTER TABLE sale_product AUTO_INCREMENT=1";
                            // MySQL raises this setting to one past the current maximum id instead
                            // of actually restarting at 1.
                            MySqlCommand command_delete = new MySqlCommand(mydeleteConnection, connectionBasic);
                            command_delete.ExecuteNonQuery();

                            // Test product table for upload
                            command_Product.CommandText = "SELECT * FROM sale_product WHERE date(time)=@timestamp AND invoice=@invoice ORDER BY id";
                            command_Product.Parameters.Clear();
                            command_Product.Parameters.AddWithValue("@timestamp", timestamp);
                            command_Product.Parameters.AddWithValue("@invoice", testResult_["invoice"].ToString());
                            SQLiteDataReader testProductResult_ = command_Product.ExecuteReader();
                            while (testProductResult_.Read())
                            {
                                string myproductinsertConnection = "INSERT INTO sale_product (sale_product_id, sale_product_barcode, sale_product_description, sale_product_amount, sale_product_price, sale_product_invoice, sale_product_time, sale_product_return_to_company, sale_product_device_identity, helper) VALUES (@product_id, @barcode, @description, @amount, @price, @invoice, @time, @return_to_company, @device_identity, @helper)";
                                MySqlCommand command_productinsert = new MySqlCommand(myproductinsertConnection, connectionBasic);
                                command_productinsert.Parameters.AddWithValue("@product_id", testProductResult_["product_id"].ToString());
                                command_productinsert.Parameters.AddWithValue("@barcode", testProductResult_["barcode"].ToString());
                                command_productinsert.Parameters.AddWithValue("@description", testProductResult_["description"].ToString());
                                command_productinsert.Parameters.AddWithValue("@amount", testProductResult_["amount"].ToString());
                                command_productinsert.Parameters.AddWithValue("@price", testProductResult_["price"].ToString());
                                command_productinsert.Parameters.AddWithValue("@invoice", max_invoice);
                                command_productinsert.Parameters.AddWithValue("@time", testProductResult_["time"].ToString());
                                command_productinsert.Parameters.AddWithValue("@return_to_company", testProductResult_["return_to_company"].ToString());
                                command_productinsert.Parameters.AddWithValue("@device_identity", macAddress);
                                command_productinsert.Parameters.AddWithValue("@helper", testProductResult_["helper"].ToString());
                                command_productinsert.ExecuteNonQuery();

                            }
                            testProductResult_.Close();

                        }
                        else
                        {
                            // delete old sale product rows

                            string mydeleteConnection = "DELETE FROM sale_product WHERE sale_product_invoice = @invoice";
                            MySqlCommand command_delete = new MySqlCommand(mydeleteConnection, connectionBasic);
                            command_delete.Parameters.AddWithValue("@invoice", order_invoice_check);
                            command_delete.ExecuteNonQuery();



                            /* 
                                 delete autoincrement and reassign 
                            */

                            // delete autoincrement product table
                            mydeleteConnection = "ALTER TABLE sale_product AUTO_INCREMENT=1";
                            command_delete = new MySqlCommand(mydeleteConnection, connectionBasic);
                            command_delete.ExecuteNonQuery();

                            // Test product table for upload
                            command_Product.CommandText = "SELECT * FROM sale_product WHERE date(time)=@timestamp AND invoice=@invoice ORDER BY id";
                            command_Product.Parameters.Clear();
                            command_Product.Parameters.AddWithValue("@timestamp", timestamp);
                            command_Product.Parameters.AddWithValue("@invoice", order_invoice);
                            SQLiteDataReader testProductResult_ = command_Product.ExecuteReader();
                            while (testProductResult_.Read())
                            {
                                string myproductinsertConnection = "INSERT INTO sale_product (sale_product_id, sale_product_barcode, sale_product_description, sale_product_amount, sale_product_price, sale_product_invoice, sale_product_time, sale_product_return_to_company, sale_product_device_identity, helper) VALUES (@product_id, @barcode, @description, @amount, @price, @invoice, @time, @return_to_company, @device_identity, @helper)";
                                MySqlCommand command_productinsert = new MySqlCommand(myproductinsertConnection, connectionBasic);
                                command_productinsert.Parameters.AddWithValue("@product_id", testProductResult_["product_id"].ToString());
                                command_productinsert.Parameters.AddWithValue("@barcode", testProductResult_["barcode"].ToString());
                                command_productinsert.Parameters.AddWithValue("@description", testProductResult_["description"].ToString());
                                command_productinsert.Parameters.AddWithValue("@amount", testProductResult_["amount"].ToString());
                                command_productinsert.Parameters.AddWithValue("@price", testProductResult_["price"].ToString());
                                command_productinsert.Parameters.AddWithValue("@invoice", order_invoice_check);
                                command_productinsert.Parameters.AddWithValue("@time", testProductResult_["time"].ToString());
                                command_productinsert.Parameters.AddWithValue("@return_to_company", testProductResult_["return_to_company"].ToString());
                                command_productinsert.Parameters.AddWithValue("@device_identity", macAddress);
                                command_productinsert.Parameters.AddWithValue("@helper", testProductResult_["helper"].ToString());
                                command_productinsert.ExecuteNonQuery();

                            }
                            testProductResult_.Close();
                        }



                    }
                    testResult_.Close();
                    myLocalConnection.Close();
                    connectionBasic.Close();

                }
                else
                {
                    MessageBox.Show("Please ENSURE the internet connection");
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 23");
            }

            return 50;
        }

        /// <summary>
        /// Registers this device in remote setting_store_device unless a row with its identity
        /// already exists, and shows which case happened. The store connection is opened before the
        /// connectivity check, so being offline normally fails in the open and reaches the catch.
        /// </summary>
        public void insertDeviceIdentity(string device_helper)
        {
            try
            {
                MySqlConnection connectionBasic = this.connectionBasic();

                if (isInternetAvailable())
                {
                    string mytestConnection = "SELECT * FROM setting_store_device WHERE device_mac_add=@device_mac_add";
                    MySqlCommand command_check = new MySqlCommand(mytestConnection, connectionBasic);
                    command_check.CommandType = System.Data.CommandType.Text;
                    command_check.Parameters.AddWithValue("@device_mac_add", this.macAddress.GetMACAddress());
                    MySqlDataReader checkResult_ = command_check.ExecuteReader();
                    // Becomes false as soon as any row is read. Duplicates are detected by device
                    // identity only; device_helper plays no part in the check.
                    bool newData = true;

                    while (checkResult_.Read())
                    {
                        newData = false;
                    }
                    checkResult_.Close();

                    if (newData)
                    {
                        // Only the text between the first and second colon is stored. For example,
                        // "Till:Front" stores "Front" and "a:b:c" stores "b". Input without a
                        // colon throws IndexOutOfRangeException, which the catch reports.
                        string[] temp = device_helper.Split(':');
                        string myinsertConnectionInfo = "INSERT INTO setting_store_device (device_mac_add, device_helper) VALUES (@device_mac_add, @device_helper)";
                        MySqlCommand command_insert = new MySqlCommand(myinsertConnectionInfo, connectionBasic);
                        command_insert.Parameters.AddWithValue("@device_mac_add", this.macAddress.GetMACAddress());
                        command_insert.Parameters.AddWithValue("@device_helper", temp[1]);
                        command_insert.ExecuteNonQuery();
                        MessageBox.Show("Device Sync Successful");
                    }
                    else
                    {

                        MessageBox.Show("Device Exist");

                    }


                }
                connectionBasic.Close();
            }catch (Exception e)
            {
                MessageBox.Show(e.Message + " Internet Error 23");
            }
           
        }

        public double findPst(Label label_tax)
        {
            SQLiteCommand command_check = connectionLocal().CreateCommand();
            command_check.CommandText = "SELECT * FROM setting_tax WHERE id='1'";
            SQLiteDataReader checkResult_ = command_check.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
            while (checkResult_.Read())
            {
                if (label_tax.Text == "0")
                {
                    double value = System.Convert.ToDouble(checkResult_["pst"].ToString());
                    checkResult_.Close();
                    return value;
                }
            }
            checkResult_.Close();
            return 0;
        }

        public double findGst()
        {
            SQLiteConnection myLocalConnection = connectionLocal();
            SQLiteCommand command_check = myLocalConnection.CreateCommand();
            command_check.CommandText = "SELECT * FROM setting_tax WHERE id='1'";
            SQLiteDataReader checkResult_ = command_check.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
            while (checkResult_.Read())
            {
                double value = System.Convert.ToDouble(checkResult_["gst"].ToString());
                checkResult_.Close();
                return value;
            }
            checkResult_.Close();
            myLocalConnection.Close();
            return 0;
        }

        /// <summary>
        /// Same lookup as findGst for the lct column. An empty or non-numeric value throws
        /// FormatException to the caller.
        /// </summary>
        public double findLct()
        {
            SQLiteConnection myLocalConnection = connectionLocal();
            SQLiteCommand command_check = myLocalConnection.CreateCommand();
            command_check.CommandText = "SELECT * FROM setting_tax WHERE id='1'";
            SQLiteDataReader checkResult_ = command_check.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
            while (checkResult_.Read())
            {
                double value = System.Convert.ToDouble(checkResult_["lct"].ToString());
                checkResult_.Close();
                return value;
            }
            checkResult_.Close();
            myLocalConnection.Close();
            return 0;
        }

        /// <summary>
        /// Reads glct from local tax row 1, or returns 0 without a row. The inline connection is
        /// closed only through the reader's CloseConnection behavior.
        /// </summary>
        public double findgLct()
        {
            SQLiteCommand command_check = connectionLocal().CreateCommand();
            command_check.CommandText = "SELECT * FROM setting_tax WHERE id='1'";
            SQLiteDataReader checkResult_ = command_check.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
            while (checkResult_.Read())
            {
                double value = System.Convert.ToDouble(checkResult_["glct"].ToString());
                checkResult_.Close();
                return value;
            }
            checkResult_.Close();
            return 0;
        }
        /// <summary>
        /// Reads hst from local tax row 1 the same way as findgLct. Returns 0 only when the row is
        /// missing; an unparsable value throws instead.
        /// </summary>
        public double findHst()
        {
            SQLiteCommand command_check = connectionLocal().CreateCommand();
            command_check.CommandText = "SELECT * FROM setting_tax WHERE id='1'";
            SQLiteDataReader checkResult_ = command_check.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
            while (checkResult_.Read())
            {
                double value = System.Convert.ToDouble(checkResult_["hst"].ToString());
                checkResult_.Close();
                return value;
            }
            checkResult_.Close();
            return 0;
        }
    }
}
