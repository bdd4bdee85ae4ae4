using System;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions; //using for cleaning special character from input text 
using System.Drawing;

namespace NORBEDOR
{
	internal class functionTextControl
	{

		TextBox textBox_name;
		Panel panel_default;
		GroupBox groupBox_default;
		DataTable dataGridView0;
		DataGridView dataGridView1;
		TextBox textBox_purchaseLotto;
		TextBox textBox_sale_return;
		int sale_button;
		int return_button;

		Label label_totalNumber, label_savedNumber, label_Wholesale;

		string[] pieces;

		//this method used when enter numeric too keypad

		public void enterNumber(TextBox textBox, string character)
		{
			try
			{
				if (!textBox.Equals(null))
				{

					if (textBox.Text.Equals(""))
					{
						textBox.Text = character;
					}
					else
					{
						textBox.Text = textBox.Text + character;
					}
				}
			} catch (Exception error)
			{

				MessageBox.Show(error.Message + "texxControl Error 01");
			}
		}

		//this method add . to textbox

		public void addDot(TextBox textBox)
		{
			try
			{
				if (!textBox.Equals(null))
				{

					if (!textBox.Text.Equals(""))
					{
						textBox.Text = textBox.Text + ".";
					}
				}
			} catch (Exception error)
			{

				MessageBox.Show(error.Message + "texxControl Error 02");
			}
		}


		// this method clear number

		public void numberClear(TextBox textBox)
		{
			try
			{
				if ((textBox != null) && !textBox.Text.Equals(""))
				{
					textBox.Text = textBox.Text.Substring(0, textBox.Text.Length - 1);
				}
			} catch (Exception error)
			{

				MessageBox.Show(error.Message + "texxControl Error 03");
			}
		}

		//this method void number

		public void numberVoid(TextBox textBox)
		{
			try
			{
				if ((textBox != null) && !textBox.Text.Equals(""))
				{
					textBox.Text = "";
				}
			} catch (Exception error)
			{

				MessageBox.Show(error.Message + "texxControl Error 04");
			}
		}

		// this method remove special character

		public string removeSpecialChar(string text)
		{
			return Regex.Replace(text, @"[^\w\._]", "");
		}

		//this method enter pos number for edit number

		public void enterNumberFunction(TextBox textbox, int number, int return_item)
		{
			// Works on the magnitude only, so a negative (return) price is shifted like a positive
			// one and the sign is put back after the shift.
			string textboxString = Math.Abs(Convert.ToDouble(textbox.Text)).ToString("F2");
			int actual_length = textboxString.Length;
			// "F2" text under 5 characters means one digit before the point, e.g. 1.23 gives
			// "1.23" of length 4; only this shape has the point at index 1.
			if (actual_length < 5)
			{
				try
				{
					// The new digit is appended after the two decimals, e.g. "1.23" plus 4 gives
					// "1.234".
					textboxString = textboxString + number.ToString();//add input number to textbox

					// this part move . to right one step
					char[] charArray = textboxString.ToCharArray();
					// Swapping index 1 and 2 moves the point one place right, so "1.234" becomes
					// "12.34" and every existing digit gains one place of value.
					char ch = charArray[1];
					charArray[1] = charArray[2];
					charArray[2] = ch;
					// Parsing drops a leading zero, so "0.005" shifted to "00.05" becomes 0.05.
					double enter_number = Convert.ToDouble(new string(charArray));
					if (return_item == 1)
					{
						textbox.Text = (0 - enter_number).ToString("F2");// convert string to double and assign to textbox
					}
					else
					{
						textbox.Text = enter_number.ToString("F2");// convert string to double and assign to textbox
					}
				} catch (Exception error)
				{

					MessageBox.Show(error.Message + "texxControl Error 05");
				}
			}
			else if (actual_length < 11)
			{
				try
				{
					textboxString = textboxString + number.ToString();

					// this part move . to right one step
					char[] charArray = textboxString.ToCharArray();
					// The point sits at actual_length - 3 in "F2" text, so swapping it with the
					// next digit shifts one place right, e.g. "12.345" becomes "123.45".
					char ch = charArray[actual_length - 3];
					charArray[actual_length - 3] = charArray[actual_length - 2];
					charArray[actual_length - 2] = ch;
					double enter_number = Convert.ToDouble(new string(charArray));
					if (return_item == 1)
					{
						textbox.Text = (0 - enter_number).ToString("F2");// convert string to double and assign to textbox
					}
					else
					{
						textbox.Text = enter_number.ToString("F2");// convert string to double and assign to textbox
					}
				} catch (Exception error)
				{

					MessageBox.Show(error.Message + "texxControl Error 06");
				}
			}
		}

