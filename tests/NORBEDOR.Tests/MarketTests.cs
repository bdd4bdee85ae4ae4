/*
 * Each test drives the TillTest till the way a cashier would: by scanning, by clicking buttons by
 * their text through Shop.Click, and by pressing keypad keys. It then checks the grid, labels and
 * text boxes together with the local database, the pole display output and the cash drawer file.
 * Output files are measured before an action, and only what was written after that is compared.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NORBEDOR.Tests
{
    /// <summary>The till's selling and paying, as a cashier uses it.</summary>
    public class MarketTests : TillTest
    {
        [Fact]
        public void LoginOpensTheTillForTheStaffWithThatPassword()
        {
            // The till starts logged in as Anna at level 1. staff_login holds exactly one row, and
            // its id matches the label.
            Assert.Equal("Cashier: Anna", till.label_cashier.Text);
            Assert.False(till.panel_login.Visible);
            var login = Shop.LocalRows("SELECT staff_id, staff_name FROM staff_login");
            Assert.Single(login);
            Assert.Equal(till.label_staff_id.Text + " Anna", login[0]["staff_id"] + " " + login[0]["staff_name"]);
            Assert.Equal("1", till.label_staff_level.Text);
            till.panel_login.Visible = true;
            // A wrong password shows one error and adds no staff_login row.
            till.textBox_password.Text = "5555";
            till.button_login.PerformClick();
            Assert.Equal(new[] { "Wrong Password" }, boxes.Errors);
            Assert.Single(Shop.LocalRows("SELECT * FROM staff_login"));
        }

        [Fact]
        public void ScanShowsTheLineAndTotalOnThePoleDisplay()
        {
            long before = Shop.Size(Shop.PoleOutput);
            Scan("1001");
            // The test waits 300 ms before it reads the pole output. The expected 5.19 is 4.80
            // plus 0.24 gst, 0.10 deposit and 0.05 env.
            System.Threading.Thread.Sleep(300);
            Assert.Equal("\fMil @1 4.8\r\nTotal 5.19 Sav -0.00", Shop.Tail(Shop.PoleOutput, before));
            Assert.Equal("", till.textBox_sale_return.Text);
            // Skip(1) drops the column before barcode, description, quantity and price.
            Assert.Equal("1001 Milk 2L 1 4.8", string.Join(" ", till.dataGridView0.Rows[0].ItemArray.Skip(1)));
        }

        [Fact]
        public void UnknownBarcodeAddsNothingAndStaysForCorrection()
        {
            Scan("4242");
            Assert.Equal(new[] { "Not Find Item" }, boxes.Errors);
            Assert.Equal("4242", till.textBox_sale_return.Text);
            Assert.Equal(0, till.dataGridView0.Rows.Count);
        }

        [Fact]
        public void ReturnModeTakesTheItemBack()
        {
            till.button_return.PerformClick();
            Scan("1002");
            // In return mode the quantity is the text -1 and every total turns negative. -2.91
            // rounds to -2.90.
            Assert.Equal("-1", till.dataGridView0.Rows[0]["amount"]);
            Assert.Equal("-2.60 -0.13 -0.18 0.00 0.00 -2.91 -2.90 0.00", Totals());
            till.button_sale.PerformClick();
            // Back in sale mode, a second scan of 1002 adds 2.60 and brings the subtotal back to
            // zero.
            Scan("1002");
            Assert.Equal("0.00", till.label_subtotalNumber.Text);
        }

        [Fact]
        public void KeypadEntersMoneyAndChangesTheGridQuantity()
        {
            Scan("1001");
            Shop.Click(till, "Keypad");
            // TextBox has no PerformClick, so the protected Control.OnClick is called by
            // reflection to point keypad input at the cash box.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(till.textBox_cash, new object[] { System.EventArgs.Empty });
            Keys("Void", "2", "0", "0", "0");
            // After Void, the keys 2, 0, 0, 0 read as cents and give 20.00.
            Assert.Equal("20.00", till.textBox_cash.Text);
            // Change comes from the rounded total: 20.00 - 5.20 = 14.80, not 20.00 - 5.19.
            Assert.Equal("14.80", till.textBox_change.Text);
            till.dataGridView1.CurrentCell = till.dataGridView1.Rows[0].Cells[3];
            till.dataGridView1.Focus();
            // OnCellClick is protected as well. Clicking column 3 of the first row sends the next
            // keys to that line's quantity.
            typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(till.dataGridView1, new object[] { new DataGridViewCellEventArgs(3, 0) });
            Keys("3");
            // The digit is added after the existing 1, giving 13, and 13 × 4.80 = 62.40.
            Assert.Equal("13", till.dataGridView0.Rows[0]["amount"]);
            Assert.Equal("62.40", till.label_subtotalNumber.Text);
            Keys("C");
            Assert.Equal("4.80", till.label_subtotalNumber.Text);
            Keys("Enter", "Void");
            Assert.Equal("0.00", till.label_subtotalNumber.Text);
            Keys("Delete");
            Assert.Equal(0, till.dataGridView0.Rows.Count);
            Assert.Empty(boxes.Errors);
        }

        [Fact]
        public void KeypadTypesABarcodeAndEnterScansIt()
        {
            Shop.Click(till, "Keypad");
            Keys("1", "0", "0", "2", "Enter");
            // Digits followed by Enter scan like a barcode. Bread totals 2.60 + 0.13 + 0.18 =
            // 2.91.
            Assert.Equal("Bread", till.dataGridView0.Rows[0]["description"]);
            Assert.Equal("2.91", till.label_totalNumber.Text);
            Assert.Empty(boxes.Errors);
        }

        [Fact]
        public void LottoOverlayEnterAddsToThePurchasedLottoAndTheTotal()
        {
            Scan("1002");
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(till.textBox_lottoOverlay, new object[] { System.EventArgs.Empty });
            // Keys 5, 0, 0 give 5.00. Enter moves this into the purchased lotto, resets the
            // overlay and adds it to the 2.91 total for 7.91.
            Keys("5", "0", "0", "Enter");
            Assert.Equal("5.00", till.textBox_purchaseLotto.Text);
            Assert.Equal("0.00", till.textBox_lottoOverlay.Text);
            Assert.Equal("7.91", till.label_totalNumber.Text);
        }

        [Fact]
        public void QuickSaleButtonsSellAndPageSixteenAtATime()
        {
            // Seventeen quick-sale products are added to those already present, which is enough
            // for a second page.
            for (int i = 0; i < 17; i++)
            {
                Shop.Local("INSERT INTO product (product_id, barcode_one, barcode_two, description, department, class, gst_check, pst_check, bottl_dep, env, quick_sale, sale_price, wholesale_price, active) " +
                    "VALUES (@p0, @p0, '', @p1, 'Misc', 'Misc', '0', '0', 0, 0, '1', 1, 1, 1)", (3000 + i).ToString(), "Item " + i);
            }
            Shop.Click(till, "Quick Sale");
            Assert.Equal("Quick Sale Total Page:2", till.groupBox_default.Text);
            // Product buttons show barcode and description on two lines, so filtering on the
            // newline counts them apart from buttons such as Next.
            Assert.Equal(16, Shop.All<Button>(till.panel_default).Count(b => b.Text.Contains("\n")));
            Shop.Click(till.panel_default, "1001\n Milk 2L");
            Assert.Equal("5.19", till.label_totalNumber.Text);
            Shop.Click(till.panel_default, "Next");
            // The last three added products, 3014 to 3016, fall on page two.
            Assert.Equal(new[] { "3014\n Item 14", "3015\n Item 15", "3016\n Item 16" }, Shop.All<Button>(till.panel_default).Select(b => b.Text).Where(t => t.Contains("\n")).ToArray());
        }

        [Fact]
        public void QuickPaymentButtonPutsItsAmountInCash()
        {
            Shop.Click(till, "Quick Payment");
            Assert.Equal(9, Shop.All<Button>(till.panel_default).Count());
            Shop.Click(till.panel_default, "$20");
            Assert.Equal("20.00", till.textBox_cash.Text);
        }

        [Fact]
        public void ExactCashPaymentRecordsTheSaleOpensTheDrawerAndPrintsTheReceipt()
        {
            Scan("1001", "1002");
            // Sizes and the PDF list are taken before paying, so that only what this payment
            // writes is checked.
            long drawer = Shop.Size(Shop.DrawerFile);
            long pole = Shop.Size(Shop.PoleOutput);
            string[] pdfs = Shop.Pdfs();
            Shop.Click(till, "Exact");
            Assert.Equal("8.10", till.textBox_cash.Text);
            Shop.Click(till, "Make Payment");
            Assert.True(till.panel_make_payment_transfer.Visible);
            Assert.Equal("1", till.label_payment_made.Text);
            var sale = Shop.LocalRows("SELECT invoice, cash, total, round_total, helper FROM sale_info").Single();
            // The first sale gets invoice 0, and the cashier's name is stored as helper.
            Assert.Equal("0 8.1 8.1 8.1 Anna", string.Join(" ", sale.Values));
            Assert.Equal(new[] { "Milk 2L 1 4.8 0", "Bread 1 2.6 0" }, Shop.LocalRows("SELECT description, amount, price, invoice FROM sale_product").Select(r => string.Join(" ", r.Values)).ToArray());
            // The drawer file must grow by exactly these five bytes when a cash sale is paid.
            Assert.Equal(new byte[] { 0x1b, 0x70, 0x00, 0x19, 0xfa }, File.ReadAllBytes(Shop.DrawerFile).Skip((int)drawer).ToArray());
            Assert.Contains("Total Due 8.10", Shop.Tail(Shop.PoleOutput, pole));
            Shop.Click(till.panel_make_payment_transfer, "Receipt");
            string printed = Shop.Printed(pdfs, 2);
            Assert.Contains("Corner Store", printed);
            Assert.Contains("Invoice: # 0", printed);
            Assert.Contains("Milk 2L 1 $4.8", printed);
            Assert.Contains("Cash: $8.1", printed);
            Shop.Click(till.panel_make_payment_transfer, "Continue");
            // Continue hides the panel, clears the paid flag and empties the grid.
            Assert.False(till.panel_make_payment_transfer.Visible);
            Assert.Equal("0", till.label_payment_made.Text);
            Assert.Equal(0, till.dataGridView0.Rows.Count);
            Assert.Empty(boxes.Errors);
        }

        [Fact]
        public void PaymentIsRefusedUnlessTheTenderFits()
        {
            Shop.Click(till, "Make Payment");
            Assert.Equal(new[] { "Wrong Click" }, boxes.Errors);
            Scan("1001");
            till.textBox_cash.Text = "5.00";
            // Cash of 5.00 is below the 5.19 total, so it is refused and nothing is stored.
            Shop.Click(till, "Make Payment");
            Assert.Equal("Please Ensure the Input Correct!", boxes.Errors.Last());
            Assert.Empty(Shop.LocalRows("SELECT * FROM sale_info"));
            long drawer = Shop.Size(Shop.DrawerFile);
            till.textBox_cash.Text = "0.00";
            Shop.Click(till, "Credit Card");
            Assert.Equal("5.19", till.textBox_creditCard.Text);
            Shop.Click(till, "Make Payment");
            // A second Make Payment click still leaves a single sale and one product row.
            Shop.Click(till, "Make Payment");
            Assert.Equal("5.19", Shop.LocalRows("SELECT cc FROM sale_info").Single()["cc"]);
            Assert.Single(Shop.LocalRows("SELECT * FROM sale_product"));
            // A card-only payment writes nothing to the drawer file.
            Assert.Equal(drawer, Shop.Size(Shop.DrawerFile));
        }

        [Fact]
        public void SaleThatCannotBeSavedIsNotMarkedPaid()
        {
            Scan("1001", "1002");
            // 2x cannot be read as a quantity, so saving fails.
            till.dataGridView0.Rows[1]["amount"] = "2x";
            long drawer = Shop.Size(Shop.DrawerFile);
            Shop.Click(till, "Exact");
            Shop.Click(till, "Make Payment");
            Assert.Contains(boxes.Errors, e => e.EndsWith("functionMp error 01"));
            Assert.Equal("0", till.label_payment_made.Text);
            Assert.False(till.panel_make_payment_transfer.Visible);
            Assert.Equal(drawer, Shop.Size(Shop.DrawerFile));
            // Neither sale_info nor the valid milk row in sale_product is written, so the save is
            // all or nothing.
            Assert.Empty(Shop.LocalRows("SELECT * FROM sale_info"));
            Assert.Empty(Shop.LocalRows("SELECT * FROM sale_product"));
            till.dataGridView0.Rows[1]["amount"] = "2";
            Shop.Click(till, "Exact");
            Shop.Click(till, "Make Payment");
            Assert.Equal("1", till.label_payment_made.Text);
            // Once the quantity is corrected, the same sale pays and stores both product rows.
            Assert.Equal(2, Shop.LocalRows("SELECT * FROM sale_product").Count);
        }

        [Fact]
        public void ChangeIsTheTenderLessTheTotalWhenTheTenderCoversIt()
        {
            Scan("1001");
            till.textBox_cash.Text = "3.00";
            // 3.00 cash falls short of the 5.20 rounded total, so change shows 0.00 rather than a
            // negative.
            Assert.Equal("0.00", till.textBox_change.Text);
            till.textBox_creditCard.Text = "3.00";
            // Cash and card are added together: 3.00 + 3.00 - 5.20 = 0.80. Card alone at 6.00
            // gives the same.
            Assert.Equal("0.80", till.textBox_change.Text);
            till.textBox_cash.Text = "0.00";
            till.textBox_creditCard.Text = "6.00";
            Assert.Equal("0.80", till.textBox_change.Text);
            till.textBox_creditCard.Text = "0.00";
            till.textBox_cash.Text = "10.00";
            Assert.Equal("4.80", till.textBox_change.Text);
            Shop.Click(till, "Make Payment");
            Assert.Equal("1", till.label_payment_made.Text);
            // 10.00 - 5.20 gives 4.80, stored as cash 10 and cash_change 4.8.
            Assert.Equal("10 4.8", string.Join(" ", Shop.LocalRows("SELECT cash, cash_change FROM sale_info").Single().Values));
        }

        [Fact]
        public void NextCustomerParksTheSaleAndBringsItBack()
        {
            Scan("1001");
            Shop.Click(till, "Next Customer");
            Assert.Equal("Customer2", till.groupBox_data.Text);
            Assert.Equal(0, till.dataGridView0.Rows.Count);
            Scan("1002");
            Shop.Click(till, "Next Customer");
            // Two more clicks come round to Customer1 with milk and its 5.19 total restored. One
            // more brings back Customer2's bread.
            Shop.Click(till, "Next Customer");
            Assert.Equal("Customer1", till.groupBox_data.Text);
            Assert.Equal("Milk 2L", till.dataGridView0.Rows.Cast<System.Data.DataRow>().Single()["description"]);
            Assert.Equal("5.19", till.label_totalNumber.Text);
            Shop.Click(till, "Next Customer");
            Assert.Equal("Bread", till.dataGridView0.Rows.Cast<System.Data.DataRow>().Single()["description"]);
            Assert.Empty(boxes.Errors);
            till.dataGridView0.Rows[0]["amount"] = "2x";
            // A parked sale that cannot be stored stops the switch with an error and leaves
            // Customer2 and its bread in place.
            Shop.Click(till, "Next Customer");
            Assert.Contains(boxes.Errors, e => e.EndsWith("fNextCus error 01"));
            Assert.Equal("Customer2", till.groupBox_data.Text);
            Assert.Equal("Bread", till.dataGridView0.Rows.Cast<System.Data.DataRow>().Single()["description"]);
        }
    }
}
