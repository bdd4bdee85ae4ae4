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

        // The res* classes build their screens into panel_Body; each grid they add there follows
        // its table under Mono (gridBinding).
        private void panel_ControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control is DataGridView grid)
            {
                gridBinding.keep(grid, null);
            }
            e.Control.ControlAdded += panel_ControlAdded;
            foreach (Control child in e.Control.Controls)
            {
                panel_ControlAdded(e.Control, new ControlEventArgs(child));
            }
        }
    }
}
