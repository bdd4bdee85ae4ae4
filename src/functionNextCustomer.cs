/*
 * Parks and restores up to three customer sales, named Customer1, Customer2 and Customer3, so one
 * till can switch between them. A local SQLite store holds the parked data: item rows go in
 * saleSmTemp and totals and lotto amounts go in otherInfo, both keyed by customerNumber.
 * setNextCustomerVariable must run first to hand over the form's controls. nextCustomer then reads
 * the current slot from the group box caption, deletes that slot's old rows, saves what is on
 * screen, passes the controls to functionGeneralMarket.reloadAllValue, loads the next slot and
 * moves the caption on. The slots cycle in the order 1, 2, 3, 1.
 */
using System;
using System.Globalization;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;


namespace NORBEDOR
{
    /// <summary>
    /// Every control field stays null until setNextCustomerVariable runs, so calling any other
    /// method first throws a NullReferenceException.
    /// </summary>
    class functionNextCustomer
    {
        /// <summary>
        /// Only deleteCustomerInfo uses this shared instance; the other two methods create a local
        /// internet object that hides this field.
        /// </summary>
        internet internet = new internet();

        //*******************************************//
        functionGeneralMarket functionGeneralMarket = new functionGeneralMarket();
        TextBox textBox_redeemLotto, textBox_purchaseLotto, textBox_cash, textBox_creditCard,
            textBox_change, textBox_sale_return, textBox_lottoOverlay;
        Label label_return_to_company, label_subtotalNumber, label_gstNumber, label_pstNumber, label_envNumber,
                label_depNumber, label_totalNumber, label_savedNumber, label_roundTotal, label_payment_made,
                label_cashier;
        /// <summary>
        /// Despite its name this field is a DataTable. loadTempCustomerInfo adds rows to it and
        /// binds it as the DataSource of dataGridView1.
        /// </summary>
        DataTable dataGridView0;
        DataGridView dataGridView1;
        Button button_make_payment;
        GroupBox groupBox_data;

        /// <summary>
        /// Stores references to the live form controls, so later reads and writes act directly on
        /// the screen.
        /// </summary>
        public void setNextCustomerVariable(TextBox textBox_RedeemLotto, TextBox textBox_PurchaseLotto, TextBox textBox_Cash,
            TextBox textBox_CreditCard, TextBox textBox_Change, TextBox textBox_sale_Return, TextBox textBox_LottoOverlay, Label label_return_to_Company, 
           Label label_SubtotalNumber, Label label_GstNumber, Label label_PstNumber, Label label_EnvNumber,
                Label label_DepNumber, Label label_TotalNumber, Label label_SavedNumber, Label label_RoundTotal, 
            DataTable DataGridView0, DataGridView DataGridView1, 
            Label label_payment_Made,
                Label label_Cashier, Button button_make_Payment, GroupBox groupBox_Data
            )
        {
            
            this.textBox_redeemLotto = textBox_RedeemLotto;
            this.textBox_purchaseLotto = textBox_PurchaseLotto;
            this.textBox_cash = textBox_Cash;
            this.textBox_creditCard = textBox_CreditCard;
            this.textBox_change = textBox_Change;
            this.textBox_sale_return = textBox_sale_Return;
            this.textBox_lottoOverlay = textBox_LottoOverlay;
            this.label_return_to_company = label_return_to_Company;
            this.label_subtotalNumber = label_SubtotalNumber;
            this.label_gstNumber = label_GstNumber;
            this.label_pstNumber = label_PstNumber;
            this.label_envNumber = label_EnvNumber;
            this.label_depNumber = label_DepNumber;
            this.label_totalNumber = label_TotalNumber;
            this.label_savedNumber = label_SavedNumber;
            this.label_roundTotal = label_RoundTotal;
            this.label_payment_made = label_payment_Made;
            this.label_cashier = label_Cashier;
            this.dataGridView0 = DataGridView0;
            this.dataGridView1 = DataGridView1;
            this.button_make_payment = button_make_Payment;
            this.groupBox_data = groupBox_Data;
        }



