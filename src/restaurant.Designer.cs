namespace NORBEDOR
{
    partial class restaurant
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel_Body = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel_Body
            // 
            this.panel_Body.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Body.Name = "panel_Body";
            this.panel_Body.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.panel_ControlAdded);
            // 
            // restaurant
            // 
            this.ClientSize = new System.Drawing.Size(1200, 780);
            this.Controls.Add(this.panel_Body);
            this.Name = "restaurant";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NORBEDOR Restaurant";
            this.Load += new System.EventHandler(this.restaurant_Load);
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.Panel panel_Body;
    }
}