		//overload this method enter pos number for edit number

		public void enterNumberFunction(TextBox textbox, int number)
		{
			// Unlike the overload above, the sign is always dropped here, so the result is never
			// negative.
			double enters_value = Math.Abs(Convert.ToDouble(textbox.Text));
			string textboxString = enters_value.ToString("F2");
			int actual_length = textboxString.Length;
			if (actual_length < 5)
			{
				try
				{
					textboxString = textboxString + number.ToString();//add input number to textbox

					// this part move . to right one step
					char[] charArray = textboxString.ToCharArray();
					char ch = charArray[1];
					charArray[1] = charArray[2];
					charArray[2] = ch;
					double enter_number = Convert.ToDouble(new string(charArray));
					textbox.Text = enter_number.ToString("F2");// convert string to double and assign to textbox
				} catch (Exception error)
				{

					MessageBox.Show(error.Message + "texxControl Error 07");
				}
			}
			else if (actual_length < 11)
			{
				try
				{
					textboxString = textboxString + number.ToString();

					// this part move . to right one step
					char[] charArray = textboxString.ToCharArray();
					char ch = charArray[actual_length - 3];
					charArray[actual_length - 3] = charArray[actual_length - 2];
					charArray[actual_length - 2] = ch;
					double enter_number = Convert.ToDouble(new string(charArray));
					textbox.Text = enter_number.ToString("F2");// convert string to double and assign to textbox
				} catch (Exception error)
				{

					MessageBox.Show(error.Message + "texxControl Error 08");
				}
			}
		}
		// this method clear number pos number for edit number

		public void numberClearFunction(TextBox textbox)
		{
			// Reverses enterNumberFunction by dropping the last decimal digit and moving the point
			// one place left, e.g. "123.45" becomes "123.4" and then "12.34".
			string textboxString = textbox.Text;
			int actual_length = textboxString.Length;
			// Throws outside the try when the text is empty, since Substring gets a length of -1.
			textboxString = textboxString.Substring(0, actual_length - 1);
			try
			{
				// A trimmed value of zero would give text too short to swap safely, e.g. "0.0", so
				// it is reset to "0.00" instead.
				if (Convert.ToDouble(textboxString) != 0)
				{
					// this part move . to left one step
					char[] charArray = textboxString.ToCharArray();
					// Indexes use the length before trimming, so actual_length - 3 is the trimmed
					// text's last digit before the point. Text of length 3 such as "1.5" makes
					// actual_length - 4 equal to -1 and lands in the catch.
					char ch = charArray[actual_length - 3];
					charArray[actual_length - 3] = charArray[actual_length - 4];
					charArray[actual_length - 4] = ch;
					double enter_number = Convert.ToDouble(new string(charArray));
					textbox.Text = enter_number.ToString("F2");// convert string to double and assign to textbox
				}
				else
				{
					textbox.Text = "0.00";
				}
			} catch (Exception error)
			{

				MessageBox.Show(error.Message + "texxControl Error 09");
			}
		}

		//this process takes many objects and assign them to local object

