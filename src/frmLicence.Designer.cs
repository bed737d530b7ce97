namespace PelvaTec
{
    partial class frmLicence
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
            this.lblProcId = new System.Windows.Forms.Label();
            this.txtProcId = new System.Windows.Forms.TextBox();
            this.lblState = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProcId
            // 
            this.lblProcId.AutoSize = true;
            this.lblProcId.Location = new System.Drawing.Point(12, 15);
            this.lblProcId.Name = "lblProcId";
            this.lblProcId.Text = "Код машины";
            // 
            // txtProcId
            // 
            this.txtProcId.Location = new System.Drawing.Point(120, 12);
            this.txtProcId.Name = "txtProcId";
            this.txtProcId.ReadOnly = true;
            this.txtProcId.Size = new System.Drawing.Size(200, 20);
            this.txtProcId.TabIndex = 0;
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Location = new System.Drawing.Point(12, 45);
            this.lblState.Name = "lblState";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(245, 75);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Закрыть";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmLicence
            // 
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(332, 112);
            this.Controls.Add(this.lblProcId);
            this.Controls.Add(this.txtProcId);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLicence";
            this.ShowInTaskbar = false;
            this.Text = "Лицензия";
            this.Load += new System.EventHandler(this.frmLicence_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblProcId;
        private System.Windows.Forms.TextBox txtProcId;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.Button btnClose;
    }
}
