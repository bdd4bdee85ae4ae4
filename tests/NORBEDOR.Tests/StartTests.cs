/*
 * Tests start-up, activation and the licence check in new working folders, with a fresh Boxes
 * instance for each test. Dispose closes every open form and then stops Boxes, so no window
 * carries over into the next test. Some tests start from a bare folder, where no local database
 * exists yet. Others start from a shop built by Shop.Begin with a chosen company type and number
 * of days left. Activations counts the rows the activation server keeps for a code. The
 * refused-activation tests use it to show that each attempt was recorded once while the local
 * account stayed empty.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NORBEDOR.Tests
{
    /// <summary>
    /// Start, activation and re-download, and the licence expiry at the till's start. The licence
    /// server stand-in holds no account, so every activation ends refused.
    /// </summary>
    public class StartTests : IDisposable
    {
        readonly Boxes boxes = new Boxes();

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            boxes.Dispose();
        }

        static int Activations(string code)
        {
            // Same server and credentials as the company database, but the admin database, where
            // activation attempts are stored by code.
            using (var connection = new MySql.Data.MySqlClient.MySqlConnection(Shop.Company.Replace("pos_company", "pos_admin")))
            {
                connection.Open();
                var command = new MySql.Data.MySqlClient.MySqlCommand("SELECT COUNT(*) FROM user_system_active WHERE user_system_actived = @code", connection);
                command.Parameters.AddWithValue("@code", code);
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        [Fact]
        public void StartPicksTheScreenFromTheCompanyType()
        {
            Shop.NewFolder();
            // With no local database, checkFileJump returns "9999" and does not create the file.
            // After Begin it returns the stored company type.
            Assert.Equal("9999", new internet().checkFileJump());
            Assert.False(File.Exists("MyDatabase.sqlite"));
            Shop.Begin("999");
            Assert.Equal("999", new internet().checkFileJump());
        }

        [Fact]
        public void ActivationIsRefusedAndLeavesTheLocalTablesWithoutAnAccount()
        {
            Shop.NewFolder();
            // A random code per run keeps the count in Activations at exactly this attempt.
            string code = "T" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Form1 form = new Form1();
            form.Show();
            form.textBox_active_code.Text = code;
            form.button_active.PerformClick();
            Shop.Pump(() => form.button_active.Enabled);
            Assert.Equal(new[] { "The Activation Code Is Not Valid" }, boxes.Errors);
            // Refused activation leaves the progress bar at 5 and all 14 local tables created, but
            // with no user row.
            Assert.Equal(5, form.progressBar1.Value);
            Assert.Equal(1, Activations(code));
            Assert.Empty(Shop.LocalRows("SELECT * FROM user"));
            Assert.Equal(14, Shop.LocalRows("SELECT name FROM sqlite_master WHERE type = 'table'").Count);
            Assert.Equal("9999", new internet().checkFileJump());
        }

        [Fact]
        public void DownloadActivatesTheStoredCodeByItself()
        {
            Shop.Begin("999");
            string code = "D" + Guid.NewGuid().ToString("N").Substring(0, 12);
            // The download form reads the code from user row 1 by itself. On refusal, the user and
            // product rows just downloaded are gone.
            Shop.Local("UPDATE user SET active_code = @p0 WHERE id = 1", code);
            download form = new download();
            form.Show();
            Shop.Pump(() => boxes.Errors.Count > 0 && form.button_active.Enabled);
            Assert.Equal(new[] { "The Activation Code Is Not Valid" }, boxes.Errors);
            Assert.Equal(1, Activations(code));
            Assert.Empty(Shop.LocalRows("SELECT * FROM user"));
            Assert.Empty(Shop.LocalRows("SELECT * FROM product"));
        }

        [Fact]
        public void AnActivatedAccountOpensItsScreenOverTheActivationForm()
        {
            Shop.Begin("1");
            Form1 form = new Form1();
            form.Show();
            // For company type "1", the jump hides the activation form and shows one visible
            // restaurant form.
            new internet().checkFileJump(form);
            Application.DoEvents();
            Assert.False(form.Visible);
            Assert.Single(Application.OpenForms.Cast<Form>().OfType<restaurant>().Where(f => f.Visible));
        }

        [Fact]
        public void TillWarnsBeforeTheLicenceExpires()
        {
            // Ten days left: the till warns but stays open, showing its login panel.
            Shop.Begin("0", 10);
            market till = new market();
            till.Show();
            Application.DoEvents();
            Assert.Equal(new[] { "The Liences Expires in 10 Days" }, boxes.Errors);
            Assert.True(till.Visible);
            Assert.True(till.panel_login.Visible);
        }

        [Fact]
        public void ExpiredLicenceDeletesTheStaffAndClosesTheTill()
        {
            // Zero days left: the till shows the expiry box, hides itself and empties the local
            // user table.
            Shop.Begin("0", 0);
            market till = new market();
            till.Show();
            Application.DoEvents();
            Assert.Equal(new[] { "The Liences Expired" }, boxes.Errors);
            Assert.False(till.Visible);
            Assert.Empty(Shop.LocalRows("SELECT * FROM user"));
        }
    }
}