		public void setTextboxName(TextBox textBox, Panel panel_Default, GroupBox groupBox_Default, DataTable DataGridView0, DataGridView DataGridView1, TextBox textBox_PurchaseLotto, TextBox textBox_sale_Return, int sale_Button, int return_Button, Label label_TotalNumber, Label label_SavedNumber, Label label_wholesale)
		{

			textBox_name = textBox;
			panel_default = panel_Default;
			groupBox_default = groupBox_Default;
			dataGridView0 = DataGridView0;
			dataGridView1 = DataGridView1;
			textBox_purchaseLotto = textBox_PurchaseLotto;
			textBox_sale_return = textBox_sale_Return;
			sale_button = sale_Button;
			return_button = return_Button;
			label_totalNumber = label_TotalNumber;
			label_savedNumber = label_SavedNumber;
			label_Wholesale = label_wholesale;

		}

		//this method create keypad digit button and show it on touch screen

		public void showKeypadButton()
		{
			try
			{
				this.groupBox_default.Text = "Keypad";

				int width = 0, row = 0, top = 0;
				int height_temp = 95; // this value is width and height for edit calculator 
				string name = "";

				// Clearing first keeps repeated calls from stacking a second set of buttons on the
				// panel. The old ones are disposed.
				for (int i = this.panel_default.Controls.Count - 1; i >= 0; i--) this.panel_default.Controls[i].Dispose();
				this.panel_default.Controls.Clear();//before find clear previous items

				//( number 0...9, delete, clear and Enter)  in calculator

				for (int number = 0; number < 16; number++)
				{


					switch (number)
					{

						case 0: name = "1"; break;
						case 1: name = "2"; break;
						case 2: name = "3"; break;
						case 3: name = "0"; break;
						case 4: name = "4"; break;
						case 5: name = "5"; break;
						case 6: name = "6"; break;
						case 7: name = "."; break;
						case 8: name = "7"; break;
						case 9: name = "8"; break;
						case 10: name = "9"; break;
						case 11: name = "C"; break;
						case 12: name = "Delete"; break;
						case 13: name = "Cash Drawer"; break;
						case 14: name = "Enter"; break;
						case 15: name = "Void"; break;
						default: name = "0"; break;

					}

					// Every fourth button starts a new row height_temp pixels below the last, so
					// the second row sits at top 95 + 5.
					if (number % 4 == 0) // this block create new row
					{
						top = height_temp * row;
						width = 0;
						row += 1;
					}
					this.createButton(name, width, top, height_temp);
					width += 1;
				}
			} catch (Exception error)
			{
				MessageBox.Show(error.Message + "texxControl Error 10");
			}
		}

		//this method creat and show button

		private void createButton(string buttonText, int column, int top, int size)
		{
			Button btn = new Button();
			btn.Text = buttonText;
			btn.Font = new Font("Georgia", 16);
			// Buttons are square, size wide, with a 10 pixel left margin, so column 2
			// starts at 2 * 95 + 10 = 200.
			btn.Left = (column * size) + 10;
			btn.Top = top + 5;
			btn.Height = size;
			btn.Width = size;

			btn.Click += (s, e) => // (s, e) => use for lambda expression (short cut).
			{
				// Only the first word is dispatched, so "Cash Drawer" reaches addKeypadButton as
				// "Cash".
				pieces = btn.Text.Split(' ');
				this.addKeypadButton(pieces[0]);
			};
			this.panel_default.Controls.Add(btn);//add button to panel
		}

		//this method assign action for each button

