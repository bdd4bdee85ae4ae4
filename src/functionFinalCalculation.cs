/*
 * Computes the totals of a sale shown in a DataGridView and writes them to the form's labels.
 * loadDiscount fills static lists with the rules from setting_discount. calculationAll then sizes
 * the per-rule pools to the same count, looks up each grid row's product by barcode, and either
 * prices the row directly or adds its quantity to the pool of the matching rule. A second pass
 * prices each pool by its rule type, a fixed block prices the kit and taste barcodes, and every
 * figure is shown to two decimals. All rule and pool state is static and shared, so loadDiscount
 * must run before calculationAll for any rule to apply.
 */
using System;
using System.Collections;
using System.Data.SQLite;
using System.Windows.Forms;
using System.IO;

namespace NORBEDOR
{
    class functionFinalCalculation
    {
        /// <summary>
        /// Rule lists filled in parallel by loadDiscount, so index i in id, department0, class0,
        /// amount, discountValue and type describes one rule; amount is the group size and type
        /// picks the pricing in calculationAll.
        /// </summary>
        private static ArrayList id = new ArrayList();

        private static ArrayList department0 = new ArrayList();
        private static ArrayList department1 = new ArrayList();
        private static ArrayList department2 = new ArrayList();

        private static ArrayList class0 = new ArrayList();
        private static ArrayList class1 = new ArrayList();
        private static ArrayList class2 = new ArrayList();

        private static ArrayList amount = new ArrayList();

        private static ArrayList discountValue = new ArrayList();
        private static ArrayList type = new ArrayList();

        /// <summary>
        /// Per-rule pools, reset to id.Count default entries at the start of each calculationAll:
        /// discountAmount holds the pooled quantity, and the lists below hold the price, tax flags,
        /// env, deposit and tax rates used to price that pool.
        /// </summary>
        private static ArrayList discountAmount = new ArrayList();

        private static ArrayList salePrice = new ArrayList();

        private static ArrayList gstCheckDiscount = new ArrayList();
        private static ArrayList pstCheckDiscount = new ArrayList();

        private static ArrayList envDiscount = new ArrayList();
        private static ArrayList depDiscount = new ArrayList();

        private static ArrayList gstDiscount = new ArrayList();
        private static ArrayList pstDiscount = new ArrayList();

        /// <summary>
        /// Resets the six total labels to 0.00; an exception is shown with its message and not
        /// rethrown.
        /// </summary>
        public static void intiText(Label one, Label two, Label three, Label four, Label five, Label six)
        {
            try
            {
                one.Text = "0.00";
                two.Text = "0.00";
                three.Text = "0.00";
                four.Text = "0.00";
                five.Text = "0.00";
                six.Text = "0.00";
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message + "final error 01");
            }
        }

