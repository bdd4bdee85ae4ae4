/*
 * Drives the till's Setting screen through its buttons and checks the results in three places: the
 * till's labels and grids, the local SQLite rows and the server rows. The small helpers open the
 * Setting screen, pay a sale exactly and give today's date. The fixture from TillTest supplies
 * `till` and `boxes`. Sales are rung up with Scan and Pay before the setting under test runs.
 * Tests that start background work (Sync, Cash Out) pump the message loop until the worker stops
 * and its progress bar hides, and only then read the server or the printed PDF.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NORBEDOR.Tests
{
    /// <summary>The till's settings panel, cash out and sync, against the MariaDB stand-in.</summary>
    public class SettingTests : TillTest
    {
        /// <summary>
        /// Each setting is reached in two clicks: the till's Setting button first, which fills
        /// panel_default, then the named button inside that panel.
        /// </summary>
        void Setting(string button)
        {
            Shop.Click(till, "Setting");
            Shop.Click(till.panel_default, button);
        }

        /// <summary>
        /// Pays the whole due amount and accepts the transfer panel, so the sale is stored locally
        /// with the current cashier before the next step.
        /// </summary>
        void Pay()
        {
            Shop.Click(till, "Exact");
            Shop.Click(till, "Make Payment");
            Shop.Click(till.panel_make_payment_transfer, "Continue");
        }

        /// <summary>
        /// Uses the invariant culture so the date text matches the stored sale times whatever the
        /// machine's locale is.
        /// </summary>
        static string Today()
        {
            return DateTime.Now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        [Fact]
        public void TaxButtonDropsPstFromTheTotal()
        {
            // Bread is 2.60 with both taxes: 2.60 × 0.05 = 0.13 GST and 2.60 × 0.07 = 0.182, which
            // rounds to 0.18 PST, giving 2.91.
            Scan("1002");
            Assert.Equal("2.91", till.label_totalNumber.Text);
            // Tax toggles the PST flag. The label turns to 1, the button's text becomes "Tax ON",
            // and the total drops by the 0.18 PST to 2.73. A second click restores it.
            Setting("Tax");
            Assert.Equal("1", till.label_tax.Text);
            Assert.NotNull(Shop.Find<Button>(till.panel_default, "Tax ON"));
            Assert.Equal("2.73", till.label_totalNumber.Text);
            Shop.Click(till.panel_default, "Tax ON");
            Assert.Equal("2.91", till.label_totalNumber.Text);
        }

        [Fact]
        public void PromotionItemMakesTheSelectedRowFree()
        {
            Scan("1002", "1001");
            // Row 1 is the Milk line, since Bread was scanned first. The promotion acts on
            // whichever row holds the current cell.
            till.dataGridView1.CurrentCell = till.dataGridView1.Rows[1].Cells[2];
            Setting("Promotion Item");
            Assert.Equal("0.00", till.dataGridView0.Rows[1]["price"]);
            // After Milk's price becomes 0.00, the totals match Bread alone (2.60 plus 0.13 and
            // 0.18 taxes, 2.91 due, 2.90 rounded).
            Assert.Equal("2.60 0.13 0.18 0.00 0.00 2.91 2.90 0.00", Totals());
        }

        [Fact]
        public void FlagButtonsFollowTheStaffLevel()
        {
            // Under the cashier the test starts with, Discount opens its group box and the Return
            // To Company button is absent.
            Setting("Discount");
            Assert.True(till.groupBoxDiscount.Visible);
            Assert.Null(Shop.Find<Button>(till.panel_default, "Return To Company"));
            Setting("Wholesale");
            Scan("1001");
            // With Wholesale on, Milk scans at its 3.50 wholesale price instead of 4.80.
            Assert.Equal("3.5", till.dataGridView0.Rows[0]["price"]);
            till.panel_login.Visible = true;
            // 9999 is the password stored (hashed) for the owner's user row in Shop.Begin. Once
            // the owner is logged in, Return To Company appears in the panel.
            till.textBox_password.Text = "9999";
            till.button_login.PerformClick();
            Assert.Equal("Cashier: Owner", till.label_cashier.Text);
            Setting("Return To Company");
            Assert.Equal("1", till.label_return_to_company.Text);
        }

        [Fact]
        public void ReprintListsTodaysInvoicesAndPrintsTheOneClicked()
        {
            Scan("1001");
            Pay();
            Scan("1002");
            Pay();
            Setting("Reprint");
            // Each invoice button's text starts with the invoice number and the date, and the
            // newest invoice comes first.
            string[] invoices = Shop.All<Button>(till.panel_default).Select(b => b.Text).ToArray();
            Assert.Equal(2, invoices.Length);
            Assert.StartsWith("1 " + Today(), invoices[0]);
            Assert.Contains("Bread Amount:1 Price:2.6", invoices[0]);
            Assert.StartsWith("0 ", invoices[1]);
            string[] pdfs = Shop.Pdfs();
            Shop.Click(till.panel_default, invoices[1]);
            string printed = Shop.Printed(pdfs);
            Assert.Contains("Invoice: # 0", printed);
            Assert.Contains("Milk 2L 1 $4.8", printed);
            // A sale_info row with a much larger id and today's date is added locally. The next
            // listing then holds only that invoice.
            Shop.Local("INSERT INTO sale_info (id, invoice, redeem_lotto, pur_lotto, time) VALUES (40000, '39999', '0', '0', @p0)", Today() + " 09:00:00");
            Setting("Reprint");
            Assert.StartsWith("39999 ", Shop.All<Button>(till.panel_default).Single().Text);
        }

        [Fact]
        public void DeviceRegistersThisTillOnce()
        {
            Setting("Device");
            // The first click writes this machine's MAC and the helper to setting_store_device.
            // The second click finds the row and adds nothing.
            Assert.Equal(new[] { "Device Sync Successful" }, boxes.Errors);
            var device = Shop.ServerRows("SELECT device_mac_add, device_helper FROM setting_store_device").Single();
            Assert.Equal(new macAddress().GetMACAddress() + "  Anna", string.Join(" ", device.Values));
            Shop.Click(till.panel_default, "Device");
            Assert.Equal("Device Exist", boxes.Errors.Last());
            Assert.Single(Shop.ServerRows("SELECT * FROM setting_store_device"));
        }

        [Fact]
        public void SyncUploadsTodaysSalesReplacesFlaggedPartsAndClearsTheFlags()
        {
            Scan("1001");
            Pay();
            // The price change and the product and sale_info flags make the sync both upload and
            // download. The location flag stays off.
            Shop.Server("UPDATE product SET product_sale_price = 3.00 WHERE product_barcode_one = '1002'");
            Shop.Server("UPDATE setting_sync SET product = '1', sale_info = '1', location = '0' WHERE id = 1");
            Setting("Sync");
            Shop.Pump(() => !till.backgroundWorker2.IsBusy && !till.progressBar2.Visible);
            var sale = Shop.ServerRows("SELECT sale_info_total, helper, sale_info_device_identity FROM sale_info").Single();
            // Milk's uploaded total is 4.80 + 0.24 GST + 0.10 deposit + 0.05 environment fee =
            // 5.19, stamped with the helper and this machine's MAC.
            Assert.Equal("5.19 Anna " + new macAddress().GetMACAddress(), string.Join(" ", sale.Values));
            Assert.Equal("Milk 2L", Shop.ServerRows("SELECT sale_product_description FROM sale_product").Single()["sale_product_description"]);
            Assert.Equal("3", Shop.LocalRows("SELECT sale_price FROM product WHERE barcode_one = '1002'").Single()["sale_price"]);
            // After the sync, every flag on the server is back to 0, and setting_sync_temp logs
            // the flags that ran and who ran them.
            Assert.Equal("0 0 0 0 0 0 0", string.Join(" ", Shop.ServerRows("SELECT staff, location, setting, discount, printer, product, sale_info FROM setting_sync").Single().Values));
            var log = Shop.ServerRows("SELECT product, sale_info, helper FROM setting_sync_temp").Single();
            Assert.Equal("1 1 Anna", string.Join(" ", log.Values));
            Scan("1002");
            // The downloaded 3.00 price is used by the very next scan.
            Assert.Equal("3.00", till.label_subtotalNumber.Text);
            Assert.Empty(boxes.Errors);
        }

        [Fact]
        public void SyncOfTheStaffFlagActivatesAgainAndIsRefused()
        {
            Shop.Server("UPDATE setting_sync SET staff = '1' WHERE id = 1");
            Setting("Sync");
            Shop.Pump(() => !till.backgroundWorker2.IsBusy && !till.progressBar2.Visible);
            // With the staff flag set, the sync leaves the local user and product tables empty,
            // and the server's staff flag stays at 1.
            Assert.Empty(Shop.LocalRows("SELECT * FROM user"));
            Assert.Empty(Shop.LocalRows("SELECT * FROM product"));
            Assert.Equal("1", Shop.ServerRows("SELECT staff FROM setting_sync").Single()["staff"]);
        }

        [Fact]
        public void SyncStartsByItselfAtTheServersTime()
        {
            // Waiting for Online first; then the till's private autoSyncTime is set two seconds
            // ahead, and the test waits until the sync it starts has logged one setting_sync_temp
            // row.
            Shop.Pump(() => till.label_connection.Text == "Online");
            typeof(market).GetField("autoSyncTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(till, DateTime.Now.AddSeconds(2).ToString("HH:mm:ss"));
            Shop.Pump(() => Shop.ServerRows("SELECT * FROM setting_sync_temp").Count == 1 && !till.backgroundWorker2.IsBusy);
        }

        [Fact]
        public void CashOutUploadsThisCashiersSalesAndPrintsTheStatement()
        {
            Scan("1001");
            Pay();
            // A second sale from another staff id and helper is inserted. Only Anna's own sale
            // must reach the server and the statement.
            Shop.Local("INSERT INTO sale_info (invoice, cash, cc, cash_change, redeem_lotto, pur_lotto, subtotal, gst, pst, env, dep, total, round_total, saved, time, return_to_company, staff_id, helper) " +
                "VALUES ('9', '1', '0', '0', '0', '0', '1', '0', '0', '0', '0', '1', '1', '0', @p0, '0', '7', 'Other')", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            string[] pdfs = Shop.Pdfs();
            Setting("Cash Out");
            Shop.Pump(() => !till.backgroundWorker1.IsBusy && !till.progressBar1.Visible);
            Assert.Equal("Anna", Shop.ServerRows("SELECT helper FROM sale_info").Single()["helper"]);
            string printed = Shop.Printed(pdfs);
            Assert.Contains("Anna", printed);
            // The statement's cash is Milk's 5.19 total rounded to 5.20.
            Assert.Contains("Cash: 5.20", printed);
            Assert.Empty(boxes.Errors);
        }

        [Fact]
        public void DateCashOutSumsTheServersSalesOfItsDate()
        {
            // The server gets two sales on the cash-out date and one on the day after. Only the
            // first two count.
            Shop.Server("UPDATE setting_sync SET cash_out_date = '2026-01-02' WHERE id = 1");
            Shop.Server("INSERT INTO sale_info (sale_info_invoice, sale_info_cash, sale_info_cc, sale_info_cash_change, sale_info_redeem_lotto, sale_info_pur_lotto, sale_info_subtotal, sale_info_gst, " +
                "sale_info_pst, sale_info_env, sale_info_dep, sale_info_total, sale_info_round_total, sale_info_saved, sale_info_time, helper) VALUES " +
                "('1', 10, 0, 0, 0, 0, 9, 0.45, 0, 0, 0, 9.45, 9.45, 0, '2026-01-02 10:00:00', 'Anna'), " +
                "('2', 0, 4, 0, 0, 0, 4, 0.20, 0, 0, 0, 4.20, 4.20, 0, '2026-01-02 11:00:00', 'Anna'), " +
                "('3', 50, 0, 0, 0, 0, 50, 2.50, 0, 0, 0, 52.50, 52.50, 0, '2026-01-03 11:00:00', 'Anna')");
            string[] pdfs = Shop.Pdfs();
            Setting("Date Cash Out");
            // This Yes/No box is answered Yes by Boxes.Answer, so the statement prints.
            Assert.Equal("Do You Want to Print out the Statement", boxes.Errors.Single());
            string printed = Shop.Printed(pdfs);
            // Cash is the total of both sales less the card amount: 9.45 + 4.20 − 4.00 = 9.65. GST
            // is 0.45 + 0.20 = 0.65.
            Assert.Contains("Cash: 9.65", printed);
            Assert.Contains("Credit Card: 4.00", printed);
            Assert.Contains("Gst: 0.65", printed);
        }

        [Fact]
        public void ShowPaymentAndPrintLocationReachTheDevices()
        {
            Scan("1002");
            // The pole file's current length is recorded so that only the bytes written by Show
            // Payment are compared.
            long pole = Shop.Size(Shop.PoleOutput);
            Setting("Show Payment");
            System.Threading.Thread.Sleep(300);
            Assert.Equal("\f  Total Due 2.91\r\n   Change 0.00", Shop.Tail(Shop.PoleOutput, pole));
            string[] pdfs = Shop.Pdfs();
            Shop.Click(till.panel_default, "Print Location");
            // The location printout uses the setting_printer title, address and phone. The empty
            // second address line adds nothing between them.
            Assert.Equal("Corner Store\n1 Main St\n555-0100", Shop.Printed(pdfs).Trim('\f', '\n'));
        }
    }
}
