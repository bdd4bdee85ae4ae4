/*
 * Replaces the body panel's content with an all-orders screen. A scrolling pink center shows one
 * button per server row of res_table with status 1, and a footer holds navigation buttons.
 * setFunctionAllOrderVariable must run first to supply panel_Body, which showAllOrder clears and
 * refills and which is handed on to the order menu and the footer. Each step catches its own
 * exceptions and shows a message tagged with its own number.
 */
using MySql.Data.MySqlClient;
using System;
using System.Linq;
using System.Windows.Forms;

namespace NORBEDOR
{
    class resAllOrder
    {
        Panel panel_Body;
        internet internet = new internet();

        /// <summary>
        /// Must be called before showAllOrder; the stored panel is cleared and refilled there and
        /// is passed on by every order button.
        /// </summary>
        public void setFunctionAllOrderVariable(Panel panel_body)
        ////////////////////////////////////////////////////////
        //set variable get from another class(Main)
        ////////////////////////////////////////////////////////
        {
            panel_Body = panel_body;
        }

        public void showAllOrder()
        {
            try
            {
                panel_Body.Controls.Clear();

                Panel panel_ALLORDER = new Panel();             //contain everything
                Panel panel_ALLORDER_CENTER = new Panel();      //contain center section
                Panel panel_ALLORDER_FOOTER = new Panel();      //contain footer

                // The outer panel holds a 1200x660 center at the top and a 100 px footer starting
                // at y 670, just under it.
                panel_ALLORDER.Location = new System.Drawing.Point(0, 1);
                panel_ALLORDER.Size = new System.Drawing.Size(2300, 1480);

                panel_ALLORDER_CENTER.BackColor = System.Drawing.Color.Pink;
                panel_ALLORDER_CENTER.Location = new System.Drawing.Point(0, 1);
                panel_ALLORDER_CENTER.Size = new System.Drawing.Size(1200, 660);

                panel_ALLORDER_FOOTER.Location = new System.Drawing.Point(0, 670);
                panel_ALLORDER_FOOTER.Size = new System.Drawing.Size(1200, 100);

                panel_ALLORDER.Controls.Add(panel_ALLORDER_CENTER);
                panel_ALLORDER.Controls.Add(panel_ALLORDER_FOOTER);

                centerContent(panel_ALLORDER_CENTER);
                footerContent(panel_ALLORDER_FOOTER);

                panel_Body.Controls.Add(panel_ALLORDER);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " rao error 01");
            }
        }

        public void centerContent(Panel panel_center)
        {
            try
            {
                // The orders open on the server, one button each; a click opens that order.
                if (internet.isInternetAvailable())
                {
                    // This only runs when a connection is reported; otherwise the center stays
                    // empty and no message is shown.
                    MySqlConnection mySqlConnection = internet.connectionBasic();
                    MySqlCommand cmd = new MySqlCommand("SELECT * FROM res_table WHERE status=1 ORDER BY id", mySqlConnection);
                    MySqlDataReader rd = cmd.ExecuteReader();
                    int count = 0;
                    panel_center.AutoScroll = true;
                    while (rd.Read())
                    {
                        string location_id = rd["location_id"].ToString();
                        string table_id = rd["table_id"].ToString();
                        string quick_sale = rd["quick_sale"].ToString();
                        // An empty quick_sale is treated as "0", which labels the button as a
                        // table instead of a quick order.
                        if (quick_sale == "")
                        {
                            quick_sale = "0";
                        }
                        Button btn = new Button();
                        btn.Text = quick_sale == "0" ? "Table " + table_id : "Quick Order " + quick_sale;
                        btn.Font = new System.Drawing.Font("Georgia", 13);
                        btn.Size = new System.Drawing.Size(220, 90);
                        // Five buttons per row, 235 px apart, in 100 px rows: the eighth order
                        // (count 7) lands at column 2, row 1, point (480, 110).
                        btn.Location = new System.Drawing.Point(10 + 235 * (count % 5), 10 + 100 * (count / 5));
                        // location_id, table_id and quick_sale are declared inside the loop, so
                        // each handler keeps the values of its own row.
                        btn.Click += (s, e) =>
                        {
                            resFunctionOrderMenu resFunctionOrderMenu = new resFunctionOrderMenu();
                            resFunctionOrderMenu.setFunctionMenuVariable(panel_Body);
                            resFunctionOrderMenu.showOrderMenu(location_id, table_id, quick_sale);
                        };
                        panel_center.Controls.Add(btn);
                        count++;
                    }
                    rd.Close();
                    mySqlConnection.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " rao error 02");
            }
        }

        void footerContent(Panel panel_footer)
        {
            resFooter resFooter = new resFooter();

            try
            {
                // Set before the buttons are created, so their handlers can hand panel_Body to the
                // screens they open.
                resFooter.setFooterVariable(panel_Body);
                resFooter.createFooterButton("Exit", 180, 100, 10, 0, panel_footer);
                resFooter.createFooterButton("Setting", 180, 100, 220, 0, panel_footer);
                resFooter.createFooterButton("Sale", 180, 100, 780, 0, panel_footer);
                resFooter.createFooterButton("Quick Order", 180, 100, 970, 0, panel_footer);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "  rao error 03");
            }
        }
    }
}
