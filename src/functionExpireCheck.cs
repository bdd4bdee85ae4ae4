/*
 * Reads the expiry date of the user row with id 1 from the local SQLite file and compares it with
 * today's date. It returns true only while that date lies after today, and it shows a warning when
 * fewer than 15 days remain. When the date has passed, it calls deleteDataStaff on the same
 * internet object and reports the expiry.
 */
using System;
using System.IO;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Globalization;

namespace NORBEDOR
{
    class functionExpireCheck
    {
        public bool checkExpire()
        {
            internet db = new internet();
            SQLiteConnection conn = db.connectionLocal();
            // expire is true while the licence is still valid; every path that skips the
            // comparison returns false.
            bool expire = false;          
            if (File.Exists("MyDatabase.sqlite"))
            {              
                SQLiteCommand cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT * FROM user WHERE id = \"1\"";
                SQLiteDataReader sqlite_datareader = cmd.ExecuteReader();
                bool data = false;
                string date = "";

                // If several rows match, the expire_date of the last one read is used.
                while (sqlite_datareader.Read())
                {                   
                    date = sqlite_datareader["expire_date"].ToString();
                    data = true;
                }

                if (data)
                {
                    Convert.ToDateTime(date);
                    IFormatProvider culture = new CultureInfo("en-us", true);
                    DateTime expireDate = DateTime.Parse(date, culture, DateTimeStyles.AssumeLocal);
                    // Formatting today as yyyy/MM/dd and converting it back drops the time of day,
                    // so the comparison and the day count work on whole dates.
                    string now = DateTime.Now.ToString("yyyy/MM/dd", new CultureInfo("en-US"));

                    int result = DateTime.Compare(expireDate, Convert.ToDateTime(now));

                    // For an expiry ten days after today, result is positive and day is 10, so the
                    // warning below shows 10.
                    int day = (expireDate - Convert.ToDateTime(now)).Days;

                    // An expiry equal to today counts as expired.
                    if (result <= 0)
                    {
                        expire = false;
                    }
                    else
                    {
                        expire = true;
                    }

                    if (expire)
                    {
                        if (day < 15)
                        {                          
                            MessageBox.Show("The Liences Expires in " + day.ToString() + " Days");
                        }
                    }
                    else
                    {
                        db.deleteDataStaff();
                        MessageBox.Show("The Liences Expired");
                       
                    }
                }
                else
                {
                    // With no user row the application is asked to exit; this method still runs on
                    // and returns false.
                    Application.Exit();
                }
                sqlite_datareader.Close();
                conn.Close();
            }
            else
            {
                MessageBox.Show("Please Verify Internet Connection 2");
            }
            return expire;
        }
    }
}
