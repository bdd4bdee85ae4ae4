/*
 * Builds a screen inside the shared body panel. The left side lists locations read from a local
 * SQLite file, and the middle shows numbered table buttons for the picked location, twenty per
 * page. Each location's table count comes from its own row. Each table's colour comes from an
 * online check for active claims. Clicking a table claims it online and hands the body panel to
 * the order menu screen. Paging state is shared between redraws through the reused page label and
 * the number_of_page field, which the Prev and Next handlers read back.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using NORBEDOR;
using System.Data.SQLite;

namespace NORBEDOR
{
    class resFunctionArea
    {
        private internet internet = new internet();
        private resFooter resFooter = new resFooter();
        private resFunctionOrderMenu resFunctionOrderMenu = new resFunctionOrderMenu();
        private resFunctionAreaFunction resFunctionAreaFunction = new resFunctionAreaFunction();

        private Panel panel_Body;

        //createTableButton
        string[] pieces_table;
        /// <summary>
        /// One label serves every page. createTableButton skips it when disposing, rewrites its
        /// text to the location name plus the page number, and adds it back, so Prev and Next can
        /// parse the current page from it.
        /// </summary>
        Label label_table = new Label();
        /// <summary>
        /// Page count of the last location drawn, set in createTableButton and used by Next as its
        /// upper bound; when several rows share a name it ends up holding the last row's count.
        /// </summary>
        int number_of_page;
        string[] page;

        /// <summary>
        /// Must run before showArea, which clears this panel and also passes it on to the footer;
        /// addTableFunction later hands it to the order menu.
        /// </summary>
        public void setFunctionAreaVariable(Panel panel_body)
        {
            panel_Body = panel_body;
        }

        public void showArea()
        {
            try
            {
                Panel panel_container = new Panel();
                FlowLayoutPanel panel_area_location = new FlowLayoutPanel();
                Panel panel_area_table = new Panel();
                Panel panel_area_footer = new Panel();


                // Controls.Clear only detaches the previous screen; unlike the table panel and the
                // order menu, nothing is disposed here.
                panel_Body.Controls.Clear();

                panel_container.Location = new Point(0, 1);
                panel_container.Size = new Size(2300, 1480);

                //////////////////panel left location size
                panel_area_location.Location = new Point(1, 20);
                // The 320-wide scrolling list ends at x 321, where the table area starts, so the
                // two abut; the footer at y 670 sits below both.
                panel_area_location.Size = new Size(320, 645);
                panel_area_location.AutoScroll = true;

                //////////////////panel middle tablte size
                panel_area_table.Location = new Point(321, 1);
                panel_area_table.Size = new Size(1980, 660);

                //////////////////panel footer size
                panel_area_footer.Location = new Point(0, 670);
                panel_area_footer.Size = new Size(1200, 100);


                panel_container.Controls.Add(panel_area_location);
                panel_container.Controls.Add(panel_area_table);
                panel_container.Controls.Add(panel_area_footer);
                panel_Body.Controls.Add(panel_container);

                // Only the location list is filled now; the table area stays empty until a
                // location button is clicked.
                locationContent(panel_area_location, panel_area_table);

                //footer
                resFooter.setFooterVariable(panel_Body);
                // The footer helper is bound to the body panel, while its buttons are placed in
                // panel_area_footer.
                resFooter.createFooterButton("Exit", 180, 95, 10, 0, panel_area_footer);
                resFooter.createFooterButton("Setting", 180, 95, 220, 0, panel_area_footer);
                resFooter.createFooterButton("All Order", 275, 95, 500, 0, panel_area_footer);
                resFooter.createFooterButton("Quick Order", 275, 95, 800, 0, panel_area_footer);
                

            }
            catch (Exception ex)
            {
                // The suffix tells which screen raised the error; any failure while building skips
                // the rest, including the footer.
                MessageBox.Show(ex.Message +"rfa error 01");
            }


        }

        private void locationContent(FlowLayoutPanel panel_area_location,Panel panel_area_table)
        {
            // A relative path, resolved against the working directory; if the file is missing, the
            // list gets neither header nor buttons and no error is shown.
            if (System.IO.File.Exists("MyDatabase.sqlite") == true)
            {
                Label label_location = new Label();
                label_location.Text = "Space List";
                label_location.Font = new Font("Arial", 15, FontStyle.Bold);
                label_location.Size = new Size(300 - 5, 60);
                label_location.TextAlign = ContentAlignment.MiddleCenter;
                panel_area_location.Controls.Add(label_location);

                SQLiteConnection sqlite_connection_location = internet.connectionLocal();
                SQLiteCommand sqlite_command_location = sqlite_connection_location.CreateCommand();

                // Buttons are 295 wide like the header, so they fit inside the 320-wide list.
                int width = 300 - 5;
                int height = 80;
                string locationText = "";

                // One button per location row in id order; rows sharing a name give duplicate
                // buttons, and either one draws every row of that name.
                sqlite_command_location.CommandText = "SELECT * FROM location ORDER BY id";
                SQLiteDataReader sqlite_datareader = sqlite_command_location.ExecuteReader();
                while (sqlite_datareader.Read())
                {
                    locationText = sqlite_datareader["location_name"].ToString();
                    createLocationButton(locationText, width, height, panel_area_location, panel_area_table);


                }
                sqlite_datareader.Close();
                sqlite_connection_location.Close();
            }//end check file exists or not

        }

        private void createLocationButton(string locationText, int width, int height, FlowLayoutPanel panel_area_location, Panel panel_area_table)
        {
            Button btn = new Button();
            btn.Text = locationText;
            btn.Font = new Font("Georgia", 13F);
            btn.Size = new Size(width, height);
            btn.Click += (s, e) =>
            {
                // The whole name is passed on, so "Main Hall" is looked up as "Main Hall".
                addLocationFunction(btn.Text,  panel_area_table);

            };
            panel_area_location.Controls.Add(btn);

        }

        private void addLocationFunction(string locationText,  Panel panel_area_table)
        {
            // Fixed layout for the first page; the Prev and Next handlers repeat these values, so
            // a change here must be made there too.
            int width = 110;
            int height = 110;
            // left and top are column and row counters, not pixels; top starts at 0 because the
            // first button moves it to row 1.
            int left = 1;//key
            int top = 0;//key
            int number_of_button_per_row = 5;
            createTableButton(locationText, width, height, left, top, number_of_button_per_row, 1,  panel_area_table);
              
        }

        /// <summary>
        /// Redraws the middle panel with one page of one location's tables and rebuilds the label
        /// and Prev/Next buttons. It is used for page 1 and for every Prev or Next step.
        /// </summary>
        private void createTableButton(string locationText, int width, int height, int left, int top, int number_of_button_per_row, int page_number,  Panel panel_area_table)
        {
            SQLiteConnection sqlite_connection_table = internet.connectionLocal();
            SQLiteCommand sqlite_command_table = sqlite_connection_table.CreateCommand();

            int count_table = 0;
            // With five buttons per row this is four rows per page.
            int number_of_button_per_page = 20;
            // Clearing the panel first also drops the Prev, Next and page label, which are added
            // again at the end. All but the reused page label are disposed.
            for (int i = panel_area_table.Controls.Count - 1; i >= 0; i--) if (panel_area_table.Controls[i] != label_table) panel_area_table.Controls[i].Dispose();
            panel_area_table.Controls.Clear();

            // Matched by name, not id; each matching row is drawn in turn, and top keeps growing,
            // so a second row's tables start below the first's.
            sqlite_command_table.CommandText = "SELECT * FROM location WHERE location_name=@location_name ORDER BY id";
            sqlite_command_table.Parameters.AddWithValue("@location_name", locationText);
            SQLiteDataReader sqlite_datareader = sqlite_command_table.ExecuteReader();
            while (sqlite_datareader.Read())
            {
                // location_table holds the number of tables; Convert.ToInt16 throws on non-numbers
                // or values beyond 32767, and nothing in this method catches it.
                count_table = Convert.ToInt16(sqlite_datareader["location_table"]);
                string location_id = sqlite_datareader["id"].ToString();
                // Ceiling of count/20: 45 tables give 45/20+1 = 3 pages, 40 give exactly 2, and 0
                // give 0, so Next never advances.
                if (count_table % number_of_button_per_page == 0)
                {
                    number_of_page = count_table / number_of_button_per_page;
                }
                else
                {
                    number_of_page = count_table / number_of_button_per_page + 1;
                }

                int indexPerPage = 0;
                int table_index, page_index, start_index;
                // Leaves start_index at (page_number-1)*20 from the last pass: page 3 gives 40.
                // For page_number below 1 the loop never runs and start_index stays 0.
                for (table_index = 0, page_index = 0, start_index = 0, page_index = 0; page_index < page_number; page_index++)
                {
                    start_index = page_index * number_of_button_per_page;
                }
                // start_index is a multiple of 20, hence of 5, so the first pass always starts a
                // new row.
                for (table_index = start_index; table_index < count_table; table_index++)
                {
                    if (table_index % number_of_button_per_row == 0)
                    {
                        left = 1;
                        top++;
                    }
                    // Stops after 20 buttons; the row change above runs first on that pass, but
                    // nothing is drawn afterwards.
                    if (indexPerPage == number_of_button_per_page)
                    {
                        break;
                    }
                    indexPerPage++;//need
                    Button btn = new Button();
                    btn.Text = "Table " + (table_index + 1);
                    btn.Font = new Font("Georgia", 13F);
                    // Columns are 150 px apart and rows 130 px: column 1 is x 40, column 2 is
                    // 80+110 = 190, column 5 is 640; row 1 is y 60, row 2 is 190, row 4 is 450.
                    // This leaves the top 60 px for the label and ends at 560, above the Prev/Next
                    // row at 575.
                    btn.Location = new Point((40 * left) + ((110) * (left - 1)), (60 * top) + (70 * (top - 1)));
                    btn.Size = new Size(width, height);
                    // One online lookup per button; tables with an active claim are tinted.
                    // Offline, checkTable returns false, so every button keeps the default colour.
                    if (resFunctionAreaFunction.checkTable(location_id,  (table_index + 1) +"", "") == true)
                    {
                        btn.BackColor = Color.PaleVioletRed;
                    }
                    // The handler captures this row's location_id and reads the table number back
                    // from the button text.
                    btn.Click += (s, e) =>
                    {
                        
                        // Text is "Table N", so element 1 is N, the 1-based number used as
                        // table_id in every query.
                        pieces_table = btn.Text.Split(' ');
                        addTableFunction(pieces_table[1], location_id);
                    };

                    panel_area_table.Controls.Add(btn);
                    left++;
                }
            }
            sqlite_datareader.Close();
            sqlite_connection_table.Close();
            // The label is re-added with no location set, so it sits at the panel's top-left; its
            // last word is the page that Prev and Next parse.
            label_table.Text = locationText + " " + page_number;
            label_table.Font = new Font("Arial", 15, FontStyle.Bold);
            label_table.Size = new Size(1280 - 490, 60);
            label_table.TextAlign = ContentAlignment.MiddleCenter;
            panel_area_table.Controls.Add(label_table);
            // New Prev and Next buttons are made on every redraw, since the clear above disposed
            // the old ones.
            createButtonPrevNext(locationText, panel_area_table);
        }

        private void addTableFunction(string table_id, string location_id)
        {
            // Its result is ignored; it is also called for a table that is already claimed, in
            // which case it inserts nothing. The order screen then replaces this one in the same
            // body panel.
            resFunctionAreaFunction.selectTable(location_id, table_id, "");
            resFunctionOrderMenu.setFunctionMenuVariable(panel_Body);
            resFunctionOrderMenu.showOrderMenu(location_id, table_id, "0");
        }

        /// <summary>
        /// Both handlers capture locationText and the panel and redraw through createTableButton,
        /// using the layout values from addLocationFunction.
        /// </summary>
        private void createButtonPrevNext(string locationText, Panel panel_area_table)
        {
            Button btn = new Button();
            btn.Text = "Prev";
            btn.Font = new Font("Georgia", 13F);
            btn.Location = new Point(80, 575);
            btn.Size = new Size(300, 80);
            btn.Click += (s, e) =>
            {
                // The page number is the label's last word, after the location name.
                page = label_table.Text.Split(' ');
                int pageConvert = Convert.ToInt16(page[page.Length - 1]);
                // Page 1 is the lower bound; there the click does nothing.
                if (pageConvert != 1)
                {
                    pageConvert--;
                    int width = 110;
                    int height = 110;
                    int left = 1;//key
                    int top = 0;//key
                    int number_of_button_per_row = 5;
                    createTableButton(locationText, width, height, left, top, number_of_button_per_row, pageConvert,  panel_area_table);


                }
            };
            panel_area_table.Controls.Add(btn);


            Button btn_next = new Button();
            btn_next.Text = "Next";
            btn_next.Font = new Font("Georgia", 13F);
            btn_next.Location = new Point(420, 575);
            btn_next.Size = new Size(300, 80);
            btn_next.Click += (s, e) =>
            {
                page = label_table.Text.Split(' ');
                int pageConvert = Convert.ToInt16(page[page.Length - 1]);
                // number_of_page comes from the last redraw, so on the last page, or for a
                // location with no tables, the click does nothing.
                if (pageConvert < number_of_page)
                {
                    pageConvert++;
                    int width = 110;
                    int height = 110;
                    int left = 1;//key
                    int top = 0;//key
                    int number_of_button_per_row = 5;
                    createTableButton(locationText, width, height, left, top, number_of_button_per_row, pageConvert,  panel_area_table);


                }
            };
            panel_area_table.Controls.Add(btn_next);


        }


    }
}
