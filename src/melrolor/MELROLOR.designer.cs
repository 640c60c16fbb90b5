namespace melrolor
{
    using System;
    using System.IO.Ports;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class frmSetting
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

        #region Код, автоматически созданный конструктором форм

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSetting));
            this.metroLabel1 = new global::MetroFramework.Controls.MetroLabel();
            this.metroLabel2 = new global::MetroFramework.Controls.MetroLabel();
            this.cmbPort = new global::MetroFramework.Controls.MetroComboBox();
            this.cmbSpeed = new global::MetroFramework.Controls.MetroComboBox();
            this.ckbCRC = new global::System.Windows.Forms.CheckBox();
            base.SuspendLayout();
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.FontSize = global::MetroFramework.MetroLabelSize.Tall;
            this.metroLabel1.Location = new global::System.Drawing.Point(23, 67);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new global::System.Drawing.Size(100, 0x19);
            this.metroLabel1.TabIndex = 4;
            this.metroLabel1.Text = "Порт связи";
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.FontSize = global::MetroFramework.MetroLabelSize.Tall;
            this.metroLabel2.Location = new global::System.Drawing.Point(23, 102);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new global::System.Drawing.Size(0x94, 0x19);
            this.metroLabel2.TabIndex = 5;
            this.metroLabel2.Text = "Скорость обмена";
            this.cmbPort.FormattingEnabled = true;
            this.cmbPort.ItemHeight = 0x17;
            this.cmbPort.Location = new global::System.Drawing.Point(0xce, 0x3f);
            this.cmbPort.Name = "cmbPort";
            this.cmbPort.Size = new global::System.Drawing.Size(0x79, 0x1d);
            this.cmbPort.TabIndex = 6;
            this.cmbSpeed.FormattingEnabled = true;
            this.cmbSpeed.ItemHeight = 0x17;
            this.cmbSpeed.Location = new global::System.Drawing.Point(0xce, 0x62);
            this.cmbSpeed.Name = "cmbSpeed";
            this.cmbSpeed.Size = new global::System.Drawing.Size(0x79, 0x1d);
            this.cmbSpeed.TabIndex = 7;
            this.ckbCRC.AutoSize = true;
            this.ckbCRC.Checked = true;
            this.ckbCRC.CheckState = global::System.Windows.Forms.CheckState.Checked;
            global::System.Drawing.Font font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0xcc);
            this.ckbCRC.Font = font;
            this.ckbCRC.Location = new global::System.Drawing.Point(23, 0xcb);
            this.ckbCRC.Name = "ckbCRC";
            this.ckbCRC.Size = new global::System.Drawing.Size(0xb3, 0x18);
            this.ckbCRC.TabIndex = 8;
            this.ckbCRC.Text = "Контрольная сумма";
            this.ckbCRC.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            base.BorderStyle = global::MetroFramework.Drawing.MetroBorderStyle.FixedSingle;
            base.ClientSize = new global::System.Drawing.Size(350, 250);
            base.Controls.Add(this.ckbCRC);
            base.Controls.Add(this.cmbSpeed);
            base.Controls.Add(this.cmbPort);
            base.Controls.Add(this.metroLabel2);
            base.Controls.Add(this.metroLabel1);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.Name = "frmSetting";
            base.Resizable = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Настройка";
            base.FormClosing += new FormClosingEventHandler(this.frmSetting_FormClosing);
            base.Load += new EventHandler(this.frmSetting_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        #endregion

        private global::MetroFramework.Controls.MetroLabel metroLabel1;
        private global::MetroFramework.Controls.MetroLabel metroLabel2;
        private global::MetroFramework.Controls.MetroComboBox cmbPort;
        private global::MetroFramework.Controls.MetroComboBox cmbSpeed;
        private global::System.Windows.Forms.CheckBox ckbCRC;
    }
}

namespace melrolor
{
    using System;
    using System.Threading;
    using System.IO.Ports;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class frmSearchRS485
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

