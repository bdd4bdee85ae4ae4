/*
 * Records table and quick-sale claims in the online MySQL table res_table, where a row with status
 * 1 is an active claim. Each method first checks internet availability and does nothing online
 * otherwise. selectTable and selectQuickSale read with FOR UPDATE and insert inside one
 * transaction, tagging new rows with this device's MAC address and a helper value; checkTable only
 * reads. Errors go to a message box and the connection is closed.
 */
using MySql.Data.MySqlClient;
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using NORBEDOR;
using System.Data.SQLite;

namespace NORBEDOR
{
    class resFunctionAreaFunction
    {

        internet internet = new internet();
        /// <summary>
        /// Gives the device_identity stored on each inserted row.
        /// </summary>
        macAddress macAddress = new macAddress();

        /// <summary>
        /// Returns true on every path, offline, on success and on error, so callers cannot learn
        /// from it whether a claim was made.
        /// </summary>
        public bool selectTable(string location_id, string table_id, string helper)
        {
            MySqlConnection mySqlConnection = null;
            try
            {
                //online select
                if (internet.isInternetAvailable() == true)
                {
                    mySqlConnection = internet.connectionBasic();

                    // The check locks the rows it reads until the insert is committed, so a second
                    // device waits and then sees this claim.
                    MySqlTransaction transaction = mySqlConnection.BeginTransaction();
                    MySqlCommand cmd = new MySqlCommand("SELECT * FROM res_table WHERE location_id=@location_id AND table_id=@table_id AND status=1 FOR UPDATE", mySqlConnection);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@location_id", location_id);
                    cmd.Parameters.AddWithValue("@table_id", table_id);
                    // Any active row for this location and table clears the flag, so this method
                    // never adds a second active row for it.
                    bool insert = true;
                    MySqlDataReader rd = cmd.ExecuteReader();
                    while (rd.Read())
                    {
                        insert = false;
                    }
                    rd.Close();

                    if (insert)
                    {
                        MySqlCommand cmdd = new MySqlCommand("INSERT INTO res_table (location_id, table_id, status, device_identity, helper) VALUES (@location_id, @table_id, '1', @device_identity, @helper)", mySqlConnection);
                        cmdd.Parameters.AddWithValue("@location_id", location_id);
                        cmdd.Parameters.AddWithValue("@table_id", table_id);
                        cmdd.Parameters.AddWithValue("@device_identity", macAddress.GetMACAddress());
                        cmdd.Parameters.AddWithValue("@helper", helper);
                        cmdd.ExecuteNonQuery();
                    }
                    // Commit runs even when nothing was inserted, which ends the transaction the
                    // locking select opened.
                    transaction.Commit();
                    mySqlConnection.Close();
                }
            }
            catch (Exception ex)
            {
                // An exception skips Commit; only the connection is closed here.
                MessageBox.Show(ex.Message + " st error 01");
                mySqlConnection?.Close();
            }


            return true;
        }

        /// <summary>
        /// Returns the new quick-sale number as text, or an empty string when offline or on error.
        /// </summary>
        public string selectQuickSale(string helper)
        {
            string quickSale = "";
            MySqlConnection mySqlConnection = null;
            try
            {
                //online select
                if (internet.isInternetAvailable() == true)
                {
                    mySqlConnection = internet.connectionBasic();

                    // As in selectTable, the rows read stay locked until the new number is
                    // committed, so two devices never take the same number.
                    MySqlTransaction transaction = mySqlConnection.BeginTransaction();
                    // MAX covers every active row, whatever its location; an aggregate with no
                    // GROUP BY returns one row even when nothing matches.
                    MySqlCommand cmd = new MySqlCommand("SELECT MAX(quick_sale) as largest FROM res_table WHERE status=1 FOR UPDATE", mySqlConnection);
                    cmd.CommandType = CommandType.Text;
                    bool insert = true;
                    MySqlDataReader rd = cmd.ExecuteReader();
                    while (rd.Read())
                    {
                        // NULL, meaning no active numbered rows, starts at 1; otherwise the next
                        // number is one above the largest: largest 7 gives "8".
                        quickSale = (rd["largest"] == DBNull.Value ? 1 : Convert.ToInt32(rd["largest"]) + 1) + "";
                        // insert is already true before the read, so a row is inserted whenever
                        // the query succeeds.
                        insert = true;
                    }
                    rd.Close();

                    if (insert)
                    {
                        // The quick-sale row has no location or table id, so table lookups never
                        // match it.
                        MySqlCommand cmdd = new MySqlCommand("INSERT INTO res_table (quick_sale, status, device_identity, helper) VALUES (@quick_sale, '1', @device_identity, @helper)", mySqlConnection);
                        cmdd.Parameters.AddWithValue("@quick_sale", quickSale);
                        cmdd.Parameters.AddWithValue("@device_identity", macAddress.GetMACAddress());
                        cmdd.Parameters.AddWithValue("@helper", helper);
                        cmdd.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    mySqlConnection.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " st error 01");
                mySqlConnection?.Close();
                // Cleared so a failure after the number was computed still returns an empty
                // string.
                quickSale = "";
            }
            return quickSale;

        }

        /// <summary>
        /// True only if an active row exists; false when offline, when none is found, or on error.
        /// The helper argument is not used in the query.
        /// </summary>
        public bool checkTable(string location_id, string table_id, string helper)
        {
            bool valid = false;
            MySqlConnection mySqlConnection = null;
            try
            {

                if (internet.isInternetAvailable() == true)
                {
                    mySqlConnection = internet.connectionBasic();

                    // A plain read with no transaction or lock, used for colouring buttons.
                    MySqlCommand cmd = new MySqlCommand("SELECT * FROM res_table WHERE location_id=@location_id AND table_id=@table_id AND status=1", mySqlConnection);
                    cmd.CommandType = CommandType.Text;
                    cmd.Parameters.AddWithValue("@location_id", location_id);
                    cmd.Parameters.AddWithValue("@table_id", table_id);
                    MySqlDataReader rd = cmd.ExecuteReader();
                    while (rd.Read())
                    {
                        valid = true;
                    }
                    rd.Close();
                    if (valid == true)
                    {
                        mySqlConnection.Close();
                        return valid;
                    }
                    mySqlConnection.Close();

                }

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message + " ct error 02");
                mySqlConnection?.Close();
            }
            return valid;

        }

     

    }
}
