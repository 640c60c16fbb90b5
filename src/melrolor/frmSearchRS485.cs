/*
 * Scans a range of bus addresses on a serial port and lists the ones whose reply passes a CRC
 * check. A background thread opens the port with the port name and speed held in frmMain, sends a
 * request to each address from the first box to the second, and stores each hit in two parallel
 * arrays plus a count. A UI timer polls those shared fields to move the progress bar, append new
 * hits and restore the buttons once the thread clears StartProc.
 */
using System;
using System.Collections.Concurrent;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace melrolor
{
    public partial class frmSearchRS485 : MetroFramework.Forms.MetroForm
    {
        public frmSearchRS485()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by Start; Stop and the end of the scan clear it, and the timer treats false as
        /// finished.
        /// </summary>
        private bool StartProc = false;                     // Маркер запуска стрима
        string[] StrDevice = new string[256]; 
        int[] IntDevice = new int[256]; 
        int CountDevice;                                    // Количество найденных устройств
        int Ind;                                            // Текущий номер адреса
        int Cnt;                                            // Текущий номер устройства обрабатываемого адресным циклом
        Thread tRS485;                                      // Поток поиска

        # region Процедуры RS485

        //****************************************
        //* Вычисление Контрольной суммы CRC
        //****************************************
        public short Get_CRC(byte[] Buf, int L) 
        {
            // This is the CRC-16 used by Modbus RTU: start at 0xFFFF, then fold in each byte bit
            // by bit with the reflected polynomial 0xA001.
            int Start = 0xFFFF;

            for (int i = 0; i < L; i++)
            {
                Start = Start ^ Buf[i];
                for (int j = 8; j != 0; j--)
                {
                    if (((Start) & 0x0001) != 0)
                    {
                        Start = Start >> 1;
                        Start = Start ^ 0xA001;
                    }
                    else
                        Start = Start >> 1;
                }
            }
            return (short)(Start);
        }

        // Функция для оработки потока приемом данных от устройства
        void thrRS485()     
        {
            int i, CntRead;
            byte[] Buf = new byte[100];
            short temp;

            SerialPort SP = new SerialPort(frmMain.devName, frmMain.devBaud, Parity.None, 8, StopBits.One);
            SP.Open();

            Ind = Decimal.ToInt16(edtFirstAddr.Value);
            // After Stop the loop keeps stepping Ind to the end address without sending, so the
            // thread still finishes and closes the port.
            while (Ind <= (int)edtSecondAddr.Value)
            {
                if (StartProc == true)
                {
                    for (i = 0; i < 10; i++) Buf[i] = 0;
                    // Six bytes: the address, function code 0x03 and four fixed request bytes; the
                    // CRC is appended as bytes 6 and 7.
                    Buf[0] = (byte)Ind; Buf[1] = 0x03; Buf[2] = 0x21; Buf[3] = (byte)0; Buf[4] = (byte)0; Buf[5] = 0x14;

                    temp = Get_CRC(Buf, 6);

                    // The CRC goes out low byte first, and replies are checked in the same order.
                    Buf[6] = (byte)temp; Buf[7] = (byte)(temp >> 8);
                    SP.Write(Buf, 0, 8);
                    // The wait grows as the speed drops: at 9600 baud it is 500000 / 9600 + 200 =
                    // 252 ms.
                    Thread.Sleep(500000 / frmMain.devBaud + 200);
                    CntRead = SP.BytesToRead;
                    // A reply needs more than two bytes so that there is data in front of the two
                    // CRC bytes.
                    if (CntRead > 2)
                    {
                        SP.Read(Buf, 0, CntRead);
                        temp = Get_CRC(Buf, CntRead - 2);
                        if ((byte)temp == Buf[CntRead - 2] && ((byte)(temp >> 8)) == Buf[CntRead - 1])
                        {
                            StrDevice[CountDevice] = "Обнаружено устройство Jalnenor по адресу";
                            IntDevice[CountDevice] = Ind;
                            CountDevice = CountDevice + 1;
                        }
                    }
                }
                Ind++;
            }
            SP.Close();
            Thread.Sleep(200); 
            // Cleared only after the port is closed, so the timer and btnStart_Click see the port
            // as free.
            StartProc = false;
        }

        #endregion

        private void btnStart_Click(object sender, System.EventArgs e)
        {
            // After Stop the previous scan still holds the port until it ends, and its end
            // clears StartProc, so it is waited for before a new one starts.
            if (tRS485 != null) tRS485.Join();
            StartProc = true;
            btnStart.Enabled = false;
            btnStop.Enabled = true;
            CountDevice = 0;
            Cnt = 0;
            lstDevice.Items.Clear();
            // One step per address: a range of 1 to 10 gives a maximum of 10.
            pgbAddr.Value = 0; pgbAddr.Maximum = Decimal.ToInt16(edtSecondAddr.Value) - Decimal.ToInt16(edtFirstAddr.Value) + 1;
            tmrRS485.Enabled = true;
            tRS485 = new Thread(new ThreadStart(this.thrRS485));
            tRS485.Priority = System.Threading.ThreadPriority.Normal;
            tRS485.Start();
        }

        private void btnStop_Click(object sender, System.EventArgs e)
        {
            StartProc = false;
        }

        private void edtFirstAddr_ValueChanged(object sender, System.EventArgs e)
        {
            // Keeps the first address no greater than the second, so the scan range is never
            // empty.
            if (edtFirstAddr.Value > edtSecondAddr.Value)
            {
                edtSecondAddr.Value = edtFirstAddr.Value;
            }
        }

        private void edtSecondAddr_ValueChanged(object sender, System.EventArgs e)
        {
            if (edtSecondAddr.Value < edtFirstAddr.Value)
            {
                edtFirstAddr.Value = edtSecondAddr.Value;
            }
        }

        private void frmSearchRS485_Load(object sender, System.EventArgs e)
        {
            btnStop.Enabled = false;
        }

        private void tmrRS485_Tick(object sender, System.EventArgs e)
        {
            int i;
            if (StartProc == false)
            {
                btnStart.Enabled = true;
                btnStop.Enabled = false;
                pgbAddr.Value = pgbAddr.Maximum;
                tmrRS485.Enabled = false;
            } else
            {
                // Progress is the number of addresses already passed, and it stays at zero before
                // the first step.
                if (Ind - Decimal.ToInt16(edtFirstAddr.Value) > 0) pgbAddr.Value = Ind - Decimal.ToInt16(edtFirstAddr.Value);
                if (Cnt < CountDevice)
                {
                    // Cnt counts the rows already shown; because the list was cleared at start,
                    // row i matches array entry i.
                    for (i = Cnt; i < CountDevice; i++)
                    {
                        lstDevice.Items.Add(StrDevice[i]);
                        lstDevice.Items[i].SubItems.Add(IntDevice[i].ToString());
                        Cnt = Cnt + 1;
                    }
                }

            }
        }
    }
}
