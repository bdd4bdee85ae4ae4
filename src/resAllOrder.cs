using System;
using System.Linq;
using System.Windows.Forms;

namespace NORBEDOR
{
    class resAllOrder
    {
        Panel panel_Body;
        internet internet = new internet();

        public void setFunctionAllOrderVariable(Panel panel_body)
        ////////////////////////////////////////////////////////
        //set variable get from another class(Main)
        ////////////////////////////////////////////////////////
        {
            panel_Body = panel_body;
        }

        public void showAllOrder()
        {
            try
            {
                panel_Body.Controls.Clear();

                Panel panel_ALLORDER = new Panel();             //contain everything
                Panel panel_ALLORDER_CENTER = new Panel();      //contain center section
                Panel panel_ALLORDER_FOOTER = new Panel();      //contain footer

                panel_ALLORDER.Location = new System.Drawing.Point(0, 1);
                panel_ALLORDER.Size = new System.Drawing.Size(2300, 1480);

                panel_ALLORDER_CENTER.BackColor = System.Drawing.Color.Pink;
                panel_ALLORDER_CENTER.Location = new System.Drawing.Point(0, 1);
                panel_ALLORDER_CENTER.Size = new System.Drawing.Size(1200, 660);

                panel_ALLORDER_FOOTER.Location = new System.Drawing.Point(0, 670);
                panel_ALLORDER_FOOTER.Size = new System.Drawing.Size(1200, 100);

                panel_ALLORDER.Controls.Add(panel_ALLORDER_CENTER);
                panel_ALLORDER.Controls.Add(panel_ALLORDER_FOOTER);

                centerContent(panel_ALLORDER_CENTER);
                footerContent(panel_ALLORDER_FOOTER);

                panel_Body.Controls.Add(panel_ALLORDER);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " rao error 01");
            }
        }

        public void centerContent(Panel panel_center)
        {
        }

        void footerContent(Panel panel_footer)
        {
            resFooter resFooter = new resFooter();

            try
            {
                resFooter.setFooterVariable(panel_Body);
                resFooter.createFooterButton("Exit", 180, 100, 10, 0, panel_footer);
                resFooter.createFooterButton("Setting", 180, 100, 220, 0, panel_footer);
                resFooter.createFooterButton("Sale", 180, 100, 780, 0, panel_footer);
                resFooter.createFooterButton("Quick Order", 180, 100, 970, 0, panel_footer);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "  rao error 03");
            }
        }
    }
}
