using System;

namespace NORBEDOR
{
    /// <summary>
    /// The re-download screen for company type 999: Form1's activation and download for the code
    /// stored in the local database, started by itself when it loads.
    /// </summary>
    public class download : Form1
    {
        public download()
        {
            Text = "NORBEDOR Download";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            textBox_active_code.Text = new internet().findActiveCode();
            startActive(textBox_active_code.Text);
        }
    }
}
