using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Windows.Forms;

namespace melrolor
{
    public partial class frmSetting : MetroFramework.Forms.MetroForm
    {
        public frmSetting()
        {
            InitializeComponent();
        }

        private void frmSetting_Load(object sender, System.EventArgs e)
        {
            object[] Item;

            // Поиск активных портов
            cmbPort.Items.Clear();
            Item = SerialPort.GetPortNames(); //Array of names
            cmbPort.Items.AddRange(Item);
            // Set as text, so a saved port missing from the current list still shows.
            cmbPort.Text = frmMain.devName;

            // Скорость работы
            cmbSpeed.Items.Clear();
            Item = new string[] { "1200", "9600", "19200", "38400", "115200" };
            cmbSpeed.Items.AddRange(Item);
            cmbSpeed.Text = frmMain.devBaud.ToString() ;

            // Разрешение CRC
            ckbCRC.Checked = frmMain.ControlCRC;
        }

        // Сохранение настроек при закрытии формы
        private void frmSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are written back on every close, however the form is closed.
            frmMain.devName = cmbPort.Text;
            // Text that is not a number keeps the previous speed.
            int Baud;
            if (Int32.TryParse(cmbSpeed.Text, out Baud)) frmMain.devBaud = Baud;
            frmMain.ControlCRC = ckbCRC.Checked;
        }

    }
}
