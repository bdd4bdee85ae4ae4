/*
 * Each test scans barcodes into the till that TillTest supplies and compares Totals() as one
 * space-joined string, so a change in any of the eight figures or in their two-decimal format
 * fails it. Only the rounding theory calls functionFinalCalculation directly, on two bare labels.
 */
using System.Windows.Forms;
using Xunit;

namespace NORBEDOR.Tests
{
    /// <summary>
    /// The totals rules of functionFinalCalculation, through the till's scan and totals. Totals()
    /// lists subtotal, gst, pst, deposit, env, total, rounded total and saved.
    /// </summary>
    public class FinalCalculationTests : TillTest
    {
        [Fact]
        public void TaxesAndFeesFollowEachLine()
        {
            Scan("1001", "1002");
            // milk 4.80 with gst, deposit 0.10 and env 0.05; bread 2.60 with gst and pst
            Assert.Equal("7.40 0.37 0.18 0.10 0.05 8.10 8.10 0.00", Totals());
            Assert.Equal("", string.Join("|", boxes.Errors));
        }

        [Fact]
        public void GroupPriceRuleSellsFullGroupsAtTheGroupPrice()
        {
            Scan("2001", "2001", "2001", "2001");
            // three chips for 5.00, the fourth at 2.00
            Assert.Equal("7.00 0.35 0.00 0.00 0.00 7.35 7.35 1.00", Totals());
        }

        [Fact]
        public void AmountOffRuleTakesTheDiscountPerFullGroup()
        {
            Scan("2002", "2002");
            // The 3.36 total rounds down to 3.35, the nearest five cents.
            Assert.Equal("3.00 0.15 0.21 0.00 0.00 3.36 3.35 0.50", Totals());
        }

        [Fact]
        public void TypeThreeRuleLowersThePriceButSavesNothing()
        {
            Scan("2003", "2003", "2003", "2003");
            Assert.Equal("3.00 0.00 0.00 0.00 0.00 3.00 3.00 0.00", Totals());
        }

        [Fact]
        public void GroupOfOneSellsAtTheGroupPriceOrTakesTheDiscountOff()
        {
            Scan("2004");
            Assert.Equal("0.25 0.01 0.00 0.00 0.00 0.26 0.25 1.00", Totals());
            // On its own, 2004 totals 0.26 and rounds to 0.25. Adding 2005 raises the subtotal to
            // 1.00 and the savings to 1.25, so 2005 adds 0.75 and saves 0.25.
            Scan("2005");
            Assert.Equal("1.00 0.01 0.00 0.00 0.00 1.01 1.00 1.25", Totals());
        }

        [Fact]
        public void ReturnsGiveBackWhatTheSaleCharged()
        {
            till.button_return.PerformClick();
            Scan("2005");
            // The return takes off the same 0.75 that 2005 added in a sale.
            Assert.Equal("-0.75", till.label_subtotalNumber.Text);
            till.dataGridView0.Clear();
            Scan("2001", "2001", "2001", "2001");
            Assert.Equal("-7.00 -0.35 0.00 0.00 0.00 -7.35 -7.35 -1.00", Totals());
        }

        [Fact]
        public void ClearedQuantityCountsAsNone()
        {
            Scan("1001", "1002");
            // With milk's quantity cleared, only bread's 2.60 remains and no error box appears.
            till.dataGridView0.Rows[0]["amount"] = System.DBNull.Value;
            Assert.Equal("2.60", till.label_subtotalNumber.Text);
            Assert.Empty(boxes.Errors);
        }

        [Fact]
        public void KitsArePricedWithTheirTastes()
        {
            Scan("060100039928", "060100040078");
            // The pair totals 10.99, while 060100039928 alone costs 19.99. A second 060100040078
            // adds 9.99, giving 20.98.
            Assert.Equal("10.99 0.66 0.55 0.00 0.00 12.20 12.20 18.99", Totals());
            Scan("060100040078");
            Assert.Equal("20.98", till.label_subtotalNumber.Text);
            till.dataGridView0.Clear();
            Scan("060100039928");
            Assert.Equal("19.99", till.label_subtotalNumber.Text);
        }

        [Theory]
        [InlineData("12.31", "12.30")]
        [InlineData("12.33", "12.35")]
        [InlineData("12.38", "12.40")]
        [InlineData("12.35", "12.35")]
        [InlineData("-1.38", "-1.40")]
        [InlineData("-1.32", "-1.30")]
        public void PennyRoundingGoesToTheNearestFiveCents(string total, string rounded)
        {
            Label totalLabel = new Label { Text = total };
            Label roundLabel = new Label();
            functionFinalCalculation.pennyRoundCalculation(totalLabel, roundLabel);
            Assert.Equal(rounded, roundLabel.Text);
        }
    }
}
