namespace melrolor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClear = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuN1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuList = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu1204 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu1223 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu1261 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDisconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuRead = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWrite = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCircle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWorkWithProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.lstRS485 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.edtAddrRS485 = new System.Windows.Forms.NumericUpDown();
            this.lstHART = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.edtPreHART = new System.Windows.Forms.NumericUpDown();
            this.edtAddrHART = new System.Windows.Forms.NumericUpDown();
            this.tmrMain = new System.Windows.Forms.Timer(this.components);
            this.tbcMain = new MetroFramework.Controls.MetroTabControl();
            this.tbpRS485 = new MetroFramework.Controls.MetroTabPage();
            this.cmbRegAddrRS485 = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
            this.tbpHART = new MetroFramework.Controls.MetroTabPage();
            this.cmbCmdHART = new MetroFramework.Controls.MetroComboBox();
            this.metroLabel5 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel4 = new MetroFramework.Controls.MetroLabel();
            this.metroLabel3 = new MetroFramework.Controls.MetroLabel();
            this.stsMain = new MetroFramework.Controls.MetroPanel();
            this.tssReadCommand = new MetroFramework.Controls.MetroLabel();
            this.tssErrorCRC = new MetroFramework.Controls.MetroLabel();
            this.tssErrorConnection = new MetroFramework.Controls.MetroLabel();
            this.mnuMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtAddrRS485)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtPreHART)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAddrHART)).BeginInit();
            this.tbcMain.SuspendLayout();
            this.tbpRS485.SuspendLayout();
            this.tbpHART.SuspendLayout();
            this.stsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuProgram,
            this.mnuDevice,
            this.mnuHelp});
            this.mnuMain.Location = new System.Drawing.Point(20, 60);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(960, 29);
            this.mnuMain.TabIndex = 0;
            this.mnuMain.Text = "menuStrip1";
            // 
            // mnuProgram
            // 
            this.mnuProgram.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSetting,
            this.mnuClear,
            this.mnuN1,
            this.mnuExit});
            this.mnuProgram.Name = "mnuProgram";
            this.mnuProgram.Size = new System.Drawing.Size(104, 25);
            this.mnuProgram.Text = "Программа";
            // 
            // mnuSetting
            // 
            this.mnuSetting.Name = "mnuSetting";
            this.mnuSetting.Size = new System.Drawing.Size(218, 26);
            this.mnuSetting.Text = "Настройка";
            this.mnuSetting.Click += new System.EventHandler(this.mnuSetting_Click);
            // 
            // mnuClear
            // 
            this.mnuClear.Name = "mnuClear";
            this.mnuClear.Size = new System.Drawing.Size(218, 26);
            this.mnuClear.Text = "Очистить счётчики";
            this.mnuClear.Click += new System.EventHandler(this.mnuClear_Click);
            // 
            // mnuN1
            // 
            this.mnuN1.Name = "mnuN1";
            this.mnuN1.Size = new System.Drawing.Size(215, 6);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(218, 26);
            this.mnuExit.Text = "Завершить";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuDevice
            // 
            this.mnuDevice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSearch,
            this.toolStripSeparator2,
            this.mnuConnect,
            this.mnuList,
            this.mnuDisconnect,
            this.toolStripSeparator1,
            this.mnuRead,
            this.mnuWrite,
            this.mnuCircle});
            this.mnuDevice.Name = "mnuDevice";
            this.mnuDevice.Size = new System.Drawing.Size(103, 25);
            this.mnuDevice.Text = "Устройство";
            // 
            // mnuSearch
            // 
            this.mnuSearch.Name = "mnuSearch";
            this.mnuSearch.Size = new System.Drawing.Size(223, 26);
            this.mnuSearch.Text = "Поиск";
            this.mnuSearch.Click += new System.EventHandler(this.mnuSearch_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(220, 6);
            // 
            // mnuConnect
            // 
            this.mnuConnect.Name = "mnuConnect";
            this.mnuConnect.Size = new System.Drawing.Size(223, 26);
            this.mnuConnect.Text = "Подключить";
            this.mnuConnect.Click += new System.EventHandler(this.mnuConnect_Click);
            // 
            // mnuList
            // 
            this.mnuList.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu1204,
            this.mnu1223,
            this.mnu1261});
            this.mnuList.Name = "mnuList";
            this.mnuList.Size = new System.Drawing.Size(223, 26);
            this.mnuList.Text = "Выбрать из списка";
            // 
            // mnu1204
            // 
            this.mnu1204.Name = "mnu1204";
            this.mnu1204.Size = new System.Drawing.Size(186, 26);
            this.mnu1204.Text = "JALNENOR-1204";
            this.mnu1204.Click += new System.EventHandler(this.mnu1204_Click);
            // 
            // mnu1223
            // 
            this.mnu1223.Name = "mnu1223";
            this.mnu1223.Size = new System.Drawing.Size(186, 26);
            this.mnu1223.Text = "JALNENOR-1223";
            this.mnu1223.Click += new System.EventHandler(this.mnu1223_Click);
            // 
            // mnu1261
            // 
            this.mnu1261.Name = "mnu1261";
            this.mnu1261.Size = new System.Drawing.Size(186, 26);
            this.mnu1261.Text = "JALNENOR-1261";
            this.mnu1261.Click += new System.EventHandler(this.mnu1261_Click);
            // 
            // mnuDisconnect
            // 
            this.mnuDisconnect.Enabled = false;
            this.mnuDisconnect.Name = "mnuDisconnect";
            this.mnuDisconnect.Size = new System.Drawing.Size(223, 26);
            this.mnuDisconnect.Text = "Отключить";
            this.mnuDisconnect.Click += new System.EventHandler(this.mnuDisconnect_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(220, 6);
            // 
            // mnuRead
            // 
            this.mnuRead.Enabled = false;
            this.mnuRead.Name = "mnuRead";
            this.mnuRead.Size = new System.Drawing.Size(223, 26);
            this.mnuRead.Text = "Считать";
            this.mnuRead.Click += new System.EventHandler(this.mnuRead_Click);
            // 
            // mnuWrite
            // 
            this.mnuWrite.Enabled = false;
            this.mnuWrite.Name = "mnuWrite";
            this.mnuWrite.Size = new System.Drawing.Size(223, 26);
            this.mnuWrite.Text = "Записать";
            this.mnuWrite.Click += new System.EventHandler(this.mnuWrite_Click);
            // 
            // mnuCircle
            // 
            this.mnuCircle.Enabled = false;
            this.mnuCircle.Name = "mnuCircle";
            this.mnuCircle.Size = new System.Drawing.Size(223, 26);
            this.mnuCircle.Text = "Циклический опрос";
            this.mnuCircle.Click += new System.EventHandler(this.mnuCircle_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuWorkWithProgram});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(82, 25);
            this.mnuHelp.Text = "Справка";
            // 
            // mnuWorkWithProgram
            // 
            this.mnuWorkWithProgram.Name = "mnuWorkWithProgram";
            this.mnuWorkWithProgram.Size = new System.Drawing.Size(235, 26);
            this.mnuWorkWithProgram.Text = "Работа с программой";
            this.mnuWorkWithProgram.Click += new System.EventHandler(this.mnuWorkWithProgram_Click);
            // 
            // lstRS485
            // 
            this.lstRS485.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lstRS485.GridLines = true;
            this.lstRS485.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstRS485.LabelEdit = true;
            this.lstRS485.Location = new System.Drawing.Point(305, 9);
            this.lstRS485.MultiSelect = false;
            this.lstRS485.Name = "lstRS485";
            this.lstRS485.ShowItemToolTips = true;
            this.lstRS485.Size = new System.Drawing.Size(638, 398);
            this.lstRS485.TabIndex = 3;
            this.lstRS485.UseCompatibleStateImageBehavior = false;
            this.lstRS485.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 105;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 403;
            // 
            // edtAddrRS485
            // 
            this.edtAddrRS485.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.edtAddrRS485.Location = new System.Drawing.Point(68, 9);
            this.edtAddrRS485.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.edtAddrRS485.Name = "edtAddrRS485";
            this.edtAddrRS485.Size = new System.Drawing.Size(62, 26);
            this.edtAddrRS485.TabIndex = 3;
            // 
            // lstHART
            // 
            this.lstHART.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.lstHART.GridLines = true;
            this.lstHART.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstHART.LabelEdit = true;
            this.lstHART.Location = new System.Drawing.Point(244, 10);
            this.lstHART.MultiSelect = false;
            this.lstHART.Name = "lstHART";
            this.lstHART.ShowItemToolTips = true;
            this.lstHART.Size = new System.Drawing.Size(699, 397);
            this.lstHART.TabIndex = 2;
            this.lstHART.UseCompatibleStateImageBehavior = false;
            this.lstHART.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Width = 105;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Width = 403;
            // 
            // edtPreHART
            // 
            this.edtPreHART.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.edtPreHART.Location = new System.Drawing.Point(111, 93);
            this.edtPreHART.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.edtPreHART.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.edtPreHART.Name = "edtPreHART";
            this.edtPreHART.Size = new System.Drawing.Size(62, 26);
            this.edtPreHART.TabIndex = 7;
            this.edtPreHART.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // edtAddrHART
            // 
            this.edtAddrHART.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.edtAddrHART.Location = new System.Drawing.Point(68, 9);
            this.edtAddrHART.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.edtAddrHART.Name = "edtAddrHART";
            this.edtAddrHART.Size = new System.Drawing.Size(62, 26);
            this.edtAddrHART.TabIndex = 3;
            // 
            // tmrMain
            // 
            this.tmrMain.Enabled = true;
            this.tmrMain.Interval = 1000;
            this.tmrMain.Tick += new System.EventHandler(this.tmrMain_Tick);
            // 
            // tbcMain
            // 
            this.tbcMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbcMain.Controls.Add(this.tbpRS485);
            this.tbcMain.Controls.Add(this.tbpHART);
            this.tbcMain.Location = new System.Drawing.Point(23, 92);
            this.tbcMain.Name = "tbcMain";
            this.tbcMain.SelectedIndex = 1;
            this.tbcMain.Size = new System.Drawing.Size(954, 449);
            this.tbcMain.TabIndex = 3;
            // 
            // tbpRS485
            // 
            this.tbpRS485.Controls.Add(this.lstRS485);
            this.tbpRS485.Controls.Add(this.edtAddrRS485);
            this.tbpRS485.Controls.Add(this.cmbRegAddrRS485);
            this.tbpRS485.Controls.Add(this.metroLabel2);
            this.tbpRS485.Controls.Add(this.metroLabel1);
            this.tbpRS485.HorizontalScrollbarBarColor = true;
            this.tbpRS485.Location = new System.Drawing.Point(4, 35);
            this.tbpRS485.Name = "tbpRS485";
            this.tbpRS485.Size = new System.Drawing.Size(946, 410);
            this.tbpRS485.TabIndex = 0;
            this.tbpRS485.Text = "Связь по RS-485";
            this.tbpRS485.VerticalScrollbarBarColor = true;
            // 
            // cmbRegAddrRS485
            // 
            this.cmbRegAddrRS485.FontSize = MetroFramework.MetroLinkSize.Tall;
            this.cmbRegAddrRS485.FormattingEnabled = true;
            this.cmbRegAddrRS485.ItemHeight = 29;
            this.cmbRegAddrRS485.Items.AddRange(new object[] {
            "Связь",
            "Данные",
            "Характеристики"});
            this.cmbRegAddrRS485.Location = new System.Drawing.Point(149, 42);
            this.cmbRegAddrRS485.Name = "cmbRegAddrRS485";
            this.cmbRegAddrRS485.Size = new System.Drawing.Size(150, 35);
            this.cmbRegAddrRS485.TabIndex = 4;
            this.cmbRegAddrRS485.SelectedIndexChanged += new System.EventHandler(this.cmbRegAddrRS485_SelectedIndexChanged);
            // 
            // metroLabel2
            // 
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.metroLabel2.Location = new System.Drawing.Point(3, 52);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new System.Drawing.Size(140, 25);
            this.metroLabel2.TabIndex = 3;
            this.metroLabel2.Text = "Область данных";
            // 
            // metroLabel1
            // 
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.metroLabel1.Location = new System.Drawing.Point(3, 10);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new System.Drawing.Size(59, 25);
            this.metroLabel1.TabIndex = 2;
            this.metroLabel1.Text = "Адрес";
            // 
            // tbpHART
            // 
            this.tbpHART.Controls.Add(this.edtPreHART);
            this.tbpHART.Controls.Add(this.lstHART);
            this.tbpHART.Controls.Add(this.cmbCmdHART);
            this.tbpHART.Controls.Add(this.edtAddrHART);
            this.tbpHART.Controls.Add(this.metroLabel5);
            this.tbpHART.Controls.Add(this.metroLabel4);
            this.tbpHART.Controls.Add(this.metroLabel3);
            this.tbpHART.HorizontalScrollbarBarColor = true;
            this.tbpHART.Location = new System.Drawing.Point(4, 35);
            this.tbpHART.Name = "tbpHART";
            this.tbpHART.Size = new System.Drawing.Size(946, 410);
            this.tbpHART.TabIndex = 1;
            this.tbpHART.Text = "Связь по HART";
            this.tbpHART.VerticalScrollbarBarColor = true;
            // 
            // cmbCmdHART
            // 
            this.cmbCmdHART.FontSize = MetroFramework.MetroLinkSize.Tall;
            this.cmbCmdHART.FormattingEnabled = true;
            this.cmbCmdHART.ItemHeight = 29;
            this.cmbCmdHART.Location = new System.Drawing.Point(88, 42);
            this.cmbCmdHART.Name = "cmbCmdHART";
            this.cmbCmdHART.Size = new System.Drawing.Size(150, 35);
            this.cmbCmdHART.TabIndex = 5;
            this.cmbCmdHART.SelectedIndexChanged += new System.EventHandler(this.cmbCmdHART_SelectedIndexChanged);
            // 
            // metroLabel5
            // 
            this.metroLabel5.AutoSize = true;
            this.metroLabel5.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.metroLabel5.Location = new System.Drawing.Point(3, 94);
            this.metroLabel5.Name = "metroLabel5";
            this.metroLabel5.Size = new System.Drawing.Size(102, 25);
            this.metroLabel5.TabIndex = 4;
            this.metroLabel5.Text = "Преамбулы";
            // 
            // metroLabel4
            // 
            this.metroLabel4.AutoSize = true;
            this.metroLabel4.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.metroLabel4.Location = new System.Drawing.Point(3, 52);
            this.metroLabel4.Name = "metroLabel4";
            this.metroLabel4.Size = new System.Drawing.Size(79, 25);
            this.metroLabel4.TabIndex = 3;
            this.metroLabel4.Text = "Команда";
            // 
            // metroLabel3
            // 
            this.metroLabel3.AutoSize = true;
            this.metroLabel3.FontSize = MetroFramework.MetroLabelSize.Tall;
            this.metroLabel3.Location = new System.Drawing.Point(3, 10);
            this.metroLabel3.Name = "metroLabel3";
            this.metroLabel3.Size = new System.Drawing.Size(59, 25);
            this.metroLabel3.TabIndex = 2;
            this.metroLabel3.Text = "Адрес";
            // 
            // stsMain
            // 
            this.stsMain.BorderStyle = MetroFramework.Drawing.MetroBorderStyle.FixedSingle;
            this.stsMain.Controls.Add(this.tssReadCommand);
            this.stsMain.Controls.Add(this.tssErrorCRC);
            this.stsMain.Controls.Add(this.tssErrorConnection);
            this.stsMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.stsMain.HorizontalScrollbarBarColor = true;
            this.stsMain.HorizontalScrollbarHighlightOnWheel = false;
            this.stsMain.HorizontalScrollbarSize = 10;
            this.stsMain.Location = new System.Drawing.Point(20, 547);
            this.stsMain.Name = "stsMain";
            this.stsMain.Size = new System.Drawing.Size(960, 33);
            this.stsMain.TabIndex = 4;
            this.stsMain.VerticalScrollbarBarColor = true;
            this.stsMain.VerticalScrollbarHighlightOnWheel = false;
            this.stsMain.VerticalScrollbarSize = 10;
            // 
            // tssReadCommand
            // 
            this.tssReadCommand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tssReadCommand.AutoSize = true;
            this.tssReadCommand.Location = new System.Drawing.Point(305, 6);
            this.tssReadCommand.Name = "tssReadCommand";
            this.tssReadCommand.Size = new System.Drawing.Size(155, 19);
            this.tssReadCommand.TabIndex = 4;
            this.tssReadCommand.Text = "Количество запросов: 0";
            // 
            // tssErrorCRC
            // 
            this.tssErrorCRC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tssErrorCRC.AutoSize = true;
            this.tssErrorCRC.Location = new System.Drawing.Point(155, 6);
            this.tssErrorCRC.Name = "tssErrorCRC";
            this.tssErrorCRC.Size = new System.Drawing.Size(104, 19);
            this.tssErrorCRC.TabIndex = 3;
            this.tssErrorCRC.Text = "Ошибка CRC: 0";
            // 
            // tssErrorConnection
            // 
            this.tssErrorConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tssErrorConnection.AutoSize = true;
            this.tssErrorConnection.Location = new System.Drawing.Point(5, 6);
            this.tssErrorConnection.Name = "tssErrorConnection";
            this.tssErrorConnection.Size = new System.Drawing.Size(112, 19);
            this.tssErrorConnection.TabIndex = 2;
            this.tssErrorConnection.Text = "Ошибка связи: 0";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = MetroFramework.Drawing.MetroBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.stsMain);
            this.Controls.Add(this.tbcMain);
            this.Controls.Add(this.mnuMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuMain;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.Resizable = false;
            this.Text = "Конфигуратор приборов серии Jalnenor - устройство не выбрано";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtAddrRS485)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtPreHART)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtAddrHART)).EndInit();
            this.tbcMain.ResumeLayout(false);
            this.tbpRS485.ResumeLayout(false);
            this.tbpRS485.PerformLayout();
            this.tbpHART.ResumeLayout(false);
            this.tbpHART.PerformLayout();
            this.stsMain.ResumeLayout(false);
            this.stsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuProgram;
        private System.Windows.Forms.ToolStripMenuItem mnuDevice;
        private System.Windows.Forms.ToolStripMenuItem mnuRead;
        private System.Windows.Forms.ToolStripMenuItem mnuWrite;
        private System.Windows.Forms.ToolStripMenuItem mnuCircle;
        private System.Windows.Forms.ToolStripMenuItem mnuSetting;
        private System.Windows.Forms.ToolStripMenuItem mnuClear;
        private System.Windows.Forms.ToolStripSeparator mnuN1;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.Timer tmrMain;
        private System.Windows.Forms.NumericUpDown edtAddrRS485;
        private System.Windows.Forms.ListView lstHART;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.NumericUpDown edtAddrHART;
        private System.Windows.Forms.NumericUpDown edtPreHART;
        private System.Windows.Forms.ListView lstRS485;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ToolStripMenuItem mnuConnect;
        private System.Windows.Forms.ToolStripMenuItem mnuList;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnu1204;
        private System.Windows.Forms.ToolStripMenuItem mnu1223;
        private System.Windows.Forms.ToolStripMenuItem mnuDisconnect;
        private System.Windows.Forms.ToolStripMenuItem mnuSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuWorkWithProgram;
        private System.Windows.Forms.ToolStripMenuItem mnu1261;
        private MetroFramework.Controls.MetroTabControl tbcMain;
        private MetroFramework.Controls.MetroTabPage tbpRS485;
        private MetroFramework.Controls.MetroTabPage tbpHART;
        private MetroFramework.Controls.MetroPanel stsMain;
        private MetroFramework.Controls.MetroLabel tssReadCommand;
        private MetroFramework.Controls.MetroLabel tssErrorCRC;
        private MetroFramework.Controls.MetroLabel tssErrorConnection;
        private MetroFramework.Controls.MetroComboBox cmbRegAddrRS485;
        private MetroFramework.Controls.MetroLabel metroLabel2;
        private MetroFramework.Controls.MetroLabel metroLabel1;
        private MetroFramework.Controls.MetroComboBox cmbCmdHART;
        private MetroFramework.Controls.MetroLabel metroLabel5;
        private MetroFramework.Controls.MetroLabel metroLabel4;
        private MetroFramework.Controls.MetroLabel metroLabel3;
    }
}
