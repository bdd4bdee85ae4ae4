/*
 * Builds the settings screen as a grid of thirteen buttons on the shared panel and dispatches each
 * click by the first word of the button's text. The return-to-company, discount, tax and wholesale
 * toggles keep their on/off state as "0" or "1" in label controls owned by the main page.
 * createButton reads those labels to color buttons that are already on. setSettingVariable must
 * run before showSettingButton, since every later step reads the fields it sets. Sync and Cash Out
 * start the background workers handed in from the main page, and Reprint hands the panel to
 * functionReprint, which replaces these buttons with the offline reprint list.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace NORBEDOR
{
    class functionSetting
    {
        // variable initialize.
        TextBox textBox_name;
        Panel panel_default;
        GroupBox groupBox_default;
        GroupBox groupBoxDiscount;
        DataTable dataGridView0;
        DataGridView dataGridView1;
        Label label_totalNumber;
        Label label_return_to_company;
        Label label_discount;
        Label label_staff_level;
        Label label_cashier;
        Label label_time;
        Label label_staff_id;
        Label label_tax;
        Label label_wholesale;
        TextBox textBox_change;
        internet internet = new internet();
        /// <summary>
        /// Kept for the life of this object, so every Reprint click reuses the same
        /// functionReprint.
        /// </summary>
        functionReprint functionReprint = new functionReprint();
        /// <summary>
        /// Null until setSettingVariable runs. Cash Out starts worker 1 with bar 1, and Sync starts
        /// worker 2 with bar 2.
        /// </summary>
        System.ComponentModel.BackgroundWorker backgroundWorker1 = null;
        ProgressBar progressBar1 = null;
        System.ComponentModel.BackgroundWorker backgroundWorker2 = null;
        ProgressBar progressBar2 = null;
        /// <summary>
        /// Set on each click from the button's current text; piece 0 picks the action.
        /// </summary>
        string[] pieces;

        // get the arguments variable from the main page.
        public void setSettingVariable(TextBox textBox, Panel panel_Default, GroupBox groupBox_Default, GroupBox groupboxDiscount, DataTable DataGridView0, DataGridView DataGridView1, Label label_TotalNumber, TextBox textBox_Change, Label label_return_to_Company, Label label_Discount, Label label_staff_Level, Label label_Cashier, Label label_Time, Label label_staff_Id, Label label_Tax, Label label_Wholesale, System.ComponentModel.BackgroundWorker BackgroundWorker1, ProgressBar ProgressBar1, System.ComponentModel.BackgroundWorker BackgroundWorker2, ProgressBar ProgressBar2)
        {
            this.textBox_name = textBox;
            this.panel_default = panel_Default;
            this.groupBox_default = groupBox_Default;
            this.groupBoxDiscount = groupboxDiscount;
            this.dataGridView0 = DataGridView0;
            this.dataGridView1 = DataGridView1;
            this.label_totalNumber = label_TotalNumber;
            this.textBox_change = textBox_Change;
            this.label_return_to_company = label_return_to_Company;
            this.label_discount = label_Discount;
            this.label_staff_level = label_staff_Level;
            this.label_cashier = label_Cashier;
            this.label_time = label_Time;
            this.label_staff_id = label_staff_Id;
            this.label_tax = label_Tax;
            this.label_wholesale = label_Wholesale;
            this.backgroundWorker1 = BackgroundWorker1;
            this.progressBar1 = ProgressBar1;
            this.backgroundWorker2 = BackgroundWorker2;
            this.progressBar2 = ProgressBar2;
        }

        // show Setting Button on the screen.
        public void showSettingButton()
        {
            try
            {
                groupBox_default.Text = "Setting";
                int width = 0;
                int height = 0;
                int height_temp = 0;
                int height_constant = 115;
                string buttonText = "";
                // Disposing a control also removes it from the panel, so the loop runs from the
                // last index down to keep the remaining indexes valid.
                for (int i = panel_default.Controls.Count - 1; i >= 0; i--) panel_default.Controls[i].Dispose();
                panel_default.Controls.Clear();
                for (int i = 0; i < 13; i++)
                {
                    switch (i)
                    {
                        case 0:
                            buttonText = "Print Location";
                            break;
                        case 1:
                            buttonText = "Promotion Item";
                            break;

                        case 2:
                            buttonText = "Return To Company";
                            break;
                        case 3:
                            buttonText = "Reprint";
                            break;
                        case 4:
                            buttonText = "Device";
                            break;
                        case 5:
                            buttonText = "Sync";
                            break;
                        case 6:
                            buttonText = "Cash Out";
                            break;
                        case 7:
                            buttonText = "Show Payment";
                            break;
                        case 8:
                            buttonText = "Quit";
                            break;
                        case 9:
                            buttonText = "Discount";
                            break;
                        case 10:
                            buttonText="Date Cash Out";
                            break;
                        case 11:
                            buttonText = "Tax";
                            break;
                        case 12:
                            buttonText = "Wholesale";
                            break;
                        default:
                            buttonText = "";
                            break;

                    }
                    // Buttons go three to a row, 115 pixels apart. Thirteen buttons make five
                    // rows, and i = 12 ("Wholesale") sits alone in the last row at row top 4*115 =
                    // 460, Top 500, Left 10.
                    if (i % 3 == 0)
                    {

                        height_temp = height_constant * height;
                        width = 0;
                        height++;

                    }

                    // Each button is 115 - 10 = 105 high, and Top is the row top plus 40.
                    createButton(buttonText, width, height_temp, height_constant);
                    width++;
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "fsetting error 01");
            }

        }

        // Create the Setting button on the panel.
        private void createButton(string buttonText, int column, int top, int rowHeight)
        {
            // Every call adds another copy of this label at the same spot, so the fixed heading
            // ends up stacked thirteen times.
            Label label = new Label();
            label.Text = "RENMERIO Software & System (Pos)             5550100123";
            label.Font = new Font("Arial", 10, FontStyle.Bold);
            label.Left = 100;
            label.Top = 0;
            label.Height = 40;
            label.Width = 200;
            label.BackColor = SystemColors.Control;
            this.panel_default.Controls.Add(label);
            Button btn = new Button();
            btn.Text = buttonText;
            btn.Font = new Font("Georgia", 13);
            // The column step of 120 equals the width, so buttons in a row touch, with Left at 10,
            // 130 and 250.
            btn.Left = (column * 120) + 10;
            btn.Top = top + 40;
            btn.Height = rowHeight - 10;
            btn.Width = 120;
            // This local split of the original text hides the field of the same name and drives
            // the coloring below, so the Return check still works after the text is blanked.
            string[] pieces = buttonText.Split(' ');
            // Below staff level "9", the Return To Company button keeps its slot but gets empty
            // text. A click then yields an empty first word that matches no case, so it does
            // nothing.
            if (buttonText == "Quit")
            {
                btn.BackColor = Color.LightCoral;
            }
            else
                if (this.label_staff_level.Text != "9")
            {
                if (buttonText == "Return To Company")
                {
                    btn.Text = "";
                }

            }
            if (this.label_return_to_company.Text == "1")
            {
                if (pieces[0] == "Return")
                {
                    btn.BackColor = Color.BurlyWood;
                }
            }
            if (this.label_discount.Text == "1")
            {
                if (pieces[0] == "Discount")
                {
                    btn.BackColor = Color.BurlyWood;
                }
            }
            if (this.label_tax.Text == "1")
            {
                if (pieces[0] == "Tax")
                {
                    // Only the display text gains " ON"; the first word stays "Tax", which keeps
                    // the click dispatch working.
                    btn.Text = "Tax ON";
                    btn.BackColor = Color.BurlyWood;
                }
            }
            if (this.label_wholesale.Text == "1")
            {
                if (pieces[0] == "Wholesale")
                {
                    btn.Text = "Wholesale ON";
                    btn.BackColor = Color.BurlyWood;
                }
            }
            btn.Click += (s, e) => 
            {
                // The text is split at click time, so "Tax ON" and "Wholesale ON" still dispatch
                // as "Tax" and "Wholesale".
                this.pieces = btn.Text.Split(' ');
                addSettingAction(this.pieces[0],btn);


            };
            this.panel_default.Controls.Add(btn);
        }

        // Add action to the Setting button.
        private void addSettingAction(string buttonText, Button btn)
        {
            functionPrinter functionPrinter = new functionPrinter();
            // Cases match first words only: "Print Location" is "Print", "Cash Out" is "Cash",
            // "Show Payment" is "Show", and "Date Cash Out" is "Date".
            switch (buttonText.Split(' ')[0])
            {

                case "Print":

                    functionPrinter.printLocation();

                    break;
                case "Promotion":
                    promotionItem();
                    break;
                case "Return":
                    // Only the exact text "0" turns the flag on; any other value, not just "1",
                    // switches it to "0".
                    if (this.label_return_to_company.Text == "0")
                    {
                        this.label_return_to_company.Text = "1";
                        btn.BackColor = Color.BurlyWood;
                    }
                    else
                    {
                        this.label_return_to_company.Text = "0";
                        btn.BackColor = SystemColors.Control;
                    }
                    break;
                case "Reprint":
                    // Setting the variables on every click makes the reprint list re-read the time
                    // label. The list then replaces these setting buttons on the same panel.
                    this.functionReprint.setReprintVariable(this.panel_default, this.label_cashier, this.label_time);
                    this.functionReprint.showReprintButtonOffline();

                    break;
                case "Device":
                    this.internet.insertDeviceIdentity(this.label_cashier.Text);
                    break;
                case "Sync":
                    try
                    {
                        this.progressBar2.Visible = true;
                        this.progressBar2.BringToFront();
                        // RunWorkerAsync throws if the worker is still busy; the catch shows that
                        // message and leaves the progress bar visible.
                        this.backgroundWorker2.RunWorkerAsync();
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message + " cout error 01");
                    }
                    break;
                case "Cash":
                    try
                    {
                        this.progressBar1.Visible = true;
                        this.progressBar1.BringToFront();
                        // Same pattern as Sync, but with the first worker and progress bar.
                        this.backgroundWorker1.RunWorkerAsync();
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message + " cout error 01");
                    }
                    break;
                case "Show":
                    market mk = new market();
                    // Sends the current total label and change box text to showOnScreen as two
                    // strings.
                    mk.showOnScreen("  Total Due " + this.label_totalNumber.Text, "   Change " + this.textBox_change.Text);
                    break;
                case "Quit":
                    Application.Exit();
                    break;
                case "Date":
                    // Only a Yes answer builds the cash-out content from the cashier, staff id and
                    // time labels and passes it on to print.
                    if (MessageBox.Show("Do You Want to Print out the Statement", "Statement Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        functionPrinter.findPrinterOfflineAndPrint("1", functionPrinter.findCashoutContentOnline(this.label_cashier, this.label_staff_id, this.label_time));

                    }
                    break;
                case "Discount":
                    if (this.label_discount.Text == "0")
                    {
                        this.label_discount.Text = "1";
                        // The discount group box is shown only while the flag is "1".
                        this.groupBoxDiscount.Visible = true;
                        btn.BackColor = Color.BurlyWood;
                    }
                    else
                    {
                        this.label_discount.Text = "0";
                        this.groupBoxDiscount.Visible = false;
                        btn.BackColor = SystemColors.Control;
                    }
                    break;
                case "Tax":
                    if (this.label_tax.Text == "0")
                    {
                        this.label_tax.Text = "1";
                        btn.Text = "Tax ON";
                        btn.BackColor = Color.BurlyWood;
                    }
                    else
                    {
                        this.label_tax.Text = "0";
                        btn.Text = "Tax";
                        btn.BackColor = SystemColors.Control;
                    }
                    break;
                case "Wholesale":
                    if (this.label_wholesale.Text == "0")
                    {
                        this.label_wholesale.Text = "1";
                        btn.Text = "Wholesale ON";
                        btn.BackColor = Color.BurlyWood;
                    }
                    else
                    {
                        this.label_wholesale.Text = "0";
                        btn.Text = "Wholesale";
                        btn.BackColor = SystemColors.Control;
                    }
                    break;
            }
           
        }

        // Show The Promotion Item on the page.
        public void promotionItem()
        {
            try
            {
                // The row is changed only when textBox_name is null, because && skips the grid
                // check otherwise. A null CurrentCell throws here and is reported by the catch.
                if (textBox_name == null && this.dataGridView1.CurrentCell.RowIndex >= 0)
                {
                    int Index = this.dataGridView1.CurrentCell.RowIndex;

                    // Cell 4 of the selected row is set to "0.00".
                    this.dataGridView1.Rows[Index].Cells[4].Value = "0.00";

                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "fqp error 02");
            }
        }
        
    }
}
