/*
 * Lists today's recent invoices as buttons that reprint a receipt when clicked, reading either a
 * MySQL server (online) or a local SQLite database (offline). setReprintVariable must run first:
 * it splits the time label at spaces and turns slashes in the first piece into dashes, giving the
 * date that both show methods compare against the date part of each row's time. Each show method
 * finds a starting invoice from a max query and walks downward one invoice at a time. For each
 * invoice it builds the button text from sale_info and a line-item table. It stops at the first
 * invoice with no sale_info row for that date, or after 25 buttons. createButtonReprint places
 * each button, and a click prints through functionPrinter's offline methods no matter which list
 * built the button.
 */
using System;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data;

namespace NORBEDOR
{
    class functionReprint
    {
        // variable initialize.
        Panel panel_default;
        Label label_cashier;
        Label label_time;
        /// <summary>
        /// Set by setReprintVariable; only index 0, the date with slashes turned into dashes, is
        /// used by the queries.
        /// </summary>
        string[] real_time;
        /// <summary>
        /// Filled on each reprint click; index 0 is the invoice number that starts the button text.
        /// </summary>
        string[] piecesReprint;

        // get the arguments variable from the main page.
        public void setReprintVariable(Panel panel_Default, Label label_Cashier, Label label_Time)
        {
            this.panel_default = panel_Default;
            this.label_cashier = label_Cashier;
            this.label_time = label_Time;
            // The label text is read once here, so later changes to it are not seen until this
            // method runs again. Split always returns at least one element, so index 0 exists even
            // for empty text.
            this.real_time = this.label_time.Text.Split(' ');
            this.real_time[0] = (this.real_time[0]).Replace('/', '-').Trim();
        }

        // show Reprint Button on the screen(only Online).
        public void showReprintButtonOnline()
        {
            // Declared outside the try block so the catch block can close it.
            MySqlConnection con = null;
            try
            {
                internet it = new internet();
                con = it.connectionBasic();
                int width = 0;
                int height = 0;
                int height_temp = 0;
                uint temp = 0;
                string createTime = "";
                string buttonText = "";
                panel_default.Controls.Clear();
                MySqlCommand cmd = new MySqlCommand("SELECT max(invoice) as lagernumber FROM sale_info", con);
                cmd.CommandType = CommandType.Text;
                MySqlDataReader reader = cmd.ExecuteReader();
                int count = 0;
                while (reader.Read())
                {

                    // A NULL max (empty table) gives an empty string: there is nothing to reprint.
                    if (reader["lagernumber"].ToString() != "")
                    {
                        temp = Convert.ToUInt32(reader["lagernumber"].ToString());
                    }
                    else
                    {
                        MessageBox.Show("No Reprint");
                    }
                }
                if (!reader.HasRows)
                {
                    MessageBox.Show("No Reprint");
                }

                // The reader is closed before the loop because a MySQL connection serves only one
                // open reader at a time, and each pass runs new commands on it.
                reader.Close();
                while (temp >= 0)
                {
                    MySqlCommand cmd_info = new MySqlCommand("SELECT * FROM sale_info WHERE invoice=@invoice AND DATE(time)=@time", con);
                    cmd_info.CommandType = CommandType.Text;
                    cmd_info.Parameters.AddWithValue("@invoice", temp.ToString());
                    // Rows match on the calendar date of the label, as offline.
                    cmd_info.Parameters.AddWithValue("@time", this.real_time[0]);
                    MySqlDataReader reader_info = cmd_info.ExecuteReader();
                    // The invoice number comes first and is followed by a space, which lets the
                    // click handler split it back out as piece 0.
                    buttonText = temp.ToString();
                    while (reader_info.Read())
                    {
                        buttonText = buttonText + " " + reader_info["time"].ToString();
                        if (Convert.ToDouble(reader_info["redeem_lotto"]) != 0)
                        {
                            buttonText = buttonText + " \n Redeem:" + reader_info["redeem_lotto"].ToString();
                        }
                        if (Convert.ToDouble(reader_info["lotto"]) != 0)
                        {
                            buttonText = buttonText + " \n Purchase:" + reader_info["lotto"].ToString();
                        }
                    }
                    // p records whether sale_info had a row for this invoice and date; HasRows is
                    // read before the reader is closed.
                    Boolean p = false;
                    if (reader_info.HasRows)
                    {
                        p = true;
                    }
                    reader_info.Close();
                    MySqlCommand cmd_sale = new MySqlCommand("SELECT * FROM sale_sm WHERE sale_invoice=@invoice AND DATE(time)=@time", con);
                    cmd_sale.CommandType = CommandType.Text;
                    cmd_sale.Parameters.AddWithValue("@invoice", temp.ToString());
                    cmd_sale.Parameters.AddWithValue("@time", this.real_time[0]);
                    MySqlDataReader reader_sale = cmd_sale.ExecuteReader();
                    while (reader_sale.Read())
                    {

                        buttonText = buttonText + " \n" + reader_sale["description"].ToString() + " Amount:" + reader_sale["amount"].ToString() + " Price:" + reader_sale["price"].ToString();

                    }
                    
                    reader_sale.Close();

                    // The line items are still queried, but an invoice without a sale_info row for
                    // that date ends the list, so a gap stops it. With a highest invoice of 120
                    // and no row for 118 today, only 120 and 119 get buttons.
                    if (!p)
                    {
                        break;
                    }
                    // count % 1 is always 0, so every button opens its own row. Tops run 1, 101,
                    // 201, and width is reset, so each button sits in column 0.
                    if (count % 1 == 0)
                    {
                        height_temp = 1 + (100 * height);
                        width = 0;
                        height++;

                    }

                    createButtonReprint(buttonText, width, height_temp, createTime);
                    width++;
                    count++;
                    temp--;
                    // At most 25 buttons are built per call.
                    if (count == 25)
                    {
                        break;
                    }

                }
                con.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " freprint error 01");
                // The null check covers a failure that happens before the connection is assigned.
                con?.Close();
            }

        }

