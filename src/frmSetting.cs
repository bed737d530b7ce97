/*
 * Lets the user choose the serial port and baud rate, reading and writing them straight into
 * frmMain's static devName and devBaud. Nothing is stored until OK passes its check.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace PelvaTec
{
    public partial class frmSetting : Form
    {
        public frmSetting()
        {
            InitializeComponent();
        }

        private void frmSetting_Load(object sender, EventArgs e)
        {
            // cmbPort keeps its default editable style, so a port name that is not in the list can
            // also be typed.
            cmbPort.Items.AddRange(SerialPort.GetPortNames());
            cmbPort.Text = frmMain.devName;
            cmbBaud.Text = frmMain.devBaud.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name is refused, and the dialog stays open with both old
            // settings unchanged.
            if (cmbPort.Text.Trim() == "")
            {
                MessageBox.Show("Не указан порт.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            frmMain.devName = cmbPort.Text.Trim();
            frmMain.devBaud = int.Parse(cmbBaud.Text);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
