/*
 * xUnit builds a new instance for each test, so every test calls Shop.Begin("1") and opens its own
 * restaurant form. It then clicks buttons in panel_Body by their text and checks the buttons,
 * labels and order grid left there, as well as the res_table rows on the server. Dispose disposes
 * every open form, so a screen opened by one test does not carry into the next.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NORBEDOR.Tests
{
    /// <summary>
    /// The restaurant screen as Program.Main opens it for company type 1, with its locations,
    /// menus and dishes downloaded from the MariaDB stand-in.
    /// </summary>
    public class RestaurantTests : IDisposable
    {
        /// <summary>
        /// Tests read the messages raised during a test from Errors and Seen.
        /// </summary>
        readonly Boxes boxes = new Boxes();
        readonly restaurant screen;

        public RestaurantTests()
        {
            Shop.Begin("1");
            screen = new restaurant();
            screen.Show();
            // Pumps pending window messages so the screen built on Load is in place before a test
            // looks for its buttons.
            Application.DoEvents();
        }

        public void Dispose()
        {
            // OpenForms is copied first, because disposing a form removes it from that collection
            // during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            boxes.Dispose();
        }

        string[] Buttons(string prefix)
        {
            return Shop.All<Button>(screen.panel_Body).Select(b => b.Text).Where(t => t.StartsWith(prefix)).ToArray();
        }

        DataGridView Order()
        {
            Application.DoEvents();
            // Single fails the test unless exactly one grid is on screen.
            return Shop.All<DataGridView>(screen.panel_Body).Single();
        }

        string[] OrderRows()
        {
            DataGridView grid = Order();
            Application.DoEvents();
            // The grid's empty new row is skipped. Columns 1 to 3 give strings such as Coffee Hold
            // 2.03.
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[1].Value + " " + r.Cells[2].Value + " " + r.Cells[3].Value).ToArray();
        }

        static string TodaysCoffee()
        {
            // DayOfWeek counts Sunday as 0, so the shift makes Monday 1 and Sunday 7. On a
            // Wednesday, (3 + 6) % 7 + 1 = 3, and the expected row is Coffee Hold 2.03.
            return "Coffee Hold 2.0" + (((int)DateTime.Today.DayOfWeek + 6) % 7 + 1);
        }

        [Fact]
        public void AreaListsLocationsAndPagesTheirTables()
        {
            Assert.NotNull(Shop.Find<Button>(screen.panel_Body, "Patio"));
            Assert.NotNull(Shop.Find<Button>(screen.panel_Body, "Hall"));
            Assert.Null(Shop.Find<Button>(screen.panel_Body, "Closed"));
            Shop.Click(screen.panel_Body, "Patio");
            Assert.Equal(20, Buttons("Table ").Length);
            // Patio's first page shows twenty tables and its second shows Table 21 to 25. A
            // further Next still shows five, so paging stops at the last page.
            Shop.Click(screen.panel_Body, "Next");
            Assert.Equal(new[] { "Table 21", "Table 22", "Table 23", "Table 24", "Table 25" }, Buttons("Table "));
            Shop.Click(screen.panel_Body, "Next");
            Assert.Equal(5, Buttons("Table ").Length);
            Shop.Click(screen.panel_Body, "Prev");
            Assert.Equal("Table 1", Buttons("Table ").First());
            Shop.Click(screen.panel_Body, "Main Hall");
            Shop.Click(screen.panel_Body, "Next");
            Assert.Equal(3, Buttons("Table ").Length);
            Assert.Empty(boxes.Errors);
        }

        [Fact]
        public void TableClaimedOnTheServerIsColoured()
        {
            // A status 1 row for location 2, table 3 from another device marks that table as
            // taken.
            Shop.Server("INSERT INTO res_table (location_id, table_id, status, device_identity, helper) VALUES ('2', '3', '1', 'other', '')");
            Shop.Click(screen.panel_Body, "Hall");
            Assert.Equal(Color.PaleVioletRed, Shop.Find<Button>(screen.panel_Body, "Table 3").BackColor);
            Assert.NotEqual(Color.PaleVioletRed, Shop.Find<Button>(screen.panel_Body, "Table 2").BackColor);
        }

        [Fact]
        public void TableClickClaimsItAndDishesAreHeldAtTodaysPrice()
        {
            Shop.Click(screen.panel_Body, "Hall");
            Button table = Shop.Find<Button>(screen.panel_Body, "Table 4");
            Shop.Click(screen.panel_Body, "Table 4");
            // Clicking a table replaces the area buttons, so the old table button is disposed.
            Assert.True(table.IsDisposed);
            var claimed = Shop.ServerRows("SELECT location_id, table_id, status, device_identity FROM res_table");
            Assert.Single(claimed);
            // The claim row carries the value from macAddress().GetMACAddress() as
            // device_identity, with status 1.
            Assert.Equal("2 4 1 " + new macAddress().GetMACAddress(), string.Join(" ", claimed[0].Values));
            Assert.Equal(new[] { "Table 4" }, Shop.All<Label>(screen.panel_Body).Select(l => l.Text).Where(t => t.StartsWith("Table")).ToArray());
            Shop.Click(screen.panel_Body, "Drinks");
            Shop.Click(screen.panel_Body, "Coffee");
            Shop.Click(screen.panel_Body, "Coffee");
            // Each click adds its own held row rather than raising a quantity.
            Assert.Equal(new[] { TodaysCoffee(), TodaysCoffee() }, OrderRows());
            Button coffee = Shop.Find<Button>(screen.panel_Body, "Coffee");
            Shop.Click(screen.panel_Body, "Hot Drinks");
            Assert.True(coffee.IsDisposed);
            Assert.NotNull(Shop.Find<Button>(screen.panel_Body, "Tea"));
            Assert.Empty(boxes.Errors);
        }

        [Fact]
        public void RemoveAndRemoveAllTakeOnlyHeldRows()
        {
            Shop.Click(screen.panel_Body, "Hall");
            Shop.Click(screen.panel_Body, "Table 1");
            Shop.Click(screen.panel_Body, "Drinks");
            Shop.Click(screen.panel_Body, "Coffee");
            Shop.Click(screen.panel_Body, "Mains");
            Shop.Click(screen.panel_Body, "Soup");
            Shop.Click(screen.panel_Body, "Drinks");
            Shop.Click(screen.panel_Body, "Coffee");
            DataGridView grid = Order();
            DataTable table = (DataTable)grid.DataSource;
            // The status column of the third row is set to Sent directly in the bound DataTable.
            table.Rows[2][2] = "Sent";
            Application.DoEvents();
            grid.CurrentCell = grid.Rows[1].Cells[0];
            Shop.Click(screen.panel_Body, "Remove");
            Assert.Equal(new[] { "Coffee Hold", "Coffee Sent" }, OrderRows().Select(r => string.Join(" ", r.Split(' ').Take(2))).ToArray());
            grid.CurrentCell = grid.Rows[1].Cells[0];
            Shop.Click(screen.panel_Body, "Remove");
            // A Sent row is refused with a message and stays.
            Assert.Contains("Cann't be removed", boxes.Seen);
            Shop.Click(screen.panel_Body, "Remove All");
            Assert.Equal(new[] { "Coffee Sent" }, OrderRows().Select(r => string.Join(" ", r.Split(' ').Take(2))).ToArray());
            Shop.Click(screen.panel_Body, "Coffee");
            Shop.Click(screen.panel_Body, "Remove All");
            // The Sent coffee survives Remove All, and again after a new held coffee is added.
            Assert.Equal(new[] { "Coffee Sent" }, OrderRows().Select(r => string.Join(" ", r.Split(' ').Take(2))).ToArray());
        }

        [Fact]
        public void TwoTerminalsNeverHoldTheSameTableOrNumber()
        {
            // Table 1 in location 1 and quick order 1 are already taken by another device.
            Shop.Server("INSERT INTO res_table (location_id, table_id, quick_sale, status, device_identity, helper) VALUES ('1', '1', NULL, '1', 'other', ''), (NULL, NULL, 1, '1', 'other', '')");
            using (var other = new MySql.Data.MySqlClient.MySqlConnection(Shop.Company))
            {
                other.Open();
                var transaction = other.BeginTransaction();
                // The second connection's FOR UPDATE keeps res_table locked until the commit
                // below.
                new MySql.Data.MySqlClient.MySqlCommand("SELECT * FROM res_table FOR UPDATE", other).ExecuteNonQuery();
                var claim = System.Threading.Tasks.Task.Run(() => new resFunctionAreaFunction().selectTable("2", "3", ""));
                var quick = System.Threading.Tasks.Task.Run(() => new resFunctionAreaFunction().selectQuickSale(""));
                // The one-second pause gives both claims time to reach the lock before the other
                // device takes table 3 and quick order 2.
                System.Threading.Thread.Sleep(1000);
                new MySql.Data.MySqlClient.MySqlCommand("INSERT INTO res_table (location_id, table_id, status, device_identity, helper) VALUES ('2', '3', '1', 'other', '')", other).ExecuteNonQuery();
                new MySql.Data.MySqlClient.MySqlCommand("INSERT INTO res_table (quick_sale, status, device_identity, helper) VALUES (2, '1', 'other', '')", other).ExecuteNonQuery();
                transaction.Commit();
                claim.Wait();
                // After the commit, the quick claim finds numbers 1 and 2 in use and gets 3.
                Assert.Equal("3", quick.Result);
            }
            // Only the other device's row for table 3 exists, so the waiting claim added none.
            Assert.Single(Shop.ServerRows("SELECT * FROM res_table WHERE table_id = '3'"));
        }

        [Fact]
        public void QuickOrderClaimsTheNextNumber()
        {
            Shop.Click(screen.panel_Body, "Quick Order");
            // The first quick order gets number 1. The next, opened after returning to All Order,
            // gets 2, and both stay open with status 1 on the server.
            Assert.Contains("Quick Order 1", Shop.All<Label>(screen.panel_Body).Select(l => l.Text));
            Shop.Click(screen.panel_Body, "All Order");
            Shop.Click(screen.panel_Body, "Quick Order");
            Assert.Contains("Quick Order 2", Shop.All<Label>(screen.panel_Body).Select(l => l.Text));
            Assert.Equal(new[] { "1", "2" }, Shop.ServerRows("SELECT quick_sale FROM res_table WHERE status='1' ORDER BY id").Select(r => r["quick_sale"]).ToArray());
        }

        [Fact]
        public void AllOrderListsTheOpenOrdersAndOpensOne()
        {
            Shop.Server("INSERT INTO res_table (location_id, table_id, status, device_identity, helper) VALUES ('2', '5', '1', 'other', ''), ('1', '9', '0', 'other', '')");
            Shop.Server("INSERT INTO res_table (quick_sale, status, device_identity, helper) VALUES (7, '1', 'other', '')");
            Shop.Click(screen.panel_Body, "All Order");
            // Only status 1 rows are listed, so table 9 with status 0 is left out.
            Assert.Equal(new[] { "Table 5", "Quick Order 7" }, Buttons("Table ").Concat(Buttons("Quick Order ")).ToArray());
            Shop.Click(screen.panel_Body, "Quick Order 7");
            Assert.Contains("Quick Order 7", Shop.All<Label>(screen.panel_Body).Select(l => l.Text));
            Shop.Click(screen.panel_Body, "All Order");
            Shop.Click(screen.panel_Body, "Table 5");
            Assert.Contains("Table 5", Shop.All<Label>(screen.panel_Body).Select(l => l.Text));
            Assert.Empty(boxes.Errors);
        }
    }
}