        /// <summary>
        /// Each call advances exactly one slot. It saves the current slot before loading the next
        /// one, so the caption and the database stay paired.
        /// </summary>
        public void nextCustomer()
        {
            //*******************************//
            //Next Customer ##
            string no_of_customer = groupBox_data.Text;

            if (no_of_customer == "Customer1")
            {
                // The old rows are removed before the new save, so the slot holds only the latest
                // snapshot instead of piling up copies.
                deleteCustomerInfo("Customer1");

                // If the save fails the method stops here and the current sale stays on screen.
                // The old rows for this slot are already deleted by then. When the grid is empty
                // and both lotto boxes are blank, the insert writes nothing and returns true, so
                // the slot is left empty.
                if (!insertTempCustomerInfo("Customer1")) return;

                functionGeneralMarket.reloadAllValue(
                    dataGridView0, dataGridView1,
                    textBox_sale_return, textBox_redeemLotto, textBox_purchaseLotto, textBox_lottoOverlay,
                    textBox_cash, textBox_creditCard, textBox_change,
                    label_subtotalNumber, label_gstNumber, label_pstNumber, label_envNumber,
                    label_depNumber, label_totalNumber, label_savedNumber, label_roundTotal
				);

                // Reads the next slot's parked rows into the DataTable and its totals into the
                // labels. A slot that was never saved loads no rows and leaves the labels as they
                // are.
                loadTempCustomerInfo("Customer2");

                // Updating the caption is what makes the next call save Customer2 and move on to
                // Customer3.
                groupBox_data.Text = "Customer2";

                // A new market instance is created for each switch; finalCalculation runs on that
                // instance, not on a stored one.
                market mt2 = new market();
                mt2.finalCalculation();

            }
            else if (no_of_customer == "Customer2")
            {
                // The same steps as the Customer1 branch, moving from Customer2 to Customer3.
                deleteCustomerInfo("Customer2");

                if (!insertTempCustomerInfo("Customer2")) return;

                functionGeneralMarket.reloadAllValue(
                    dataGridView0, dataGridView1,
                    textBox_sale_return, textBox_redeemLotto, textBox_purchaseLotto, textBox_lottoOverlay,
                    textBox_cash, textBox_creditCard, textBox_change,
                    label_subtotalNumber, label_gstNumber, label_pstNumber, label_envNumber,
                    label_depNumber, label_totalNumber, label_savedNumber, label_roundTotal
                );

                loadTempCustomerInfo("Customer3");

                groupBox_data.Text = "Customer3";

                market mt2 = new market();
                mt2.finalCalculation();

            }
            else if (no_of_customer == "Customer3")
            {
                deleteCustomerInfo("Customer3");

                if (!insertTempCustomerInfo("Customer3")) return;

                functionGeneralMarket.reloadAllValue(
                    dataGridView0, dataGridView1,
                    textBox_sale_return, textBox_redeemLotto, textBox_purchaseLotto, textBox_lottoOverlay,
                    textBox_cash, textBox_creditCard, textBox_change,
                    label_subtotalNumber, label_gstNumber, label_pstNumber, label_envNumber,
                    label_depNumber, label_totalNumber, label_savedNumber, label_roundTotal
                );

                // The cycle wraps here: saving Customer3 brings Customer1 back.
                loadTempCustomerInfo("Customer1");

                groupBox_data.Text = "Customer1";

                market mt2 = new market();
                mt2.finalCalculation();
            }
        }



        /// <summary>
        /// Removes one slot's rows from both tables. Any exception is shown in a message box and
        /// swallowed, so nextCustomer carries on to the insert.
        /// </summary>
        public void deleteCustomerInfo(string customerNumber)
        {
            //******************************************//
            //delete //
            try
            {
                SQLiteConnection sqlite_conn;
                sqlite_conn = internet.connectionLocal();

                //SALE SM
                SQLiteCommand sqlite_cmd;
                sqlite_cmd = sqlite_conn.CreateCommand();
                sqlite_cmd.CommandText = "DELETE FROM saleSmTemp WHERE customerNumber = @customerNumber";
                sqlite_cmd.Parameters.AddWithValue("@customerNumber", customerNumber);
                sqlite_cmd.ExecuteNonQuery();

                //OTHER INFO
                sqlite_cmd.CommandText = "DELETE FROM otherInfo WHERE customerNumber = @customerNumber";
                // The @customerNumber parameter added above stays on the command when CommandText
                // changes, so the second delete targets the same slot.
                sqlite_cmd.ExecuteNonQuery();

                sqlite_conn.Close();
            }
            catch (Exception ex)
			{ MessageBox.Show(ex.Message); }
        }