		private void addKeypadButton(string buttonText)
		{
			// Each digit has three targets: with no text box it edits the grid quantity, on
			// textBox_sale_return it appends a plain digit, and otherwise it shifts the price in
			// through the point.
			switch (buttonText)
			{
				case "1":
					{
						if (this.textBox_name == null)
						{
							ifDataGridViewEnterNumber(buttonText);
							break;
						}

						else if (this.textBox_name.Name == "textBox_sale_return")
						{
							this.enterNumber(this.textBox_name, buttonText);
							break;
						}
						else
						{
							this.enterNumberFunction(this.textBox_name, Convert.ToInt16(buttonText), return_button);
							break;
						}
					}
				case "2":
					{
						if (this.textBox_name == null)
						{
							ifDataGridViewEnterNumber(buttonText);
							break;
						}
						else if (this.textBox_name.Name == "textBox_sale_return")
						{
							this.enterNumber(this.textBox_name, buttonText);
							break;
						}
						else
						{
							this.enterNumberFunction(this.textBox_name, Convert.ToInt16(buttonText), return_button);
							break;
						}
					}
				case "3":
					{
						if (this.textBox_name == null)
						{
							ifDataGridViewEnterNumber(buttonText);
							break;
						}
						else
						{
							if (this.textBox_name.Name == "textBox_sale_return")
							{
								this.enterNumber(this.textBox_name, buttonText);
								break;
							}
							else
							{
								this.enterNumberFunction(this.textBox_name, Convert.ToInt16(buttonText), return_button);
								break;
							}
						}
					}
				case "0":
					{
						if (this.textBox_name == null)
						{
							ifDataGridViewEnterNumber(buttonText);
							break;
						}
						else if (this.textBox_name.Name == "textBox_sale_return")
						{
							this.enterNumber(this.textBox_name, buttonText);
							break;
						}
						else
						{
							this.enterNumberFunction(this.textBox_name, Convert.ToInt16(buttonText), return_button);
							break;
						}
					}
				case "4":
					{
						if (this.textBox_name == null)
						{
							ifDataGridViewEnterNumber(buttonText);
							break;
						}
						else if (this.textBox_name.Name == "textBox_sale_return")
						{
							this.enterNumber(this.textBox_name, buttonText);
							break;
						}
						else
						{
							this.enterNumberFunction(this.textBox_name, Convert.ToInt16(buttonText), return_button);
							break;
						}
					}
				case "5":
					{
						if (this.textBox_name == null)
						{
							ifDataGridViewEnterNumber(buttonText);
							break;
						}
						else if (this.textBox_name.Name == "textBox_sale_return")
						{
							this.enterNumber(this.textBox_name, buttonText);
							break;
						}
						else
						{
							this.enterNumberFunction(this.textBox_name, Convert.ToInt16(buttonText), return_button);
							break;
						}
					}
				case "6":
					{
						{
							if (this.textBox_name == null)
							{
								ifDataGridViewEnterNumber(buttonText);
								break;
							}
							else if (this.textBox_name.Name == "textBox_sale_return")
							{
								this.enterNumber(this.textBox_name, buttonText);
								break;
							}
							else
							{
								this.enterNumberFunction(this.textBox_name, Convert.ToInt16(buttonText), return_button);
								break;
							}
						}
					}
				// The dot key does nothing here, since price entry places the point by itself.
				case ".":
						break;
				case "7":
					{
						if (this.textBox_name == null)
						{
							ifDataGridViewEnterNumber(buttonText);
							break;
						}
						else if (this.textBox_name.Name == "textBox_sale_return")
						{
							this.enterNumber(this.textBox_name, buttonText);
							break;
						}
						else
						{
							this.enterNumberFunction(this.textBox_name, Convert.ToInt16(buttonText), return_button);
							break;
						}
					}
				case "8":
					{
						if (this.textBox_name == null)
						{
							ifDataGridViewEnterNumber(buttonText);
							break;
						}
						else if (this.textBox_name.Name == "textBox_sale_return")
						{
							this.enterNumber(this.textBox_name, buttonText);
							break;
						}
						else
						{
							this.enterNumberFunction(this.textBox_name, Convert.ToInt16(buttonText), return_button);
							break;
						}
					}
				case "9":
					{
						if (this.textBox_name == null)
						{
							ifDataGridViewEnterNumber(buttonText);
							break;
						}
						else if (this.textBox_name.Name == "textBox_sale_return")
						{
							this.enterNumber(this.textBox_name, buttonText);
							break;
						}
						else
						{
							this.enterNumberFunction(this.textBox_name, Convert.ToInt16(buttonText), return_button);
							break;
						}
					}
				case "C":
					{
						if (this.textBox_name == null)
						{
							ifDataGridViewClearNumber();
						}
						else if (this.textBox_name.Name == "textBox_sale_return")
						{
							this.numberClear(this.textBox_name);
							break;
						}
						else
						{
							this.numberClearFunction(this.textBox_name);
							break;
						}
						break;
					}
				case "Delete":
					{
						ifDataGridViewDelete();
						break;
					}
				case "Cash":
					{
						// open cash drawer 
						RawPrinterHelper RawPrinterHelper = new RawPrinterHelper();
						RawPrinterHelper.openCashDrawer();

						functionPrinter functionPrinter = new functionPrinter();
						functionPrinter.opencashdraw();
						break;
					}


				case "Enter":
					{
						try
						{
							if (this.textBox_name != null)
							{
								if (this.textBox_name.Name == "textBox_lottoOverlay")
								{
									if (this.textBox_purchaseLotto.Text != "" && this.textBox_name.Text != "")
									{
										// Adds the overlay amount to the running lottery purchase
										// total, then resets the overlay so the same amount cannot
										// be added twice.
										textBox_purchaseLotto.Text = (Convert.ToDouble(textBox_purchaseLotto.Text) + Convert.ToDouble(textBox_name.Text)).ToString("F2");
										textBox_name.Text = "0.00";
									}
								}
								else if (this.textBox_name.Name == "textBox_sale_return" && this.textBox_sale_return.Text != "")
								{
									functionGeneralMarket functionGeneralMarket = new functionGeneralMarket();
									string string_market_temp = functionGeneralMarket.readProductMarket(this.textBox_sale_return.Text, this.textBox_sale_return, this.sale_button, this.return_button, this.dataGridView0, this.dataGridView1, this.label_Wholesale);

									// pass string_market_Temp to market class to show print and other functions

									market market = new market();
									// Totals are recalculated before the display line is built, so
									// the labels it reads show the current sum.
									market.finalCalculation();
									market.showOnScreen(string_market_temp, "Total " + this.label_totalNumber.Text + " Sav -" + this.label_savedNumber.Text);

								}

								this.textBox_name.Focus();
							}
						} catch (Exception error)
						{
							MessageBox.Show(error.Message + "texxControl Error 11");
						}
					}
					break;
				case "Void":
					{
						if (this.textBox_name == null)
						{
							ifDataGridViewVoidNumber();
						}
						else if (this.textBox_name.Name == "textBox_sale_return")
						{
							this.numberVoid(this.textBox_name);
							break;
						}
						else
						{
							this.textBox_name.Text = "0.00";
							break;
						}
					}
					break;
				default:
					break;
			}
		}

