/*
 * Completes a sale once the tender is known. A form first hands its controls to
 * setMakePaymentVariable, which keeps them in fields; makePayment reads those fields, so it has to
 * come second. makePayment parses lotto, cash, card, change and totals and decides whether the
 * tender matches the total. If it does, makePayment calls insertDataDBOffline to store one
 * sale_info row plus sale_product lines in a SQLite transaction. It then shows the transfer panel,
 * sends totals to the customer display and sets the payment-made label to "1". insertDataDBOnline
 * writes records of the same shape to MySQL through internet.connectionBasic.
 */
using System;

using System.Data.SQLite;
using System.Windows.Forms;
using System.Globalization;
using System.Drawing;

using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;


namespace NORBEDOR
{
    /// <summary>
    /// The fields hold references to the form's own controls. They are null until
    /// setMakePaymentVariable runs, and any text written here shows up on the form.
    /// </summary>
    class functionMakePayment
    {
        TextBox textBox_redeemLotto;
        TextBox textBox_purchaseLotto;
        TextBox textBox_cash;
        TextBox textBox_creditCard;
        TextBox textBox_change;
        Label label_return_to_company;
        Label label_subtotalNumber;
        Label label_gstNumber;
        Label label_pstNumber;
        Label label_envNumber;
        Label label_depNumber;
        Label label_totalNumber;
        Label label_savedNumber;
        Label label_roundTotal;
        
