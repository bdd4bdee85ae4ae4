/*
 * Point-of-sale helpers that work directly on WinForms controls the caller passes in.
 * readProductMarket looks up a scanned code in the local SQLite product table. It appends a sale
 * or return line to the DataTable that backs the item grid and returns a short text for a customer
 * display. The other methods reset the sale fields or work out cash, card and change from the text
 * in the total and tender controls. All state lives in those controls, so each method depends on
 * numeric text that earlier steps left there, and errors appear as message boxes instead of
 * exceptions.
 */
using System;

using System.Data.SQLite;
using System.Windows.Forms;
using System.Text.RegularExpressions;


namespace NORBEDOR
{
    /// <summary>
    /// Has no fields; every method works only through its parameters.
    /// </summary>
    class functionGeneralMarket
    {
        public String readProductMarket(String barcode, TextBox textBox_sale_return, int sale_button,int return_button, System.Data.DataTable dataGridView0, DataGridView dataGridView1, Label label_wholesale)
        {
            String showOnScreen = "";
            SQLiteConnection myconnectbasic = null;
            try
            {
                // Only the first run of digits is used, so "ab12cd34" is looked up as "12". Input
                // without any digit skips the lookup and leaves the grid and text box as they are.
                if (!Regex.Match(barcode, @"\d+").Value.Equals(""))
                {
                    internet ibt = new internet();

                    myconnectbasic = ibt.connectionLocal();

                    SQLiteCommand mycommandbasic = myconnectbasic.CreateCommand();
                    // The one parameter is tested against both barcode columns, so either code
                    // finds the product.
                    mycommandbasic.CommandText = "SELECT * FROM product WHERE barcode_one=@barcode OR barcode_two=@barcode";
                    mycommandbasic.Parameters.AddWithValue("@barcode", Regex.Match(barcode, @"\d+").Value);
                    SQLiteDataReader sdrbasic = mycommandbasic.ExecuteReader();
                    bool findNothing = true;
                    // Every matching row is added. If two products share a code, two lines go into
                    // the grid and the returned text is that of the last one.
                    while (sdrbasic.Read())
                    {
                        // With any other flag pair (both 0 or both 1), no line is added, yet the
                        // product still counts as found and the text box is cleared.
                        if (sale_button.Equals(1) && return_button.Equals(0))
                        {
                            if (label_wholesale.Text == "1")
                            {
                                // Columns are product id, the digits, description, quantity and
                                // unit price. insertDataDBOffline reads cells 0 to 4 in this same
                                // order.
                                String[] row0 = { sdrbasic["product_id"].ToString(), Regex.Match(barcode, @"\d+").Value, sdrbasic["description"].ToString(), "1", sdrbasic["wholesale_price"].ToString() };
                                
                                dataGridView0.Rows.Add(row0);
                                // A description shorter than three characters is padded with
                                // spaces.
                                showOnScreen=(sdrbasic["description"].ToString() + "   ").Substring(0, 3)+ " @1 "+ sdrbasic["wholesale_price"].ToString();
                            }
                            else
                            {
                                String[] row0 = { sdrbasic["product_id"].ToString(), Regex.Match(barcode, @"\d+").Value, sdrbasic["description"].ToString(), "1", sdrbasic["sale_price"].ToString() };
                                dataGridView0.Rows.Add(row0);
                                showOnScreen = (sdrbasic["description"].ToString() + "   ").Substring(0, 3) + " @1 " + sdrbasic["sale_price"].ToString();
                            }
                        }
                        else if (sale_button.Equals(0) && return_button.Equals(1))
                        {
                            if (label_wholesale.Text == "1")
                            {
                                // Return lines carry quantity "-1", but the display text still
                                // shows "@1".
                                String[] row0 = { sdrbasic["product_id"].ToString(), Regex.Match(barcode, @"\d+").Value, sdrbasic["description"].ToString(), "-1", sdrbasic["wholesale_price"].ToString() };
                                dataGridView0.Rows.Add(row0);
                                showOnScreen = (sdrbasic["description"].ToString() + "   ").Substring(0, 3) + " @1 " + sdrbasic["wholesale_price"].ToString();
                            }
                            else
                            {
                                String[] row0 = { sdrbasic["product_id"].ToString(), Regex.Match(barcode, @"\d+").Value, sdrbasic["description"].ToString(), "-1", sdrbasic["sale_price"].ToString() };
                                dataGridView0.Rows.Add(row0);
                                showOnScreen = (sdrbasic["description"].ToString() + "   ").Substring(0, 3) + " @1 "+ sdrbasic["sale_price"].ToString();
                            }
                        }
                        findNothing = false;
                    }
                    // The text box is cleared only on a hit, so a code that was not found stays
                    // for editing.
                    if (findNothing)
                    {
                        MessageBox.Show("Not Find Item");
                    }
                    else
                    {
                        textBox_sale_return.Text = string.Empty;

                    }
                    // Scrolls to the last grid row, then rebinds the grid to the table so the new
                    // line is shown.
                    dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.RowCount - 1;
                    dataGridView1.DataSource = dataGridView0;

                    sdrbasic.Close();
                    myconnectbasic.Close();
                    
                }

                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " generalFunction Error 01");
                // The connection may still be null if the error came before connectionLocal
                // returned.
                myconnectbasic?.Close();
            }
            return showOnScreen;
        }