        // show Reprint Button on the screen (offline).
        public void showReprintButtonOffline()
        {
            SQLiteConnection con = null;
            try
            {
                internet it = new internet();
                con = it.connectionLocal();
                // One command object serves every query in this method, so its text and parameters
                // are swapped between steps.
                SQLiteCommand cmd1 = con.CreateCommand();
                int width = 0;
                int height = 0;
                int height_temp = 0;
                int temp = 0;
                string createTime = "";
                string buttonText = "";
                panel_default.Controls.Clear();
                string sql = "SELECT max(id) as lagernumber FROM sale_info";
                cmd1.CommandText = sql;
                SQLiteDataReader reader = cmd1.ExecuteReader();
                int count = 0;
                // Stays true only when the max query returns no row at all, which is the case that
                // shows the message.
                Boolean temp_show = true;
                while (reader.Read())
                {
                    if (reader["lagernumber"].ToString() != "")
                    {
                        // The walk starts one below the highest id: with a max(id) of 50, the
                        // first invoice checked is 49. A NULL max leaves temp at 0, so invoice 0
                        // is still checked.
                        temp = Convert.ToInt32(reader["lagernumber"].ToString()) - 1;
                    }
                    temp_show = false;


                }
                
                if (temp_show)
                {
                    MessageBox.Show("No Reprint");
                }
                reader.Close();
                // temp is signed here, so after invoice 0 the decrement gives -1 and the loop
                // ends.
                while (temp >= 0)
                {
                    // Reused as a per-invoice flag, set only when sale_info yields a row for this
                    // invoice and date.
                    temp_show = false;
                    string sql_info = "SELECT * FROM sale_info WHERE invoice=@invoice AND date(time)=@date";
                    cmd1.CommandText = sql_info;
                    // Clearing first keeps the reused command from collecting duplicate @invoice
                    // and @date parameters on later passes.
                    cmd1.Parameters.Clear();
                    cmd1.Parameters.AddWithValue("@invoice", temp.ToString());
                    cmd1.Parameters.AddWithValue("@date", this.real_time[0]);
                    SQLiteDataReader reader_info = cmd1.ExecuteReader();
                    buttonText = temp.ToString();
                    while (reader_info.Read())
                    {

                        buttonText = buttonText + " " + reader_info["time"].ToString();
                        if (Convert.ToDouble(reader_info["redeem_lotto"]) != 0)
                        {
                            buttonText = buttonText + " \n Redeem:" + reader_info["redeem_lotto"].ToString();
                        }
                        if (Convert.ToDouble(reader_info["pur_lotto"]) != 0)
                        {
                            buttonText = buttonText + " \n Purchase:" + reader_info["pur_lotto"].ToString();
                        }
                        temp_show = true;
                    }
                   
                    Boolean p = false;
                    if (temp_show)
                    {
                        p = true;
                    }
                    reader_info.Close();
                    string sql_sale = "SELECT * FROM sale_product WHERE invoice=@invoice AND date(time)=@date";
                    // Only the text changes. The @invoice and @date parameters added above stay on
                    // the command and serve this query too.
                    cmd1.CommandText = sql_sale;
                    SQLiteDataReader reader_sale = cmd1.ExecuteReader();
                    while (reader_sale.Read())
                    {
                        
                        buttonText = buttonText + " \n" + reader_sale["description"].ToString() + " Amount:" + reader_sale["amount"].ToString() + " Price:" + reader_sale["price"].ToString();
                        
                    }
                    
                    reader_sale.Close();

                    if (!p)
                    {
                        break;
                    }
                    if (count % 1 == 0)
                    {
                        height_temp = 1 + (100 * height);
                        width = 0;
                        height++;

                    }

                    createButtonReprint(buttonText, width, height_temp, createTime);
                    width++;
                    count++;
                    temp--;
                    if (count == 25)
                    {
                        break;
                    }

                }
                con.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " freprint error 02");
                con?.Close();
            }

        }

        // Create the Reprint Button on the form.
        private void createButtonReprint(string buttonText, int column, int top, string temp)
        {
            Button btn = new Button();
            btn.Text = buttonText;
            btn.Left = 1 + (column * 350);
            btn.Top = top;
            btn.Height = 100;
            btn.Width = 380;
            btn.Click += (s, e) =>
            {
                // The temp parameter is overwritten with the button's current text. Splitting it
                // at spaces makes piece 0 the invoice number.
                temp = btn.Text;

                piecesReprint = temp.Split(' ');

                internet it = new internet();
                functionPrinter fp = new functionPrinter();
                // The receipt content is looked up by that invoice number together with the
                // cashier and time labels, then passed on to print.
                fp.findPrinterOfflineAndPrint(piecesReprint[0], fp.findPrinterContentForReceiptOffline(piecesReprint[0], this.label_cashier, this.label_time));
            };
            this.panel_default.Controls.Add(btn);

        }

    }
}