        #region Код, автоматически созданный конструктором форм

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSearchRS485));
            this.edtFirstAddr = new NumericUpDown();
            this.edtSecondAddr = new NumericUpDown();
            this.lstDevice = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.tmrRS485 = new global::System.Windows.Forms.Timer(this.components);
            this.pgbAddr = new global::MetroFramework.Controls.MetroProgressBar();
            this.btnStart = new global::MetroFramework.Controls.MetroButton();
            this.btnStop = new global::MetroFramework.Controls.MetroButton();
            this.metroLabel1 = new global::MetroFramework.Controls.MetroLabel();
            this.metroLabel2 = new global::MetroFramework.Controls.MetroLabel();
            this.edtFirstAddr.BeginInit();
            this.edtSecondAddr.BeginInit();
            base.SuspendLayout();
            global::System.Drawing.Font font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0xcc);
            this.edtFirstAddr.Font = font;
            this.edtFirstAddr.Location = new global::System.Drawing.Point(0xd3, 0x3f);
            decimal value = new decimal(new int[] { 0xff, 0, 0, 0 });
            this.edtFirstAddr.Maximum = value;
            this.edtFirstAddr.Name = "edtFirstAddr";
            this.edtFirstAddr.Size = new global::System.Drawing.Size(50, 0x1a);
            this.edtFirstAddr.TabIndex = 0;
            this.edtFirstAddr.ValueChanged += new EventHandler(this.edtFirstAddr_ValueChanged);
            font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0xcc);
            this.edtSecondAddr.Font = font;
            this.edtSecondAddr.Location = new global::System.Drawing.Point(0xd3, 0x5f);
            value = new decimal(new int[] { 0xff, 0, 0, 0 });
            this.edtSecondAddr.Maximum = value;
            this.edtSecondAddr.Name = "edtSecondAddr";
            this.edtSecondAddr.Size = new global::System.Drawing.Size(50, 0x1a);
            this.edtSecondAddr.TabIndex = 1;
            value = new decimal(new int[] { 0xff, 0, 0, 0 });
            this.edtSecondAddr.Value = value;
            this.edtSecondAddr.ValueChanged += new EventHandler(this.edtSecondAddr_ValueChanged);
            this.lstDevice.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            font = new global::System.Drawing.Font("Microsoft Sans Serif", 10f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0xcc);
            this.lstDevice.Font = font;
            this.lstDevice.GridLines = true;
            this.lstDevice.Location = new global::System.Drawing.Point(0x17, 0x9c);
            this.lstDevice.Name = "lstDevice";
            this.lstDevice.Size = new global::System.Drawing.Size(0xee, 0xfe);
            this.lstDevice.TabIndex = 7;
            this.lstDevice.UseCompatibleStateImageBehavior = false;
            this.lstDevice.View = View.Details;
            this.columnHeader1.Text = "Обнаруженные устройства";
            this.columnHeader1.Width = 0xb6;
            this.columnHeader2.Text = "Адрес";
            this.columnHeader2.Width = 0x34;
            this.tmrRS485.Enabled = true;
            this.tmrRS485.Tick += new EventHandler(this.tmrRS485_Tick);
            this.pgbAddr.Location = new global::System.Drawing.Point(0x17, 0x1a0);
            this.pgbAddr.Name = "pgbAddr";
            this.pgbAddr.Size = new global::System.Drawing.Size(0xee, 0x17);
            this.pgbAddr.Step = 1;
            this.pgbAddr.TabIndex = 9;
            this.btnStart.Location = new global::System.Drawing.Point(0x17, 0x7f);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new global::System.Drawing.Size(110, 0x17);
            this.btnStart.TabIndex = 10;
            this.btnStart.Text = "Начать поиск";
            this.btnStart.Click += new EventHandler(this.btnStart_Click);
            this.btnStop.Location = new global::System.Drawing.Point(0x97, 0x7f);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new global::System.Drawing.Size(110, 0x17);
            this.btnStop.TabIndex = 11;
            this.btnStop.Text = "Остановить поиск";
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            this.metroLabel1.AutoSize = true;
            this.metroLabel1.FontSize = global::MetroFramework.MetroLabelSize.Tall;
            this.metroLabel1.Location = new global::System.Drawing.Point(0x17, 0x40);
            this.metroLabel1.Name = "metroLabel1";
            this.metroLabel1.Size = new global::System.Drawing.Size(150, 0x19);
            this.metroLabel1.TabIndex = 12;
            this.metroLabel1.Text = "Начальный адрес";
            this.metroLabel2.AutoSize = true;
            this.metroLabel2.FontSize = global::MetroFramework.MetroLabelSize.Tall;
            this.metroLabel2.Location = new global::System.Drawing.Point(0x17, 0x60);
            this.metroLabel2.Name = "metroLabel2";
            this.metroLabel2.Size = new global::System.Drawing.Size(0x8d, 0x19);
            this.metroLabel2.TabIndex = 13;
            this.metroLabel2.Text = "Конечный адрес";
            base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            base.BorderStyle = global::MetroFramework.Drawing.MetroBorderStyle.FixedSingle;
            base.ClientSize = new global::System.Drawing.Size(0x11c, 0x1ce);
            base.Controls.Add(this.metroLabel2);
            base.Controls.Add(this.metroLabel1);
            base.Controls.Add(this.btnStop);
            base.Controls.Add(this.btnStart);
            base.Controls.Add(this.pgbAddr);
            base.Controls.Add(this.lstDevice);
            base.Controls.Add(this.edtSecondAddr);
            base.Controls.Add(this.edtFirstAddr);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.Name = "frmSearchRS485";
            base.Resizable = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Поиск устройств";
            base.Load += new EventHandler(this.frmSearchRS485_Load);
            this.edtFirstAddr.EndInit();
            this.edtSecondAddr.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        #endregion

        private NumericUpDown edtFirstAddr;
        private NumericUpDown edtSecondAddr;
        private ListView lstDevice;
        private global::System.Windows.Forms.Timer tmrRS485;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private global::MetroFramework.Controls.MetroProgressBar pgbAddr;
        private global::MetroFramework.Controls.MetroButton btnStart;
        private global::MetroFramework.Controls.MetroButton btnStop;
        private global::MetroFramework.Controls.MetroLabel metroLabel1;
        private global::MetroFramework.Controls.MetroLabel metroLabel2;
    }
}