        public void reloadAllValue(System.Data.DataTable dataGridView0, DataGridView dataGridView1, TextBox textBox_sale_return, TextBox textBox_redeemLotto, TextBox textBox_purchaseLotto, TextBox textBox_lottoOverlay, TextBox textBox_cash, TextBox textBox_creditCard, TextBox textBox_change, Label label_subtotalNumber, Label label_gstNumber, Label label_pstNumber, Label label_envNumber, Label label_depNumber, Label label_totalNumber, Label label_savedNumber, Label label_roundTotal)
        {
            try
            {
                // DataTable.Clear removes the rows but keeps the columns, so readProductMarket can
                // add rows again at once.
                dataGridView0.Clear();
                dataGridView1.DataSource = dataGridView0;

                textBox_sale_return.Text = "";
                textBox_redeemLotto.Text = "0.00";
                textBox_purchaseLotto.Text = "0.00";
                textBox_lottoOverlay.Text = "0.00";
                textBox_cash.Text = "0.00";
                textBox_creditCard.Text = "0.00";
                textBox_change.Text = "0.00";
                label_subtotalNumber.Text = "0";
                label_gstNumber.Text = "0";
                label_pstNumber.Text = "0";
                label_envNumber.Text = "0";
                label_depNumber.Text = "0";
                label_totalNumber.Text = "0";
                label_savedNumber.Text = "0.00";
                label_roundTotal.Text = "0";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " generalFunction Error 02");
            }
        }
        /// <summary>
        /// Fills cash so that cash plus card equals the rounded total. For example, a rounded total
        /// of 12.35 with card 5.00 gives cash "7.35". An empty card box counts as 0, and change is
        /// reset to 0.00.
        /// </summary>
        public void exactPaymentClick(TextBox textBox_cash, TextBox textBox_creditCard, TextBox textBox_change, Label label_totalNumber, Label label_roundTotal)
        {
            try
            {
                double creditFlag = 0;
                if (!textBox_creditCard.Text.Equals(""))
                {
                    creditFlag = Convert.ToDouble(textBox_creditCard.Text);
                }
                // "F2" always writes two decimals, using the current culture's separator.
                textBox_cash.Text = (Convert.ToDouble(label_roundTotal.Text) - creditFlag).ToString("F2");
                textBox_change.Text = "0.00";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " generalFunction Error 03");
            }
        }
        /// <summary>
        /// Card is the unrounded total minus cash. For example, a total of 12.34 with cash 10.00
        /// gives "2.34". An empty cash box cannot be parsed and ends in the error message.
        /// </summary>
        public void creditCardClick(TextBox textBox_cash, TextBox textBox_creditCard, TextBox textBox_change, Label label_totalNumber, Label label_roundTotal)
        {
            try
            {
                textBox_creditCard.Text = (Convert.ToDouble(label_totalNumber.Text) - Convert.ToDouble(textBox_cash.Text)).ToString("F2");
                textBox_change.Text = "0.00";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " generalFunction Error 04");
            }
        }
        /// <summary>
        /// Change is measured against the rounded total, not label_totalNumber.
        /// </summary>
        public void setChange(TextBox textBox_cash, TextBox textBox_creditCard, TextBox textBox_change,
            Label label_totalNumber,Label label_roundTotal, int return_button)
        {
            try
            {
                double total = Convert.ToDouble(label_roundTotal.Text);
                double cash = Convert.ToDouble(textBox_cash.Text);
                double cc = Convert.ToDouble(textBox_creditCard.Text);
                // Each non-zero branch comes to cash plus card minus total. With both tenders
                // zero, change is 0.00.
                if (cash!=0 && cc == 0)
                {
                    // The result is tender minus total. For example, a total of 10.00 with 20.00
                    // cash gives 10.00.
                    textBox_change.Text = (cash - total).ToString("F2");
                }
                else if (cash == 0 && cc != 0)
                {
                    // Card only: a card of 15.00 against a total of 10.00 gives 5.00.
                    textBox_change.Text = (cc - total).ToString("F2");
                }
                else if (cash != 0 && cc != 0)
                {
                    textBox_change.Text = (cash + cc - total).ToString("F2");
                }
                else
                {
                    textBox_change.Text = "0.00";
                }
                // Underpayment shows 0.00, not a negative amount. For example, cash 6.00 against a
                // total of 10.00 gives "0.00".
                if (cash + cc<total)
                {
                    textBox_change.Text = "0.00";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " generalFunction Error 05");
            }
        }
    }
}