		//section 1 ifDataGridView

		//this method enter number for item sold
		private void ifDataGridViewEnterNumber(string buttonText)
		{
			try
			{
				// Only edits the grid when no text box is bound; the quantity lives in column 3 of
				// the current row.
				if ((this.textBox_name == null) && (this.dataGridView1.CurrentCell.RowIndex >= 0))
				{
					int rowIndex = this.dataGridView1.CurrentCell.RowIndex;
					string current_number = this.dataGridView1.Rows[rowIndex].Cells[3].Value.ToString();

					// A zero quantity is replaced instead of appended to, so the first key gives
					// "5" and not "05". In return mode it gives a negative start such as "-3".
					if (Convert.ToInt16(current_number) == 0) // this block for single number
					{
						if (return_button == 1) // if return_button = 1
						{ // sample -34
							this.dataGridView1.Rows[rowIndex].Cells[3].Value = (0 - Convert.ToInt16(buttonText)).ToString();
						}
						else
						{
							this.dataGridView1.Rows[rowIndex].Cells[3].Value = Convert.ToInt16(buttonText).ToString();
						}

					}
					else// this block for multiple number
					{
						// Later digits are appended to the cell text, so a leading minus is kept,
						// e.g. "-3" then 4 gives "-34".
						if (return_button == 1) // if return_button = 1
						{ // sample -34
							this.dataGridView1.Rows[rowIndex].Cells[3].Value = this.dataGridView1.Rows[rowIndex].Cells[3].Value?.ToString() + Convert.ToInt16(buttonText).ToString();
						}
						else
						{
							this.dataGridView1.Rows[rowIndex].Cells[3].Value = this.dataGridView1.Rows[rowIndex].Cells[3].Value?.ToString() + Convert.ToInt16(buttonText).ToString();
						}
					}
					// A quantity that was only "-" is reset to "0", which also overwrites the
					// digit just entered.
					if (current_number == "-")
					{
						this.dataGridView1.Rows[rowIndex].Cells[3].Value = "0";
					}
					// The display line is the first three characters of column 2, "@" and the
					// quantity, then column 4. Column 2 text shorter than three characters is
					// padded with spaces.
					string string_market_Temp = (this.dataGridView1.Rows[rowIndex].Cells[2].Value.ToString() + "   ").Substring(0, 3) + " @" + this.dataGridView1.Rows[rowIndex].Cells[3].Value.ToString() + " " + this.dataGridView1.Rows[rowIndex].Cells[4].Value.ToString();

					// pass string_market_Temp to market class to show print and other functions

					market market = new market();
					market.finalCalculation();
					market.showOnScreen(string_market_Temp, "Total " + this.label_totalNumber.Text + " Sav -" + this.label_savedNumber.Text);

				}
			} catch (Exception error)
			{
				MessageBox.Show(error.Message + "texxControl Error 12");
			}
		}

