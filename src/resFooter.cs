/*
 * Builds footer buttons for the restaurant screens and routes each click by the first word of its
 * label. Sale opens the area view, Quick opens an order menu for a new quick sale, All shows all
 * open orders, and Exit ends the application. Every target except Exit first checks
 * internet.isInternetAvailable and shows a message when it reports false. setFooterVariable must
 * be called before any click, so the handlers have panel_Body to pass on.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace NORBEDOR
{
    class resFooter
    {
        Panel panel_Body;
        internet internet = new internet();
        /// <summary>
        /// One field is shared by all the buttons made by this instance, and each click overwrites
        /// it.
        /// </summary>
        string[] pieces;

        public void setFooterVariable(Panel panel_body)
        ////////////////////////////////////////////////////////
        //set variable get from another class(Main)
        ////////////////////////////////////////////////////////
        {
            panel_Body = panel_body;
        }

        public void createFooterButton(string buttonText, int width, int height, int left, int top, Panel panel_footer)
        {
            Button btn = new Button();
            btn.Text = buttonText;
            btn.Font = new System.Drawing.Font("Georgia", 13);
            btn.Size = new System.Drawing.Size(width, height);
            btn.Location = new System.Drawing.Point(left, top);
            btn.Click += (s, e) =>
            {
                // Only the first word of the label is matched, so "Quick Order" routes as "Quick";
                // labels with no matching case do nothing.
                pieces = buttonText.Split(' ');
                switch(pieces[0])
                {
                    case "Sale":
                        saleBtnFunction();
                        break;
                    case "Quick":
                        QuickSaleBtnFunction();
                        break;
                    case "All":
                        AllOrderBtnFunction();
                        break;
                    case "Exit":
                        Application.Exit();
                        break;
                    default:
                        break;
                }
            };
            panel_footer.Controls.Add(btn);
        }

        private void saleBtnFunction()
        {
            if (internet.isInternetAvailable())
            {
                resFunctionArea resFunctionArea = new resFunctionArea();
                resFunctionArea.setFunctionAreaVariable(panel_Body);
                resFunctionArea.showArea();
            }
            else
            {
                MessageBox.Show("Please Ensure Internet Connection");
            }
        }


        private void QuickSaleBtnFunction()
        {
            if (internet.isInternetAvailable())
            {
                resFunctionAreaFunction resFunctionAreaFunction = new resFunctionAreaFunction();

                // The value returned for an empty argument becomes the third argument to
                // showOrderMenu, with location and table both "0".
                string quickSale = resFunctionAreaFunction.selectQuickSale("");

                resFunctionOrderMenu resFunctionOrderMenu = new resFunctionOrderMenu();

                resFunctionOrderMenu.setFunctionMenuVariable(panel_Body);
                resFunctionOrderMenu.showOrderMenu("0", "0", quickSale);
            }
            else
            {
                MessageBox.Show("Please Ensure Internet Connection");
            }
        }

        private void AllOrderBtnFunction()
        {
            if (internet.isInternetAvailable())
            {
                resAllOrder resAllOrder = new resAllOrder();

                resAllOrder.setFunctionAllOrderVariable(panel_Body);
                resAllOrder.showAllOrder();
            }
            else
            {
                MessageBox.Show("Please Ensure Internet Connection");
            }
        }
    }
}
