using System;
using System.Windows.Forms;

namespace NORBEDOR
{
    /// <summary>
    /// The restaurant screen. The res* classes draw the area, order and all-order screens into
    /// panel_Body.
    /// </summary>
    public partial class restaurant : Form
    {
        public restaurant()
        {
            InitializeComponent();
        }

        private void restaurant_Load(object sender, EventArgs e)
        {
            if (!new functionExpireCheck().checkExpire())
            {
                Close();
                return;
            }
            resFunctionArea resFunctionArea = new resFunctionArea();
            resFunctionArea.setFunctionAreaVariable(panel_Body);
            resFunctionArea.showArea();
        }

        private void restaurant_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }
    }
}
