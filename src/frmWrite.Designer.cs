namespace PelvaTec
{
    partial class frmWrite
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
            this.btnWrite = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnWrite
            // 
            this.btnWrite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnWrite.Location = new System.Drawing.Point(434, 71);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(100, 25);
            this.btnWrite.TabIndex = 100;
            this.btnWrite.Text = "Записать";
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(540, 71);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 25);
            this.btnCancel.TabIndex = 101;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmWrite
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(632, 108);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWrite";
            this.ShowInTaskbar = false;
            this.Text = "Запись в прибор";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmWrite_FormClosed);
            this.Load += new System.EventHandler(this.frmWrite_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.Button btnCancel;
    }
}
