/*
 * Builds the order screen for one table or quick sale inside the shared body panel: a left panel
 * holding a data grid, a center panel, a scrolling right list and a footer of buttons. The left
 * and right content come from resFunctionOrderMenuFunction; the single grid field is set up and
 * placed on the left first and then handed to the right-hand content, together with the center
 * panel. setFunctionMenuVariable must run before showOrderMenu.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORBEDOR
{
    class resFunctionOrderMenu
    {
        private resFunctionOrderMenuFunction resFunctionOrderMenuFunction = new resFunctionOrderMenuFunction();

        private Panel panel_Body;
        /// <summary>
        /// One grid per instance, reused on every showOrderMenu call and shared by the left and
        /// right content.
        /// </summary>
        DataGridView dataGridView = new DataGridView();

        public void setFunctionMenuVariable(Panel panel_body)
        {
            panel_Body = panel_body;
        }

        /// <summary>
        /// location_id, table_id and quick_sale are only passed through to the left content.
        /// </summary>
        public void showOrderMenu(string location_id, string table_id, string quick_sale)
        {
            try
            {

                Panel panel_container = new Panel();
                Panel panel_area_left = new Panel();
                Panel panel_area_center = new Panel();
                FlowLayoutPanel panel_area_right = new FlowLayoutPanel();
                Panel panel_area_footer = new Panel();

                // Replaces whatever the body panel showed, which is the area screen when opened
                // from a table click. The old screen is disposed.
                for (int i = panel_Body.Controls.Count - 1; i >= 0; i--) panel_Body.Controls[i].Dispose();
                panel_Body.Controls.Clear();
                panel_container.Location = new Point (0,1);
                // Left spans x 1 to 321, center 321 to 961 and right 961 to 1141, side by side;
                // the footer sits below them at y 670.
                panel_container.Size = new Size(2300, 1480);


                panel_area_left.Location = new Point(1, 20);
                panel_area_left.Size = new Size(320, 645);

                panel_area_center.Location = new Point(321, 1);
                panel_area_center.Size = new Size(640, 665);

                panel_area_right.Location = new Point(961, 1);
                panel_area_right.Size = new Size(180, 665);
                panel_area_right.AutoScroll = true;

                panel_area_footer.Location = new Point(0, 670);
                panel_area_footer.Size = new Size(1200, 100); 

                panel_container.Controls.Add(panel_area_left);
                panel_container.Controls.Add(panel_area_center);
                panel_container.Controls.Add(panel_area_right);
                panel_container.Controls.Add(panel_area_footer);

                panel_Body.Controls.Add(panel_container);

                // Left runs first, so the grid is already initialised and in the left panel when
                // the right content receives it.
                leftContent(panel_area_left, location_id, table_id, quick_sale);
                rightContent(panel_area_right, panel_area_center);
                footerContent(panel_area_footer);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "rfom error 01");

            }
        }

        private void leftContent(Panel panel_left, string location_id, string table_id, string quick_sale)
        {
            try
            {
               

                // The grid reaches generateOtherContentLeft before intiDataGridView runs and
                // before it is added to the panel.
                resFunctionOrderMenuFunction.generateOtherContentLeft(panel_left, dataGridView, location_id,table_id, quick_sale);


                resFunctionOrderMenuFunction.intiDataGridView(dataGridView);
              
                panel_left.Controls.Add(dataGridView);

                // Width is set last, once the grid is a child of panel_left.
                resFunctionOrderMenuFunction.setDataGridViewWidth(dataGridView);

             
            }
            catch (Exception ex) { MessageBox.Show(ex.Message + " rfom error 01"); }
        }//end left

        private void rightContent(FlowLayoutPanel panel_right, Panel panel_center)
        {
            try
            {
                resFunctionOrderMenuFunction.generateOtherContentRight(panel_right, panel_center, dataGridView);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message + " rfom error 01"); }
        }//end right

        private void footerContent(Panel panel_footer)
        {
          
            // A new footer helper on each call, bound to the body panel like the area screen's
            // footer.
            resFooter resFooter = new resFooter();


            try
            {
         
                resFooter.setFooterVariable(panel_Body);
                // Seven buttons in one row at top 0 of the 1200-wide footer; the area screen uses
                // a different set and sizes.
                resFooter.createFooterButton("Exit", 160, 100, 10, 0, panel_footer);
                resFooter.createFooterButton("Setting", 160, 100, 175, 0, panel_footer);
                resFooter.createFooterButton("Discount", 130, 100, 410, 0, panel_footer);
                resFooter.createFooterButton("KeyPad", 130, 100, 545, 0, panel_footer);
                resFooter.createFooterButton("Send", 130, 100, 680, 0, panel_footer);
                resFooter.createFooterButton("Payment", 130, 100, 850, 0, panel_footer);
                
                resFooter.createFooterButton("All Order", 130, 100, 980, 0, panel_footer);
            }
            catch (Exception ex)
            {
                // Every handler in this class uses the same "rfom error 01" suffix, so the message
                // does not show which part failed.
                MessageBox.Show(ex.Message + " rfom error 01");

            }
        }


    }
}