        /// <summary>
        /// For each grid row, column 1 is read as the barcode, column 3 as the quantity and column
        /// 4 as the unit price. gst and pst are multipliers, so 0.05 adds 5 percent of the amount.
        /// </summary>
        public static void calculationAll(DataGridView dataGridView1, Label labelSubtotalNumber, Label labelGstNumber, Label labelPstNumber, Label labelDepNumber, Label labelEnvNumber,
            Label labelTotalNumber, TextBox textBoxRedeemLotto, TextBox textBoxPurchaseLotto, Label labelSavedNumber, double gst, double pst)
        {
            int rowCount = dataGridView1.Rows.Count;
            string department = "";
            string klass = "";
            string gstCheck = "";
            string pstCheck = "";

            double gstSum = 0;
            double pstSum = 0;
            double envSum = 0;
            double depSum = 0;

            double subTotalSum = 0;

            double env = 0;
            double dep = 0;

            double saved = 0;

            int oneKit = 0;
            int tasteKit = 0;

            internet db = new internet();
            SQLiteConnection conn = db.connectionLocal();
            SQLiteCommand cmd = conn.CreateCommand();

            // Sizing both pool sets to id.Count keeps their indexes aligned with the rule lists;
            // when no rules are loaded, every row is priced on its own.
            arrayListDiscountAmountClear(id.Count);
            arrayListCalculateAllClear(id.Count);

            try
            {   
                // The last grid row is never read. An empty quantity cell is written back as 0 so
                // the conversions below do not fail on it.
                for (int a = 0; a < rowCount - 1; a++)
                {
                    if(Convert.ToString(dataGridView1.Rows[a].Cells[3].Value) == "")
                    {
                        dataGridView1.Rows[a].Cells[3].Value = 0;
                    }

                    string sql = "SELECT * FROM product WHERE barcode_one=@barcode OR barcode_two=@barcode";
                    cmd.CommandText = sql;
                    // The command object is reused for every row, so the previous parameter is
                    // cleared first; one value fills both barcode placeholders.
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@barcode", dataGridView1.Rows[a].Cells[1].Value.ToString());

                    SQLiteDataReader sqlite_datareader = cmd.ExecuteReader();
                    // A barcode with no product row adds nothing to any total or kit count, and
                    // each extra product row returned adds the grid quantity again.
                    while (sqlite_datareader.Read())
                    {                    
                        department = sqlite_datareader["department"].ToString();
                        klass = sqlite_datareader["class"].ToString();
                        gstCheck = sqlite_datareader["gst_check"].ToString();
                        pstCheck = sqlite_datareader["pst_check"].ToString();

                        env = Convert.ToDouble(sqlite_datareader["env"].ToString());
                        dep = Convert.ToDouble(sqlite_datareader["bottl_dep"].ToString());

                        
                        // id.Count + 1 marks that no rule matched. The scan does not stop at a
                        // match, so the last matching rule wins; when a product has both a class
                        // and a department, a rule can match on either one.
                        int disIndex = id.Count + 1;

                        for (int i = 0; i < id.Count; i++)
                        {
                            if(klass != "" && department != "")
                            {
                                if (sqlite_datareader["class"].ToString().Equals(class0[i].ToString()))
                                {
                                    disIndex = i;
                                }
                                else if (sqlite_datareader["department"].ToString().Equals(department0[i].ToString()))
                                {
                                    disIndex = i;
                                }
                            }
                            else if (klass != "" && department == "")
                            {
                                if (sqlite_datareader["class"].ToString().Equals(class0[i].ToString()))
                                {
                                    disIndex = i;
                                }
                            }
                            else if (department != "" && klass == "")
                            {
                                if (sqlite_datareader["department"].ToString().Equals(department0[i].ToString()))
                                {
                                    disIndex = i;
                                }
                            }
                        }


                        if (disIndex < id.Count)
                        {
                            // The pool's price, tax flags, env and deposit are overwritten by
                            // every product added to it, so a pool shared by several products is
                            // priced with the values of the last one read.
                            discountAmount[disIndex] = (Convert.ToInt16(discountAmount[disIndex]) + Convert.ToInt16(dataGridView1.Rows[a].Cells[3].Value.ToString()));

                            salePrice[disIndex] = Convert.ToDouble(sqlite_datareader["sale_price"]);

                            gstCheckDiscount[disIndex] = sqlite_datareader["gst_check"].ToString();
                            pstCheckDiscount[disIndex] = sqlite_datareader["pst_check"].ToString();

                            envDiscount[disIndex] = Convert.ToDouble(sqlite_datareader["env"].ToString());
                            depDiscount[disIndex] = Convert.ToDouble(sqlite_datareader["bottl_dep"].ToString());

                            gstDiscount[disIndex] = gst;
                            pstDiscount[disIndex] = pst;

                        }

                        // Convert.ToInt16 runs here for every product row, so a quantity that is
                        // not a whole number within Int16 range throws and jumps to the catch, and
                        // the remaining rows are skipped.
                        oneKit = oneKit + equalAddOneKit(dataGridView1.Rows[a].Cells[1].Value.ToString(), Convert.ToInt16(dataGridView1.Rows[a].Cells[3].Value.ToString()));
                        tasteKit = tasteKit + equalAddOneTaste(dataGridView1.Rows[a].Cells[1].Value.ToString(), Convert.ToInt16(dataGridView1.Rows[a].Cells[3].Value.ToString()));
                        
                        // A row that matched no rule and is not a kit or taste barcode is priced
                        // at the grid's own price. Env, deposit and taxes apply only when that
                        // price is nonzero; for quantity 2, price 3.00 and gst 0.05, gstSum grows
                        // by 0.30.
                        if (disIndex == id.Count + 1 && isNotKitOrTaste(dataGridView1.Rows[a].Cells[1].Value.ToString()))
                        {                           
                            subTotalSum = subTotalSum + Convert.ToDouble(dataGridView1.Rows[a].Cells[3].Value.ToString()) * Convert.ToDouble(dataGridView1.Rows[a].Cells[4].Value.ToString());

                            if (Convert.ToDouble(dataGridView1.Rows[a].Cells[4].Value) != 0)
                            {
                                if (env != 0)
                                {
                                    envSum = envSum + env * Convert.ToDouble(dataGridView1.Rows[a].Cells[3].Value.ToString());
                                }

                                if (dep != 0)
                                {
                                    depSum = depSum + dep * Convert.ToDouble(dataGridView1.Rows[a].Cells[3].Value.ToString());
                                }

                                if (gstCheck.Equals("1"))
                                {
                                    gstSum = gstSum + gst * Convert.ToDouble(dataGridView1.Rows[a].Cells[3].Value.ToString()) * Convert.ToDouble(dataGridView1.Rows[a].Cells[4].Value.ToString());
                                }

                                if (pstCheck.Equals("1"))
                                {
                                    pstSum = pstSum + pst * Convert.ToDouble(dataGridView1.Rows[a].Cells[3].Value.ToString()) * Convert.ToDouble(dataGridView1.Rows[a].Cells[4].Value.ToString());
                                }
                            }                          
                        }
                    }
                    sqlite_datareader.Close();
                }
            }
            catch (Exception e)
            {
                // After a failure here the second block still runs, so the totals show only the
                // rows read so far.
                MessageBox.Show(e.Message + "final error 02");
            }
            try
            {
                double fullGroups = 0;

                // Second pass: each rule with a nonzero pool is priced once. Env and deposit are
                // always charged per item on the whole pool, whether or not a discount applies.
                for (int b = 0; b < id.Count; b++)
                {
                    if (Convert.ToDouble(discountAmount[b]) != 0)
                    {
                        // Pooled quantity of exactly ±1 for this rule. A group price (type 1) is
                        // priced by the group branch below.
                        if ((Convert.ToDouble(discountAmount[b]) == 1 || Convert.ToDouble(discountAmount[b]) == -1) && Convert.ToInt16(type[b]) != 1)
                        {
                            // With a group size of ±1, discountValue comes off the unit price. Tax is
                            // charged on the reduced unit price.
                            if (Convert.ToInt16(amount[b]) == 1 || Convert.ToInt16(amount[b]) == -1)
                            {
                                // For example, one item at sale 4.00 with discountValue 0.50 adds
                                // 3.50 to the subtotal, and gst 0.05 adds 0.175.
                                subTotalSum = subTotalSum + Convert.ToDouble(discountAmount[b]) * (Convert.ToDouble(salePrice[b]) - Convert.ToDouble(discountValue[b]));

                                if (Convert.ToDouble(envDiscount[b]) != 0)
                                {
                                    envSum = envSum + Convert.ToDouble(envDiscount[b]) * Convert.ToDouble(discountAmount[b]);
                                }

                                if (Convert.ToDouble(depDiscount[b]) != 0)
                                {
                                    depSum = depSum + Convert.ToDouble(depDiscount[b]) * Convert.ToDouble(discountAmount[b]);
                                }

                                if (gstCheckDiscount[b].Equals("1"))
                                {
                                    gstSum = gstSum + Convert.ToDouble(gstDiscount[b]) * Convert.ToDouble(discountAmount[b]) * (Convert.ToDouble(salePrice[b]) - Convert.ToDouble(discountValue[b]));
                                }

                                if (pstCheckDiscount[b].Equals("1"))
                                {
                                    pstSum = pstSum + Convert.ToDouble(pstDiscount[b]) * Convert.ToDouble(discountAmount[b]) * (Convert.ToDouble(salePrice[b]) - Convert.ToDouble(discountValue[b]));
                                }

                                // For a pool of 1 with amount 1, type 2 records discountValue as
                                // the saving, while calculateSaved gives 0 for type 3.
                                saved = saved + calculateSaved(Convert.ToDouble(discountAmount[b]), Convert.ToDouble(salePrice[b]), Convert.ToDouble(discountValue[b]), Convert.ToInt16(amount[b]), Convert.ToInt16(type[b]));
                            }
                            else
                            {
                                // With a larger group size a single item pays the full sale price,
                                // and no saving is recorded.
                                subTotalSum = subTotalSum + Convert.ToDouble(discountAmount[b]) * Convert.ToDouble(salePrice[b]);

                                if (Convert.ToDouble(envDiscount[b]) != 0)
                                {
                                    envSum = envSum + Convert.ToDouble(envDiscount[b]) * Convert.ToDouble(discountAmount[b]);
                                }

                                if (Convert.ToDouble(depDiscount[b]) != 0)
                                {
                                    depSum = depSum + Convert.ToDouble(depDiscount[b]) * Convert.ToDouble(discountAmount[b]);
                                }

                                if (gstCheckDiscount[b].Equals("1"))
                                {
                                    gstSum = gstSum + Convert.ToDouble(gstDiscount[b]) * Convert.ToDouble(discountAmount[b]) * Convert.ToDouble(salePrice[b]);
                                }

                                if (pstCheckDiscount[b].Equals("1"))
                                {
                                    pstSum = pstSum + Convert.ToDouble(pstDiscount[b]) * Convert.ToDouble(discountAmount[b]) * Convert.ToDouble(salePrice[b]);
                                }
                            }
                        }
                        else
                        {
                            // Type 1 is a group price. Each full group of amount items costs
                            // discountValue, and the remainder pays sale price. For example, 7
                            // items, amount 3, discountValue 5.00 and sale 2.00 gives 2 groups of
                            // 5.00 plus 1 item at 2.00, which is 12.00.
                            if (Convert.ToInt16(type[b]) == 1)
                            {
                                // amount must be nonzero. Truncate keeps partial groups at full
                                // price, for returns too.
                                fullGroups = Math.Truncate(Convert.ToDouble(discountAmount[b]) / Convert.ToDouble(amount[b]));

                                subTotalSum = subTotalSum + fullGroups * Convert.ToDouble(discountValue[b]);

                                subTotalSum = subTotalSum + (Convert.ToDouble(discountAmount[b]) - fullGroups * Convert.ToDouble(amount[b])) * Convert.ToDouble(salePrice[b]);

                                if (Convert.ToDouble(envDiscount[b]) != 0)
                                {
                                    envSum = envSum + Convert.ToDouble(envDiscount[b]) * Convert.ToDouble(discountAmount[b]);
                                }

                                if (Convert.ToDouble(depDiscount[b]) != 0)
                                {
                                    depSum = depSum + Convert.ToDouble(depDiscount[b]) * Convert.ToDouble(discountAmount[b]);
                                }


                                // Taxes follow the same split, applied to both the group price and
                                // the items that pay sale price.
                                if (gstCheckDiscount[b].Equals("1"))
                                {
                                    gstSum = gstSum + Convert.ToDouble(gstDiscount[b]) * fullGroups * Convert.ToDouble(discountValue[b]);

                                    gstSum = gstSum + Convert.ToDouble(gstDiscount[b]) * (Convert.ToDouble(discountAmount[b]) - fullGroups * Convert.ToDouble(amount[b])) * Convert.ToDouble(salePrice[b]);
                                }

                                if (pstCheckDiscount[b].Equals("1"))
                                {
                                    pstSum = pstSum + Convert.ToDouble(pstDiscount[b]) * fullGroups * Convert.ToDouble(discountValue[b]);

                                    pstSum = pstSum + Convert.ToDouble(pstDiscount[b]) * (Convert.ToDouble(discountAmount[b]) - fullGroups * Convert.ToDouble(amount[b])) * Convert.ToDouble(salePrice[b]);
                                }
                            }
                            else if (Convert.ToInt16(type[b]) == 2)
                            {
                                // Type 2 takes discountValue off once for each full group while
                                // every item keeps the sale price. For 5 items, amount 2,
                                // discountValue 1.00 and sale 3.00, fullGroups is 2, the subtotal
                                // grows by 15.00 - 2.00 = 13.00, and taxes are charged on that
                                // 13.00.
                                fullGroups = Math.Truncate(Convert.ToDouble(discountAmount[b]) / Convert.ToDouble(amount[b]));

                                subTotalSum = subTotalSum + Convert.ToDouble(discountAmount[b]) * Convert.ToDouble(salePrice[b]) - fullGroups * Convert.ToDouble(discountValue[b]);

                                if (Convert.ToDouble(envDiscount[b]) != 0)
                                {
                                    envSum = envSum + Convert.ToDouble(envDiscount[b]) * Convert.ToDouble(discountAmount[b]);
                                }

                                if (Convert.ToDouble(depDiscount[b]) != 0)
                                {
                                    depSum = depSum + Convert.ToDouble(depDiscount[b]) * Convert.ToDouble(discountAmount[b]);
                                }

                                if (gstCheckDiscount[b].Equals("1"))
                                {
                                    gstSum = gstSum + Convert.ToDouble(gstDiscount[b]) * (Convert.ToDouble(discountAmount[b]) * Convert.ToDouble(salePrice[b]) - fullGroups * Convert.ToDouble(discountValue[b]));
                                }

                                if (pstCheckDiscount[b].Equals("1"))
                                {
                                    pstSum = pstSum + Convert.ToDouble(pstDiscount[b]) * (Convert.ToDouble(discountAmount[b]) * Convert.ToDouble(salePrice[b]) - fullGroups * Convert.ToDouble(discountValue[b]));
                                }
                            }
                            else if (Convert.ToInt16(type[b]) == 3)
                            {
                                // Type 3 prices and taxes exactly like type 2, but calculateSaved
                                // records no saving for it.
                                fullGroups = Math.Truncate(Convert.ToDouble(discountAmount[b]) / Convert.ToDouble(amount[b]));

                                subTotalSum = subTotalSum + Convert.ToDouble(discountAmount[b]) * Convert.ToDouble(salePrice[b]) - fullGroups * Convert.ToDouble(discountValue[b]);

                                if (Convert.ToDouble(envDiscount[b]) != 0)
                                {
                                    envSum = envSum + Convert.ToDouble(envDiscount[b]) * Convert.ToDouble(discountAmount[b]);
                                }

                                if (Convert.ToDouble(depDiscount[b]) != 0)
                                {
                                    depSum = depSum + Convert.ToDouble(depDiscount[b]) * Convert.ToDouble(discountAmount[b]);
                                }

                                if (gstCheckDiscount[b].Equals("1"))
                                {
                                    gstSum = gstSum + Convert.ToDouble(gstDiscount[b]) * (Convert.ToDouble(discountAmount[b]) * Convert.ToDouble(salePrice[b]) - fullGroups * Convert.ToDouble(discountValue[b]));
                                }

                                if (pstCheckDiscount[b].Equals("1"))
                                {
                                    pstSum = pstSum + Convert.ToDouble(pstDiscount[b]) * (Convert.ToDouble(discountAmount[b]) * Convert.ToDouble(salePrice[b]) - fullGroups * Convert.ToDouble(discountValue[b]));
                                }
                            }

                            // This runs for every type that reaches this branch; a rule type other
                            // than 1, 2 or 3 adds nothing to the subtotal, env, deposit or taxes,
                            // and calculateSaved returns 0 for it.
                            saved = saved + calculateSaved(Convert.ToDouble(discountAmount[b]), Convert.ToDouble(salePrice[b]), Convert.ToDouble(discountValue[b]), Convert.ToInt16(amount[b]), Convert.ToInt16(type[b]));
                        }                        
                    }
                }

                // Kit and taste items are priced in kit-taste pairs at 10.99, taxed at the fixed
                // 0.06 and 0.05 instead of the gst and pst arguments, and each pair adds 18.99 to
                // saved. When the counts are equal, both 0 included, only the pairs are added.
                if(oneKit == tasteKit)
                {
                    subTotalSum = subTotalSum + oneKit * 10.99;
                    gstSum = gstSum + (oneKit * 10.99) * 0.06;
                    pstSum = pstSum + (oneKit * 10.99) * 0.05;
                    saved = saved + oneKit * 18.99;

                }
                else if(oneKit != tasteKit)
                {
                    // oneKit is below tasteKit here: pairs cost 10.99 and extra taste items 9.99.
                    // For 2 kits and 3 tastes the subtotal grows by 21.98 + 9.99 = 31.97 and gst
                    // by 1.9182.
                    if((oneKit - tasteKit) <= 0)
                    {
                        subTotalSum = subTotalSum + oneKit * 10.99 + (tasteKit - oneKit) * 9.99;
                        gstSum = gstSum + (oneKit * 10.99 + (tasteKit - oneKit) * 9.99) * 0.06;
                        pstSum = pstSum + (oneKit * 10.99 + (tasteKit - oneKit) * 9.99) * 0.05;
                        saved = saved + oneKit * 18.99;
                    }
                    else if ((tasteKit - oneKit) < 0)
                    {
                        subTotalSum = subTotalSum + tasteKit * 10.99 + (oneKit - tasteKit) * 19.99;
                        gstSum = gstSum + (tasteKit * 10.99 + (oneKit - tasteKit) * 19.99) * 0.06;
                        pstSum = pstSum + (tasteKit * 10.99 + (oneKit - tasteKit) * 19.99) * 0.05;
                        saved = saved + tasteKit * 18.99;
                    }                
                }

                // Each total is shown rounded to two decimals, and the grand total below is summed
                // from these rounded label texts rather than from the raw sums.
                labelSubtotalNumber.Text = subTotalSum.ToString("F2");

                labelGstNumber.Text = gstSum.ToString("F2");

                labelPstNumber.Text = pstSum.ToString("F2");

                labelDepNumber.Text = depSum.ToString("F2"); 

                labelEnvNumber.Text = envSum.ToString("F2");

                double redeemLotto;

                // An empty lotto box counts as 0. Any other text must parse as a number; if it
                // fails, the catch leaves the total and saved labels unchanged while the labels
                // above are already updated.
                if (textBoxRedeemLotto.Text.Equals(""))
                {
                    redeemLotto = 0;
                }
                else
                {
                    redeemLotto = Convert.ToDouble(textBoxRedeemLotto.Text);
                }

                double purchaseLotto;

                if (textBoxPurchaseLotto.Text.Equals(""))
                {
                    purchaseLotto = 0;
                }
                else
                {
                    purchaseLotto = Convert.ToDouble(textBoxPurchaseLotto.Text);
                }

                labelTotalNumber.Text = (Convert.ToDouble(labelSubtotalNumber.Text) + Convert.ToDouble(labelGstNumber.Text) + Convert.ToDouble(labelPstNumber.Text) + Convert.ToDouble(labelDepNumber.Text) + Convert.ToDouble(labelEnvNumber.Text) + redeemLotto + purchaseLotto).ToString("F2");

                labelSavedNumber.Text = saved.ToString("F2");
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "final error 03");
            }

