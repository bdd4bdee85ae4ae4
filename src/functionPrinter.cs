/*
 * Builds plain-text receipts and cashier cash-out summaries from sale and printer-setting tables,
 * and prints text on the receipt printer named in the settings. Offline methods query a SQLite
 * database from internet.connectionLocal, which uses short column names. Online methods query
 * MySQL from internet.connectionBasic, where every column carries its table name as a prefix. A
 * receipt is built in stages: shop header, product lines, then totals and payments; the print
 * methods take such text plus an invoice number, look up the printer name and print in an 11-point
 * font. Each stage catches its own exceptions and shows a numbered "printer error" message, so a
 * failing stage leaves partial or empty text.
 */
namespace NORBEDOR {
	using MySql.Data.MySqlClient;
	using System;
    using System.Data.SQLite;
    using System.Drawing;
	using System.Drawing.Printing;
    using System.Windows.Forms;

	class functionPrinter {
		/// <summary>
		/// One helper instance supplies both the SQLite and the MySQL connections;
		/// findCashoutContentOnline and findCashoutContentOnlineToday declare a local of the same
		/// name that hides this field.
		/// </summary>
		internet internet = new internet();
		/// <summary>
		/// Returns one less than the highest sale_info id, or -1 when the query gives no usable
		/// value or fails. For example, a highest id of 42 returns 41. The -1 result matches
		/// findPrinterOfflineAndPrint, which prints nothing for an invoice below zero.
		/// </summary>
		public int findLargestInvoiceNumber() {
			int largest = -1;
			try {
				SQLiteCommand command = internet.connectionLocal().CreateCommand();
				// max(id) over an empty table yields a single row holding NULL, which ToString
				// turns into "", so the check below leaves largest at -1.
				command.CommandText = "SELECT max(id) as lagernumber FROM sale_info";
				SQLiteDataReader result = command.ExecuteReader();
				bool hasRow = true;
				while (result.Read()) {
					if (result["lagernumber"].ToString() != "") {
						// The value goes through string and then Convert.ToInt32, so an id outside
						// the Int32 range throws and ends up in the catch with largest still -1.
						largest = Convert.ToInt32(result["lagernumber"].ToString()) - 1;
					}
					hasRow = false;
				}
				if (hasRow) {
					MessageBox.Show("Not Find Invoice");
				}
				// The reader is closed here only on the success path; after an exception the
				// method just reports it and returns the current largest.
				result.Close();
			}
			catch (Exception error) {
				MessageBox.Show(error.Message + " printer error 01");
			}
			return largest;
		}
		/// <summary>
		/// Prints already-built receipt text on the receipt printer stored in the local
		/// setting_printer table. Nothing is queried or printed when the invoice number is
		/// negative.
		/// </summary>
		public void findPrinterOfflineAndPrint(string invoice, string content) {
			// The conversion sits outside the try, so a non-numeric or empty invoice string throws
			// FormatException to the caller instead of showing a message box.
			if (Convert.ToInt32(invoice) >= 0) {
				try {
					SQLiteConnection connection = internet.connectionLocal();
					SQLiteCommand command = connection.CreateCommand();
					printDoc pr = new printDoc();
					// The font and text are set on the print document before the printer lookup,
					// so they are ready whichever printer name the settings supply.
					pr.PrinterFont = new Font("Monospaced", 11);
					pr.TextToPrint = content;
					String receiptPrinter = "";
					String sql = "SELECT * FROM setting_printer";
					command.CommandText = sql;
					SQLiteDataReader result = command.ExecuteReader();
					bool hasRow = true;
					// With several setting rows, the last row read decides the printer name.
					while (result.Read()) {
						receiptPrinter = result["receipt"].ToString();
						hasRow = false;
					}
					if (hasRow) {
						MessageBox.Show("Not Find Printer");
					}
					// The reader and connection are closed before printing, so a slow or failing
					// print job does not keep the database open.
					result.Close();
					connection.Close();
					// An empty or missing receipt column skips printing silently, apart from the
					// "Not Find Printer" message shown when the table has no rows.
					if (receiptPrinter != "") {
						pr.PrinterSettings.PrinterName = receiptPrinter;
						pr.Print();
					}
				}
				catch (Exception e) {
					MessageBox.Show(e.Message + " printer error 02");
				}
			}
		}
		/// <summary>
		/// Runs the same printer lookup as findPrinterOfflineAndPrint but sends a print job with
		/// empty text and has no invoice check. Failures are reported as "printer error 02", the
		/// same code the offline receipt print uses.
		/// </summary>
		public void opencashdraw() {
			try {
				SQLiteConnection connection = internet.connectionLocal();
				SQLiteCommand command = connection.CreateCommand();
				printDoc pr = new printDoc();
				pr.PrinterFont = new Font("Monospaced", 11);
				pr.TextToPrint = "";
				String receiptPrinter = "";
				String sql = "SELECT * FROM setting_printer";
				command.CommandText = sql;
				SQLiteDataReader result = command.ExecuteReader();
				bool hasRow = true;
				while (result.Read()) {
					receiptPrinter = result["receipt"].ToString();
					hasRow = false;
				}
				if (hasRow) {
					MessageBox.Show("Not Find Printer");
				}
				result.Close();
				connection.Close();
				if (receiptPrinter != "") {
					pr.PrinterSettings.PrinterName = receiptPrinter;
					pr.Print();
				}
			}
			catch (Exception e) {
				MessageBox.Show(e.Message + " printer error 02");
			}
		}
		/// <summary>
		/// Assembles the offline receipt text for one invoice from three SQLite queries on a single
		/// shared command, then appends totals and payment lines. The cashier and time labels
		/// supply text that the tables do not hold. Each stage has its own try, so a failed stage
		/// leaves its part out and later stages still run on whatever text exists so far.
		/// </summary>
		public string findPrinterContentForReceiptOffline(string invoice, Label label_cashier, Label label_time) {
			string shop = "";
			string title = "";
			string address = "";
			string address2 = "";
			string phone = "";
			string cashierText = "Cashier: " + label_cashier.Text + "\n";
			// The invoice number sits between two dashed rules of equal width, which separate the
			// shop header from the product lines.
			string invoiceText = "----------------------------------------------" + "\n" + "Invoice: # " + invoice + "\n" + "----------------------------------------------" + "\n";
			string cash = "";
			string cc = "";
			string cashChange = "";
			string redeemLotto = "";
			string purLotto = "";
			string subtotal = "";
			string gst = "";
			string pst = "";
			string env = "";
			string dep = "";
			string total = "";
			string saved = "";
			// One command object serves all three queries; each reader is closed before the next
			// ExecuteReader, because System.Data.SQLite refuses a new reader on a command whose
			// reader is still open.
			var command = internet.connectionLocal().CreateCommand();
			try {
				string setting = "SELECT * FROM setting_printer";
				command.CommandText = setting;
				SQLiteDataReader resultSetting = command.ExecuteReader();
				while (resultSetting.Read()) {
					title = resultSetting["receipt_title"].ToString() + " \n";
					address = resultSetting["receipt_address"].ToString() + " \n";
					// The second address line is added only when it is non-empty, so a missing
					// address2 leaves no blank line on the receipt.
					if (resultSetting["receipt_address2"].ToString() != "") {
						address2 = resultSetting["receipt_address2"].ToString() + " \n";
					}
					phone = resultSetting["receipt_phone"].ToString() + " \n";
				}
				resultSetting.Close();
				// shop is set only after the settings read succeeds; if it fails, the receipt
				// starts directly with the product lines.
				shop = title + address + address2 + phone + cashierText + invoiceText;
			}
			catch (Exception error) {
				MessageBox.Show(error.Message + " printer error 03");
			}
			try {
				string product = "SELECT * FROM sale_product WHERE invoice=@invoice";
				command.CommandText = product;
				// Parameters are cleared before each parameterized query; otherwise a second
				// @invoice would be added to the shared command next to the first.
				command.Parameters.Clear();
				command.Parameters.AddWithValue("@invoice", invoice);
				SQLiteDataReader resultProduct = command.ExecuteReader();
				while (resultProduct.Read()) {
					// Each product becomes one line of description, amount and price, separated by
					// two spaces, with "$" before the price. For example, Milk, 2 and 3.50 give
					// "Milk  2  $3.50".
					shop = shop + resultProduct["description"]?.ToString() + "  " + resultProduct["amount"]?.ToString() + "  $" + resultProduct["price"]?.ToString() + "\n";
				}
				resultProduct.Close();
			}
			catch (Exception eroor) {
				MessageBox.Show(eroor.Message + " printer error 04");
			}
			try {
				string saleinfo = "SELECT * FROM sale_info WHERE invoice=@invoice";
				command.CommandText = saleinfo;
				command.Parameters.Clear();
				command.Parameters.AddWithValue("@invoice", invoice);
				SQLiteDataReader resultSaleInfo = command.ExecuteReader();
				// If the invoice has several sale_info rows, the last one read supplies every
				// total; if it has none, all fields stay "".
				while (resultSaleInfo.Read()) {
					cash = resultSaleInfo["cash"].ToString();
					cc = resultSaleInfo["cc"].ToString();
					cashChange = resultSaleInfo["cash_change"].ToString();
					redeemLotto = resultSaleInfo["redeem_lotto"].ToString();
					purLotto = resultSaleInfo["pur_lotto"].ToString();
					subtotal = resultSaleInfo["subtotal"].ToString();
					gst = resultSaleInfo["gst"].ToString();
					pst = resultSaleInfo["pst"].ToString();
					env = resultSaleInfo["env"].ToString();
					dep = resultSaleInfo["dep"].ToString();
					total = resultSaleInfo["total"].ToString();
					saved = resultSaleInfo["saved"].ToString();
				}
				resultSaleInfo.Close();
			}
			catch (Exception error) {
				MessageBox.Show(error.Message + " printer error 05");
			}
			try {
				shop = shop + "    Subtotal: $" + subtotal + "\n" +
								 "     Gst:      $" + gst + "\n" +
								 "     Pst:      $" + pst + "\n";
				if (Convert.ToDouble(env) != 00 || Convert.ToDouble(dep) != 00) {
					shop = shop + "    Env: $" + env + "\n" +
								   "    Dep:      $" + dep + "\n";
				}
				shop = shop + "     Total:    $" + total + "\n" +
							   "Date: " + label_time.Text + "\n";
				// Both cash and card give three lines; only cash gives Cash and Change; only card
				// gives Credit Card and Change; neither adds no payment lines.
				if (Convert.ToDouble(cash) != 0 && Convert.ToDouble(cc) != 0) {
					shop = shop + "    Cash: $" + cash + "\n" +
								   "    Credit Card: $" + cc + "\n" +
								   "    Change: $" + cashChange + "\n";
				}
				else if(Convert.ToDouble(cash) != 0) {
					shop = shop + "    Cash: $" + cash + "\n" +
								   "    Change: $" + cashChange + "\n";
				}
				else if (Convert.ToDouble(cc) != 0) {
					shop = shop + "    Credit Card: $" + cc + "\n" +
								   "    Change: $" + cashChange + "\n";
				}
				// Lotto lines follow the same three-way choice. When only a purchase exists it is
				// labelled "Lotto" rather than "Purchased Lotto".
				if (Convert.ToDouble(redeemLotto) != 0 && Convert.ToDouble(purLotto) != 0) {
					shop = shop + "    Redeem Lotto: " + redeemLotto + "\n" +
								   "    Purchased Lotto: " + purLotto + "\n";
				}
				else if (Convert.ToDouble(redeemLotto) != 0) {
					shop = shop + "    Redeem Lotto: " + redeemLotto + "\n";
				}
				else if (Convert.ToDouble(purLotto) != 0) {
					shop = shop + "    Lotto: " + purLotto + "\n";
				}
				// The savings line is added only when saved is non-zero; a zero saving leaves it
				// off the receipt.
				if (Convert.ToDouble(saved) != 0) {
					shop = shop + "    Total Saving: " + saved + "\n";
				}
			}
			catch (Exception error) {
				MessageBox.Show(error.Message + " printer error 06");
			}
			return shop;
		}
		/// <summary>
		/// Totals one cashier's offline sales for the date shown on the time label and formats them
		/// as a cash-out block. The second space-separated word of the cashier label is matched
		/// against sale_info.helper. Any exception, including a label without a space, shows
		/// "printer error 07" and returns "".
		/// </summary>
		public string findCashoutContentOffline(Label label_cashier, Label label_staff_id, Label label_time) {
			string cash = "";
			try {
				// The first word of the time label has its slashes turned into dashes so it can be
				// compared with the result of SQLite's date(time), which uses dashes. The second
				// word is reused below for the printed time.
				String[] time = label_time.Text.Split(' ');
				time[0] = time[0].Replace('/', '-').Trim();
				String[] cashier = label_cashier.Text.Split(' ');
				cashier[0] = cashier[0].Replace('/', '-').Trim();
				double total_cash = 0;
				double total_cc = 0;
				double total_gst = 0;
				double total_pst = 0;
				double total_env = 0;
				double total_dep = 0;
				double total_cash_change = 0;
				double total_redeem = 0;
				double total_lotto = 0;
				double total_total = 0;
				double total_round_total = 0;
				SQLiteCommand command = internet.connectionLocal().CreateCommand();
				String sql = "SELECT * FROM sale_info WHERE date(time) = @date AND helper = @helper";
				command.CommandText = sql;
				command.Parameters.AddWithValue("@date", time[0]);
				// cashier[1] requires at least one space in the cashier label text; without one,
				// this line throws IndexOutOfRangeException before the query runs.
				command.Parameters.AddWithValue("@helper", cashier[1]);
				SQLiteDataReader result = command.ExecuteReader();
				while (result.Read()) {
					total_cash = total_cash + Convert.ToDouble(result["cash"].ToString());
					total_cc = total_cc + Convert.ToDouble(result["cc"].ToString());
					total_gst = total_gst + Convert.ToDouble(result["gst"].ToString());
					total_pst = total_pst + Convert.ToDouble(result["pst"].ToString());
					total_env = total_env + Convert.ToDouble(result["env"].ToString());
					total_dep = total_dep + Convert.ToDouble(result["dep"].ToString());
					total_cash_change = total_cash_change + Convert.ToDouble(result["cash_change"].ToString());
					total_redeem = total_redeem + Convert.ToDouble(result["redeem_lotto"].ToString());
					total_lotto = total_lotto + Convert.ToDouble(result["pur_lotto"].ToString());
					total_total = total_total + Convert.ToDouble(result["total"].ToString());
					total_round_total = total_round_total + Convert.ToDouble(result["round_total"].ToString());
				}
				result.Close();
				// The printed cash is not the summed cash column. It is the rounded total minus
				// card payments: for example, round_total 100.00 and cc 40.00 print Cash 60.00.
				total_cash = total_round_total - total_cc;
				// Money totals use "F2" with two decimals, while the lotto totals use plain
				// ToString, so a sum of 5 prints as "5.00" for Gst but "5" for Lotto.
				cash = cashier[1] + "\n" +
						"                      Cash: " + total_cash.ToString("F2") + "\n" +
						"                      Credit Card:      " + total_cc.ToString("F2") + "\n" +
						"                      Gst:      " + total_gst.ToString("F2") + "\n" +
						"                      Pst:      " + total_pst.ToString("F2") + "\n" +
						"                      Env:      " + total_env.ToString("F2") + "\n" +
						"                      Dep:      " + total_dep.ToString("F2") + "\n" +
						"                      Redeem Lotto:    " + total_redeem.ToString() + "\n" +
						"                      Lotto:    " + total_lotto.ToString() + "\n" +
						"           Date: " + time[0] + " " + time[1] + "\n";
			}
			catch (Exception error) {
				MessageBox.Show(error.Message + " printer error 07");
			}
			return cash;
		}
		/// <summary>
		/// Works like findCashoutContentOffline but filters sales by the date returned from
		/// internet.findCashOutDate. The printed date line still comes from the time label. Errors
		/// share the code "printer error 07".
		/// </summary>
		public string findCashoutContentOfflineWithTime(Label label_cashier, Label label_staff_id, Label label_time) {
			string cash = "";
			try {
				string date = internet.findCashOutDate();
				// The looked-up date is shown in a message box before any query runs, so the user
				// must dismiss it before the totals are built.
				MessageBox.Show(date);
				String[] time = label_time.Text.Split(' ');
				time[0] = time[0].Replace('/', '-').Trim();
				String[] cashier = label_cashier.Text.Split(' ');
				cashier[0] = cashier[0].Replace('/', '-').Trim();
				double total_cash = 0;
				double total_cc = 0;
				double total_gst = 0;
				double total_pst = 0;
				double total_env = 0;
				double total_dep = 0;
				double total_cash_change = 0;
				double total_redeem = 0;
				double total_lotto = 0;
				double total_total = 0;
				double total_round_total = 0;
				SQLiteCommand command = internet.connectionLocal().CreateCommand();
				String sql = "SELECT * FROM sale_info WHERE date(time) = @date AND helper = @helper";
				command.CommandText = sql;
				// The query uses the looked-up date, so it must be in the dash-separated form that
				// SQLite's date(time) produces; the label's date is used only in the output text.
				command.Parameters.AddWithValue("@date", date);
				command.Parameters.AddWithValue("@helper", cashier[1]);
				SQLiteDataReader result = command.ExecuteReader();
				while (result.Read()) {
					total_cash = total_cash + Convert.ToDouble(result["cash"].ToString());
					total_cc = total_cc + Convert.ToDouble(result["cc"].ToString());
					total_gst = total_gst + Convert.ToDouble(result["gst"].ToString());
					total_pst = total_pst + Convert.ToDouble(result["pst"].ToString());
					total_env = total_env + Convert.ToDouble(result["env"].ToString());
					total_dep = total_dep + Convert.ToDouble(result["dep"].ToString());
					total_cash_change = total_cash_change + Convert.ToDouble(result["cash_change"].ToString());
					total_redeem = total_redeem + Convert.ToDouble(result["redeem_lotto"].ToString());
					total_lotto = total_lotto + Convert.ToDouble(result["pur_lotto"].ToString());
					total_total = total_total + Convert.ToDouble(result["total"].ToString());
					total_round_total = total_round_total + Convert.ToDouble(result["round_total"].ToString());
				}
				result.Close();
				total_cash = total_round_total - total_cc;
				cash = cashier[1] + "\n" +
						"                      Cash: " + total_cash.ToString("F2") + "\n" +
						"                      Credit Card:      " + total_cc.ToString("F2") + "\n" +
						"                      Gst:      " + total_gst.ToString("F2") + "\n" +
						"                      Pst:      " + total_pst.ToString("F2") + "\n" +
						"                      Env:      " + total_env.ToString("F2") + "\n" +
						"                      Dep:      " + total_dep.ToString("F2") + "\n" +
						"                      Redeem Lotto:    " + total_redeem.ToString() + "\n" +
						"                      Lotto:    " + total_lotto.ToString() + "\n" +
						"           Date: " + time[0] + " " + time[1] + "\n";
			}
			catch (Exception error) {
				MessageBox.Show(error.Message + " printer error 07");
			}
			return cash;
		}
		/// <summary>
		/// Online form of the cash-out summary: it sums MySQL sale_info rows for the cashier on the
		/// date from findCashOutDate, using the prefixed column names. The rounding rule for cash
		/// and the output layout are the same as in the offline versions. Errors show "printer
		/// error 08" and return "".
		/// </summary>
		public string findCashoutContentOnline(Label label_cashier, Label label_staff_id, Label label_time) {
			string cash = "";
			internet internet = new internet();
			try {
				string date = internet.findCashOutDate();
				String[] time = label_time.Text.Split(' ');
				time[0] = time[0].Replace('/', '-').Trim();
				String[] cashier = label_cashier.Text.Split(' ');
				cashier[0] = cashier[0].Replace('/', '-').Trim();
				double total_cash = 0;
				double total_cc = 0;
				double total_gst = 0;
				double total_pst = 0;
				double total_env = 0;
				double total_dep = 0;
				double total_cash_change = 0;
				double total_redeem = 0;
				double total_lotto = 0;
				double total_total = 0;
				double total_round_total = 0;
				MySqlConnection connection = internet.connectionBasic();
				// Only the columns have the sale_info_ prefix; the helper column in the filter is
				// used without a prefix.
				String sql = "SELECT * FROM sale_info WHERE date(sale_info_time) = @date AND helper = @helper";
				MySqlCommand command = new MySqlCommand(sql, connection) {
					CommandType = System.Data.CommandType.Text
				};
				// MySQL's date() gives a dash-separated date, so the looked-up value must use that
				// form for rows to match.
				command.Parameters.AddWithValue("@date", date);
				command.Parameters.AddWithValue("@helper", cashier[1]);
				MySqlDataReader result = command.ExecuteReader();
				while (result.Read()) {
					total_cash = total_cash + Convert.ToDouble(result["sale_info_cash"].ToString());
					total_cc = total_cc + Convert.ToDouble(result["sale_info_cc"].ToString());
					total_gst = total_gst + Convert.ToDouble(result["sale_info_gst"].ToString());
					total_pst = total_pst + Convert.ToDouble(result["sale_info_pst"].ToString());
					total_env = total_env + Convert.ToDouble(result["sale_info_env"].ToString());
					total_dep = total_dep + Convert.ToDouble(result["sale_info_dep"].ToString());
					total_cash_change = total_cash_change + Convert.ToDouble(result["sale_info_cash_change"].ToString());
					total_redeem = total_redeem + Convert.ToDouble(result["sale_info_redeem_lotto"].ToString());
					total_lotto = total_lotto + Convert.ToDouble(result["sale_info_pur_lotto"].ToString());
					total_total = total_total + Convert.ToDouble(result["sale_info_total"].ToString());
					total_round_total = total_round_total + Convert.ToDouble(result["sale_info_round_total"].ToString());
				}
				result.Close();
				// As offline, the cash line is round_total minus card totals, not the summed
				// sale_info_cash column.
				total_cash = total_round_total - total_cc;
				cash = cashier[1] + "\n" +
						"                      Cash: " + total_cash.ToString("F2") + "\n" +
						"                      Credit Card:      " + total_cc.ToString("F2") + "\n" +
						"                      Gst:      " + total_gst.ToString("F2") + "\n" +
						"                      Pst:      " + total_pst.ToString("F2") + "\n" +
						"                      Env:      " + total_env.ToString("F2") + "\n" +
						"                      Dep:      " + total_dep.ToString("F2") + "\n" +
						"                      Redeem Lotto:    " + total_redeem.ToString() + "\n" +
						"                      Lotto:    " + total_lotto.ToString() + "\n" +
						"           Date: " + time[0] + " " + time[1] + "\n";
			}
			catch (Exception error) {
				MessageBox.Show(error.Message + " printer error 08");
			}
			return cash;
		}
		/// <summary>
		/// Same MySQL cash-out summary as findCashoutContentOnline, except that the date filter
		/// comes from the time label instead of the looked-up cash-out date.
		/// </summary>
		public string findCashoutContentOnlineToday(Label label_cashier, Label label_staff_id, Label label_time) {
			string cash = "";
			internet internet = new internet();
			try {
				String date = internet.findCashOutDate();
				String[] time = label_time.Text.Split(' ');
				time[0] = time[0].Replace('/', '-').Trim();
				String[] cashier = label_cashier.Text.Split(' ');
				cashier[0] = cashier[0].Replace('/', '-').Trim();
				double total_cash = 0;
				double total_cc = 0;
				double total_gst = 0;
				double total_pst = 0;
				double total_env = 0;
				double total_dep = 0;
				double total_cash_change = 0;
				double total_redeem = 0;
				double total_lotto = 0;
				double total_total = 0;
				double total_round_total = 0;
				MySqlConnection connection = internet.connectionBasic();
				String sql = "SELECT * FROM sale_info WHERE date(sale_info_time) = @date AND helper = @helper";
				MySqlCommand command = new MySqlCommand(sql, connection) {
					CommandType = System.Data.CommandType.Text
				};
				// The slash-to-dash change made to time[0] above is what lets the label's date
				// match MySQL's date(sale_info_time).
				command.Parameters.AddWithValue("@date", time[0]);
				command.Parameters.AddWithValue("@helper", cashier[1]);
				MySqlDataReader result = command.ExecuteReader();
				while (result.Read()) {
					total_cash = total_cash + Convert.ToDouble(result["sale_info_cash"].ToString());
					total_cc = total_cc + Convert.ToDouble(result["sale_info_cc"].ToString());
					total_gst = total_gst + Convert.ToDouble(result["sale_info_gst"].ToString());
					total_pst = total_pst + Convert.ToDouble(result["sale_info_pst"].ToString());
					total_env = total_env + Convert.ToDouble(result["sale_info_env"].ToString());
					total_dep = total_dep + Convert.ToDouble(result["sale_info_dep"].ToString());
					total_cash_change = total_cash_change + Convert.ToDouble(result["sale_info_cash_change"].ToString());
					total_redeem = total_redeem + Convert.ToDouble(result["sale_info_redeem_lotto"].ToString());
					total_lotto = total_lotto + Convert.ToDouble(result["sale_info_pur_lotto"].ToString());
					total_total = total_total + Convert.ToDouble(result["sale_info_total"].ToString());
					total_round_total = total_round_total + Convert.ToDouble(result["sale_info_round_total"].ToString());
				}
				result.Close();
				total_cash = total_round_total - total_cc;
				cash = cashier[1] + "\n" +
						"                      Cash: " + total_cash.ToString("F2") + "\n" +
						"                      Credit Card:      " + total_cc.ToString("F2") + "\n" +
						"                      Gst:      " + total_gst.ToString("F2") + "\n" +
						"                      Pst:      " + total_pst.ToString("F2") + "\n" +
						"                      Env:      " + total_env.ToString("F2") + "\n" +
						"                      Dep:      " + total_dep.ToString("F2") + "\n" +
						"                      Redeem Lotto:    " + total_redeem.ToString() + "\n" +
						"                      Lotto:    " + total_lotto.ToString() + "\n" +
						"           Date: " + time[0] + " " + time[1] + "\n";
			}
			catch (Exception error) {
				MessageBox.Show(error.Message + " printer error 08");
			}
			return cash;
		}
		/// <summary>
		/// Online counterpart of findPrinterOfflineAndPrint: it reads the prefixed receipt column
		/// from MySQL. It requires an invoice strictly greater than zero, where the offline version
		/// also accepts zero.
		/// </summary>
		public void findPrinterOnlineAndPrint(string invoice, string content) {
			// The Int64 conversion is outside the try, so a non-numeric invoice string throws to
			// the caller.
			if (Convert.ToInt64(invoice) > 0) {
				// The connection is obtained before the try so that the catch block can close it
				// as well.
				MySqlConnection connection = internet.connectionBasic();
				try {
					printDoc pr = new printDoc();
					pr.PrinterFont = new Font("Monospaced", 11);
					pr.TextToPrint = content;
					String receiptPrinter = "";
					String sql = "SELECT * FROM setting_printer";
					MySqlCommand command = new MySqlCommand(sql, connection);
					command.CommandType = System.Data.CommandType.Text;
					bool hasRow = true;
					MySqlDataReader result = command.ExecuteReader();
					while (result.Read()) {
						receiptPrinter = result["setting_printer_receipt"].ToString();
						hasRow = false;
					}
					if (hasRow) {
						MessageBox.Show("Not Find Printer");
					}
					result.Close();
					// The connection is closed before printing so the database is released while
					// the job runs; the later Close calls repeat this on the success and error
					// paths.
					connection.Close();
					if (receiptPrinter != "") {
						pr.PrinterSettings.PrinterName = receiptPrinter;
						pr.Print();
					}
					connection.Close();
				}
				catch (Exception error) {
					MessageBox.Show(error.Message + " printer error 08");
					connection.Close();
				}
			}
		}
		/// <summary>
		/// Builds the same receipt layout as findPrinterContentForReceiptOffline from MySQL tables
		/// with prefixed columns. It uses a new command for each query on one connection, and error
		/// codes 09 to 12 mark the stages.
		/// </summary>
		private string findPrinterContentForReceiptOnline(string invoice, Label label_cashier, Label label_time) {
			string shop = "";
			string title = "";
			string address = "";
			string address2 = "";
			string phone = "";
			string cashierText = "Cashier: " + label_cashier.Text + "\n";
			string invoiceText = "----------------------------------------------" + "\n" + "Invoice: # " + invoice + "\n" + "----------------------------------------------" + "\n";
			string cash = "";
			string cc = "";
			string cashChange = "";
			string redeemLotto = "";
			string purLotto = "";
			string subtotal = "";
			string gst = "";
			string pst = "";
			string env = "";
			string dep = "";
			string total = "";
			string saved = "";
			MySqlConnection connection = internet.connectionBasic();
			try {
				string setting = "SELECT * FROM setting_printer";
				MySqlCommand sqlCommand = new MySqlCommand(setting, connection) {
					CommandType = System.Data.CommandType.Text
				};
				// A MySQL connection allows only one open reader at a time, so every reader here
				// is closed before the next command runs on the same connection.
				MySqlDataReader resultSetting = sqlCommand.ExecuteReader();
				while (resultSetting.Read()) {
					title = resultSetting["setting_printer_receipt_title"].ToString() + " \n";
					address = resultSetting["setting_printer_receipt_address"].ToString() + " \n";
					// As offline, the second address line is added only when it is non-empty.
					if (resultSetting["setting_printer_receipt_address2"].ToString() != "") {
						address2 = resultSetting["setting_printer_receipt_address2"].ToString() + " \n";
					}
					phone = resultSetting["setting_printer_receipt_phone"].ToString() + " \n";
				}
				resultSetting.Close();
				// If the settings query fails, shop stays "" and the receipt starts at the product
				// lines.
				shop = title + address + address2 + phone + cashierText + invoiceText;
			}
			catch (Exception error) {
				MessageBox.Show(error.Message + " printer error 09");
			}
			try {
				string product = "SELECT * FROM sale_product WHERE sale_product_invoice=@invoice";
				MySqlCommand sqlCommand = new MySqlCommand(product, connection) {
					CommandType = System.Data.CommandType.Text
				};
				// A new command is created for each query, so no parameter clearing is needed
				// here, unlike the shared SQLite command in the offline version.
				sqlCommand.Parameters.AddWithValue("@invoice", invoice);
				MySqlDataReader resultProduct = sqlCommand.ExecuteReader();
				while (resultProduct.Read()) {
					shop = shop + resultProduct["sale_product_description"]?.ToString() + "  " + resultProduct["sale_product_amount"]?.ToString() + "  $" + resultProduct["sale_product_price"]?.ToString() + "\n";
				}
				resultProduct.Close();
			}
			catch (Exception eroor) {
				MessageBox.Show(eroor.Message + " printer error 10");
			}
			try {
				string saleinfo = "SELECT * FROM sale_info WHERE sale_info_invoice=@invoice";
				MySqlCommand sqlCommand = new MySqlCommand(saleinfo, connection) {
					CommandType = System.Data.CommandType.Text
				};
				sqlCommand.Parameters.AddWithValue("@invoice", invoice);
				MySqlDataReader resultSaleInfo = sqlCommand.ExecuteReader();
				while (resultSaleInfo.Read()) {
					cash = resultSaleInfo["sale_info_cash"].ToString();
					cc = resultSaleInfo["sale_info_cc"].ToString();
					cashChange = resultSaleInfo["sale_info_cash_change"].ToString();
					redeemLotto = resultSaleInfo["sale_info_redeem_lotto"].ToString();
					purLotto = resultSaleInfo["sale_info_pur_lotto"].ToString();
					subtotal = resultSaleInfo["sale_info_subtotal"].ToString();
					gst = resultSaleInfo["sale_info_gst"].ToString();
					pst = resultSaleInfo["sale_info_pst"].ToString();
					env = resultSaleInfo["sale_info_env"].ToString();
					dep = resultSaleInfo["sale_info_dep"].ToString();
					total = resultSaleInfo["sale_info_total"].ToString();
					saved = resultSaleInfo["sale_info_saved"].ToString();
				}
				resultSaleInfo.Close();
			}
			catch (Exception error) {
				MessageBox.Show(error.Message + " printer error 11");
			}
			try {
				shop = shop + "    Subtotal: $" + subtotal + "\n" +
								 "     Gst:      $" + gst + "\n" +
								 "     Pst:      $" + pst + "\n";
				// Env/Dep, payment, lotto and savings lines follow the same rules as the offline
				// receipt.
				if (Convert.ToDouble(env) != 00 || Convert.ToDouble(dep) != 00) {
					shop = shop + "    Env: $" + env + "\n" +
								   "    Dep:      $" + dep + "\n";
				}
				shop = shop + "     Total:    $" + total + "\n" +
							   "Date: " + label_time.Text + "\n";
				if (Convert.ToDouble(cash) != 0 && Convert.ToDouble(cc) != 0) {
					shop = shop + "    Cash: $" + cash + "\n" +
								   "    Credit Card: $" + cc + "\n" +
								   "    Change: $" + cashChange + "\n";
				}
				else if (Convert.ToDouble(cash) != 0) {
					shop = shop + "    Cash: $" + cash + "\n" +
								   "    Change: $" + cashChange + "\n";
				}
				else if (Convert.ToDouble(cc) != 0) {
					shop = shop + "    Credit Card: $" + cc + "\n" +
								   "    Change: $" + cashChange + "\n";
				}
				if (Convert.ToDouble(redeemLotto) != 0 && Convert.ToDouble(purLotto) != 0) {
					shop = shop + "    Redeem Lotto: " + redeemLotto + "\n" +
								   "    Purchased Lotto: " + purLotto + "\n";
				}
				else if (Convert.ToDouble(redeemLotto) != 0) {
					shop = shop + "    Redeem Lotto: " + redeemLotto + "\n";
				}
				else if (Convert.ToDouble(purLotto) != 0) {
					shop = shop + "    Lotto: " + purLotto + "\n";
				}
				if (Convert.ToDouble(saved) != 0) {
					shop = shop + "    Total Saving: " + saved + "\n";
				}
				// The connection is closed here on success and again after the try, so it is
				// closed whether or not the formatting step throws.
				connection.Close();
			}
			catch (Exception error) {
				MessageBox.Show(error.Message + " printer error 12");
			}
			connection.Close();
			return shop;
		}
		/// <summary>
		/// Prints just the shop header (title, address lines and phone) on the configured receipt
		/// printer, with no invoice or cashier text. Both steps reuse one SQLite command on one
		/// connection. A failed settings read still prints whatever header text was built, which
		/// may be empty.
		/// </summary>
		public void printLocation() {
			string shop = "";
			string title = "";
			string address = "";
			string address2 = "";
			string phone = "";
			SQLiteConnection connection = internet.connectionLocal();
			var command = connection.CreateCommand();
			try {
				string setting = "SELECT * FROM setting_printer";
				command.CommandText = setting;
				SQLiteDataReader resultSetting = command.ExecuteReader();
				while (resultSetting.Read()) {
					title = resultSetting["receipt_title"].ToString() + " \n";
					address = resultSetting["receipt_address"].ToString() + " \n";
					if (resultSetting["receipt_address2"].ToString() != "") {
						address2 = resultSetting["receipt_address2"].ToString() + " \n";
					}
					phone = resultSetting["receipt_phone"].ToString() + " \n";
				}
				resultSetting.Close();
				// Unlike the receipt builders, the header has no cashier or invoice lines.
				shop = title + address + address2 + phone;
			}
			catch (Exception error) {
				MessageBox.Show(error.Message + " printer error 13");
			}
			try {
				printDoc pr = new printDoc();
				pr.PrinterFont = new Font("Monospaced", 11);
				pr.TextToPrint = shop;
				string receiptPrinter = "";
				string sql = "SELECT * FROM setting_printer";
				// The same setting_printer query runs a second time on the reused command to get
				// the printer name; this works because the first reader was closed above.
				command.CommandText = sql;
				SQLiteDataReader result = command.ExecuteReader();
				bool hasRow = true;
				while (result.Read()) {
					receiptPrinter = result["receipt"].ToString();
					hasRow = false;
				}
				if (hasRow) {
					MessageBox.Show("Not Find Printer");
				}
				result.Close();
				// As in the other print methods, the connection is closed before printing, and an
				// empty printer name skips the print job.
				connection.Close();
				if (receiptPrinter != "") {
					pr.PrinterSettings.PrinterName = receiptPrinter;
					pr.Print();
				}
			}
			catch (Exception e) {
				MessageBox.Show(e.Message + " printer error 14");
			}
		}
	}
}