		//this method clear number for item sold
		private void ifDataGridViewClearNumber()
		{
			try
			{
				if ((this.textBox_name == null) && (this.dataGridView1.CurrentCell.RowIndex >= 0))
				{
					int rowIndex = this.dataGridView1.CurrentCell.RowIndex;
					string current_number = this.dataGridView1.Rows[rowIndex].Cells[3].Value.ToString();
					// Removes one character at a time from the quantity text.
					if (current_number != "")
					{
						this.dataGridView1.Rows[rowIndex].Cells[3].Value = current_number.Substring(0, current_number.Length - 1);
						current_number = this.dataGridView1.Rows[rowIndex].Cells[3].Value.ToString();
					}

					// An empty or bare "-" result becomes 0 so the quantity never stays blank or
					// signless.
					if (current_number == "" || current_number == "-")
					{
						this.dataGridView1.Rows[rowIndex].Cells[3].Value = 0;
					}

				}
			} catch (Exception error)
			{
				MessageBox.Show(error.Message + "texxControl Error 13");
			}
		}

		// this method void number for item sold for void
		private void ifDataGridViewVoidNumber()
		{
			try
			{
				if ((this.textBox_name == null) && (this.dataGridView1.CurrentCell.RowIndex >= 0))
				{
					int rowIndex = this.dataGridView1.CurrentCell.RowIndex;

					// void current value to "0" for only selected row // not for all 

					rowIndex = this.dataGridView1.CurrentCell.RowIndex; // for safety
					this.dataGridView1.Rows[rowIndex].Cells[3].Value = "0"; // void current value to "0"
				}
			} catch (Exception error)
			{
				MessageBox.Show(error.Message + "texxControl Error 14");
			}
		}

		// this method delete item sold
		private void ifDataGridViewDelete()
		{
			try
			{
				// Removes the selected row even when a text box is bound; with no current cell
				// this throws and is shown as Error 15.
				int rowIndex = this.dataGridView1.CurrentCell.RowIndex;
				this.dataGridView1.Rows.RemoveAt(rowIndex);
			} catch (Exception error)
			{
				MessageBox.Show(error.Message + "texxControl Error 15");
			}
		}
	}

}
