/*
 * Builds the order screen from WinForms controls and fills it from a local SQLite database. The
 * left panel gets a customer and table label, Next, Remove and Remove All buttons, and totals
 * labels. The order grid is bound to one shared six-column DataTable. The right flow panel gets
 * one button per category from the menu table. The center panel shows up to 16 product buttons per
 * page in rows of four, with Prev and Next paging. Clicking a product hands its button to
 * resReadProduct, which appends a Hold row to that same DataTable. Paging state lives in
 * number_of_page and in label_table's text, and both Prev and Next read them back.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace NORBEDOR
{
    /// <summary>
    /// One instance holds the grid's table, the page label and the page count, so the grid methods
    /// and the menu buttons must be called on the same instance to share rows and paging.
    /// </summary>
    class resFunctionOrderMenuFunction
    {
        /// <summary>
        /// Supplies the local SQLite connection used by both menu queries.
        /// </summary>
        internet internet = new internet();
        /// <summary>
        /// This is the DataTable that backs the order grid. resReadProduct appends rows to it
        /// directly, so its columns must exist before any product is clicked.
        /// </summary>
        DataTable dataGridView0 = new DataTable();
        /// <summary>
        /// Reused across every redraw of the center panel. Its text, the category name followed by
        /// the page number, is the only record of the page now shown.
        /// </summary>
        private Label label_table = new Label();
        private resReadProduct resReadProduct = new resReadProduct();
        /// <summary>
        /// Page count of the category drawn last, recomputed by each createMenuButton call.
        /// </summary>
        int number_of_page;
        /// <summary>
        /// Words of label_table's text, refilled on each Prev or Next click.
        /// </summary>
        string[] page;

        //create the customer, table and totals labels and the order buttons
        public void generateOtherContentLeft(Panel panel_left, DataGridView dataGridView, string location_id, string table_id, string quick_sale)
        {
            try
            {
                // Controls sit at fixed pixel positions, so panel_left must be at least 310 wide
                // and 640 high to show all of them, since Remove All spans x 220 to 310 and y 600
                // to 640.
                Label labelresCustomerID = new Label();
                labelresCustomerID.Text = "Customer 1";
                labelresCustomerID.Font = new Font("Arial", 13, FontStyle.Bold);
                labelresCustomerID.Size = new Size(120, 25);
                labelresCustomerID.Location = new Point(40, 10);
                panel_left.Controls.Add(labelresCustomerID);

                Button btnTableNext = new Button();
                btnTableNext.Text = "Next";
                btnTableNext.Font = new Font("Arial", 13, FontStyle.Bold);
                btnTableNext.Size = new Size(90, 40);
                btnTableNext.Location = new Point(180, 0);
                btnTableNext.Click += (s, e) =>
                {
                };
                panel_left.Controls.Add(btnTableNext);

                Button btnRemoveAll = new Button();
                btnRemoveAll.Text = "Remove All";
                btnRemoveAll.Font = new Font("Arial", 8, FontStyle.Bold);
                btnRemoveAll.Size = new Size(90, 40);
                btnRemoveAll.Location = new Point(220, 600);
                // Remove All deletes only rows whose status column reads Hold, so rows with any
                // other status stay in the order.
                btnRemoveAll.Click += (s, e) =>
                {
                    removeAllHoldDataGridView(dataGridView);
                };
                panel_left.Controls.Add(btnRemoveAll);

                Button btnRemove = new Button();
                btnRemove.Text = "Remove";
                btnRemove.Font = new Font("Arial", 8, FontStyle.Bold);
                btnRemove.Size = new Size(90, 40);
                btnRemove.Location = new Point(220, 530);
                // Remove acts on the selected rows one at a time and shows a message for each
                // selected row that is not on Hold.
                btnRemove.Click += (s, e) =>
                {
                    removeSelectDataGridView(dataGridView);
                };
                panel_left.Controls.Add(btnRemove);

                //table label
                Label labelresTable = new Label();
                // A quick_sale of "0" labels the order by table. Any other value, for example "3",
                // shows "Quick Order 3", and table_id is then not used.
                if (quick_sale == "0")
                {
                    labelresTable.Text = "Table " + table_id;
                }
                else
                {
                    labelresTable.Text = "Quick Order " + quick_sale;
                }
                labelresTable.Font = new Font("Arial", 10);
                labelresTable.Size = new Size(200, 15);
                labelresTable.Location = new Point(10, 500);
                panel_left.Controls.Add(labelresTable);

                Label labelresSubTotalProduct = new Label();
                labelresSubTotalProduct.Text = "Subtotal:";
                labelresSubTotalProduct.Font = new Font("Arial", 10);
                labelresSubTotalProduct.Size = new Size(65, 15);
                labelresSubTotalProduct.Location = new Point(10, 530);
                panel_left.Controls.Add(labelresSubTotalProduct);

                Label labelresTotalSubTotal = new Label();
                // These totals labels are held only in local variables and in panel_left.Controls,
                // and no method in this class writes to them after they show 00.00.
                labelresTotalSubTotal.Text = "00.00";
                labelresTotalSubTotal.Font = new Font("Arial", 10);
                labelresTotalSubTotal.Size = new Size(55, 15);
                labelresTotalSubTotal.Location = new Point(75, 530);
                panel_left.Controls.Add(labelresTotalSubTotal);

                Label labelresGSTlabel = new Label();
                labelresGSTlabel.Text = "GST:";
                labelresGSTlabel.Font = new Font("Arial", 10);
                labelresGSTlabel.Size = new Size(65, 15);
                labelresGSTlabel.Location = new Point(10, 545);
                panel_left.Controls.Add(labelresGSTlabel);

                Label labelresTotalGST = new Label();
                labelresTotalGST.Text = "00.00";
                labelresTotalGST.Font = new Font("Arial", 10);
                labelresTotalGST.Size = new Size(55, 15);
                labelresTotalGST.Location = new Point(75, 545);
                panel_left.Controls.Add(labelresTotalGST);

                Label labelresPSTlabel = new Label();
                labelresPSTlabel.Text = "PST:";
                labelresPSTlabel.Font = new Font("Arial", 10);
                labelresPSTlabel.Size = new Size(65, 15);
                labelresPSTlabel.Location = new Point(10, 560);
                panel_left.Controls.Add(labelresPSTlabel);

                Label labelresTotalPST = new Label();
                labelresTotalPST.Text = "00.00";
                labelresTotalPST.Font = new Font("Arial", 10);
                labelresTotalPST.Size = new Size(55, 15);
                labelresTotalPST.Location = new Point(75, 560);
                panel_left.Controls.Add(labelresTotalPST);

                Label labelresLCTlabel = new Label();
                labelresLCTlabel.Text = "LCT:";
                labelresLCTlabel.Font = new Font("Arial", 10);
                labelresLCTlabel.Size = new Size(65, 15);
                labelresLCTlabel.Location = new Point(10, 575);
                panel_left.Controls.Add(labelresLCTlabel);

                Label labelresTotalLCT = new Label();
                labelresTotalLCT.Text = "00.00";
                labelresTotalLCT.Font = new Font("Arial", 10);
                labelresTotalLCT.Size = new Size(55, 15);
                labelresTotalLCT.Location = new Point(75, 575);
                panel_left.Controls.Add(labelresTotalLCT);

                Label labelresTotallabel = new Label();
                labelresTotallabel.Text = "Total:";
                labelresTotallabel.Font = new Font("Arial", 10);
                labelresTotallabel.Size = new Size(65, 15);
                labelresTotallabel.Location = new Point(10, 590);
                panel_left.Controls.Add(labelresTotallabel);

                Label labelresTotaltotal = new Label();
                labelresTotaltotal.Text = "00.00";
                labelresTotaltotal.Font = new Font("Arial", 10);
                labelresTotaltotal.Size = new Size(55, 15);
                labelresTotaltotal.Location = new Point(75, 590);
                panel_left.Controls.Add(labelresTotaltotal);

                Label labelresTotalSavedlabel = new Label();
                labelresTotalSavedlabel.Text = "Saved:";
                labelresTotalSavedlabel.Font = new Font("Arial", 10);
                labelresTotalSavedlabel.Size = new Size(65, 15);
                labelresTotalSavedlabel.Location = new Point(10, 615);
                panel_left.Controls.Add(labelresTotalSavedlabel);

                Label labelresTotalSaved = new Label();
                labelresTotalSaved.Text = "00.00";
                labelresTotalSaved.Font = new Font("Arial", 10);
                labelresTotalSaved.Size = new Size(55, 15);
                labelresTotalSaved.Location = new Point(75, 615);
                panel_left.Controls.Add(labelresTotalSaved);
            }
            catch (Exception e)
            {
                // Controls added before an exception stay on the panel, and the message carries
                // the tag gocl Error 1.
                MessageBox.Show(e.Message + " gocl Error 1");
            }
        }

        //create DataGridView_Menu
        public void intiDataGridView(DataGridView dataGridView)
        {
            // The grid fills 320 by 450 pixels from y 45, just below the Next button, which is 40
            // high at y 0.
            dataGridView.Size = new Size(320, 450);
            dataGridView.Location = new Point(0, 45);
            dataGridView.BackgroundColor = Color.White;
            dataGridView.GridColor = Color.White;
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;//select the full row

            // The column order must match the six values passed positionally by
            // addDataGridViewData and resReadProduct: id, name, status, price, amount,
            // instruction. Index 2 is the status the remove methods test. DataTable rejects a
            // duplicate column name, so a second call on the same instance throws here.
            dataGridView0.Columns.Add("ID:", typeof(string));
            dataGridView0.Columns.Add("Name:", typeof(string));
            dataGridView0.Columns.Add("status:", typeof(string));
            dataGridView0.Columns.Add("Price:", typeof(string));
            dataGridView0.Columns.Add("Amount:", typeof(string));
            dataGridView0.Columns.Add("Instruction:", typeof(string));

            dataGridView.RowHeadersVisible = false;
            // ReadOnly blocks cell edits only; rows can still be removed through the Remove
            // buttons.
            dataGridView.ReadOnly = true;
            dataGridView.DataSource = dataGridView0;
        }

        //set datagridview properties
        public void setDataGridViewWidth(DataGridView dataGridView)
        {
            dataGridView.DefaultCellStyle.Font = new Font("Arial", 9);
            // These widths assume the six columns from intiDataGridView already exist. Together
            // they come to 600 pixels, wider than the 320-pixel grid.
            dataGridView.Columns[0].Width = 40;
            dataGridView.Columns[1].Width = 130;
            dataGridView.Columns[2].Width = 60;
            dataGridView.Columns[3].Width = 60;
            dataGridView.Columns[4].Width = 60;
            dataGridView.Columns[5].Width = 250;
        }

        //set datagridview properties
        public void setDataGridViewShowLastRow(DataGridView dataGridView)
        {
            // The grid must hold at least one row, because with none the index is -1, which is out
            // of range for this property.
            dataGridView.FirstDisplayedScrollingRowIndex = dataGridView.RowCount - 1;
        }

        //clear all datagridview's data
        public void clearDataGridView(DataGridView dataGridView)
        {
            // Clear empties the rows but keeps the columns, so rows can be added again without
            // calling intiDataGridView.
            dataGridView0.Clear();
            dataGridView.DataSource = dataGridView0;
        }

        //remove selected datagridview row data
        public void removeSelectDataGridView(DataGridView dataGridView)
        {
            try
            {
                foreach (DataGridViewRow row in dataGridView.SelectedRows)
                {
                    // The status must read exactly Hold, and the comparison is case-sensitive. A
                    // null status cell throws at ToString, and the catch then shows rsd Error 2.
                    if (!row.Cells[2].Value.ToString().Equals("Hold"))
                    {
                        MessageBox.Show("Cann't be removed");
                    }
                    else
                    {
                        dataGridView.Rows.Remove(row);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " rsd Error 2");
            }
        }

        //remove all has hold status datagridview row data
        public void removeAllHoldDataGridView(DataGridView dataGridView)
        {
            try
            {
                // The loop walks backwards so that removing a row does not shift the indexes still
                // to be visited. The new row, where the grid shows one, is skipped.
                for (int i = dataGridView.RowCount - 1; i >= 0; i--)
                {
                    // IsNewRow is tested first so the short-circuit skips ToString on the
                    // placeholder row, whose cells can hold null.
                    if (!dataGridView.Rows[i].IsNewRow && dataGridView.Rows[i].Cells[2].Value.ToString().Equals("Hold"))
                    {
                        dataGridView.Rows.RemoveAt(i);
                    }
                }
            }
            catch (Exception e)
            {
                // The first exception stops the loop; rows already removed stay removed.
                MessageBox.Show(e.Message + " rahd Error 3");
            }
        }

        //add datagridview row data
        public void addDataGridViewData(DataGridView dataGridView, string[] data)
        {
            // data needs at least six elements in column order, or indexing throws. Rebinding
            // keeps the grid pointed at the shared table.
            dataGridView0.Rows.Add(data[0], data[1], data[2], data[3], data[4], data[5]);
            dataGridView.DataSource = dataGridView0;
        }

        //datagridview warp cell content
        public void setDatagridviewAutoWarp(DataGridView dataGridView)
        {
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            // Wrapping lets a long instruction span several lines inside its cell instead of being
            // cut off.
            dataGridView.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
        }

        //add mennu data buttons
        public void generateOtherContentRight(FlowLayoutPanel panel_right, Panel panel_center, DataGridView dataGridView)
        {
            try
            {
                // If the database file is not in the working directory, no category buttons are
                // made and no message is shown.
                if (System.IO.File.Exists("MyDatabase.sqlite"))
                {
                    SQLiteConnection connection = internet.connectionLocal();
                    SQLiteCommand command = connection.CreateCommand();
                    int width = 155;
                    int height = 80;
                    string menu = "";
                    // The flow panel lays controls out in the order they are added, so the buttons
                    // follow res_menu_list_number.
                    command.CommandText = "SELECT * FROM menu ORDER BY res_menu_list_number";
                    SQLiteDataReader data = command.ExecuteReader();
                    while (data.Read())
                    {
                        menu = data["res_menu_name"].ToString();
                        // Each row's res_menu_name becomes one 155 by 80 button.
                        createMenuListButton(menu, width, height, panel_right, panel_center, dataGridView);
                    }
                    data.Close();
                    connection.Close();
                }
            }
            catch (Exception e)
            {
                // A failed query keeps any category buttons already added and shows the tag rfom
                // error 01.
                MessageBox.Show(e.Message + " rfom error 01");
            }
        }

        //add menu list button
        private void createMenuListButton(string buttonText, int width, int height, FlowLayoutPanel panel_right, Panel panel_center, DataGridView dataGridView)
        {
            Button btn = new Button();
            btn.Text = buttonText;
            btn.Font = new Font("Georgia", 13);
            btn.Size = new Size(width, height);
            btn.Click += (s, e) =>
            {
                // The whole button text is the category, so "Hot Drinks" queries "Hot Drinks".
                addMenuListFunction(btn.Text, panel_center, dataGridView);
            };

            panel_right.Controls.Add(btn);
        }

        //add Menu Button
        private void addMenuListFunction(string menuText, Panel panel_center, DataGridView dataGridView)
        {
            int width = 160;
            int height = 115;
            int left = 0;
            int top = 0;
            int number_of_button_per_row = 4;
            // A category click always opens page 1, with buttons 160 by 115 in rows of four.
            createMenuButton(menuText, width, height, left, top, number_of_button_per_row, 1, panel_center, dataGridView);
        }

        //add Menu Button
        private void createMenuButton(string menuText, int width, int height, int left, int top, int number_of_button_per_row, int page_number, Panel panel_center, DataGridView dataGridView)
        {
            SQLiteConnection connection = internet.connectionLocal();
            SQLiteCommand command = connection.CreateCommand();
            int number_of_button = 0;
            // Sixteen buttons per page in rows of four give four rows at y 60, 180, 300 and 420
            // for top 0 to 3, each 115 high plus a 5-pixel gap. That ends at 535, above the Prev
            // and Next buttons at 560.
            int number_of_button_per_page = 16;
            int data_number = 0;
            // Clearing first removes the previous category's dishes, label and Prev/Next buttons
            // before they are redrawn. All but the reused label are disposed.
            for (int i = panel_center.Controls.Count - 1; i >= 0; i--) if (panel_center.Controls[i] != label_table) panel_center.Controls[i].Dispose();
            panel_center.Controls.Clear();//make sure does not show pre menu commend
            // This first query only counts the category's products, giving number_of_button for
            // the page count.
            command.CommandText = "SELECT count(product_menu) as number_of_button FROM res_product WHERE product_menu=@menu ORDER BY id";
            // The parameter stays on the command, so the second query reuses @menu without adding
            // it again.
            command.Parameters.AddWithValue("@menu", menuText);
            SQLiteDataReader data = command.ExecuteReader();
            while (data.Read())
            {
                number_of_button = Convert.ToInt32(data["number_of_button"].ToString());
            }
            data.Close();

            //create product buttons
            number_of_page = 0;
            command.CommandText = "SELECT * FROM res_product WHERE product_menu=@menu";
            data = command.ExecuteReader();
            while (data.Read())
            {
                //get total number of page
                if (number_of_button % number_of_button_per_page == 0)
                {
                    number_of_page = number_of_button / number_of_button_per_page;
                }
                else
                {
                    number_of_page = (number_of_button / number_of_button_per_page) + 1;
                }
                // Only rows numbered from (page_number - 1) * 16 to page_number * 16 - 1 are
                // drawn. Page 2, for example, shows rows 16 to 31 in the order the query returns
                // them.
                if (data_number >= (page_number * number_of_button_per_page - number_of_button_per_page) && data_number < (page_number * number_of_button_per_page))
                {
                    Button btn = new Button();
                    btn.Text = data["product_name"].ToString();
                    // Name carries the product id that resReadProduct looks up when the button is
                    // clicked.
                    btn.Name = data["id"].ToString();
                    btn.Font = new Font("Georgia", 13);
                    // left is the column and top is the row. x is 160 times the column, so four
                    // columns span 0 to 640.
                    btn.Location = new System.Drawing.Point(width * left, 60 + (height + 5) * top);
                    btn.Size = new Size(width, height);
                    btn.Click += (s, e) =>
                    {
                        addMenuFunction(btn, dataGridView);
                    };
                    panel_center.Controls.Add(btn);
                    left = left + 1;
                    // The count runs from the category's start, but each page starts at a multiple
                    // of 16, so this still wraps after every fourth button on the page.
                    if (((data_number + 1) % number_of_button_per_row) == 0)
                    {
                        left = 0;
                        top = top + 1;
                    }
                }
                data_number++;
            }
            data.Close();
            connection.Close();

            //add menu and page label
            label_table.Text = menuText + " " + page_number.ToString();
            label_table.Font = new Font("Arial", 15, FontStyle.Bold);
            label_table.Size = new Size(640, 60);
            label_table.TextAlign = ContentAlignment.MiddleCenter;
            // No location is set, so the label sits at (0,0) and covers the 60-pixel band above
            // the first row of buttons.
            panel_center.Controls.Add(label_table);

            //add Next and Prev button
            createButtonPrevNext(menuText, panel_center, dataGridView);
        }

        /// <summary>
        /// Each click adds one Hold row with amount 1, so clicking the same product twice gives two
        /// rows.
        /// </summary>
        private void addMenuFunction(Button btn, DataGridView dataGridView)
        {
            resReadProduct.readProductRes(btn, "Hold", dataGridView0, dataGridView);
        }

        //create Prev and Next buttons
        private void createButtonPrevNext(string menuText, Panel panel_center, DataGridView dataGridView)
        {
            //prev button
            Button btnPrev = new Button();
            btnPrev.Text = "Prev";
            btnPrev.Font = new Font("Georgia", 13);
            btnPrev.Location = new System.Drawing.Point(40, 560);
            btnPrev.Size = new Size(270, 80);
            btnPrev.Click += (s, e) =>
            {
                page = label_table.Text.Split(' ');
                // The page number is the label's last word, after the category name.
                int page_number = Convert.ToInt16(page[page.Length - 1]);
                // Page 1 has no earlier page, so the click does nothing there.
                if (page_number != 1)
                {
                    page_number--;
                    int width = 160;
                    int height = 115;
                    int left = 0;
                    int top = 0;
                    int number_of_button_per_row = 4;
                    // The redraw disposes this Prev button and adds a new pair, each carrying
                    // fresh handlers for the same category.
                    createMenuButton(menuText, width, height, left, top, number_of_button_per_row, page_number, panel_center, dataGridView);
                }
            };
            panel_center.Controls.Add(btnPrev);

            //next button
            Button btnNext = new Button();
            btnNext.Text = "Next";
            btnNext.Font = new Font("Georgia", 13);
            btnNext.Location = new System.Drawing.Point(350, 560);
            btnNext.Size = new Size(270, 80);
            btnNext.Click += (s, e) =>
            {
                page = label_table.Text.Split(' ');
                int page_number = Convert.ToInt16(page[page.Length - 1]);
                // number_of_page is the field set by the last createMenuButton call, so it
                // reflects the category currently shown; it is 0 for an empty category.
                if (page_number < number_of_page)
                {
                    page_number++;
                    int width = 160;
                    int height = 115;
                    int left = 0;
                    int top = 0;
                    int number_of_button_per_row = 4;
                    // With 3 pages, clicks move from page 1 to 2 to 3, and on page 3 the click
                    // does nothing.
                    createMenuButton(menuText, width, height, left, top, number_of_button_per_row, page_number, panel_center, dataGridView);
                }
            };
            panel_center.Controls.Add(btnNext);
        }
    }
}
