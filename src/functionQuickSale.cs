/*
 * Draws a paged grid of quick-sale product buttons from local SQLite rows flagged quick_sale, 16
 * per page in rows of four, plus Prev and Next buttons. setQuickSaleVariable must run first,
 * because every later call uses the panel, group box, grids and labels it stores.
 * showQuickSaleButton walks all flagged rows, makes buttons only for indexes inside
 * start_button_count..end_button_count, and writes the page count into the group box title. Prev
 * and Next move that window and redraw. A product button's barcode goes through
 * functionGeneralMarket to a market form.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace NORBEDOR
{
    class functionQuickSale
    {
        Panel panel_default;
        GroupBox groupBox_default;
        System.Data.DataTable dataGridView0;
        DataGridView dataGridView1;
        int start_button_count, end_button_count;
        TextBox textBox_sale_return;
        int sale_button, return_button;
        Label label_totalNumber, label_wholesale;
        int button_count, number_of_page;
        string[] pieces, page, page0;
        /// <summary>
        /// Current page, counted from 1; the Prev and Next handlers change it only after redrawing,
        /// and keep it within 1..number_of_page.
        /// </summary>
        int now_page = 1;

        public void setQuickSaleVariable(Panel panel_Default, GroupBox groupBox_Default, System.Data.DataTable DataGridView0, DataGridView DataGridView1, int start_button_Count, int end_button_Count, TextBox textBox_sale_Return, int sale_Button, int return_Button, Label label_TotalNumber, Label label_Wholesale)
        {
            panel_default = panel_Default;
            groupBox_default = groupBox_Default;
            dataGridView0 = DataGridView0;
            dataGridView1 = DataGridView1;
            start_button_count = start_button_Count;
            end_button_count = end_button_Count;
            textBox_sale_return = textBox_sale_Return;
            sale_button = sale_Button;
            return_button = return_Button;
            label_totalNumber = label_TotalNumber;
            label_wholesale = label_Wholesale;
        }

        public void showQuickSaleButton()
        {

            try
            {
                // Without the database file nothing is queried, but the Prev/Next buttons and the
                // page title are still built below, and zero items give one page.
                if (File.Exists("MyDatabase.sqlite"))
                {
                    internet online = new internet();
                    SQLiteConnection sqlite_conn = online.connectionLocal();

                    SQLiteCommand sqlite_cmd;
                    sqlite_cmd = sqlite_conn.CreateCommand();

                    int width = 0, height = 0, nextHeight = 0, height_temp = 80;
                    string buttonText = "";

                    panel_default.Controls.Clear();
                    // ABS turns each barcode into a number, so barcodes sort numerically: "9"
                    // comes before "10".
                    sqlite_cmd.CommandText = "SELECT * FROM product WHERE quick_sale=\"1\" ORDER BY ABS(barcode_one)";
                    SQLiteDataReader sqlite_datareader = sqlite_cmd.ExecuteReader();

                    bool show_error = true;
                    while (sqlite_datareader.Read())
                    {
                        // button_count is the running index over all quick-sale rows; only indexes
                        // in the current window get a button, so page 2 draws indexes 16 through
                        // 31.
                        if (button_count >= start_button_count && button_count <= end_button_count)
                        {
                            buttonText = sqlite_datareader["barcode_one"]?.ToString() +
                                                    "\n " + sqlite_datareader["description"]?.ToString();

                            // Every fourth index starts a new row 80 px below the previous one.
                            // Trace: index 4 sets nextHeight to 80 and resets the column, so index
                            // 5 sits at column 1, left 105, top 85.
                            if (button_count % 4 == 0)
                            {
                                nextHeight = height_temp * height;
                                width = 0;
                                height++;
                            }

                            createButton(buttonText, width, nextHeight, height_temp);
                            width++;
                        }

                        button_count++;     //total item
                        show_error = false;
                    }

                    if (show_error)
                    {
                        MessageBox.Show("No Quick Sale");
                    }


                    //database part

                    sqlite_datareader.Close();
                    sqlite_conn.Close();
                }

                createButtonPrevNext();

                // Pages hold 16 items: 17 items give 17/16+1 = 2 pages, 32 give exactly 2, and 0
                // still gives 1.
                if (button_count == 0)
                {
                    number_of_page = 1;
                }
                else if (button_count % 16 >= 1)
                {
                    number_of_page = button_count / 16 + 1;
                }
                else if (button_count % 16 == 0)
                {
                    number_of_page = button_count / 16;
                }

                groupBox_default.Text = "Quick Sale Total Page:" + number_of_page.ToString();

                // Reset so that the next redraw counts from index 0 again.
                button_count = 0;
            }
            catch (Exception Ex)
            {
                System.Windows.Forms.MessageBox.Show(Ex.Message + "fqs error 01");
            }
        }

        void createButton(string buttonText, int column, int top, int rowHeight)
        {
            Button btn = new Button();

            btn.Text = buttonText;
            btn.Font = new Font("Georgia", 11);
            btn.Left = column * 95 + 10;
            btn.Top = top + 5;
            btn.Height = rowHeight;
            btn.Width = 95;
            btn.Click += (s, e) =>
            {
                // The label is the barcode, a newline and the description; the text before the
                // first space is what goes to addQuickSale.
                pieces = btn.Text.Split(' ');
                addQuickSale(pieces[0]);
            };

            panel_default.Controls.Add(btn);
        }

        private void createButtonPrevNext()
        {
            Button prev_btn = new Button();
            prev_btn.Text = "Prev";
            prev_btn.Font = new Font("Georgia", 11);
            // Placed at top 360, below the fourth row, whose buttons end at 245 + 80 = 325.
            prev_btn.Left = 40;
            prev_btn.Top = 360;
            prev_btn.Height = 60;
            prev_btn.Width = 150;
            prev_btn.Click += (s, e) =>
            {
                page = groupBox_default.Text.Split(' ');
                // The title reads "Quick Sale Total Page:N", so the fourth space-separated word is
                // "Page:N".
                page0 = page[3].Split(':');

                // prev gets the page shown now and works on its own copy: from page 2 it sets the
                // window to 0..15 and redraws, and only then is the field lowered to 1.
                prev(Convert.ToInt16(now_page));

                if (now_page != 1)
                {
                    now_page--;
                }
            };
            panel_default.Controls.Add(prev_btn);

            Button next_btn = new Button();
            next_btn.Text = "Next";
            next_btn.Font = new Font("Georgia", 11);
            next_btn.Left = 220;
            next_btn.Top = 360;
            next_btn.Height = 60;
            next_btn.Width = 150;
            next_btn.Click += (s, e) =>
            {
                page = groupBox_default.Text.Split(' ');
                page0 = page[3].Split(':');

                next(Convert.ToInt16(now_page));

                if (now_page != number_of_page)
                {
                    now_page++;
                }
            };
            panel_default.Controls.Add(next_btn);
        }

        /// <summary>
        /// The parameter hides the now_page field, so the decrement here leaves the field for the
        /// click handler to change.
        /// </summary>
        private void prev(int now_page)
        {
            if (now_page != 1)
            {
                now_page--;
                start_button_count = now_page * 16 - 16;
                end_button_count = (now_page * 16 - 1);

                showQuickSaleButton();
            }
        }

        private void next(int now_page)
        {
            if (now_page != number_of_page)
            {
                now_page++;
                start_button_count = now_page * 16 - 16;
                end_button_count = (now_page * 16 - 1);

                showQuickSaleButton();
            }
        }

        /// <summary>
        /// Passes the barcode, together with the grids, text box and sale/return values, to
        /// readProductMarket. Its result and the total label's text then go to a new market
        /// instance for final calculation and display.
        /// </summary>
        private void addQuickSale(string buttonText)
        {
            functionGeneralMarket functionGeneralMarket = new functionGeneralMarket();

            string result = functionGeneralMarket.readProductMarket(buttonText, textBox_sale_return,
                                                sale_button, return_button, dataGridView0, dataGridView1, label_wholesale);

            market market = new market();

            market.finalCalculation();
            market.showOnScreen(result, "Total: " + label_totalNumber.Text);
        }
    }
}