        /// <summary>
        /// Saves the on-screen items and totals for customerNumber. Cash, card and change are saved
        /// but loadTempCustomerInfo does not restore them. Returns false when saving failed, so
        /// that the sale stays on screen.
        /// </summary>
        private bool insertTempCustomerInfo(string customerNumber)
        {
            //******************************************//
            //Insert Customer //

            int noCustomerRow = dataGridView1.Rows.Count;
            double price = 0;
            int amount;
            string date, id, bc, description;
            double redeemLotto = 0, purchaseLotto = 0;

            // These parses sit outside the try below. Non-numeric text in the lotto boxes throws
            // to the caller instead of reaching the "error 01" handler.
            if(textBox_redeemLotto.Text.Equals("") == false) { redeemLotto = Convert.ToDouble(textBox_redeemLotto.Text); }
            if(textBox_purchaseLotto.Text.Equals("") == false) { purchaseLotto = Convert.ToDouble(textBox_purchaseLotto.Text); }


            // Saving happens only when there is something to park: grid rows, or text in either
            // lotto box.
            if (noCustomerRow > 0 || 
                    textBox_redeemLotto.Text.Equals("") == false || 
                    textBox_purchaseLotto.Text.Equals("") == false)
            {

                SQLiteConnection sqlite_conn = null;
                try
                {
                    // This local instance hides the class field of the same name.
                    internet internet = new internet();
                    sqlite_conn = internet.connectionLocal();
                    SQLiteCommand sqlite_cmd;
                    sqlite_cmd = sqlite_conn.CreateCommand();

                    double cash = 0, creditCard = 0, change = 0;

                    // One timestamp, formatted with en-US culture, is taken before the loop, so
                    // every saved item row for this customer gets the same time.
                    string currTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", new CultureInfo("en-US"));

                    // The labels must hold numeric text; an empty or non-numeric label throws, the
                    // catch shows a message, nothing at all is saved for this customer and the sale
                    // stays on screen.
                    double subtotal = Convert.ToDouble(label_subtotalNumber.Text);
                    double gst = Convert.ToDouble(label_gstNumber.Text);
                    double pst = Convert.ToDouble(label_pstNumber.Text);
                    double env = Convert.ToDouble(label_envNumber.Text);
                    double dep = Convert.ToDouble(label_depNumber.Text);
                    double total = Convert.ToDouble(label_totalNumber.Text);
                    double roundedTotal = Convert.ToDouble(label_roundTotal.Text);

                    if(textBox_cash.Text.Equals("") == false) { cash = Convert.ToDouble(textBox_cash.Text); }
                    if(textBox_creditCard.Text.Equals("") == false) { creditCard = Convert.ToDouble(textBox_creditCard.Text); }
                    if(textBox_change.Text.Equals("") == false) { change = Convert.ToDouble(textBox_change.Text); }

                    //INSERT OTHER INFO
                    sqlite_cmd.CommandText = "INSERT INTO otherInfo (" +
                                                        "labelSubtotalNumber, labelGstNumber, labelPstNumber, labelEnvNumber, labelDepNumber, labelTotalNumber, " +
                        "textBoxCash, textBoxCreditCard, textBoxChange, textBoxRedeemLotto, textBoxPurchaseLotto, textBoxLottoOverlay, customerNumber) " +
                                        "VALUES (@subtotal, @gst, @pst, @env, @dep, @total, @cash, @creditCard, @change, @redeemLotto, @purchaseLotto, " +
                                            "@lottoOverlay, @customerNumber)";
                    sqlite_cmd.Parameters.AddWithValue("@subtotal", subtotal.ToString());
                    sqlite_cmd.Parameters.AddWithValue("@gst", gst.ToString());
                    sqlite_cmd.Parameters.AddWithValue("@pst", pst.ToString());
                    sqlite_cmd.Parameters.AddWithValue("@env", env.ToString());
                    sqlite_cmd.Parameters.AddWithValue("@dep", dep.ToString());
                    sqlite_cmd.Parameters.AddWithValue("@total", total.ToString());
                    sqlite_cmd.Parameters.AddWithValue("@cash", cash.ToString());
                    sqlite_cmd.Parameters.AddWithValue("@creditCard", creditCard.ToString());
                    sqlite_cmd.Parameters.AddWithValue("@change", change.ToString());
                    sqlite_cmd.Parameters.AddWithValue("@redeemLotto", redeemLotto.ToString());
                    sqlite_cmd.Parameters.AddWithValue("@purchaseLotto", purchaseLotto.ToString());
                    // The overlay is always stored as "0.00" whatever the screen shows, so a
                    // restored customer's overlay box reads 0.00.
                    sqlite_cmd.Parameters.AddWithValue("@lottoOverlay", "0.00");
                    sqlite_cmd.Parameters.AddWithValue("@customerNumber", customerNumber);

                    // otherInfo is written before the item rows. If an item insert fails, this row
                    // and any items already written stay in the database even though the method
                    // returns false.
                    sqlite_cmd.ExecuteNonQuery();

                    //INSERT SALESM
                    if (noCustomerRow > 1)
                    {
                        // The last grid row is skipped: 4 rows save indices 0 to 2. A grid with a
                        // single row saves no items at all, although the totals row above is still
                        // written.
                        for (int i = 0; i < noCustomerRow - 1; i++)
                        {
                            id = dataGridView1.Rows[i].Cells[0].Value.ToString();
                            bc = dataGridView1.Rows[i].Cells[1].Value.ToString();
                            description = dataGridView1.Rows[i].Cells[2].Value.ToString();
                            // Convert.ToInt16 accepts only whole numbers from -32768 to 32767.
                            // Text such as "2.5" or a null cell throws, and the catch below
                            // handles it.
                            amount = Convert.ToInt16(dataGridView1.Rows[i].Cells[3].Value.ToString());
                            price = Convert.ToDouble(dataGridView1.Rows[i].Cells[4].Value.ToString());
                            date = currTime;

                            string sql_mysql = "INSERT INTO saleSmTemp (product_id, barcode, amount, description, price, time, helper, customerNumber) VALUES " +
                                "(@id, @barcode, @amount, @description, " +
                                "@price, @time, @helper, @customerNumber)";
                            sqlite_cmd.CommandText = sql_mysql;
                            // The command still holds the 13 otherInfo parameters. Clearing them
                            // also stops @customerNumber from being added twice on each pass of
                            // the loop.
                            sqlite_cmd.Parameters.Clear();
                            sqlite_cmd.Parameters.AddWithValue("@id", id);
                            sqlite_cmd.Parameters.AddWithValue("@barcode", bc);
                            sqlite_cmd.Parameters.AddWithValue("@amount", amount.ToString());
                            sqlite_cmd.Parameters.AddWithValue("@description", description);
                            sqlite_cmd.Parameters.AddWithValue("@price", price.ToString());
                            sqlite_cmd.Parameters.AddWithValue("@time", date);
                            // The helper column records the cashier label's text at the moment of
                            // saving.
                            sqlite_cmd.Parameters.AddWithValue("@helper", label_cashier.Text);
                            sqlite_cmd.Parameters.AddWithValue("@customerNumber", customerNumber);
                            sqlite_cmd.ExecuteNonQuery();
                        }
                    }

                    sqlite_conn.Close();

                }
                catch (Exception ex)
                {
                    // Returning false makes nextCustomer stop, so the screen keeps the sale that
                    // could not be parked.
                    MessageBox.Show(ex.Message + " fNextCus error 01");
                    sqlite_conn?.Close();
                    return false;
                }

            }


            return true;
        }

