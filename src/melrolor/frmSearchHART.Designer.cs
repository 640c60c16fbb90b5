using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework.Controls;

namespace melrolor
{
	public partial class frmSearchHART
	{
		private IContainer components = null;

		private ListView lstDevice;

		private ColumnHeader columnHeader1;

		private ColumnHeader columnHeader2;

		private NumericUpDown edtSecondAddr;

		private NumericUpDown edtFirstAddr;

		private Timer tmrHART;

		private MetroButton btnStop;

		private MetroButton btnStart;

		private MetroProgressBar pgbAddr;

		private MetroLabel metroLabel1;

		private MetroLabel metroLabel2;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmSearchHART));
			this.lstDevice = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.edtSecondAddr = new System.Windows.Forms.NumericUpDown();
			this.edtFirstAddr = new System.Windows.Forms.NumericUpDown();
			this.tmrHART = new System.Windows.Forms.Timer(this.components);
			this.btnStop = new MetroFramework.Controls.MetroButton();
			this.btnStart = new MetroFramework.Controls.MetroButton();
			this.pgbAddr = new MetroFramework.Controls.MetroProgressBar();
			this.metroLabel1 = new MetroFramework.Controls.MetroLabel();
			this.metroLabel2 = new MetroFramework.Controls.MetroLabel();
			this.edtSecondAddr.BeginInit();
			this.edtFirstAddr.BeginInit();
			base.SuspendLayout();
			this.lstDevice.Columns.AddRange(new ColumnHeader[]
			{
				this.columnHeader1,
				this.columnHeader2
			});
			this.lstDevice.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.lstDevice.GridLines = true;
			this.lstDevice.Location = new Point(23, 156);
			this.lstDevice.Name = "lstDevice";
			this.lstDevice.ShowItemToolTips = true;
			this.lstDevice.Size = new global::System.Drawing.Size(238, 254);
			this.lstDevice.TabIndex = 15;
			this.lstDevice.UseCompatibleStateImageBehavior = false;
			this.lstDevice.View = System.Windows.Forms.View.Details;
			this.columnHeader1.Text = "Обнаруженные устройства";
			this.columnHeader1.Width = 179;
			this.columnHeader2.Text = "Адрес";
			this.columnHeader2.Width = 54;
			this.edtSecondAddr.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.edtSecondAddr.Location = new Point(211, 95);
			this.edtSecondAddr.Maximum = new decimal(new int[]
			{
				15,
				0,
				0,
				0
			});
			this.edtSecondAddr.Name = "edtSecondAddr";
			this.edtSecondAddr.Size = new global::System.Drawing.Size(50, 26);
			this.edtSecondAddr.TabIndex = 10;
			this.edtSecondAddr.Value = new decimal(new int[]
			{
				15,
				0,
				0,
				0
			});
			this.edtSecondAddr.ValueChanged += new System.EventHandler(this.edtSecondAddr_ValueChanged);
			this.edtFirstAddr.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.edtFirstAddr.Location = new Point(211, 63);
			this.edtFirstAddr.Maximum = new decimal(new int[]
			{
				15,
				0,
				0,
				0
			});
			this.edtFirstAddr.Name = "edtFirstAddr";
			this.edtFirstAddr.Size = new global::System.Drawing.Size(50, 26);
			this.edtFirstAddr.TabIndex = 9;
			this.edtFirstAddr.ValueChanged += new System.EventHandler(this.edtFirstAddr_ValueChanged);
			this.tmrHART.Enabled = true;
			this.tmrHART.Tick += new System.EventHandler(this.tmrHART_Tick);
			this.btnStop.Location = new Point(151, 127);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new global::System.Drawing.Size(110, 23);
			this.btnStop.TabIndex = 17;
			this.btnStop.Text = "Остановить поиск";
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			this.btnStart.Location = new Point(23, 127);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new global::System.Drawing.Size(110, 23);
			this.btnStart.TabIndex = 18;
			this.btnStart.Text = "Начать поиск";
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			this.pgbAddr.Location = new Point(23, 416);
			this.pgbAddr.Name = "pgbAddr";
			this.pgbAddr.Size = new global::System.Drawing.Size(238, 23);
			this.pgbAddr.Step = 1;
			this.pgbAddr.TabIndex = 19;
			this.metroLabel1.AutoSize = true;
			this.metroLabel1.FontSize = MetroFramework.MetroLabelSize.Tall;
			this.metroLabel1.Location = new Point(23, 64);
			this.metroLabel1.Name = "metroLabel1";
			this.metroLabel1.Size = new global::System.Drawing.Size(150, 25);
			this.metroLabel1.TabIndex = 20;
			this.metroLabel1.Text = "Начальный адрес";
			this.metroLabel2.AutoSize = true;
			this.metroLabel2.FontSize = MetroFramework.MetroLabelSize.Tall;
			this.metroLabel2.Location = new Point(23, 96);
			this.metroLabel2.Name = "metroLabel2";
			this.metroLabel2.Size = new global::System.Drawing.Size(141, 25);
			this.metroLabel2.TabIndex = 21;
			this.metroLabel2.Text = "Конечный адрес";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.BorderStyle = MetroFramework.Drawing.MetroBorderStyle.FixedSingle;
			base.ClientSize = new global::System.Drawing.Size(284, 462);
			base.Controls.Add(this.metroLabel2);
			base.Controls.Add(this.metroLabel1);
			base.Controls.Add(this.pgbAddr);
			base.Controls.Add(this.btnStart);
			base.Controls.Add(this.btnStop);
			base.Controls.Add(this.lstDevice);
			base.Controls.Add(this.edtSecondAddr);
			base.Controls.Add(this.edtFirstAddr);
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.Name = "frmSearchHART";
			base.Resizable = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Поиск устройства";
			base.Load += new System.EventHandler(this.frmSearchHART_Load);
			this.edtSecondAddr.EndInit();
			this.edtFirstAddr.EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
