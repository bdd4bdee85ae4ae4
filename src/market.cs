/*
 * Runs the till screen. A login panel covers it until a password matches, then scanned or typed
 * codes add rows to the sale grid, and totals are recomputed whenever a price, amount or total
 * field changes. Payment, next-customer, keypad, quick-sale and settings actions each build a
 * fresh helper and hand it the controls it must work on. A timer refreshes the clock and
 * connection labels and starts a sync on a background worker at the auto-sync time. A second
 * worker uploads one cashier's sales for cash-out, and both workers share a single progress
 * handler.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Forms;

namespace NORBEDOR
{
    /// <summary>
    /// The retail till. Each function class works on the controls handed to it from here;
    /// finalCalculation and showOnScreen, called on new market() instances, act on the till that
    /// is on display.
    /// </summary>
    public partial class market : Form
    {
        /// <summary>
        /// Set by market_Load to the form that passed the expiry check; finalCalculation on any
        /// instance uses it, and falls back to the calling instance while it is still null.
        /// </summary>
        static market screen;
        internet internet = new internet();
        functionGeneralMarket functionGeneralMarket = new functionGeneralMarket();
        /// <summary>
        /// Sale and return mode flags, always set as a 1/0 pair by the two mode buttons and passed
        /// by value into each helper as it is built.
        /// </summary>
        public int sale_button = 1;
        public int return_button = 0;
        /// <summary>
        /// Compared with the time part of label_time on each tick; read on load and read again
        /// after every sync, since a sync can change it.
        /// </summary>
        string autoSyncTime = "";

        public market()
        {
            InitializeComponent();
        }

        private void market_Load(object sender, EventArgs e)
        {
            // If the expiry check fails the form closes before screen is set, so no other instance
            // can act on it.
            if (!new functionExpireCheck().checkExpire())
            {
                Close();
                return;
            }
            // Set before the totals are loaded, so a finalCalculation triggered during loading
            // already targets this form.
            screen = this;
            functionFinalCalculation.loadDiscount();
            // dataGridView0 is the bound data source; its column changes drive recalculation in
            // dataGridView0_ColumnChanged.
            dataGridView1.DataSource = dataGridView0;
            gridBinding.keep(dataGridView1, finalCalculation);
            reloadAllValue();
            // Read before the timer starts so the first tick compares against the stored sync
            // time.
            autoSyncTime = internet.getAutoSyncTime();
            showTime();
            timer1.Start();
            // The login panel stays on top until button_login_Click hides it after a successful
            // login.
            panel_login.BringToFront();
            textBox_password.Focus();
        }

        private void reloadAllValue()
        {
            // Every total, payment and lotto control is handed over so that the helper can reset
            // the whole sale.
            functionGeneralMarket.reloadAllValue(dataGridView0, dataGridView1, textBox_sale_return, textBox_redeemLotto, textBox_purchaseLotto, textBox_lottoOverlay,
                textBox_cash, textBox_creditCard, textBox_change, label_subtotalNumber, label_gstNumber, label_pstNumber, label_envNumber,
                label_depNumber, label_totalNumber, label_savedNumber, label_roundTotal);
        }

        public void finalCalculation()
        {
            // For example, a new market() built by a helper has its own unused labels, so m
            // resolves to the displayed till and the totals land there.
            market m = screen ?? this;
            // GST and PST are fetched on every call, so a sync that replaces tax data takes effect
            // on the next recalculation.
            functionFinalCalculation.calculationAll(m.dataGridView1, m.label_subtotalNumber, m.label_gstNumber, m.label_pstNumber, m.label_depNumber, m.label_envNumber,
                m.label_totalNumber, m.textBox_redeemLotto, m.textBox_purchaseLotto, m.label_savedNumber, internet.findGst(), internet.findPst(m.label_tax));
            // Runs after calculationAll because it reads the total label that call has just
            // written.
            functionFinalCalculation.pennyRoundCalculation(m.label_totalNumber, m.label_roundTotal);
        }

        /// <summary>
        /// Writes two lines, each cut to 20 characters, on the customer pole display.
        /// </summary>
        public void showOnScreen(string line1, string line2)
        {
            try
            {
                // The port name comes from the PoleDisplayPort app setting at 9600 baud; the port
                // is opened for each write and closed when the using block ends.
                using (SerialPort port = new SerialPort(ConfigurationManager.AppSettings["PoleDisplayPort"], 9600))
                {
                    port.Open();
                    // A form feed leads the text and CR LF separates the two lines, each first cut
                    // to the display width.
                    port.Write("\f" + cutLine(line1) + "\r\n" + cutLine(line2));
                }
            }
            catch (Exception ex)
            {
                // A port failure only shows a message, so the sale itself goes on; it recurs on
                // every scan while the display is unreachable.
                MessageBox.Show(ex.Message + " market error 02");
            }
        }

        private static string cutLine(string line)
        {
            // A 25-character product line keeps its first 20 characters; a line of 20 or fewer is
            // returned unchanged.
            return line.Length > 20 ? line.Substring(0, 20) : line;
        }

        private void showTime()
        {
            // The culture is fixed so the format does not follow the machine's settings; the
            // single space splits date from time for the sync check.
            label_time.Text = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", new CultureInfo("en-US"));
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            showTime();
            internet.checkConnection(label_connection);
            // Element 1 is the HH:mm:ss part, so a match can occur only within one second; IsBusy
            // stops a second RunWorkerAsync, which would throw while the worker is running.
            if (label_time.Text.Split(' ')[1] == autoSyncTime && !backgroundWorker2.IsBusy)
            {
                progressBar2.Visible = true;
                progressBar2.BringToFront();
                backgroundWorker2.RunWorkerAsync();
            }
        }

        ////////////////////////////////////////////////////////
        // login
        ////////////////////////////////////////////////////////
        private void button_login_Click(object sender, EventArgs e)
        {
            try
            {
                SQLiteConnection connection = internet.connectionLocal();
                SQLiteCommand command = connection.CreateCommand();
                command.CommandText = "SELECT * FROM user WHERE password=@password";
                // The typed password is hashed with MD5ForPHP and matched against the stored
                // value; only the first matching row is read.
                command.Parameters.AddWithValue("@password", functionMd5ForPHP.MD5ForPHP(textBox_password.Text));
                SQLiteDataReader reader = command.ExecuteReader();
                bool found = reader.Read();
                if (found)
                {
                    label_cashier.Text = "Cashier: " + reader["firstname"].ToString();
                    label_staff_id.Text = reader["id"].ToString();
                    label_staff_level.Text = reader["level"].ToString();
                }
                // The reader is closed before the same command is reused for the insert.
                reader.Close();
                if (found)
                {
                    command.CommandText = "INSERT INTO staff_login (staff_id, staff_name, staff_login_time) VALUES (@staff_id, @staff_name, @staff_login_time)";
                    command.Parameters.Clear();
                    command.Parameters.AddWithValue("@staff_id", label_staff_id.Text);
                    // Takes the word after "Cashier: ", so a first name containing a space is
                    // stored only up to that space.
                    command.Parameters.AddWithValue("@staff_name", label_cashier.Text.Split(' ')[1]);
                    // The login time is the clock label's text, in its yyyy/MM/dd HH:mm:ss format.
                    command.Parameters.AddWithValue("@staff_login_time", label_time.Text);
                    command.ExecuteNonQuery();
                    panel_login.Visible = false;
                    textBox_sale_return.Focus();
                }
                else
                {
                    MessageBox.Show("Wrong Password");
                }
                connection.Close();
                // The password box is cleared after both a correct and a wrong password.
                textBox_password.Text = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " market error 01");
            }
        }

        private void textBox_password_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the password box logs in exactly as the button does.
                button_login_Click(sender, e);
            }
        }

        ////////////////////////////////////////////////////////
        // selling
        ////////////////////////////////////////////////////////
        private void textBox_sale_return_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The current mode flags decide whether the code is sold or returned; the returned
                // text is the first line for the pole display.
                string result = functionGeneralMarket.readProductMarket(textBox_sale_return.Text, textBox_sale_return, sale_button, return_button, dataGridView0, dataGridView1, label_wholesale);
                // Totals are recomputed before the display call so the second line shows the
                // updated total and savings.
                finalCalculation();
                showOnScreen(result, "Total " + label_totalNumber.Text + " Sav -" + label_savedNumber.Text);
                // Suppressing the key press stops the Enter from reaching the text box.
                e.SuppressKeyPress = true;
            }
        }

        private void button_sale_Click(object sender, EventArgs e)
        {
            sale_button = 1;
            return_button = 0;
            button_sale.BackColor = Color.BurlyWood;
            button_return.BackColor = SystemColors.Control;
        }

        private void button_return_Click(object sender, EventArgs e)
        {
            sale_button = 0;
            return_button = 1;
            button_return.BackColor = Color.BurlyWood;
            button_sale.BackColor = SystemColors.Control;
        }

        /// <summary>
        /// A new helper is built on each call, so it always receives the current mode flags; a null
        /// text box is passed when a grid cell is clicked.
        /// </summary>
        private void showKeypad(TextBox textBox)
        {
            functionTextControl functionTextControl = new functionTextControl();
            functionTextControl.setTextboxName(textBox, panel_default, groupBox_default, dataGridView0, dataGridView1, textBox_purchaseLotto, textBox_sale_return,
                sale_button, return_button, label_totalNumber, label_savedNumber, label_wholesale);
            functionTextControl.showKeypadButton();
        }

        private void button_keypad_Click(object sender, EventArgs e)
        {
            showKeypad(textBox_sale_return);
        }

        private void textBox_keypad_Click(object sender, EventArgs e)
        {
            showKeypad((TextBox)sender);
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            showKeypad(null);
        }

        private void button_quick_sale_Click(object sender, EventArgs e)
        {
            functionQuickSale functionQuickSale = new functionQuickSale();
            functionQuickSale.setQuickSaleVariable(panel_default, groupBox_default, dataGridView0, dataGridView1, 0, 15, textBox_sale_return, sale_button, return_button, label_totalNumber, label_wholesale);
            functionQuickSale.showQuickSaleButton();
        }

        private void button_quick_payment_Click(object sender, EventArgs e)
        {
            functionQuickPayment functionQuickPayment = new functionQuickPayment();
            functionQuickPayment.setQuickPaymentVariable(panel_default, groupBox_default, textBox_cash);
            functionQuickPayment.showQuickPaymentButton();
        }

        private void dataGridView0_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Detached rows are not yet part of the table, and only amount and price changes
            // affect totals, so other edits skip the recalculation.
            if (e.Row.RowState != DataRowState.Detached && (e.Column.ColumnName == "amount" || e.Column.ColumnName == "price"))
            {
                finalCalculation();
            }
        }


        private void totals_TextChanged(object sender, EventArgs e)
        {
            finalCalculation();
        }

        private void textBox_money_TextChanged(object sender, EventArgs e)
        {
            // The return flag is passed so that the change is worked out for a refund when return
            // mode is on.
            functionGeneralMarket.setChange(textBox_cash, textBox_creditCard, textBox_change, label_totalNumber, label_roundTotal, return_button);
        }

        ////////////////////////////////////////////////////////
        // paying
        ////////////////////////////////////////////////////////
        private void button_exact_Click(object sender, EventArgs e)
        {
            functionGeneralMarket.exactPaymentClick(textBox_cash, textBox_creditCard, textBox_change, label_totalNumber, label_roundTotal);
        }

        private void button_credit_card_Click(object sender, EventArgs e)
        {
            functionGeneralMarket.creditCardClick(textBox_cash, textBox_creditCard, textBox_change, label_totalNumber, label_roundTotal);
        }

        private void button_make_payment_Click(object sender, EventArgs e)
        {
            functionMakePayment functionMakePayment = new functionMakePayment();
            functionMakePayment.setMakePaymentVariable(textBox_redeemLotto, textBox_purchaseLotto, textBox_cash, textBox_creditCard, textBox_change,
                label_return_to_company, label_subtotalNumber, label_gstNumber, label_pstNumber, label_envNumber, label_depNumber, label_totalNumber,
                label_savedNumber, label_roundTotal, dataGridView1, label_payment_made, label_cashier, label_staff_id, button_make_payment);
            // The transfer panel is brought forward after makePayment so the post-payment buttons
            // sit above the sale.
            functionMakePayment.makePayment(panel_make_payment_transfer);
            panel_make_payment_transfer.BringToFront();
        }

        private void button_receipt_Click(object sender, EventArgs e)
        {
            functionPrinter functionPrinter = new functionPrinter();
            // The largest stored invoice number is the invoice that gets reprinted.
            string invoice = functionPrinter.findLargestInvoiceNumber().ToString();
            functionPrinter.findPrinterOfflineAndPrint(invoice, functionPrinter.findPrinterContentForReceiptOffline(invoice, label_cashier, label_time));
        }

        private void button_continue_Click(object sender, EventArgs e)
        {
            // Continue resets the sale fields and hides the payment panel; the payment-made label
            // is zeroed here.
            reloadAllValue();
            label_payment_made.Text = "0";
            panel_make_payment_transfer.Visible = false;
            button_make_payment.BackColor = SystemColors.Control;
        }

        private void button_next_customer_Click(object sender, EventArgs e)
        {
            functionNextCustomer functionNextCustomer = new functionNextCustomer();
            functionNextCustomer.setNextCustomerVariable(textBox_redeemLotto, textBox_purchaseLotto, textBox_cash, textBox_creditCard, textBox_change,
                textBox_sale_return, textBox_lottoOverlay, label_return_to_company, label_subtotalNumber, label_gstNumber, label_pstNumber, label_envNumber,
                label_depNumber, label_totalNumber, label_savedNumber, label_roundTotal, dataGridView0, dataGridView1, label_payment_made,
                label_cashier, button_make_payment, groupBox_data);
            functionNextCustomer.nextCustomer();
        }

        ////////////////////////////////////////////////////////
        // settings, cash out and sync
        ////////////////////////////////////////////////////////
        private void button_setting_Click(object sender, EventArgs e)
        {
            functionSetting functionSetting = new functionSetting();
            // Both workers and their bars are handed over so that the settings helper can start
            // cash-out or a manual sync.
            functionSetting.setSettingVariable(null, panel_default, groupBox_default, groupBoxDiscount, dataGridView0, dataGridView1, label_totalNumber, textBox_change,
                label_return_to_company, label_discount, label_staff_level, label_cashier, label_time, label_staff_id, label_tax, label_wholesale,
                backgroundWorker1, progressBar1, backgroundWorker2, progressBar2);
            functionSetting.showSettingButton();
        }

        private static string today()
        {
            // Dash-separated date, unlike the slashes in label_time; both uploads take it to
            // select today's sales.
            return DateTime.Now.ToString("yyyy-MM-dd", new CultureInfo("en-US"));
        }

        // Cash Out: this cashier's sales of today go to the server, then the statement is printed.
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // ReportProgress throws unless the worker has progress reporting enabled; the
            // cashier's name is the word after "Cashier: ".
            backgroundWorker1.ReportProgress(internet.uploadLocalToOnlineByStaff(today(), label_cashier.Text.Split(' ')[1]));
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The bar is forced full before printing, whatever the last reported value was.
            progressBar1.Value = 100;
            functionPrinter functionPrinter = new functionPrinter();
            functionPrinter.findPrinterOfflineAndPrint("1", functionPrinter.findCashoutContentOffline(label_cashier, label_staff_id, label_time));
            progressBar1.Visible = false;
        }

        // Sync: today's sales go up, then each part the server flags is replaced from the server.
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            // The server's answer is split on spaces into positional flags; the upload runs before
            // any flag is acted on.
            string[] flags = internet.checkSyncUpdate().Split(' ');
            backgroundWorker2.ReportProgress(internet.uploadLocalToOnline(today()));
            if (flags[0] == "1")
            {
                // With flag 0 set, activation runs and every other flag in this answer is skipped.
                Form1.activate(internet.findActiveCode(), label_time, backgroundWorker2);
            }
            else
            {
                if (flags[1] == "1")
                {
                    // Each flagged table is emptied and then refilled from the server, so a failed
                    // insert can leave it empty.
                    internet.deleteDataLocation();
                    backgroundWorker2.ReportProgress(internet.insertLocation());
                }
                if (flags[2] == "1")
                {
                    internet.deleteDataSetting();
                    backgroundWorker2.ReportProgress(internet.insertSetting());
                    internet.deleteDataTax();
                    backgroundWorker2.ReportProgress(internet.insertTax());
                }
                if (flags[3] == "1")
                {
                    internet.deleteDataDiscount();
                    backgroundWorker2.ReportProgress(internet.insertSettingDiscount());
                    // Discounts are reloaded so the next finalCalculation uses the new ones.
                    functionFinalCalculation.loadDiscount();
                }
                if (flags[4] == "1")
                {
                    internet.deleteDataPrinter();
                    backgroundWorker2.ReportProgress(internet.insertSettingPrinter());
                }
                if (flags[5] == "1")
                {
                    internet.deleteDataProduct();
                    backgroundWorker2.ReportProgress(internet.insertProduct());
                    internet.deleteDataMenu();
                    backgroundWorker2.ReportProgress(internet.insertMenu());
                    internet.deleteDataDish();
                    backgroundWorker2.ReportProgress(internet.insertResProduct());
                }
                // Flag 7 updates the auto-sync time, which RunWorkerCompleted reads back into
                // autoSyncTime.
                if (flags[7] == "1")
                {
                    backgroundWorker2.ReportProgress(internet.updateUserAutoSyncTime());
                }
            }
            // The sync status is written on both paths, including after activation.
            internet.updateSyncStatus();
            internet.insertSyncStatus(flags, label_time.Text, label_cashier.Text);
        }

        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // An exception thrown in DoWork arrives here as e.Error and is only shown.
                MessageBox.Show(e.Error.Message + " market error 03");
            }
            autoSyncTime = internet.getAutoSyncTime();
            progressBar2.Visible = false;
        }

        /// <summary>
        /// One handler serves both workers and picks the bar that matches the sender.
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ((BackgroundWorker)sender == backgroundWorker1 ? progressBar1 : progressBar2).Value = e.ProgressPercentage;
        }
    }
}
