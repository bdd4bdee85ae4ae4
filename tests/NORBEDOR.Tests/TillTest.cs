/*
 * Sets up a logged-in till window for each test and disposes every open form afterwards. Helpers
 * drive the till by entering barcodes into its sale box and clicking named keys on its default
 * panel. Another helper reads its eight total labels as one string.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NORBEDOR.Tests
{
    /// <summary>
    /// A till of company type 0 as Program.Main opens it, on display, with Anna logged in.
    /// </summary>
    public abstract class TillTest : IDisposable
    {
        internal readonly Boxes boxes = new Boxes();
        internal readonly market till;

        protected TillTest()
        {
            // Shop.Begin runs before the form is built, and the form is shown with pending
            // messages processed before the login click.
            Shop.Begin("0");
            till = new market();
            till.Show();
            Application.DoEvents();
            till.textBox_password.Text = "1234";
            till.button_login.PerformClick();
        }

        internal void Scan(params string[] barcodes)
        {
            foreach (string barcode in barcodes)
            {
                Shop.Enter(till.textBox_sale_return, barcode);
            }
        }

        internal string Totals()
        {
            // The labels are joined in a fixed order, subtotal through saved, separated by single
            // spaces.
            return string.Join(" ", till.label_subtotalNumber.Text, till.label_gstNumber.Text, till.label_pstNumber.Text, till.label_depNumber.Text,
                till.label_envNumber.Text, till.label_totalNumber.Text, till.label_roundTotal.Text, till.label_savedNumber.Text);
        }

        internal void Keys(params string[] keys)
        {
            foreach (string key in keys)
            {
                Shop.Click(till.panel_default, key);
            }
        }

        public void Dispose()
        {
            // ToList snapshots the collection, since disposing a form removes it from
            // Application.OpenForms during enumeration.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            // The boxes are released only after every form is gone.
            boxes.Dispose();
        }
    }
}
