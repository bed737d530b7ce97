/*
 * Read-only dialog that shows frmMain.ProcId and whether frmMain.bWorkProgramLicensed is set. It
 * works out neither value itself; it only displays them when it loads.
 */
using System;
using System.Windows.Forms;

namespace PelvaTec
{
    public partial class frmLicence : Form
    {
        public frmLicence()
        {
            InitializeComponent();
        }

        private void frmLicence_Load(object sender, EventArgs e)
        {
            txtProcId.Text = frmMain.ProcId.ToString();
            if (frmMain.bWorkProgramLicensed)
                lblState.Text = "Программа лицензирована";
            else
                lblState.Text = "Программа не лицензирована";
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