        /// <summary>
        /// Appends the slot's parked items to the DataTable, then restores totals and lotto amounts
        /// from otherInfo. There is no ORDER BY, so item order follows whatever order SQLite
        /// returns.
        /// </summary>
        private void loadTempCustomerInfo(string customerNumber)
        {
            //******************************************//
            //LOAD Customer //
            internet internet = new internet();
            SQLiteConnection sqlite_conn = null;

            try
            {

                sqlite_conn = internet.connectionLocal();
                SQLiteCommand sqlite_cmd;
                sqlite_cmd = sqlite_conn.CreateCommand();

                //DISPLAY DGV SM
                sqlite_cmd.CommandText = "SELECT * FROM saleSmTemp WHERE customerNumber = @customerNumber";
                // This parameter stays on the command and is reused by the otherInfo query below.
                sqlite_cmd.Parameters.AddWithValue("@customerNumber", customerNumber);

                SQLiteDataReader sqlite_datareader;
                sqlite_datareader = sqlite_cmd.ExecuteReader();

                while (sqlite_datareader.Read())
                {
                    // The values are added by position: id, barcode, description, amount, price.
                    // This relies on the DataTable's columns being in that order.
                    dataGridView0.Rows.Add(sqlite_datareader["product_id"].ToString(),
                                                        sqlite_datareader["barcode"].ToString(),
                                                        sqlite_datareader["description"].ToString(),
                                                        sqlite_datareader["amount"].ToString(),
                                                        sqlite_datareader["price"].ToString()
                                            );
                }

                // Binding the DataTable shows the appended rows in dataGridView1.
                dataGridView1.DataSource = dataGridView0;
                // The first reader must be closed before the same command runs a second
                // ExecuteReader on this connection.
                sqlite_datareader.Close();

                //LOAD OTHER INFO
                sqlite_cmd.CommandText = "SELECT * FROM otherInfo WHERE customerNumber = @customerNumber";

                SQLiteDataReader sqlite_datareader1;
                sqlite_datareader1 = sqlite_cmd.ExecuteReader();

                // If a slot has more than one otherInfo row, each one overwrites the controls and
                // the last row read wins. With no row, the controls keep their current text.
                while (sqlite_datareader1.Read())
                {
                    // "F2" always shows two decimals, so a stored "7.5" appears as "7.50".
                    label_subtotalNumber.Text = Convert.ToDouble(sqlite_datareader1["labelSubtotalNumber"]).ToString("F2");
                    label_gstNumber.Text = Convert.ToDouble(sqlite_datareader1["labelGstNumber"]).ToString("F2");
                    label_pstNumber.Text = Convert.ToDouble(sqlite_datareader1["labelPstNumber"]).ToString("F2");
                    label_envNumber.Text = Convert.ToDouble(sqlite_datareader1["labelEnvNumber"]).ToString("F2");
                    label_depNumber.Text = Convert.ToDouble(sqlite_datareader1["labelDepNumber"]).ToString("F2");
                    label_totalNumber.Text = Convert.ToDouble(sqlite_datareader1["labelTotalNumber"]).ToString("F2");
                    textBox_redeemLotto.Text = Convert.ToDouble(sqlite_datareader1["textBoxRedeemLotto"]).ToString("F2");
                    textBox_purchaseLotto.Text = Convert.ToDouble(sqlite_datareader1["textBoxPurchaseLotto"]).ToString("F2");
                    textBox_lottoOverlay.Text = Convert.ToDouble(sqlite_datareader1["textBoxLottoOverlay"]).ToString("F2");
                }
                sqlite_datareader1.Close();
                sqlite_conn.Close();


            }
            catch (Exception ex)
            {
                // Errors are shown and swallowed. Controls filled before the failure keep their
                // new values, and the caller still changes the caption.
                MessageBox.Show(ex.Message + "fNextCus error 02");
                sqlite_conn?.Close();
            }


            //*******************************************//

        }



    }



}