            // The connection is closed after both blocks, even when one of them failed.
            conn.Close();
        }

        /// <summary>
        /// Replaces the rule lists with every row of setting_discount. Values other than id are
        /// stored as strings and converted where they are used. If the database file is missing,
        /// the lists keep their previous contents.
        /// </summary>
        public static void loadDiscount()
        {
            try
            {
                if (File.Exists("MyDatabase.sqlite"))
                {
                    internet db = new internet();
                    SQLiteConnection conn = db.connectionLocal();
                    SQLiteCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "SELECT * FROM setting_discount";
                    SQLiteDataReader sqlite_datareader = cmd.ExecuteReader();

                    // Clearing happens only after the query has run, so a failing query leaves the
                    // previous rules in place.
                    arrayListDiscountClear();
                    
                    while (sqlite_datareader.Read())
                    {
                        id.Add(sqlite_datareader["id"]);

                        department0.Add(sqlite_datareader["department"].ToString());
                        class0.Add(sqlite_datareader["class"].ToString());

                        amount.Add(sqlite_datareader["amount"].ToString());

                        discountValue.Add(sqlite_datareader["discount"].ToString());
                        type.Add(sqlite_datareader["discount_type"].ToString());
                    }

                    sqlite_datareader.Close();
                    conn.Close();

                }
                else
                {
                    MessageBox.Show("Please Verify Internet Connection");
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "final error 04");
            }
           
        }

        /// <summary>
        /// Empties the rule lists only; calculationAll resets the pool lists separately.
        /// </summary>
        private static void arrayListDiscountClear()
        {
            id.Clear();

            department0.Clear();
            department1.Clear();
            department2.Clear();

            class0.Clear();
            class1.Clear();
            class2.Clear();

            amount.Clear();

            discountValue.Clear();
            type.Clear();
        }

        /// <summary>
        /// Replaces the pooled quantities with length zeros, so index i lines up with rule i.
        /// </summary>
        private static void arrayListDiscountAmountClear(int length)
        {
            discountAmount.Clear();
            arrayListDiscountAmountInti(length);
        }

        private static void arrayListDiscountAmountInti(int length)
        {
            for (int i = 0; i < length; i++)
            {
                discountAmount.Add(0.00);
            }
        }

        /// <summary>
        /// Resets the per-rule price, flag, env, deposit and rate lists to length default entries
        /// that stay aligned with the rule lists.
        /// </summary>
        private static void arrayListCalculateAllClear(int length)
        {
            salePrice.Clear();

            gstCheckDiscount.Clear();
            pstCheckDiscount.Clear();

            envDiscount.Clear();
            depDiscount.Clear();

            gstDiscount.Clear();
            pstDiscount.Clear();

            arrayListCalculateAllInti(length);
        }

        private static void arrayListCalculateAllInti(int length)
        {
            for (int i = 0; i < length; i++)
            {
                salePrice.Add(0.00);

                gstCheckDiscount.Add("");
                pstCheckDiscount.Add("");

                envDiscount.Add(0.00);
                depDiscount.Add(0.00);

                gstDiscount.Add(0.00);
                pstDiscount.Add(0.00);
            }
        }

        /// <summary>
        /// Returns false for the five barcodes counted by equalAddOneKit and equalAddOneTaste,
        /// which keeps them out of per-row pricing so the kit block prices them.
        /// </summary>
        private static bool isNotKitOrTaste(string barcode)
        {
            if (barcode == "060100039928" || barcode == "060100040078" || barcode == "060100040047" || barcode == "060100040016" || barcode == "060100040108")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the quantity for the single kit barcode, and 0 for any other.
        /// </summary>
        private static int equalAddOneKit(string barcode, int amount)
        {
            if (barcode == "060100039928")
            {
                return amount;
            }

            return 0;
        }

        /// <summary>
        /// Returns the quantity for any of the four taste barcodes, and 0 for any other.
        /// </summary>
        private static int equalAddOneTaste(string barcode, int amount)
        {
            if (barcode == "060100040078" || barcode == "060100040047" || barcode == "060100040016" || barcode == "060100040108")
            {
                return amount;
            }

            return 0;
        }

        /// <summary>
        /// Type 1 saving is the full sale price minus the group price; for 7 items, amount 3, 5.00
        /// and 2.00 this is 14.00 - 12.00 = 2.00. Type 2 saving is discountPrice per full group,
        /// and every other type saves 0.
        /// </summary>
        private static double calculateSaved(double discountAmount, double salePrice, double discountPrice, int amount, int type)
        {
            if(type == 1)
            {
                double notdiscount = discountAmount * salePrice;

                // % on doubles keeps the sign of discountAmount, so a pool of -7 gives -14.00 -
                // (-12.00) = -2.00 and returned items lower the saving.
                double discount = Math.Truncate(discountAmount / amount) * discountPrice + (discountAmount % amount) * salePrice;

                return notdiscount - discount;
            }
            else if (type == 2)
            {
                return discountPrice * Math.Truncate(discountAmount / amount);
            }
            return 0.00;
        }

        private static double calculateSavedDiscount(double discountAmount, int amount)
        {
            return Math.Truncate(discountAmount / amount) * 1;
        }

        /// <summary>
        /// Puts the cash, card and change boxes back to 0.00.
        /// </summary>
        public static void reintiSomeTextbox(TextBox textBoxCash, TextBox textBoxCreditCard, TextBox textBoxChange)
        {
            textBoxCash.Text = "0.00";
            textBoxCreditCard.Text = "0.00";
            textBoxChange.Text = "0.00";
        }

        /// <summary>
        /// Rounds the total to the nearest five cents by its last character, which assumes a
        /// two-decimal string such as the F2 text written by calculationAll. A non-digit last
        /// character makes Convert.ToInt16 throw, and nothing here catches it.
        /// </summary>
        public static void pennyRoundCalculation(Label labelTotalNumber, Label labelRoundTotal)
        {
            string last = labelTotalNumber.Text.Substring(labelTotalNumber.Text.Length - 1, 1);
            string whole = labelTotalNumber.Text.Substring(0, labelTotalNumber.Text.Length - 1);
            
            if (Convert.ToDouble(labelTotalNumber.Text) > 0)
            {
                // Last digits 1 and 2 round down to 0, digits 3, 4, 6 and 7 become 5, and 0 or 5
                // are kept, so 12.32 becomes 12.30 and 12.36 becomes 12.35.
                if (Convert.ToInt16(last) == 1 || Convert.ToInt16(last) == 2)
                {
                    last = "0";
                    labelRoundTotal.Text = whole + last;
                }
                else if (Convert.ToInt16(last) == 6 || Convert.ToInt16(last) == 7 || Convert.ToInt16(last) == 3 || Convert.ToInt16(last) == 4)
                {
                    last = "5";
                    labelRoundTotal.Text = whole + last;
                }
                else if (Convert.ToInt16(last) == 8 || Convert.ToInt16(last) == 9)
                {
                    // Last digits 8 and 9 round up to the next ten cents: for 12.38, whole is 12.3
                    // and the result is 12.40.
                    labelRoundTotal.Text = (Convert.ToDouble(whole) + 0.10).ToString("F2");
                }
                else
                {
                    labelRoundTotal.Text = labelTotalNumber.Text;
                }
            }
            else
            {
                // Zero and negative totals use the same digit rules, but 8 and 9 subtract 0.10 so
                // the amount grows away from zero: -12.38 becomes -12.40.
                if (Convert.ToInt16(last) == 1 || Convert.ToInt16(last) == 2)
                {
                    last = "0";
                    labelRoundTotal.Text = whole + last;
                }
                else if (Convert.ToInt16(last) == 6 || Convert.ToInt16(last) == 7 || Convert.ToInt16(last) == 3 || Convert.ToInt16(last) == 4)
                {
                    last = "5";
                    labelRoundTotal.Text = whole + last;
                }
                else if (Convert.ToInt16(last) == 8 || Convert.ToInt16(last) == 9)
                {
                    labelRoundTotal.Text = (Convert.ToDouble(whole) - 0.10).ToString("F2");
                }
                else
                {
                    labelRoundTotal.Text = labelTotalNumber.Text;
                }
            }         
        }
    }
}
