/*
 * Looks up one product by the id stored in the clicked button's Name and appends it to the shared
 * order table. The row gets the given status, amount 1, an empty instruction and the price column
 * for today's weekday. The grid is then scrolled and rebound. A message is shown when no product
 * matches or when an exception occurs.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace NORBEDOR
{
    class resReadProduct
    {
        public string readProductRes(Button btn, string status, DataTable dataGridView0, DataGridView dataGridView)
        {
            String id_str = btn.Name; //get the id order number user might only num no letter
            String after_gst_pst_menu = "";
            System.Data.SQLite.SQLiteConnection sqlconnection = null;
            try
            {
                internet internet = new internet();
                sqlconnection = internet.connectionLocal();
                
                System.Data.SQLite.SQLiteCommand sqlcommand = sqlconnection.CreateCommand();
                sqlcommand.CommandText = "SELECT * FROM res_product WHERE id=@id";
                sqlcommand.Parameters.AddWithValue("@id", id_str);
                System.Data.SQLite.SQLiteDataReader data = sqlcommand.ExecuteReader();
                bool empty = true;
                while (data.Read())
                {
                    // The weekday comes from the local clock on each call, so an item added on a
                    // Friday takes price_fri.
                    DateTime getDay = DateTime.Today;
                    string getDayOfWeek = getDay.DayOfWeek.ToString();
                    switch (getDayOfWeek)
                    {
                        case "Monday":
                            // Values go in the shared table's column order: id, name, status,
                            // price, amount "1", empty instruction.
                            dataGridView0.Rows.Add(data["id"].ToString(), data["product_name"].ToString(), status, data["price_mon"].ToString(), "1", "");
                            break;
                        case "Tuesday":
                            dataGridView0.Rows.Add(data["id"].ToString(), data["product_name"].ToString(), status, data["price_tue"].ToString(), "1", "");
                            break;
                        case "Wednesday":
                            dataGridView0.Rows.Add(data["id"].ToString(), data["product_name"].ToString(), status, data["price_wed"].ToString(), "1", "");
                            break;
                        case "Thursday":
                            dataGridView0.Rows.Add(data["id"].ToString(), data["product_name"].ToString(), status, data["price_thu"].ToString(), "1", "");
                            break;
                        case "Friday":
                            dataGridView0.Rows.Add(data["id"].ToString(), data["product_name"].ToString(), status, data["price_fri"].ToString(), "1", "");
                            break;
                        case "Saturday":
                            dataGridView0.Rows.Add(data["id"].ToString(), data["product_name"].ToString(), status, data["price_sat"].ToString(), "1", "");
                            break;
                        case "Sunday":
                            dataGridView0.Rows.Add(data["id"].ToString(), data["product_name"].ToString(), status, data["price_sun"].ToString(), "1", "");
                            break;
                    }
                    // This is set for each matching row, so an id matching several rows adds
                    // several rows.
                    empty = false;
                }
                if (empty)
                {
                    MessageBox.Show("Not Find Item");
                }
                // The grid scrolls to its last row, unless it has no rows yet.
                if (dataGridView.RowCount > 0) dataGridView.FirstDisplayedScrollingRowIndex = dataGridView.RowCount - 1;
                dataGridView.DataSource = dataGridView0;
                data.Close();
                sqlconnection.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " rrp Error 01");
                // The null check covers a failure that happens before a connection was obtained.
                sqlconnection?.Close();
            }
            // The variable is never reassigned, so the method always returns an empty string.
            return after_gst_pst_menu;
        }
    }
}
