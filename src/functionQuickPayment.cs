/*
 * Fills a panel with nine preset cash buttons from $5 to $100 and, on a click, writes the chosen
 * amount into the cash text box with two decimals. setQuickPaymentVariable must run first, because
 * the other methods use the panel, group box and text box it stores. showQuickPaymentButton picks
 * each label and its grid cell, createButton places the button and hooks its click, and
 * addQuickPayment turns the label back into a number.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;

namespace NORBEDOR
{
    class functionQuickPayment
    {

        // variable initialize.
        Panel panel_default;
        GroupBox groupBox_default;
        TextBox textBox_cash;

        // get the arguments variable from the main page.
        public void setQuickPaymentVariable(Panel panel_Default, GroupBox groupBox_Default, TextBox textBox_Cash)
        {
            this.panel_default = panel_Default;
            this.groupBox_default = groupBox_Default;
            this.textBox_cash = textBox_Cash;
        }

        // show Quickpayment Button on the screen.
        public void showQuickPaymentButton()
        {
            try
            {
                groupBox_default.Text = "Quick Payment";
                int width = 0;
                int height = 0;
                int height_temp = 0;
                int height_constant = 105;
                string buttonText = "";
                // Clearing first keeps a repeated call from stacking a second set of buttons over
                // the first.
                panel_default.Controls.Clear();
                for (int i = 0; i < 9; i++)
                {
                    switch (i)
                    {
                        case 0:
                            buttonText = "$5";
                            break;
                        case 1:
                            buttonText = "$10";
                            break;
                        case 2:
                            buttonText = "$15";
                            break;
                        case 3:
                            buttonText = "$20";
                            break;
                        case 4:
                            buttonText = "$25";
                            break;
                        case 5:
                            buttonText = "$30";
                            break;
                        case 6:
                            buttonText = "$40";
                            break;
                        case 7:
                            buttonText = "$50";
                            break;
                        default:
                            buttonText = "$100";
                            break;

                    }
                    // Every third button opens a new row. height_temp takes the current row count
                    // times 105 before height is advanced, so rows start at 0, 105 and 210, and
                    // width goes back to column 0.
                    if (i % 3 == 0)
                    {

                        height_temp = height_constant * height;
                        width = 0;
                        height++;

                    }

                    // 105 is the button size and the column step. Example: i = 5 ("$30") gets
                    // Left 2*105+40 = 250 and Top 105+50 = 155.
                    createButton(buttonText, width, height_temp, height_constant);
                    width++;

                }
            }
            catch (Exception e)
            {
                // Any exception is shown with a tag added to its message instead of being thrown
                // on.
                MessageBox.Show(e.Message + "fqp error 01");
            }
        }

        // Create the Quick Payment Button on the form.
        private void createButton(string buttonText, int column, int top, int size)
        {
            Button btn = new Button();
            btn.Text = buttonText;
            btn.Font = new Font("Georgia", 16);
            btn.Left = (column * size) + 40;
            btn.Top = top + 50;
            // Height follows the size argument while Width stays at 105, so the buttons are square
            // only while 105 is passed.
            btn.Height = size;
            btn.Width = 105;
            btn.Click += (s, e) => 
            {
                // The handler reads btn.Text at click time, so the amount comes from the button's
                // own label.
                addQuickPayment(btn.Text);


            };
            this.panel_default.Controls.Add(btn);
        }

        // Add the Quick Payment.
        private void addQuickPayment(string buttonText)
        {
            // The first run of digits replaces the box's text rather than adding to it. For "$25"
            // that run is "25", which parses to 25 and is written as "25.00" with the current
            // culture's decimal separator.
            this.textBox_cash.Text = Convert.ToInt16(Regex.Match(buttonText, @"\d+").Value).ToString("F2");

        }
    }
}