        /// <summary>
        /// Holds "0" while the sale is open and "1" once it is saved. Every save branch in
        /// makePayment requires "0", so the same sale is not stored twice.
        /// </summary>
        Label label_payment_made;
        /// <summary>
        /// The text is split on spaces and its second word is saved as helper. A text with no space
        /// makes the save fail, and nothing is written.
        /// </summary>
        Label label_cashier;
        Label label_staff_id;
        DataGridView dataGridView1;
        Button button_make_payment;
        /// <summary>
        /// Only stores the references; it must run before makePayment or either insert method.
        /// </summary>
        public void setMakePaymentVariable(TextBox textBox_RedeemLotto, TextBox textBox_PurchaseLotto, TextBox textBox_Cash, TextBox textBox_CreditCard, TextBox textBox_Change,
            Label label_return_to_Company, Label label_SubtotalNumber, Label label_GstNumber, Label label_PstNumber, Label label_EnvNumber, Label label_DepNumber, Label label_TotalNumber,
            Label label_SavedNumber, Label label_RoundTotal, DataGridView DataGridView1, Label label_payment_Made, Label label_Cashier, Label label_staff_Id, Button button_make_Payment)
        {
            textBox_redeemLotto = textBox_RedeemLotto;
            textBox_purchaseLotto = textBox_PurchaseLotto;
            textBox_cash = textBox_Cash;
            textBox_creditCard = textBox_CreditCard;
            textBox_change = textBox_Change;
            label_return_to_company = label_return_to_Company;
            label_subtotalNumber = label_SubtotalNumber;
            label_gstNumber = label_GstNumber;
            label_pstNumber = label_PstNumber;
            label_envNumber = label_EnvNumber;
            label_depNumber = label_DepNumber;
            label_totalNumber = label_TotalNumber;
            label_savedNumber = label_SavedNumber;
            label_roundTotal = label_RoundTotal;
            
            label_payment_made = label_payment_Made;
            label_cashier = label_Cashier;
            label_staff_id = label_staff_Id;
            dataGridView1 = DataGridView1;
            button_make_payment = button_make_Payment;
        }
        /// <summary>
        /// Empty lotto, cash or card boxes count as 0, but the total, rounded total and change must
        /// hold numbers or the error message appears. The first matching branch saves the sale,
        /// shows the panel and display text and marks the payment as made. If the save fails, the
        /// method returns before any of that, so a retry is possible.
        /// </summary>
        public void makePayment(Panel panel_make_payment_transfer)
        {
            try
            {
                double redeemFlag = 0;
                double purchaseFlag = 0;
                double cashFlag = 0;
                double ccFlag = 0;

                if (!textBox_redeemLotto.Text.Equals(""))
                {
                    redeemFlag = Convert.ToDouble(textBox_redeemLotto.Text);
                }
                if (!textBox_purchaseLotto.Text.Equals(""))
                {
                    purchaseFlag = Convert.ToDouble(textBox_purchaseLotto.Text);
                }
                if (!textBox_cash.Text.Equals(""))
                {
                    cashFlag = Convert.ToDouble(textBox_cash.Text);
                }
                if (!textBox_creditCard.Text.Equals(""))
                {
                    ccFlag = Convert.ToDouble(textBox_creditCard.Text);
                }
                // Rewrites any zero total such as "0.00" as "0".
                if (Convert.ToDouble(label_totalNumber.Text) == 0)
                {
                    label_totalNumber.Text = "0";
                }
                double total = Convert.ToDouble(label_totalNumber.Text);
                double roundTotal = Convert.ToDouble(label_roundTotal.Text);
                double change = Convert.ToDouble(textBox_change.Text);

                // Tender net of change. For example, cash 20.00, no card and change 7.65 give a
                // cash_change of 12.35, which matches a rounded total of 12.35.
                double cash_change = cashFlag - change;
                double cash_cc = cashFlag + ccFlag;
                double cash_cc_change = cashFlag + ccFlag - change;

                // The item loop in insertDataDBOffline leaves out the last grid row, so a count of
                // 1 or less means there are no item lines.
                int flagDGV = dataGridView1.Rows.Count;
                // Refuses a sale with no total, no lotto redeem and no items.
                if (total==0 && redeemFlag==0 && flagDGV <= 1)
                {
                    MessageBox.Show("Wrong Click");
                }
                else
                {
                    // Amounts are compared as their default string forms, not numerically. A sum
                    // only matches when it prints exactly like the total. This branch covers no
                    // cash, with the card equal to the total or rounded total, and does not open
                    // the drawer.
                    if (label_payment_made.Text == "0" && cashFlag.ToString() == "0" && (cash_cc.ToString() == total.ToString() || cash_cc.ToString() == roundTotal.ToString()))
                    {
                        if (!insertDataDBOffline()) return;
                        panel_make_payment_transfer.Visible = true;
                        market market = new market();
                        market.showOnScreen("  Total Due " + label_totalNumber.Text, "  Change " + textBox_change.Text +" Sav -"+label_savedNumber.Text);
                        label_payment_made.Text = "1";
                    }
                    else if (label_payment_made.Text == "0" && (cash_cc_change.ToString() == roundTotal.ToString() || cash_cc_change.ToString() == total.ToString()
                        || cash_change.ToString() == roundTotal.ToString() || cash_cc.ToString() == total.ToString() || cash_cc.ToString() == roundTotal.ToString()
                        || cashFlag.ToString() == roundTotal.ToString()))
                    {
                        if (!insertDataDBOffline()) return;
                        panel_make_payment_transfer.Visible = true;
                        market market = new market();
                        market.showOnScreen("  Total Due " + label_totalNumber.Text, "  Change " + textBox_change.Text + " Sav -" + label_savedNumber.Text);
                        label_payment_made.Text = "1";
                        // This branch alone opens the cash drawer, calling both helpers one after
                        // the other.
                        RawPrinterHelper raw = new RawPrinterHelper();
                        raw.openCashDrawer();
                        functionPrinter functPrint = new functionPrinter();
                        functPrint.opencashdraw();
                    }
                    else if (label_payment_made.Text == "0" && ccFlag.ToString()==total.ToString())
                    {
                        if (!insertDataDBOffline()) return;
                        panel_make_payment_transfer.Visible = true;
                        market market = new market();
                        market.showOnScreen("  Total Due " + label_totalNumber.Text, "  Change " + textBox_change.Text + " Sav -" + label_savedNumber.Text);
                        label_payment_made.Text = "1";
                    }
                    else
                    {
                        // Also reached when the payment-made label is already "1", so a saved sale
                        // cannot be paid again.
                        MessageBox.Show("Please Ensure the Input Correct!");
                    }
                }
                        
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "Payment error 01");
            }
        }
        static void addValues(DbCommand command, params String[] values)
        {
            command.Parameters.Clear();
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i];
                command.Parameters.Add(parameter);
            }
        }
        /// <summary>
        /// Writes one sale_info row and its sale_product rows to the local SQLite database, then
        /// colours the pay button. Nothing is written when the grid has no rows and both lotto
        /// boxes are empty. Returns false when the sale could not be saved; nothing is kept then.
        /// </summary>
        bool insertDataDBOffline()
        {
            int flagDGV = dataGridView1.Rows.Count;
            double price = 0;
            int amount;
            String barcode, description, product_id;
            double redeemFlag=0;
            double purchaseFlag=0;
            if (!textBox_redeemLotto.Text.Equals(""))
            {
                redeemFlag = Convert.ToDouble(textBox_redeemLotto.Text);
            }
            if (!textBox_purchaseLotto.Text.Equals(""))
            {
                purchaseFlag = Convert.ToDouble(textBox_purchaseLotto.Text);
            }
            // Both stay null until they are opened, so the catch block can tell whether there is
            // anything to release.
            SQLiteConnection myconnectbasic = null;
            SQLiteTransaction transaction = null;
            if (flagDGV > 0 || !textBox_redeemLotto.Text.Equals("") || !textBox_purchaseLotto.Text.Equals(""))
            {
                try
                {

                    // A fixed format and culture keep the stored time text the same whatever the
                    // machine settings are.
                    String localDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", new CultureInfo("en-US"));
                    internet ibt = new internet();

                    myconnectbasic = ibt.connectionLocal();
                    // Started before any insert, so the header and every item line are committed
                    // together or not at all.
                    transaction = myconnectbasic.BeginTransaction();
                    SQLiteCommand mycommandbasic = myconnectbasic.CreateCommand();

                    double cashFlag=0;
                    double ccFlag=0;
                    double changeFlag=0;

                    double subtotalFlag = Convert.ToDouble(label_subtotalNumber.Text);
                    double gstFlag = Convert.ToDouble(label_gstNumber.Text);
                    double pstFlag = Convert.ToDouble(label_pstNumber.Text);
                    double envFlag = Convert.ToDouble(label_envNumber.Text);
                    double depFlag = Convert.ToDouble(label_depNumber.Text);
                    double totalFlag = Convert.ToDouble(label_totalNumber.Text);
                    double roundTotalFlag = Convert.ToDouble(label_roundTotal.Text);
                    double savedFlag = Convert.ToDouble(label_savedNumber.Text);
                    if (!textBox_cash.Text.Equals(""))
                    {
                        cashFlag = Convert.ToDouble(textBox_cash.Text);
                    }
                    if (!textBox_creditCard.Text.Equals(""))
                    {
                        ccFlag = Convert.ToDouble(textBox_creditCard.Text);
                    }
                    if (!textBox_change.Text.Equals(""))
                    {
                        changeFlag = Convert.ToDouble(textBox_change.Text);
                    }

                    // The invoice number is the largest existing sale_info id. An empty table
                    // returns NULL, which reads as "" and leaves 0.
                    mycommandbasic.CommandText = "SELECT max(id) as lagernumber FROM sale_info";
                    SQLiteDataReader sdrbasic = mycommandbasic.ExecuteReader();
                    int flagInvoice=0;
                    while (sdrbasic.Read())
                    {
                        if (sdrbasic["lagernumber"].ToString() != "")
                        {
                            flagInvoice = Convert.ToInt32(sdrbasic["lagernumber"].ToString());
                        }

                    }
                    sdrbasic.Close();
                    string[] cashierFinal = label_cashier.Text.Split(' ');
                    mycommandbasic.CommandText = "INSERT INTO sale_info (invoice, cash, cc, cash_change, redeem_lotto, pur_lotto, subtotal, gst, pst, env, dep, total, round_total, saved, time, return_to_company, staff_id, helper) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17)";
                    // Eighteen values fill @p0 to @p17 in the column order of the INSERT, from
                    // invoice through staff_id to helper.
                    addValues(mycommandbasic, flagInvoice.ToString(), cashFlag.ToString(), ccFlag.ToString(), changeFlag.ToString(), redeemFlag.ToString(), purchaseFlag.ToString(), subtotalFlag.ToString(), gstFlag.ToString(),
                        pstFlag.ToString(), envFlag.ToString(), depFlag.ToString(), totalFlag.ToString(), roundTotalFlag.ToString(), savedFlag.ToString(), localDateTime, label_return_to_company.Text, label_staff_id.Text, cashierFinal[1]);
                    mycommandbasic.ExecuteNonQuery();


                    // Writes every row except the last one, each linked to the sale by the invoice
                    // number found above.
                    if (flagDGV > 1)
                    {
                        for (int i = 0; i < (flagDGV - 1); i++)
                        {
                            product_id = dataGridView1.Rows[i].Cells[0].Value.ToString();
                            barcode = dataGridView1.Rows[i].Cells[1].Value.ToString();
                            description = dataGridView1.Rows[i].Cells[2].Value.ToString();
                            // Quantity goes through Int16, so values outside -32768 to 32767 throw
                            // partway through the loop. The transaction then keeps none of the
                            // sale.
                            amount = Convert.ToInt16(dataGridView1.Rows[i].Cells[3].Value.ToString());
                            price = Convert.ToDouble(dataGridView1.Rows[i].Cells[4].Value.ToString());
                            String sqlinsert = "INSERT INTO sale_product (product_id, barcode, description, amount, price, invoice, time, return_to_company, helper) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)";
                            mycommandbasic.CommandText = sqlinsert;
                            addValues(mycommandbasic, product_id, barcode, description, amount.ToString(), price.ToString(), flagInvoice.ToString(), localDateTime, label_return_to_company.Text, cashierFinal[1]);
                            mycommandbasic.ExecuteNonQuery();
                        }

                    }
                    else
                    {
                        // With no item lines, for example a lotto-only sale, one placeholder line
                        // is written with 'N/A' text and price 0, since price keeps its starting
                        // value.
                        String sqlinsert = "INSERT INTO sale_product (product_id, barcode, description, amount, price, invoice, time, return_to_company, helper) VALUES ('N/A', 'N/A', 'N/A', 'N/A', @p0, @p1, @p2, @p3, @p4)";
                        mycommandbasic.CommandText = sqlinsert;
                        addValues(mycommandbasic, price.ToString(), flagInvoice.ToString(), localDateTime, label_return_to_company.Text, cashierFinal[1]);
                        mycommandbasic.ExecuteNonQuery();
                    }

                    // Commit comes before closing. The brown button then marks the sale as stored.
                    transaction.Commit();
                    myconnectbasic.Close();

                    button_make_payment.BackColor = Color.Brown;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + " functionMp error 01");
                    // Disposing an uncommitted transaction rolls it back, so none of the sale's
                    // rows remain.
                    transaction?.Dispose();
                    myconnectbasic?.Close();
                    return false;
                }
            }
            // Also returns true when there was nothing to write, so makePayment still goes on.
            return true;
        }
        /// <summary>
        /// Builds the same sale_info and sale_product rows as insertDataDBOffline but sends them to
        /// MySQL, using sale_info_ prefixed header columns and no staff id. No transaction wraps
        /// the inserts, so rows written before an error stay. Failures only show a message, since
        /// there is no return value.
        /// </summary>
        void insertDataDBOnline()
        {
            int flagDGV = dataGridView1.Rows.Count;
            double price = 0;
            int amount;
            String barcode, description, product_id;
            double redeemFlag = 0;
            double purchaseFlag = 0;
            if (!textBox_redeemLotto.Text.Equals(""))
            {
                redeemFlag = Convert.ToDouble(textBox_redeemLotto.Text);
            }
            if (!textBox_purchaseLotto.Text.Equals(""))
            {
                purchaseFlag = Convert.ToDouble(textBox_purchaseLotto.Text);
            }
            if (flagDGV > 0 || !textBox_redeemLotto.Text.Equals("") || !textBox_purchaseLotto.Text.Equals(""))
            {
                try
                {
                    String localDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", new CultureInfo("en-US"));

                    internet ibt = new internet();

                    MySqlConnection connection = ibt.connectionBasic();


                    double cashFlag = 0;
                    double ccFlag = 0;
                    double changeFlag = 0;

                    double subtotalFlag = Convert.ToDouble(label_subtotalNumber.Text);
                    double gstFlag = Convert.ToDouble(label_gstNumber.Text);
                    double pstFlag = Convert.ToDouble(label_pstNumber.Text);
                    double envFlag = Convert.ToDouble(label_envNumber.Text);
                    double depFlag = Convert.ToDouble(label_depNumber.Text);
                    double totalFlag = Convert.ToDouble(label_totalNumber.Text);
                    double roundTotalFlag = Convert.ToDouble(label_roundTotal.Text);
                    double savedFlag = Convert.ToDouble(label_savedNumber.Text);
                    if (!textBox_cash.Text.Equals(""))
                    {
                        cashFlag = Convert.ToDouble(textBox_cash.Text);
                    }
                    if (!textBox_creditCard.Text.Equals(""))
                    {
                        ccFlag = Convert.ToDouble(textBox_creditCard.Text);
                    }
                    if (!textBox_change.Text.Equals(""))
                    {
                        changeFlag = Convert.ToDouble(textBox_change.Text);
                    }

                    // Uses the same max-id rule as the offline save, so an empty table gives
                    // invoice 0.
                    MySqlCommand command1 = new MySqlCommand("SELECT max(id) as lagernumber FROM sale_info", connection);
                    command1.CommandType = CommandType.Text;
                    MySqlDataReader dataReader = command1.ExecuteReader();
                    int flagInvoice=0;
                    while (dataReader.Read())
                    {
                        if (dataReader["lagernumber"].ToString() != "")
                        {
                            flagInvoice = Convert.ToInt32(dataReader["lagernumber"].ToString());
                        }

                    }
                    dataReader.Close();
                    string[] cashierFinal = label_cashier.Text.Split(' ');
                    // Seventeen values fill @p0 to @p16; the helper from the cashier label comes
                    // last.
                    command1 = new MySqlCommand("INSERT INTO sale_info (sale_info_invoice, sale_info_cash, sale_info_cc, sale_info_cash_change, sale_info_redeem_lotto, sale_info_pur_lotto, sale_info_subtotal, sale_info_gst, sale_info_pst, sale_info_env, sale_info_dep, sale_info_total, sale_info_round_total, sale_info_saved, sale_info_time, sale_info_return_to_company, sale_info_helper) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16)",connection);
                    addValues(command1, flagInvoice.ToString(), cashFlag.ToString(), ccFlag.ToString(), changeFlag.ToString(), redeemFlag.ToString(), purchaseFlag.ToString(), subtotalFlag.ToString(), gstFlag.ToString(),
                        pstFlag.ToString(), envFlag.ToString(), depFlag.ToString(), totalFlag.ToString(), roundTotalFlag.ToString(), savedFlag.ToString(), localDateTime, label_return_to_company.Text, cashierFinal[1]);
                    command1.ExecuteNonQuery();

                    if (flagDGV > 1)
                    {
                        // As in the offline save, every row except the last is written.
                        for (int i = 0; i < (flagDGV - 1); i++)
                        {
                            product_id = dataGridView1.Rows[i].Cells[0].Value.ToString();
                            barcode = dataGridView1.Rows[i].Cells[1].Value.ToString();
                            description = dataGridView1.Rows[i].Cells[2].Value.ToString();
                            amount = Convert.ToInt16(dataGridView1.Rows[i].Cells[3].Value.ToString());
                            price = Convert.ToDouble(dataGridView1.Rows[i].Cells[4].Value.ToString());
                            
                            command1 = new MySqlCommand("INSERT INTO sale_product (product_id, barcode, description, amount, price, invoice, time, return_to_company, helper) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",connection);
                            addValues(command1, product_id, barcode, description, amount.ToString(), price.ToString(), flagInvoice.ToString(), localDateTime, label_return_to_company.Text, cashierFinal[1]);
                            command1.ExecuteNonQuery();
                        }

                    }else
                    {
                        // Same placeholder line as offline, with price 0, when the grid holds no
                        // item lines.
                        command1 = new MySqlCommand("INSERT INTO sale_product (product_id, barcode, description, amount, price, invoice, time, return_to_company, helper) VALUES ('N/A', 'N/A', 'N/A', 'N/A', @p0, @p1, @p2, @p3, @p4)", connection);
                        addValues(command1, price.ToString(), flagInvoice.ToString(), localDateTime, label_return_to_company.Text, cashierFinal[1]);
                        command1.ExecuteNonQuery();
                    }
                    connection.Close();
                    // Marks the sale as stored, the same as the offline save does.
                    button_make_payment.BackColor = Color.Brown;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "functionMp error 02");
                }
            }
        }
    }
}
