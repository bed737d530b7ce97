namespace PelvaTec
{
    partial class frmMain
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Общие коэффициенты", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Настройка генератора импульсов", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("Усиление в каналах", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup4 = new System.Windows.Forms.ListViewGroup("Данные каналов", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup5 = new System.Windows.Forms.ListViewGroup("ListViewGroup", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup6 = new System.Windows.Forms.ListViewGroup("Общие коэффициенты", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup7 = new System.Windows.Forms.ListViewGroup("Настройка генератора импульсов", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup8 = new System.Windows.Forms.ListViewGroup("Усиление в каналах", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup9 = new System.Windows.Forms.ListViewGroup("Данные каналов", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup10 = new System.Windows.Forms.ListViewGroup("ListViewGroup", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup11 = new System.Windows.Forms.ListViewGroup("Общие коэффициенты", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup12 = new System.Windows.Forms.ListViewGroup("Настройка генератора импульсов", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup13 = new System.Windows.Forms.ListViewGroup("Усиление в каналах", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup14 = new System.Windows.Forms.ListViewGroup("Данные каналов", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup15 = new System.Windows.Forms.ListViewGroup("ListViewGroup", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup16 = new System.Windows.Forms.ListViewGroup("Общие коэффициенты", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup17 = new System.Windows.Forms.ListViewGroup("Настройка генератора импульсов", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup18 = new System.Windows.Forms.ListViewGroup("Усиление в каналах", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup19 = new System.Windows.Forms.ListViewGroup("Данные каналов", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup20 = new System.Windows.Forms.ListViewGroup("ListViewGroup", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup21 = new System.Windows.Forms.ListViewGroup("Базовое описание устройства", System.Windows.Forms.HorizontalAlignment.Left);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.mnuStrip = new System.Windows.Forms.MenuStrip();
            this.itmProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.itmSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.itmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.itmDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.itmRun = new System.Windows.Forms.ToolStripMenuItem();
            this.itmStop = new System.Windows.Forms.ToolStripMenuItem();
            this.itmHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.itmManual = new System.Windows.Forms.ToolStripMenuItem();
            this.itmN1 = new System.Windows.Forms.ToolStripSeparator();
            this.itmLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.tbcMain = new System.Windows.Forms.TabControl();
            this.tbp1 = new System.Windows.Forms.TabPage();
            this.lst1 = new System.Windows.Forms.ListView();
            this.tbp2 = new System.Windows.Forms.TabPage();
            this.lst2 = new System.Windows.Forms.ListView();
            this.tbp3 = new System.Windows.Forms.TabPage();
            this.lst3 = new System.Windows.Forms.ListView();
            this.tbp4 = new System.Windows.Forms.TabPage();
            this.lst4 = new System.Windows.Forms.ListView();
            this.tbpMain = new System.Windows.Forms.TabPage();
            this.lstMain = new System.Windows.Forms.ListView();
            this.tmrMain = new System.Windows.Forms.Timer(this.components);
            this.nicMain = new System.Windows.Forms.NotifyIcon(this.components);
            this.mnuStrip.SuspendLayout();
            this.tbcMain.SuspendLayout();
            this.tbp1.SuspendLayout();
            this.tbp2.SuspendLayout();
            this.tbp3.SuspendLayout();
            this.tbp4.SuspendLayout();
            this.tbpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuStrip
            // 
            this.mnuStrip.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.mnuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itmProgram,
            this.itmDevice,
            this.itmHelp});
            this.mnuStrip.Location = new System.Drawing.Point(0, 0);
            this.mnuStrip.Name = "mnuStrip";
            this.mnuStrip.Size = new System.Drawing.Size(624, 27);
            this.mnuStrip.TabIndex = 0;
            this.mnuStrip.Text = "mnuStrip";
            // 
            // itmProgram
            // 
            this.itmProgram.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itmSetting,
            this.toolStripMenuItem1,
            this.itmExit});
            this.itmProgram.Name = "itmProgram";
            this.itmProgram.Size = new System.Drawing.Size(94, 23);
            this.itmProgram.Text = "Программа";
            // 
            // itmSetting
            // 
            this.itmSetting.Name = "itmSetting";
            this.itmSetting.Size = new System.Drawing.Size(147, 24);
            this.itmSetting.Text = "Настройки";
            this.itmSetting.Click += new System.EventHandler(this.itmSetting_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(144, 6);
            // 
            // itmExit
            // 
            this.itmExit.Name = "itmExit";
            this.itmExit.Size = new System.Drawing.Size(147, 24);
            this.itmExit.Text = "Завершить";
            this.itmExit.Click += new System.EventHandler(this.itmExit_Click);
            // 
            // itmDevice
            // 
            this.itmDevice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itmRun,
            this.itmStop});
            this.itmDevice.Name = "itmDevice";
            this.itmDevice.Size = new System.Drawing.Size(71, 23);
            this.itmDevice.Text = "Прибор";
            // 
            // itmRun
            // 
            this.itmRun.Name = "itmRun";
            this.itmRun.Size = new System.Drawing.Size(189, 24);
            this.itmRun.Text = "Начать опрос";
            this.itmRun.Click += new System.EventHandler(this.itmRun_Click);
            // 
            // itmStop
            // 
            this.itmStop.Name = "itmStop";
            this.itmStop.Size = new System.Drawing.Size(189, 24);
            this.itmStop.Text = "Завершить опрос";
            this.itmStop.Click += new System.EventHandler(this.itmStop_Click);
            // 
            // itmHelp
            // 
            this.itmHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itmManual,
            this.itmN1,
            this.itmLicense});
            this.itmHelp.Name = "itmHelp";
            this.itmHelp.Size = new System.Drawing.Size(74, 23);
            this.itmHelp.Text = "Справка";
            // 
            // itmManual
            // 
            this.itmManual.Name = "itmManual";
            this.itmManual.Size = new System.Drawing.Size(247, 24);
            this.itmManual.Text = "Руководство пользователя";
            this.itmManual.Click += new System.EventHandler(this.itmManual_Click);
            // 
            // itmN1
            // 
            this.itmN1.Name = "itmN1";
            this.itmN1.Size = new System.Drawing.Size(244, 6);
            // 
            // itmLicense
            // 
            this.itmLicense.Name = "itmLicense";
            this.itmLicense.Size = new System.Drawing.Size(247, 24);
            this.itmLicense.Text = "Лицензия";
            this.itmLicense.Click += new System.EventHandler(this.itmLicense_Click);
            // 
            // tbcMain
            // 
            this.tbcMain.Controls.Add(this.tbp1);
            this.tbcMain.Controls.Add(this.tbp2);
            this.tbcMain.Controls.Add(this.tbp3);
            this.tbcMain.Controls.Add(this.tbp4);
            this.tbcMain.Controls.Add(this.tbpMain);
            this.tbcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbcMain.Location = new System.Drawing.Point(0, 27);
            this.tbcMain.Name = "tbcMain";
            this.tbcMain.SelectedIndex = 0;
            this.tbcMain.Size = new System.Drawing.Size(624, 834);
            this.tbcMain.TabIndex = 1;
            this.tbcMain.Selected += new System.Windows.Forms.TabControlEventHandler(this.tbcMain_Selected);
            // 
            // tbp1
            // 
            this.tbp1.Controls.Add(this.lst1);
            this.tbp1.Location = new System.Drawing.Point(4, 29);
            this.tbp1.Name = "tbp1";
            this.tbp1.Padding = new System.Windows.Forms.Padding(3);
            this.tbp1.Size = new System.Drawing.Size(616, 801);
            this.tbp1.TabIndex = 0;
            this.tbp1.Text = "Луч №1";
            this.tbp1.UseVisualStyleBackColor = true;
            // 
            // lst1
            // 
            this.lst1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lst1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lst1.FullRowSelect = true;
            this.lst1.GridLines = true;
            listViewGroup1.Header = "Общие коэффициенты";
            listViewGroup1.Name = "lvg1";
            listViewGroup2.Header = "Настройка генератора импульсов";
            listViewGroup2.Name = "lvg2";
            listViewGroup3.Header = "Усиление в каналах";
            listViewGroup3.Name = "lvg3";
            listViewGroup4.Header = "Данные каналов";
            listViewGroup4.Name = "lvg4";
            listViewGroup5.Header = "ListViewGroup";
            listViewGroup5.Name = "lvg5";
            this.lst1.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2,
            listViewGroup3,
            listViewGroup4,
            listViewGroup5});
            this.lst1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lst1.HideSelection = false;
            this.lst1.Location = new System.Drawing.Point(3, 3);
            this.lst1.MultiSelect = false;
            this.lst1.Name = "lst1";
            this.lst1.ShowItemToolTips = true;
            this.lst1.Size = new System.Drawing.Size(610, 795);
            this.lst1.TabIndex = 0;
            this.lst1.UseCompatibleStateImageBehavior = false;
            this.lst1.View = System.Windows.Forms.View.Details;
            this.lst1.DoubleClick += new System.EventHandler(this.lst1_DoubleClick);
            // 
            // tbp2
            // 
            this.tbp2.Controls.Add(this.lst2);
            this.tbp2.Location = new System.Drawing.Point(4, 29);
            this.tbp2.Name = "tbp2";
            this.tbp2.Padding = new System.Windows.Forms.Padding(3);
            this.tbp2.Size = new System.Drawing.Size(616, 801);
            this.tbp2.TabIndex = 1;
            this.tbp2.Text = "Луч №2";
            this.tbp2.UseVisualStyleBackColor = true;
            // 
            // lst2
            // 
            this.lst2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lst2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lst2.FullRowSelect = true;
            this.lst2.GridLines = true;
            listViewGroup6.Header = "Общие коэффициенты";
            listViewGroup6.Name = "lvg1";
            listViewGroup7.Header = "Настройка генератора импульсов";
            listViewGroup7.Name = "lvg2";
            listViewGroup8.Header = "Усиление в каналах";
            listViewGroup8.Name = "lvg3";
            listViewGroup9.Header = "Данные каналов";
            listViewGroup9.Name = "lvg4";
            listViewGroup10.Header = "ListViewGroup";
            listViewGroup10.Name = "lvg5";
            this.lst2.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup6,
            listViewGroup7,
            listViewGroup8,
            listViewGroup9,
            listViewGroup10});
            this.lst2.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lst2.HideSelection = false;
            this.lst2.Location = new System.Drawing.Point(3, 3);
            this.lst2.MultiSelect = false;
            this.lst2.Name = "lst2";
            this.lst2.ShowItemToolTips = true;
            this.lst2.Size = new System.Drawing.Size(610, 795);
            this.lst2.TabIndex = 1;
            this.lst2.UseCompatibleStateImageBehavior = false;
            this.lst2.View = System.Windows.Forms.View.Details;
            this.lst2.DoubleClick += new System.EventHandler(this.lst1_DoubleClick);
            // 
            // tbp3
            // 
            this.tbp3.Controls.Add(this.lst3);
            this.tbp3.Location = new System.Drawing.Point(4, 29);
            this.tbp3.Name = "tbp3";
            this.tbp3.Padding = new System.Windows.Forms.Padding(3);
            this.tbp3.Size = new System.Drawing.Size(616, 801);
            this.tbp3.TabIndex = 2;
            this.tbp3.Text = "Луч №3";
            this.tbp3.UseVisualStyleBackColor = true;
            // 
            // lst3
            // 
            this.lst3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lst3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lst3.FullRowSelect = true;
            this.lst3.GridLines = true;
            listViewGroup11.Header = "Общие коэффициенты";
            listViewGroup11.Name = "lvg1";
            listViewGroup12.Header = "Настройка генератора импульсов";
            listViewGroup12.Name = "lvg2";
            listViewGroup13.Header = "Усиление в каналах";
            listViewGroup13.Name = "lvg3";
            listViewGroup14.Header = "Данные каналов";
            listViewGroup14.Name = "lvg4";
            listViewGroup15.Header = "ListViewGroup";
            listViewGroup15.Name = "lvg5";
            this.lst3.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup11,
            listViewGroup12,
            listViewGroup13,
            listViewGroup14,
            listViewGroup15});
            this.lst3.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lst3.HideSelection = false;
            this.lst3.Location = new System.Drawing.Point(3, 3);
            this.lst3.MultiSelect = false;
            this.lst3.Name = "lst3";
            this.lst3.ShowItemToolTips = true;
            this.lst3.Size = new System.Drawing.Size(610, 795);
            this.lst3.TabIndex = 1;
            this.lst3.UseCompatibleStateImageBehavior = false;
            this.lst3.View = System.Windows.Forms.View.Details;
            this.lst3.DoubleClick += new System.EventHandler(this.lst1_DoubleClick);
            // 
            // tbp4
            // 
            this.tbp4.Controls.Add(this.lst4);
            this.tbp4.Location = new System.Drawing.Point(4, 29);
            this.tbp4.Name = "tbp4";
            this.tbp4.Padding = new System.Windows.Forms.Padding(3);
            this.tbp4.Size = new System.Drawing.Size(616, 801);
            this.tbp4.TabIndex = 3;
            this.tbp4.Text = "Луч №4";
            this.tbp4.UseVisualStyleBackColor = true;
            // 
            // lst4
            // 
            this.lst4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lst4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lst4.FullRowSelect = true;
            this.lst4.GridLines = true;
            listViewGroup16.Header = "Общие коэффициенты";
            listViewGroup16.Name = "lvg1";
            listViewGroup17.Header = "Настройка генератора импульсов";
            listViewGroup17.Name = "lvg2";
            listViewGroup18.Header = "Усиление в каналах";
            listViewGroup18.Name = "lvg3";
            listViewGroup19.Header = "Данные каналов";
            listViewGroup19.Name = "lvg4";
            listViewGroup20.Header = "ListViewGroup";
            listViewGroup20.Name = "lvg5";
            this.lst4.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup16,
            listViewGroup17,
            listViewGroup18,
            listViewGroup19,
            listViewGroup20});
            this.lst4.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lst4.HideSelection = false;
            this.lst4.Location = new System.Drawing.Point(3, 3);
            this.lst4.MultiSelect = false;
            this.lst4.Name = "lst4";
            this.lst4.ShowItemToolTips = true;
            this.lst4.Size = new System.Drawing.Size(610, 795);
            this.lst4.TabIndex = 1;
            this.lst4.UseCompatibleStateImageBehavior = false;
            this.lst4.View = System.Windows.Forms.View.Details;
            this.lst4.DoubleClick += new System.EventHandler(this.lst1_DoubleClick);
            // 
            // tbpMain
            // 
            this.tbpMain.Controls.Add(this.lstMain);
            this.tbpMain.Location = new System.Drawing.Point(4, 29);
            this.tbpMain.Name = "tbpMain";
            this.tbpMain.Padding = new System.Windows.Forms.Padding(3);
            this.tbpMain.Size = new System.Drawing.Size(616, 801);
            this.tbpMain.TabIndex = 4;
            this.tbpMain.Text = "Заголовок";
            this.tbpMain.UseVisualStyleBackColor = true;
            // 
            // lstMain
            // 
            this.lstMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstMain.FullRowSelect = true;
            this.lstMain.GridLines = true;
            listViewGroup21.Header = "Базовое описание устройства";
            listViewGroup21.Name = "lvg1";
            this.lstMain.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup21});
            this.lstMain.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstMain.HideSelection = false;
            this.lstMain.Location = new System.Drawing.Point(3, 3);
            this.lstMain.MultiSelect = false;
            this.lstMain.Name = "lstMain";
            this.lstMain.ShowItemToolTips = true;
            this.lstMain.Size = new System.Drawing.Size(610, 795);
            this.lstMain.TabIndex = 0;
            this.lstMain.UseCompatibleStateImageBehavior = false;
            this.lstMain.View = System.Windows.Forms.View.Details;
            this.lstMain.DoubleClick += new System.EventHandler(this.lst1_DoubleClick);
            // 
            // tmrMain
            // 
            this.tmrMain.Enabled = true;
            this.tmrMain.Tick += new System.EventHandler(this.tmrMain_Tick);
            // 
            // nicMain
            // 
            this.nicMain.BalloonTipText = "Настройка приборов серии \"Sytetor-122Х\". Выставление параметров для первичных преобразователей. Подстройка скорости звука. Версия_1.2.19";
            this.nicMain.BalloonTipTitle = "Jalnenor Тsignal";
            this.nicMain.Icon = ((System.Drawing.Icon)(resources.GetObject("nicMain.Icon")));
            this.nicMain.Text = "Jalnenor Тsignal";
            this.nicMain.Visible = true;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 861);
            this.Controls.Add(this.tbcMain);
            this.Controls.Add(this.mnuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.mnuStrip;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Jalnenor Tsignal - Настройка сигнала многолучевых";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
            this.mnuStrip.ResumeLayout(false);
            this.mnuStrip.PerformLayout();
            this.tbcMain.ResumeLayout(false);
            this.tbp1.ResumeLayout(false);
            this.tbp2.ResumeLayout(false);
            this.tbp3.ResumeLayout(false);
            this.tbp4.ResumeLayout(false);
            this.tbpMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip mnuStrip;
        private System.Windows.Forms.ToolStripMenuItem itmProgram;
        private System.Windows.Forms.ToolStripMenuItem itmSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem itmExit;
        private System.Windows.Forms.ToolStripMenuItem itmDevice;
        private System.Windows.Forms.ToolStripMenuItem itmRun;
        private System.Windows.Forms.ToolStripMenuItem itmStop;
        private System.Windows.Forms.TabControl tbcMain;
        private System.Windows.Forms.TabPage tbp1;
        private System.Windows.Forms.TabPage tbp2;
        private System.Windows.Forms.TabPage tbp3;
        private System.Windows.Forms.TabPage tbp4;
        private System.Windows.Forms.Timer tmrMain;
        private System.Windows.Forms.ListView lst1;
        private System.Windows.Forms.ListView lst2;
        private System.Windows.Forms.ListView lst3;
        private System.Windows.Forms.ListView lst4;
        private System.Windows.Forms.TabPage tbpMain;
        private System.Windows.Forms.ListView lstMain;
        private System.Windows.Forms.NotifyIcon nicMain;
        private System.Windows.Forms.ToolStripMenuItem itmHelp;
        private System.Windows.Forms.ToolStripMenuItem itmLicense;
        private System.Windows.Forms.ToolStripMenuItem itmManual;
        private System.Windows.Forms.ToolStripSeparator itmN1;
    }
}
