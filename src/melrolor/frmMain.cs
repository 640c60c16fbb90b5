/*
 * Configures one device over a serial port, by Modbus RTU on the RS-485 tab or by HART frames on
 * the HART tab; the tab selected when a menu item runs picks the protocol. Connect fills the
 * command combo of the current tab, while picking a model from the list fills both. Choosing a
 * combo item rebuilds that tab's ListView rows and sets which of read, write and polling are
 * offered. Read, write, connect and active timer ticks each build a request in the shared Buf,
 * open their own SerialPort, send, and sleep on the UI thread before taking whatever has arrived.
 * Read, connect and polling then check the reply with Get_CRC or Get_CRC8 and write the values
 * into fixed row indexes, while counters in the status panel record requests, checksum failures
 * and missing replies. Port name and speed come from melrolor.cfg when the form is shown and are
 * saved when it closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace melrolor
{
    public partial class frmMain : MetroFramework.Forms.MetroForm
    {
        /// <summary>
        /// Port name used by every exchange. It is read from melrolor.cfg at startup and written back on
        /// close.
        /// </summary>
        public static string devName = "COM1";        // Переменная хранит номер текущего порта
        /// <summary>
        /// Baud rate for Modbus exchanges. HART read, write, connect and polling always open the port
        /// at 1200 baud, whatever this value is.
        /// </summary>
        public static int devBaud = 9600;             // Переменная хранит скорость последовательного порта на данный момент
        /// <summary>
        /// Only the manual HART read in mnuRead_Click looks at this flag: when it is false, a reply
        /// whose announced length fits the received bytes is accepted without comparing its check
        /// byte. Modbus checks, HART connect and HART polling compare checksums whatever its value.
        /// </summary>
        public static bool ControlCRC = true;         // Переменная хранит знчение флага использования контрольной суммы (CRC) в пакетах при обмене

        /// <summary>
        /// Gates tmrMain_Tick. The timer is enabled in the designer and ticks from startup, but a
        /// tick does nothing until mnuCircle_Click sets this flag, and mnuDisconnect_Click clears
        /// it again.
        /// </summary>
        private bool fCircle = false;   // Флаг работы устройства в циклическом опросе или ручном режиме
        /// <summary>
        /// ErrConnect, ErrCRC and ReadCmd each grow by one per missing reply, failed checksum or
        /// sent read request, and only mnuClear_Click sets them back to zero. Every change is
        /// copied straight into its status label, using the same label prefix as the reset.
        /// </summary>
        int ErrConnect = 0;             // Количество ошибок при связи с прибором
        int ErrCRC = 0;                 // Количество ошибок CRC принятой информации
        int ReadCmd = 0;                // Количество запросов данных
        /// <summary>
        /// Shared by every exchange in this form: a handler builds its request here and then reads
        /// the reply into the same array, so the reply overwrites the request. mnuRead_Click and
        /// mnuConnect_Click zero all of it before building a frame. The HART read and poll paths
        /// zero it again before reading, so any position past the received bytes reads as 0.
        /// </summary>
        byte[] Buf = new byte[100];     // Буфер команд на 100 байт

        public frmMain()
        {
            // InitializeComponent has to run first, because the reflection below needs lstRS485
            // and lstHART to exist.
            InitializeComponent();

            this.DoubleBuffered = true;
            // ListView.DoubleBuffered is protected, so it is found with a NonPublic instance
            // lookup and set by reflection. Both lists have their cell text rewritten on every
            // read and every poll tick, and double buffering paints those updates off-screen
            // before showing them.
            Type dgvType = this.lstRS485.GetType();
            PropertyInfo pi = dgvType.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(this.lstRS485, true, null);  

            dgvType = this.lstHART.GetType();
            pi = dgvType.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(this.lstHART, true, null);
        }

        //Функция подсчета контрольной суммы пакета Модбаса, возвращает значение
        public short Get_CRC(byte[] Buf,int L)
        {
            // Modbus RTU CRC-16: the value starts at 0xFFFF, and each byte is XORed into its low
            // end, then shifted right eight times, with the reflected polynomial 0xA001 XORed in
            // whenever the bit shifted out was 1. For the request 01 03 00 00 00 01 the result is
            // 0x0A84, which the callers put on the wire low byte first as 84 0A.
            int CRC = 0xFFFF;

            // Covers Buf[0 .. L-1]. Callers pass 6 for a read request, 7 plus the byte count for a
            // write, and Cnt - 2 when checking a reply, so that the reply's own two CRC bytes are
            // left out.
            for (int s = 0; s < L; s++)
            {
                CRC ^= Buf[s];
                for (int i = 8; i != 0; i--)
                {
                    if ((CRC & 0x0001) != 0)
                    {
                        CRC >>= 1;
                        CRC ^= (int)0xA001;
                    }    
                    else
                        CRC >>= 1;
                }
            }
            // CRC never exceeds 0xFFFF, but the cast to short makes values from 0x8000 upward
            // negative. Callers only take (byte)CRC and (byte)(CRC >> 8), and the sign-extended
            // upper bits never reach those two bytes.
            return (short)CRC;
        }

        /// <summary>
        /// HART check byte: the XOR of bytes N to L-1. N is the preamble count, so the 0xFF
        /// preamble bytes are left out. Example: delimiter 0x02, address 0x80, command 0, count 0
        /// give 0x82.
        /// </summary>
        public byte Get_CRC8(byte[] Buf, int L, int N)
        {
            int Cnt;
            byte CRC = 0;

            // With N >= L the loop does not run, and the result is 0.
            for (Cnt = N; Cnt < L; Cnt++)
            {
                CRC ^= Buf[Cnt];
            }
            // Requests carry this value, and reply checks compare the received byte with it.
            return CRC;
        }
       
        //Подготудения к запуску программы
        private void frmMain_Shown(object sender, EventArgs e)
        {
            //Чтение файла настроек
            if (File.Exists("melrolor.cfg"))
            {
                // melrolor.cfg is opened relative to the current directory, not the executable's
                // folder.
                FileStream AFSR = new FileStream("melrolor.cfg", FileMode.Open);
                StreamReader ASR = new StreamReader(AFSR);
                // The local string Buf hides the byte buffer field inside this method. Each line
                // is read as key::value, so PortCommunication::COM3 splits into PortCommunication
                // and COM3. A line with another key or with no :: matches no case and is skipped.
                // A bare matching key with no separator throws on tokens[1], and a PortSpeed value
                // that isn't an integer throws from int.Parse.
                string Buf = ASR.ReadLine();
                while (Buf != null)
                {
                    string[] tokens = Regex.Split(Buf, "::");
                    switch (tokens[0])
                    {
                        case "PortCommunication":
                            // Values go into the static fields that every later exchange opens its
                            // port with. A key missing from the file leaves the default COM1 or
                            // 9600 in place.
                            devName = tokens[1];
                            break;

                        case "PortSpeed":
                            devBaud = int.Parse(tokens[1]);
                            break;
                    }
                    Buf = ASR.ReadLine();
                }
                // Closing the StreamReader also closes the FileStream under it, which releases
                // melrolor.cfg for the write in frmMain_FormClosing.
                ASR.Close();
            }
            else MessageBox.Show("Файл конфигурации программы не обнаружен. Программа продолжит работу с параметрами по умолчанию.", "Внимание");

            // The designer fills cmbRegAddrRS485 with three items. Both combos are emptied and
            // disabled here, so nothing can be chosen, and no read or write can run, until Connect
            // or a model from the list fills them again.
            cmbRegAddrRS485.Items.Clear();
            cmbRegAddrRS485.Enabled = false;
            cmbCmdHART.Items.Clear();
            cmbCmdHART.Enabled = false;
        }

        /// <summary>
        /// FileMode.Create truncates the file, so only the two keys written here survive. Any other
        /// lines in melrolor.cfg are lost on close.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including Exit from the menu. The two lines written here have
            // the key::value form that frmMain_Shown parses on the next start.
            FileStream AFSW = new FileStream("melrolor.cfg", FileMode.Create);
            StreamWriter ASW = new StreamWriter(AFSW);

            string Buf = "PortCommunication::" + devName;
            ASW.WriteLine(Buf);
            Buf = "PortSpeed::" + devBaud;
            ASW.WriteLine(Buf);
            ASW.Close();
        }

        private void mnuSetting_Click(object sender, EventArgs e)
        {
            // ShowDialog keeps this handler waiting until frmSetting closes. Passing this form as
            // owner lets CenterParent place the dialog over the main window.
            frmSetting FS = new frmSetting();
            FS.StartPosition = FormStartPosition.CenterParent;
            FS.ShowDialog(this);
        }

        private void mnuClear_Click(object sender, EventArgs e)
        {
            // Each counter is reset together with its label. The label texts match the prefixes
            // used where the counters are incremented, such as "Ошибка связи: " + ErrConnect, so
            // the next error continues from 1.
            ErrConnect = 0;
            tssErrorConnection.Text = "Ошибка связи: 0";

            ErrCRC = 0;
            tssErrorCRC.Text = "Ошибка CRC: 0";

            ReadCmd = 0;
            tssReadCommand.Text = "Количество запросов: 0";
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so leaving through the menu also saves melrolor.cfg.
            Close();
        }
        
        /// <summary>
        /// Performs one request for the item chosen on the current tab and puts the decoded values
        /// into that tab's list. Nothing is sent while the combo shows no text. The reply is
        /// whatever has arrived after a fixed sleep, with no loop waiting for more bytes, so a
        /// device that sends nothing in time counts as a connection error.
        /// </summary>
        private void mnuRead_Click(object sender, EventArgs e)
        {
            short CRC;
            int Cnt=0, i, BC;
            string Buff,S;
            Union uBuf = new Union();
            float f = 0;
            bool fCRC=false;
            
            // All 100 bytes are zeroed, so bytes left over from an earlier, longer exchange cannot
            // appear in this request or be read as part of its reply.
            for (i = 0; i < 100; i++) Buf[i]=0;
            if (tbcMain.SelectedTab == tbpRS485)
            {
                // An empty combo text means no area is chosen; the handler then sends nothing and
                // changes no counter.
                if (cmbRegAddrRS485.Text != "")
                {//Посылка и приём сообщения по выбранному параметру
                    // Modbus frames use the configured port name and speed with 8 data bits, no
                    // parity and one stop bit. The port is opened for this one click and closed at
                    // the end of the branch.
                    SerialPort RS = new SerialPort(devName, devBaud, Parity.None, 8, StopBits.One);
                    RS.Open();

                    Buf[0] = (byte)edtAddrRS485.Value; //Адрес ведомого
                    Buf[1] = 3;   //Команда Modbus - чтение
                    
                    // The chosen area sets the starting register and the register count: 0x2000
                    // with 2 registers for Связь, and 0x2100 or 0x2200 with 20 registers for
                    // Характеристики and Данные. A 20-register read returns 40 data bytes.
                    if (cmbRegAddrRS485.SelectedItem.ToString() == "Связь")//Параметры RS-485
                    {
                        Buf[2] = 0x20; Buf[3] = 0x00;
                        Buf[4] = 0; Buf[5] = 2;
                    }

                    if (cmbRegAddrRS485.SelectedItem.ToString() == "Характеристики")//Области стандартизации
                    {
                        Buf[2] = 0x21; Buf[3] = 0x00;
                        Buf[4] = 0; Buf[5] = 20;
                    }

                    if (cmbRegAddrRS485.SelectedItem.ToString() == "Данные")//Области данных
                    {
                        Buf[2] = 0x22; Buf[3] = 0x00;
                        Buf[4] = 0; Buf[5] = 20;
                    }

                    if (cmbRegAddrRS485.SelectedItem.ToString() == "Параметры")//Области данных
                    {
                        Buf[2] = 0x30; Buf[3] = 0x00;
                        Buf[4] = 0; Buf[5] = 20;
                    }

                    // The CRC covers Buf[0..5], and it is stored low byte first in Buf[6] and
                    // Buf[7], making the 8-byte frame sent next. For example, address 1 with Связь
                    // sends 01 03 20 00 00 02 followed by its two CRC bytes.
                    CRC = Get_CRC(Buf, 6);
                    Buf[6] = (byte)CRC;
                    CRC >>= 8;
                    Buf[7] = (byte)CRC;

                    RS.Write(Buf, 0, 8);
                    // The request counter grows on every send, whether or not a reply follows.
                    ReadCmd++;
                    tssReadCommand.Text = "Количество запросов: " + ReadCmd;
                    // There is no read loop: whatever has arrived 500 ms after Write is taken as
                    // the whole reply. At 9600 baud the 45-byte reply to a 20-register read (3
                    // header bytes, 40 data bytes, 2 CRC bytes) takes about 47 ms.
                    Thread.Sleep(500);//Задержка на посылку

                    Cnt = RS.BytesToRead;
                    // A single byte holds no CRC and counts as no answer.
                    if (Cnt > 1)
                    {//Дождались приёма
                        // The reply starts at Buf[0] with address, function and byte count,
                        // followed by the data and two CRC bytes, so data byte k sits at Buf[3 +
                        // k].
                        RS.Read(Buf, 0, Cnt);
                        // A two-byte reply makes Cnt - 2 zero, and the CRC stays 0xFFFF.
                        CRC = Get_CRC(Buf, Cnt - 2);
                        // The received CRC is compared low byte first, mirroring how the request's
                        // CRC was stored. Both bytes must match, or the reply counts as a CRC
                        // error and the list keeps its old values.
                        if (((byte)CRC == Buf[Cnt - 2]) && ((byte)(CRC >> 8) == Buf[Cnt - 1]))
                        {//Пакет данных без ошибок - обработка
                            if (cmbRegAddrRS485.SelectedItem.ToString() == "Связь")
                            {
                                // The four Связь values are counted back from the end of the
                                // reply. With the expected 9-byte reply (3 header bytes, 4 data
                                // bytes, 2 CRC bytes), Buf[Cnt - 6] .. Buf[Cnt - 3] are Buf[3] ..
                                // Buf[6]. Two registers give four data bytes, and each byte
                                // becomes its own row.
                                lstRS485.Items[0].Text = Buf[Cnt - 6].ToString();
                                lstRS485.Items[1].Text = Buf[Cnt - 5].ToString();
                                // The tooltip is chosen from the row's new text. A value outside
                                // the listed codes keeps whatever tooltip the row had before. The
                                // parity and stop-bit rows below follow the same rule.
                                switch(lstRS485.Items[1].Text)
                                {
                                    case "0":
                                        lstRS485.Items[1].ToolTipText = "0 - скорость обмена 9600";
                                        break;

                                    case "1":
                                        lstRS485.Items[1].ToolTipText = "1 - скорость обмена 1200";
                                        break;

                                    case "2":
                                        lstRS485.Items[1].ToolTipText = "2 - скорость обмена 2400";
                                        break;

                                    case "3":
                                        lstRS485.Items[1].ToolTipText = "3 - скорость обмена 4800";
                                        break;

                                    case "4":
                                        lstRS485.Items[1].ToolTipText = "4 - скорость обмена 9600";
                                        break;

                                    case "5":
                                        lstRS485.Items[1].ToolTipText = "5 - скорость обмена 19200";
                                        break;

                                    case "6":
                                        lstRS485.Items[1].ToolTipText = "6 - скорость обмена 38400";
                                        break;

                                    case "7":
                                        lstRS485.Items[1].ToolTipText = "7 - скорость обмена 115200";
                                        break;
                                }

                                lstRS485.Items[2].Text = Buf[Cnt - 4].ToString();
                                switch (lstRS485.Items[2].Text)
                                {
                                    case "0":
                                        lstRS485.Items[2].ToolTipText = "0 - без паритета";
                                        break;

                                    case "1":
                                        lstRS485.Items[2].ToolTipText = "1 - без паритета";
                                        break;

                                    case "2":
                                        lstRS485.Items[2].ToolTipText = "2 - четный паритет";
                                        break;

                                    case "3":
                                        lstRS485.Items[2].ToolTipText = "3 - нечетный паритет";
                                        break;
                                }

                                lstRS485.Items[3].Text = Buf[Cnt - 3].ToString();
                                switch (lstRS485.Items[3].Text)
                                {
                                    case "0":
                                        lstRS485.Items[3].ToolTipText = "0 - 1 стоповый бит";
                                        break;

                                    case "1":
                                        lstRS485.Items[3].ToolTipText = "1 - 1 стоповый бит";
                                        break;

                                    case "2":
                                        lstRS485.Items[3].ToolTipText = "2 - 1.5 стоповых бита";
                                        break;

                                    case "3":
                                        lstRS485.Items[3].ToolTipText = "3 - 2 стоповых бита";
                                        break;
                                }
                            }
                            if (cmbRegAddrRS485.SelectedItem.ToString() == "Характеристики")
                            {
                                // Buf[3] .. Buf[7], the first five data bytes, are shown as
                                // lowercase hex with each byte padded to two digits, so bytes 0x01
                                // 0xAB give "01ab". Buf[8] .. Buf[10] then fill rows 1 to 3 as
                                // single bytes.
                                Buff = "";
                                for (i = 3; i < 8; i++)
                                {
                                    S = Convert.ToString(Buf[i], 16);
                                    if (S.Length == 1) S = "0" + S;
                                    Buff += S;
                                }
                                lstRS485.Items[0].Text = (Buff);
                                lstRS485.Items[1].Text = Buf[8].ToString();
                                lstRS485.Items[2].Text = Buf[9].ToString();
                                lstRS485.Items[3].Text = Buf[10].ToString();
                                // Each float takes two registers. The bytes go into uBuf in the
                                // order Buf[12], Buf[11], Buf[14], Buf[13], so the two bytes of
                                // each register are swapped while the two registers keep their
                                // order. Rows 4 to 6 come from Buf[11..22].
                                uBuf.byte1 = Buf[12];
                                uBuf.byte2 = Buf[11];
                                uBuf.byte3 = Buf[14];
                                uBuf.byte4 = Buf[13];
                                lstRS485.Items[4].Text = uBuf.fValue.ToString();
                                uBuf.byte1 = Buf[16];
                                uBuf.byte2 = Buf[15];
                                uBuf.byte3 = Buf[18];
                                uBuf.byte4 = Buf[17];
                                lstRS485.Items[5].Text = uBuf.fValue.ToString();
                                uBuf.byte1 = Buf[20];
                                uBuf.byte2 = Buf[19];
                                uBuf.byte3 = Buf[22];
                                uBuf.byte4 = Buf[21];
                                lstRS485.Items[6].Text = uBuf.fValue.ToString();
                            }

                            if (cmbRegAddrRS485.SelectedItem.ToString() == "Данные")
                            {
                                // Row 0 is blanked instead of being filled from the reply.
                                lstRS485.Items[0].Text = "";

                                // Rows 1 and 2 are floats from Buf[7..10] and Buf[11..14], with
                                // the same byte swap inside each register as in Характеристики.
                                uBuf.byte1 = Buf[8];
                                uBuf.byte2 = Buf[7];
                                uBuf.byte3 = Buf[10];
                                uBuf.byte4 = Buf[9];
                                lstRS485.Items[1].Text = uBuf.fValue.ToString();
                                uBuf.byte1 = Buf[12];
                                uBuf.byte2 = Buf[11];
                                uBuf.byte3 = Buf[14];
                                uBuf.byte4 = Buf[13];
                                lstRS485.Items[2].Text = uBuf.fValue.ToString();
                                uBuf.byte1 = Buf[16];
                                uBuf.byte2 = Buf[15];
                                uBuf.byte3 = Buf[18];
                                uBuf.byte4 = Buf[17];
                                // The accumulated volume is spread over three floats and combined
                                // as first × 1000 + second + third / 1000; floats 1, 234 and 500
                                // give 1234.5. The sum is kept in a float, so only about seven
                                // significant digits survive.
                                f = uBuf.fValue;
                                uBuf.byte1 = Buf[20];
                                uBuf.byte2 = Buf[19];
                                uBuf.byte3 = Buf[22];
                                uBuf.byte4 = Buf[21];
                                f = f * 1000 + uBuf.fValue;
                                uBuf.byte1 = Buf[24];
                                uBuf.byte2 = Buf[23];
                                uBuf.byte3 = Buf[26];
                                uBuf.byte4 = Buf[25];
                                f = f + uBuf.fValue / 1000;

                                lstRS485.Items[3].Text = f.ToString();
                            }

                            if (cmbRegAddrRS485.SelectedItem.ToString() == "Параметры")
                            {
                                uBuf.byte1 = Buf[4];
                                uBuf.byte2 = Buf[3];
                                uBuf.byte3 = Buf[6];
                                uBuf.byte4 = Buf[5];
                                lstRS485.Items[0].Text = uBuf.fValue.ToString();
                                uBuf.byte1 = Buf[8];
                                uBuf.byte2 = Buf[7];
                                uBuf.byte3 = Buf[10];
                                uBuf.byte4 = Buf[9];
                                lstRS485.Items[1].Text = uBuf.fValue.ToString();
                                uBuf.byte1 = Buf[12];
                                uBuf.byte2 = Buf[11];
                                uBuf.byte3 = Buf[14];
                                uBuf.byte4 = Buf[13];
                                lstRS485.Items[2].Text = uBuf.fValue.ToString();
                                uBuf.byte1 = Buf[16];
                                uBuf.byte2 = Buf[15];
                                uBuf.byte3 = Buf[18];
                                uBuf.byte4 = Buf[17];
                                lstRS485.Items[3].Text = uBuf.fValue.ToString();
                                uBuf.byte1 = Buf[20];
                                uBuf.byte2 = Buf[19];
                                uBuf.byte3 = Buf[22];
                                uBuf.byte4 = Buf[21];
                                lstRS485.Items[4].Text = uBuf.fValue.ToString();
                                uBuf.byte1 = Buf[24];
                                uBuf.byte2 = Buf[23];
                                uBuf.byte3 = Buf[26];
                                uBuf.byte4 = Buf[25];
                                lstRS485.Items[5].Text = uBuf.fValue.ToString();
                                uBuf.byte1 = Buf[28];
                                uBuf.byte2 = Buf[27];
                                uBuf.byte3 = Buf[30];
                                uBuf.byte4 = Buf[29];
                                lstRS485.Items[6].Text = uBuf.fValue.ToString();
                            }
                        }    
                        else
                        {//Где-то накосячили с байт-кодами
                            // A reply that arrived but failed its CRC is counted here, not as a
                            // connection error.
                            ErrCRC++;
                            tssErrorCRC.Text = "Ошибка CRC: " + ErrCRC;
                        }
                    }   
                    else
                    {//Нет ответа
                        // Zero or one byte after the wait counts as no reply.
                        ErrConnect++;
                        tssErrorConnection.Text = "Ошибка связи: " + ErrConnect;
                    }
                    // The port is closed on both outcomes, so the next exchange, which opens its
                    // own SerialPort on the same name, can get it; opening a port that is still
                    // held fails.
                    RS.Close();
                }
            }
            else
            {
                // An empty command text means no HART command is chosen; the handler then sends
                // nothing.
                if (cmbCmdHART.Text != "")
                {//Посылка и приём сообщения по выбранному параметру
                    // HART framing uses odd parity with 8 data bits and one stop bit, so each
                    // character is 11 bits on the line: start, eight data, parity and stop.
                    SerialPort RS = new SerialPort(devName, 1200, Parity.Odd, 8, StopBits.One);
                    RS.Open();

                    // The frame starts with edtPreHART.Value bytes of 0xFF (3 to 15, from the
                    // control's limits), then the delimiter 2 and the address byte. With 5
                    // preambles, address 2 and Идентификатор, the frame is FF FF FF FF FF 02 82 00
                    // 00 80: ten bytes, with check byte 0x80 = 02 ^ 82 ^ 00 ^ 00.
                    Cnt = 0;
                    for (i = 0; i < edtPreHART.Value; i++) Buf[Cnt++] = 0xFF;
                    Buf[Cnt++] = 2;

                    // Adding 0x80 sets the top bit of the address byte, so addresses 0 to 15 from
                    // edtAddrHART become 0x80 to 0x8F.
                    Buf[Cnt++] = (byte)(edtAddrHART.Value + 0x80);

                    // Each item adds its command number and a byte count of 0, so the request
                    // carries no data.
                    if (cmbCmdHART.SelectedItem.ToString() == "Идентификатор")
                    {
                        Buf[Cnt++] = 0; Buf[Cnt++] = 0;
                    }

                    if (cmbCmdHART.SelectedItem.ToString() == "Переменные")
                    {
                        Buf[Cnt++] = 3; Buf[Cnt++] = 0;
                    }

                    if (cmbCmdHART.SelectedItem.ToString() == "Ток")
                    {
                        Buf[Cnt++] = 2; Buf[Cnt++] = 0;
                    }

                    if (cmbCmdHART.SelectedItem.ToString() == "Сообщение")
                    {
                        Buf[Cnt++] = 12; Buf[Cnt++] = 0;
                    }

                    if (cmbCmdHART.SelectedItem.ToString() == "Тэг")
                    {
                        Buf[Cnt++] = 13; Buf[Cnt++] = 0;
                    }

                    if (cmbCmdHART.SelectedItem.ToString() == "Сенсор")
                    {
                        Buf[Cnt++] = 14; Buf[Cnt++] = 0;
                    }

                    if (cmbCmdHART.SelectedItem.ToString() == "Диапазон расхода")
                    {
                        Buf[Cnt++] = 15; Buf[Cnt++] = 0;
                    }

                    // The checksum starts after the preambles, so it covers the delimiter,
                    // address, command and count. Cnt is passed before it is incremented past the
                    // check byte.
                    Buf[Cnt] = Get_CRC8(Buf, Cnt, (int)edtPreHART.Value); Cnt++;

                    // RTS is raised before Write and dropped 200 ms later. At 11 bits per
                    // character and 1200 baud, one byte takes about 9.2 ms, so the longest request
                    // here (15 preambles plus 5 bytes, 20 in all) takes about 183 ms and fits
                    // within that window.
                    RS.RtsEnable = true;
                    RS.Write(Buf, 0, Cnt);
                    ReadCmd++;
                    tssReadCommand.Text = "Количество запросов: " + ReadCmd;
                    Thread.Sleep(200);//Задержка на время обратной запсии автомата посылки данных
                    RS.RtsEnable = false;
                    // Another 800 ms pass after RTS drops before the reply is taken, so one manual
                    // HART read holds the UI thread for about a second.
                    Thread.Sleep(800);//Задержка на посылку

                    Cnt = RS.BytesToRead;
                    // An empty buffer counts as no reply. A count of 100 or more is treated the
                    // same way, since reading that many bytes would not fit into the 100-byte Buf.
                    if ((Cnt > 0) && (Cnt < 100))
                    {//Дождались приёма
                        // Zeroing before Read means the search below, and any field that lies past
                        // the received bytes, sees 0 instead of what is left of the request.
                        for (i = 0; i < 100; i++) Buf[i] = 0;
                        RS.Read(Buf, 0, Cnt);

                        // The frame is taken to start at the first byte equal to 6, which skips
                        // the 0xFF preambles and anything else in front of it. If no byte is 6, BC
                        // ends at 100, the length test below fails, and the reply counts as a CRC
                        // error.
                        for (BC = 0; BC < 100; BC++)
                            if (Buf[BC] == 6) break;

                        // BC < 90 keeps BC + 3 (the byte count) inside the 100-byte buffer. The
                        // frame the count announces must lie within the bytes of this reply.
                        if ((BC < 90) && (BC + Buf[BC + 3] + 5 <= Cnt))
                        {
                            // Frame length is delimiter, address, command and byte count, then
                            // count data bytes, then the check byte: count + 5 bytes from BC. With
                            // BC = 5 and count 14 this gives Cnt = 24, with the check byte at
                            // Buf[23] and the XOR running over Buf[5..22]. Bytes received after
                            // that point are ignored.
                            Cnt = BC + Buf[BC + 3] + 5;
                            i = Get_CRC8(Buf, Cnt - 1, BC);
                            // ControlCRC only takes effect after the length test has passed; a
                            // reply whose announced frame runs past the received bytes is rejected
                            // either way.
                            if (ControlCRC)
                            {
                                // The device's check byte is compared against the XOR.
                                if (Buf[Cnt - 1]== i) fCRC = true;
                            }
                            else fCRC = true;
                        }
                        else fCRC = false;

                        if (fCRC)
                        {//Пакет данных без ошибок - обработка
                            if (cmbCmdHART.SelectedItem.ToString() == "Идентификатор")
                            {
                                // The data after the byte count start with two status bytes at BC
                                // + 4 and BC + 5. They are shown as their decimal texts joined
                                // together, so 0 and 0 give "00", and 0 and 64 give "064". Any
                                // text other than "00" turns the status row red, and "00" turns it
                                // back to black.
                                lstHART.Items[9].Text = Buf[BC + 4].ToString() + Buf[BC + 5].ToString();
                                if (lstHART.Items[9].Text != "00") lstHART.Items[9].ForeColor = Color.Red;
                                else lstHART.Items[9].ForeColor = Color.Black;
                                // Rows 0 to 7 take the single bytes at BC + 7 .. BC + 14; the byte
                                // at BC + 6 is not shown.
                                lstHART.Items[0].Text = Buf[BC + 7].ToString();
                                lstHART.Items[1].Text = Buf[BC + 8].ToString();
                                lstHART.Items[2].Text = Buf[BC + 9].ToString();
                                lstHART.Items[3].Text = Buf[BC + 10].ToString();
                                lstHART.Items[4].Text = Buf[BC + 11].ToString();
                                lstHART.Items[5].Text = Buf[BC + 12].ToString();
                                lstHART.Items[6].Text = Buf[BC + 13].ToString();
                                lstHART.Items[7].Text = Buf[BC + 14].ToString();
                                Buff = "";
                                // The three bytes at BC + 15 .. BC + 17 are shown as six lowercase
                                // hex digits, so 00 12 AB gives "0012ab".
                                for (i = BC + 15; i < BC + 18; i++)
                                {
                                    S = Convert.ToString(Buf[i], 16);
                                    if (S.Length == 1) S = "0" + S;
                                    Buff += S;
                                }
                                lstHART.Items[8].Text = (Buff);
                            }

                            if (cmbCmdHART.SelectedItem.ToString() == "Переменные")
                            {
                                lstHART.Items[9].Text = Buf[BC + 4].ToString() + Buf[BC + 5].ToString();
                                if (lstHART.Items[9].Text != "00") lstHART.Items[9].ForeColor = Color.Red;
                                else lstHART.Items[9].ForeColor = Color.Black;
                                // HART floats go into uBuf in fully reversed order, with the byte
                                // at BC + 9 as byte1 and the one at BC + 6 as byte4.
                                // mnuWrite_Click sends floats as byte4 first and byte1 last, the
                                // mirror of this, so a value read and written back keeps its
                                // bytes.
                                uBuf.byte1 = Buf[BC + 9];
                                uBuf.byte2 = Buf[BC + 8];
                                uBuf.byte3 = Buf[BC + 7];
                                uBuf.byte4 = Buf[BC + 6];
                                lstHART.Items[0].Text = (uBuf.fValue.ToString());
                                // After the first float come four groups of one unit byte and one
                                // float. The units at BC + 10, 15, 20 and 25 fill rows 1, 3, 5 and
                                // 7, and each float after its unit fills the next even row, up to
                                // BC + 29.
                                lstHART.Items[1].Text = Buf[BC + 10].ToString();
                                uBuf.byte1 = Buf[BC + 14];
                                uBuf.byte2 = Buf[BC + 13];
                                uBuf.byte3 = Buf[BC + 12];
                                uBuf.byte4 = Buf[BC + 11];
                                lstHART.Items[2].Text = (uBuf.fValue.ToString());
                                lstHART.Items[3].Text = Buf[BC + 15].ToString();
                                uBuf.byte1 = Buf[BC + 19];
                                uBuf.byte2 = Buf[BC + 18];
                                uBuf.byte3 = Buf[BC + 17];
                                uBuf.byte4 = Buf[BC + 16];
                                lstHART.Items[4].Text = (uBuf.fValue.ToString());
                                lstHART.Items[5].Text = Buf[BC + 20].ToString();
                                uBuf.byte1 = Buf[BC + 24];
                                uBuf.byte2 = Buf[BC + 23];
                                uBuf.byte3 = Buf[BC + 22];
                                uBuf.byte4 = Buf[BC + 21];
                                lstHART.Items[6].Text = (uBuf.fValue.ToString());
                                lstHART.Items[7].Text = Buf[BC + 25].ToString();
                                uBuf.byte1 = Buf[BC + 29];
                                uBuf.byte2 = Buf[BC + 28];
                                uBuf.byte3 = Buf[BC + 27];
                                uBuf.byte4 = Buf[BC + 26];
                                lstHART.Items[8].Text = (uBuf.fValue.ToString());
                            }

                            if (cmbCmdHART.SelectedItem.ToString() == "Ток")
                            {
                                lstHART.Items[3].Text = Buf[BC + 4].ToString() + Buf[BC + 5].ToString();
                                if (lstHART.Items[3].Text != "00") lstHART.Items[3].ForeColor = Color.Red;
                                else lstHART.Items[3].ForeColor = Color.Black;
                                uBuf.byte1 = Buf[BC + 9];
                                uBuf.byte2 = Buf[BC + 8];
                                uBuf.byte3 = Buf[BC + 7];
                                uBuf.byte4 = Buf[BC + 6];
                                lstHART.Items[0].Text = (uBuf.fValue.ToString());
                                // Percent of range treats the value as a 4–20 mA current: (I − 4)
                                // / 16 × 100, so 12 mA shows 50 and 4 mA shows 0. Row 2, the set
                                // current, is not touched here; it holds the value mnuWrite_Click
                                // sends.
                                lstHART.Items[1].Text = (((uBuf.fValue - 4) / 16) * 100).ToString();
                            }

                            if (cmbCmdHART.SelectedItem.ToString() == "Сообщение")
                            {
                                lstHART.Items[1].Text = Buf[BC + 4].ToString() + Buf[BC + 5].ToString();
                                if (lstHART.Items[1].Text != "00") lstHART.Items[1].ForeColor = Color.Red;
                                else lstHART.Items[1].ForeColor = Color.Black;
                                // The message is the 24 bytes from BC + 6, each turned into the
                                // char with the same code, so 0x41 shows as "A". Spaces added by a
                                // write stay at the end of the text.
                                lstHART.Items[0].Text ="";
                                for (i=BC+6;i<BC+30;i++)
                                    lstHART.Items[0].Text += Convert.ToChar(Buf[i]);
                            }

                            if (cmbCmdHART.SelectedItem.ToString() == "Тэг")
                            {
                                lstHART.Items[3].Text = Buf[BC + 4].ToString() + Buf[BC + 5].ToString();
                                if (lstHART.Items[3].Text != "00") lstHART.Items[3].ForeColor = Color.Red;
                                else lstHART.Items[3].ForeColor = Color.Black;
                                // The 6-byte tag and the 12-byte descriptor lie end to end from BC
                                // + 6, the same lengths mnuWrite_Click pads them to.
                                lstHART.Items[0].Text = "";
                                for (i = BC + 6; i < BC + 12; i++)
                                    lstHART.Items[0].Text += Convert.ToChar(Buf[i]);
                                
                                lstHART.Items[1].Text = "";
                                for (i = BC + 12; i < BC + 24; i++)
                                    lstHART.Items[1].Text += Convert.ToChar(Buf[i]);

                                // The date is three bytes shown as decimal numbers joined by dots,
                                // the form that writing parses, so it reads back as written.
                                lstHART.Items[2].Text = Buf[BC + 24]+"."+ Buf[BC + 25]+"." + Buf[BC + 26];
                            }

                            if (cmbCmdHART.SelectedItem.ToString() == "Сенсор")
                            {
                                lstHART.Items[5].Text = Buf[BC + 4].ToString() + Buf[BC + 5].ToString();
                                if (lstHART.Items[5].Text != "00") lstHART.Items[5].ForeColor = Color.Red;
                                else lstHART.Items[5].ForeColor = Color.Black;
                                // Row 0 is built from the three bytes at BC + 6 .. BC + 8 turned
                                // into chars. Row 1 is the unit byte at BC + 9, and rows 2 to 4
                                // are floats in reversed byte order from BC + 10, BC + 14 and BC +
                                // 18.
                                lstHART.Items[0].Text = "";
                                for (i = BC + 6; i < BC + 9; i++)
                                    lstHART.Items[0].Text += Convert.ToChar(Buf[i]);

                                lstHART.Items[1].Text = Buf[BC + 9].ToString();
                                uBuf.byte1 = Buf[BC + 13];
                                uBuf.byte2 = Buf[BC + 12];
                                uBuf.byte3 = Buf[BC + 11];
                                uBuf.byte4 = Buf[BC + 10];
                                lstHART.Items[2].Text = uBuf.fValue.ToString();
                                uBuf.byte1 = Buf[BC + 17];
                                uBuf.byte2 = Buf[BC + 16];
                                uBuf.byte3 = Buf[BC + 15];
                                uBuf.byte4 = Buf[BC + 14];
                                lstHART.Items[3].Text = uBuf.fValue.ToString();
                                uBuf.byte1 = Buf[BC + 21];
                                uBuf.byte2 = Buf[BC + 20];
                                uBuf.byte3 = Buf[BC + 19];
                                uBuf.byte4 = Buf[BC + 18];
                                lstHART.Items[4].Text = uBuf.fValue.ToString();
                            }

                            if (cmbCmdHART.SelectedItem.ToString() == "Диапазон расхода")
                            {
                                lstHART.Items[2].Text = Buf[BC + 4].ToString() + Buf[BC + 5].ToString();
                                if (lstHART.Items[2].Text != "00") lstHART.Items[2].ForeColor = Color.Red;
                                else lstHART.Items[2].ForeColor = Color.Black;
                                // Two floats, from BC + 9 and BC + 13, fill the upper and lower
                                // value rows; the bytes at BC + 6 .. BC + 8 are not shown.
                                uBuf.byte1 = Buf[BC + 12];
                                uBuf.byte2 = Buf[BC + 11];
                                uBuf.byte3 = Buf[BC + 10];
                                uBuf.byte4 = Buf[BC + 9];
                                lstHART.Items[0].Text = (uBuf.fValue.ToString());
                                uBuf.byte1 = Buf[BC + 16];
                                uBuf.byte2 = Buf[BC + 15];
                                uBuf.byte3 = Buf[BC + 14];
                                uBuf.byte4 = Buf[BC + 13];
                                lstHART.Items[1].Text = (uBuf.fValue.ToString());
                            }
                        }
                        else
                        {
                            // In this path, a reply that was received but whose frame could not be
                            // found or did not fit the received bytes is also counted here, not as
                            // a connection error.
                            ErrCRC++;
                            tssErrorCRC.Text = "Ошибка CRC: " + ErrCRC;
                        }
                    }
                    else
                    {//Нет ответа
                        ErrConnect++;
                        tssErrorConnection.Text = "Ошибка связи: " + ErrConnect;
                    }
                    RS.Close();
                }
            }
        }

        /// <summary>
        /// Sends the values now shown in the tab's list back to the device, so the row texts are
        /// the source of every data byte. Text that int.Parse, float.Parse or byte.Parse rejects
        /// throws before the port is opened. No counter changes and nothing is displayed; any reply
        /// is only read into Buf.
        /// </summary>
        private void mnuWrite_Click(object sender, EventArgs e)
        {
            short CRC;
            int Cnt=0, i,NR;
            string Buff;
            Union uBuf = new Union();

            if (tbcMain.SelectedTab==tbpRS485)
            {//Посылка и приём сообщения по выбранному параметру

                // Unlike the read path, the port is opened only after the whole frame has been
                // built.
                SerialPort RS = new SerialPort(devName, devBaud, Parity.None, 8, StopBits.One);

                // Modbus write-multiple frame: address, function, start register high and low,
                // register count high and low, byte count in Buf[6], data from Buf[7], then the
                // CRC.
                Buf[0] = (byte)edtAddrRS485.Value; //Адрес ведомого
                Buf[1] = 16;   //Команда Modbus - запись
                Buf[4] = 0;
                
                // Связь writes two registers as four single bytes, each row's text cast to byte.
                // Only the low eight bits are kept, so "300" is sent as 44.
                if (cmbRegAddrRS485.SelectedItem.ToString() == "Связь")//Параметры RS-485
                {
                    Buf[2] = 0x20; Buf[3] = 0x00;
                    Buf[5] = 2;
                    Buf[7] = (byte)int.Parse(lstRS485.Items[0].Text);
                    Buf[8] = (byte)int.Parse(lstRS485.Items[1].Text);
                    Buf[9] = (byte)int.Parse(lstRS485.Items[2].Text);
                    Buf[10] = (byte)int.Parse(lstRS485.Items[3].Text);
                }

                if (cmbRegAddrRS485.SelectedItem.ToString() == "3000h")//Параметры алгоритма
                {
                    Buf[5] = 4;
                    for (NR = 0; NR < 6; NR++)
                    {
                        uBuf.fValue = float.Parse (lstRS485.Items[NR].Text);
                        Buf[7 + NR * 4] = uBuf.byte1;
                        Buf[8 + NR * 4] = uBuf.byte2;
                        Buf[9 + NR * 4] = uBuf.byte3;
                        Buf[10 + NR * 4] = uBuf.byte4;
                    }
                }

                if (cmbRegAddrRS485.SelectedItem.ToString() == "3100h")//Характеристики
                {
                    Buf[5] = 42;
                    for (NR = 0; NR < 21; NR++)
                    {
                        uBuf.fValue = float.Parse(lstRS485.Items[NR].Text);
                        Buf[7 + NR * 4] = uBuf.byte1;
                        Buf[8 + NR * 4] = uBuf.byte2;
                        Buf[9 + NR * 4] = uBuf.byte3;
                        Buf[10 + NR * 4] = uBuf.byte4;
                    }
                }

                if (cmbRegAddrRS485.SelectedItem.ToString() == "3200h")//Области данных
                {
                    Buf[5] = 40;
                    for (NR = 0; NR < 20; NR++)
                    {
                        uBuf.fValue = float.Parse(lstRS485.Items[NR].Text);
                        Buf[7 + NR * 4] = uBuf.byte1;
                        Buf[8 + NR * 4] = uBuf.byte2;
                        Buf[9 + NR * 4] = uBuf.byte3;
                        Buf[10 + NR * 4] = uBuf.byte4;
                    }
                }

                if (cmbRegAddrRS485.SelectedItem.ToString() == "3300h")//Области данных
                {
                    Buf[5] = 40;
                    for (NR = 0; NR < 20; NR++)
                    {
                        uBuf.fValue = float.Parse(lstRS485.Items[NR].Text);
                        Buf[7 + NR * 4] = uBuf.byte1;
                        Buf[8 + NR * 4] = uBuf.byte2;
                        Buf[9 + NR * 4] = uBuf.byte3;
                        Buf[10 + NR * 4] = uBuf.byte4;
                    }
                }

                // The byte count is twice the register count. For Связь, 2 registers give 4 bytes
                // and Cnt = 11, so the CRC over Buf[0..10] lands in Buf[11] and Buf[12], and 13
                // bytes are sent.
                Buf[6] = (byte)(Buf[5] * 2);

                Cnt = 7 + Buf[6];
                CRC = Get_CRC(Buf, Cnt);
                Buf[Cnt] = (byte)CRC;
                CRC >>= 8;
                Buf[Cnt + 1] = (byte)CRC;

                RS.Open();
                RS.Write(Buf, 0, Cnt + 2);
                // The wait scales with speed, 50000 / devBaud + 200 ms in integer arithmetic: 205
                // ms at 9600 baud and 241 ms at 1200 baud.
                Thread.Sleep(50000/devBaud+200);//Задержка на посылку

                // Whatever arrives is read into Buf, but it is neither checked nor shown.
                Cnt = RS.BytesToRead;
                if (Cnt > 0)
                {//Дождались приёма
                    RS.Read(Buf, 0, Cnt);
                }
                RS.Close();
            }
            else
            {
                // Each HART write branch opens the port once its frame is built, then sends and
                // waits by itself. If no command matches, the port is not opened.
                SerialPort RS = new SerialPort(devName, 1200, Parity.Odd, 8, StopBits.One);

                // The prefix is the same as for a read: preambles, delimiter 2 and address byte.
                // Each branch below adds a command, a byte count and the data, appends the check
                // byte, then opens the port, sends and waits on its own.
                Cnt = 0;
                for (i = 0; i < edtPreHART.Value; i++) Buf[Cnt++] = 0xFF;
                Buf[Cnt++] = 2;

                Buf[Cnt++] = (byte)(edtAddrHART.Value + 0x80);

                if (cmbCmdHART.SelectedItem.ToString() == "Ток")
                {
                    // Command 40 carries 4 data bytes: the float from row 2, the set current, sent
                    // with uBuf's byte4 first, the mirror of how the read paths fill uBuf.
                    Buf[Cnt++] = 40; Buf[Cnt++] = 4;
                    uBuf.fValue = float.Parse(lstHART.Items[2].Text);
                    Buf[Cnt++] = uBuf.byte4;
                    Buf[Cnt++] = uBuf.byte3;
                    Buf[Cnt++] = uBuf.byte2;
                    Buf[Cnt++] = uBuf.byte1;

                    // As in the reads, the XOR starts after the preambles, and here it also covers
                    // the data bytes.
                    Buf[Cnt] = Get_CRC8(Buf, Cnt, (int)edtPreHART.Value); Cnt++;

                    RS.Open();
                    RS.RtsEnable = true;
                    RS.Write(Buf, 0, Cnt);
                    Thread.Sleep(200);//Пауза перед приёмом
                    RS.RtsEnable = false;
                    Thread.Sleep(500);//Задержка на посылку

                    Cnt = RS.BytesToRead;
                    if (Cnt > 0)
                    {//Дождались приёма
                        RS.Read(Buf, 0, Cnt);
                    }
                }

                if (cmbCmdHART.SelectedItem.ToString() == "Сообщение")
                {
                    Buf[Cnt++] = 17; 
                    Buf[Cnt++] = 24;

                    // The message is made exactly 24 characters: shorter text is padded with
                    // spaces, and longer text is cut to its first 24. Each char is cast to byte,
                    // keeping its low eight bits, so only characters up to U+00FF come back
                    // unchanged when the message is read.
                    Buff = lstHART.Items[0].Text;
                    if (Buff.Length<24)
                    {
                        for (i=Buff.Length;i<24;i++)
                            Buff += " ";
                    }

                    for (i = 0; i < 24; i++) Buf[Cnt+i] = (byte)Buff[i];
                    Cnt +=24;

                    Buf[Cnt] = Get_CRC8(Buf, Cnt, (int)edtPreHART.Value); Cnt++;

                    RS.Open();
                    RS.RtsEnable = true;
                    RS.Write(Buf, 0, Cnt);
                    Thread.Sleep(200);//Задержка на автомат передачи
                    RS.RtsEnable = false;
                    Thread.Sleep(500);//Задержка на посылку

                    Cnt = RS.BytesToRead;
                    if (Cnt > 0)
                    {//Дождались приёма
                        RS.Read(Buf, 0, Cnt);
                    }
                }

                if (cmbCmdHART.SelectedItem.ToString() == "Тэг")
                {
                    // The byte count 21 is 6 tag bytes, 12 descriptor bytes and 3 date bytes.
                    Buf[Cnt++] = 18; 
                    Buf[Cnt++] = 21;

                    // The tag and the descriptor are padded with spaces to 6 and 12 characters, or
                    // cut to those lengths, and their chars are cast to bytes as in the message
                    // write.
                    Buff = lstHART.Items[0].Text;
                    if (Buff.Length < 6)
                    {
                        for (i = Buff.Length; i < 6; i++)
                            Buff += " ";
                    }
                    for (i = 0; i < 6; i++) Buf[Cnt + i] = (byte)Buff[i];
                    Cnt += 6;

                    Buff = lstHART.Items[1].Text;
                    if (Buff.Length < 12)
                    {
                        for (i = Buff.Length; i < 12; i++)
                            Buff += " ";
                    }
                    for (i = 0; i < 12; i++) Buf[Cnt + i] = (byte)Buff[i];
                    Cnt += 12;

                    Buff = lstHART.Items[2].Text;
                    // The date row must hold three dot-separated numbers from 0 to 255, such as
                    // "1.2.3". Fewer parts, or a part outside that range, throws before the port
                    // is opened; parts after the third are ignored.
                    string[] tokens = Regex.Split(Buff, "\\.");

                    Buf[Cnt++] = byte.Parse(tokens[0]);
                    Buf[Cnt++] = byte.Parse(tokens[1]);
                    Buf[Cnt++] = byte.Parse(tokens[2]);
                  

                    Buf[Cnt] = Get_CRC8(Buf, Cnt, (int)edtPreHART.Value); Cnt++;

                    RS.Open();
                    RS.RtsEnable = true;
                    RS.Write(Buf, 0, Cnt);
                    Thread.Sleep(200);//Задержка на автомат передачи
                    RS.RtsEnable = false;
                    Thread.Sleep(500);//Задержка на посылку

                    Cnt = RS.BytesToRead;
                    if (Cnt > 0)
                    {//Дождались приёма
                        RS.Read(Buf, 0, Cnt);
                    }
                }

                if (cmbCmdHART.SelectedItem.ToString() == "Преамбулы")
                {
                    // Command 59 carries one data byte: the row text parsed as int and cast to
                    // byte, so values above 255 lose their upper bits.
                    Buf[Cnt++] = 59; 
                    Buf[Cnt++] = 1;
                    Buf[Cnt++] = (byte)int.Parse(lstHART.Items[0].Text);
                    Buf[Cnt] = Get_CRC8(Buf, Cnt, (int)edtPreHART.Value); Cnt++;

                    RS.Open();
                    RS.RtsEnable = true;
                    RS.Write(Buf, 0, Cnt);
                    Thread.Sleep(200);//Задержка на автомат передачи
                    RS.RtsEnable = false;
                    Thread.Sleep(500);//Задержка на посылку

                    Cnt = RS.BytesToRead;
                    if (Cnt > 0)
                    {//Дождались приёма
                        RS.Read(Buf, 0, Cnt);
                    }
                }

                if (cmbCmdHART.SelectedItem.ToString() == "Полевой адрес")
                {
                    // Same shape as the preamble write: command 6 with a single byte, taken from
                    // row 0 and truncated to eight bits.
                    Buf[Cnt++] = 6; 
                    Buf[Cnt++] = 1;
                    Buf[Cnt++] = (byte)int.Parse(lstHART.Items[0].Text);
                    Buf[Cnt] = Get_CRC8(Buf, Cnt, (int)edtPreHART.Value); Cnt++;

                    RS.Open();
                    RS.RtsEnable = true;
                    RS.Write(Buf, 0, Cnt);
                    Thread.Sleep(200);//Задержка на автомат передачи
                    RS.RtsEnable = false;
                    Thread.Sleep(500);//Задержка на посылку

                    Cnt = RS.BytesToRead;
                    if (Cnt > 0)
                    {//Дождались приёма
                        RS.Read(Buf, 0, Cnt);
                    }
                }

                if (cmbCmdHART.SelectedItem.ToString() == "Диапазон расхода")
                {
                    Buf[Cnt++] = 35; Buf[Cnt++] = 9; Buf[Cnt++] = 19;
                    uBuf.fValue = float.Parse(lstHART.Items[0].Text);
                    Buf[Cnt++] = uBuf.byte4;
                    Buf[Cnt++] = uBuf.byte3;
                    Buf[Cnt++] = uBuf.byte2;
                    Buf[Cnt++] = uBuf.byte1;
                    uBuf.fValue = float.Parse(lstHART.Items[1].Text);
                    Buf[Cnt++] = uBuf.byte4;
                    Buf[Cnt++] = uBuf.byte3;
                    Buf[Cnt++] = uBuf.byte2;
                    Buf[Cnt++] = uBuf.byte1;

                    Buf[Cnt] = Get_CRC8(Buf, Cnt, (int)edtPreHART.Value); Cnt++;

                    RS.Open();
                    RS.RtsEnable = true;
                    RS.Write(Buf, 0, Cnt);
                    Thread.Sleep(200);//Задержка на автомат передачи
                    RS.RtsEnable = false;
                    Thread.Sleep(500);//Задержка на посылку

                    Cnt = RS.BytesToRead;
                    if (Cnt > 0)
                    {//Дождались приёма
                        RS.Read(Buf, 0, Cnt);
                    }
                }
                RS.Close();
            }
        }

        /// <summary>
        /// With fCircle false, a tick returns at once. An active tick performs one exchange for the
        /// current tab and item, like mnuRead_Click but with its own waits and checks, and it
        /// blocks the UI thread while it sleeps. mnuCircle_Click sets the interval to 1000 ms for
        /// RS-485 and 2000 ms for HART, where one exchange alone sleeps 1000 ms.
        /// </summary>
        private void tmrMain_Tick(object sender, EventArgs e)
        {
            short CRC;
            int Cnt=0,i,BC;
            string Buff,S;
            Union uBuf = new Union();
            float f=0;

            if (fCircle)
            {
                if (tbcMain.SelectedTab == tbpRS485)
                {//Посылка и приём сообщения по выбранному параметру

                    // A fresh port is opened on each tick and closed at its end, so no port stays
                    // open between ticks.
                    SerialPort RS = new SerialPort(devName, devBaud, Parity.None, 8, StopBits.One);
                    RS.Open();

                    Buf[0] = (byte)edtAddrRS485.Value; //Адрес ведомого
                    Buf[1] = 3;   //Команда Modbus - чтение

                    Buff = cmbRegAddrRS485.Text;
                    Cnt = Buff.Length - 1;
                    Buff = "";
                    for (i = 0; i < Cnt; i++)
                    {
                        Buff += cmbRegAddrRS485.Text[i];
                    }
                    // The register low byte and the count high byte are fixed at 0; the chosen
                    // area sets the register high byte and the count, as in mnuRead_Click.
                    Buf[3] = 0;
                    Buf[4] = 0;

                    if (cmbRegAddrRS485.SelectedItem.ToString() == "Связь") //Параметры RS-485
                    {
                        Buf[2] = 0x20;
                        Buf[5] = 2;
                    }

                    if (cmbRegAddrRS485.SelectedItem.ToString() == "Характеристики")//Области стандартизации
                    {
                        Buf[2] = 0x21;
                        Buf[5] = 20;
                    }

                    if (cmbRegAddrRS485.SelectedItem.ToString() == "Данные")//Области данных
                    {
                        Buf[2] = 0x22;
                        Buf[5] = 20;
                    }

                    CRC = Get_CRC(Buf, 6);
                    Buf[6] = (byte)CRC;
                    CRC >>= 8;
                    Buf[7] = (byte)CRC;

                    RS.Write(Buf, 0, 8);
                    ReadCmd++;
                    tssReadCommand.Text = "Количество запросов: " + ReadCmd;
                    // The wait here is 200 ms, against 500 ms in a manual read. A 45-byte reply to
                    // a 20-register read takes about 47 ms at 9600 baud and about 375 ms at 1200
                    // baud.
                    Thread.Sleep(200);//Задержка на посылку

                    Cnt = RS.BytesToRead;
                    // As in manual reading, fewer than two bytes counts as a connection error.
                    if (Cnt > 1)
                    {//Дождались приёма
                        RS.Read(Buf, 0, Cnt);
                        CRC = Get_CRC(Buf, Cnt - 2);
                        if (((byte)CRC == Buf[Cnt - 2]) && ((byte)(CRC >> 8) == Buf[Cnt - 1]))
                        {//Пакет данных без ошибок - обработка
                            if (cmbRegAddrRS485.SelectedItem.ToString() == "Связь")
                            {
                                // Unlike mnuRead_Click, polling updates only the values and not
                                // the tooltips that describe them.
                                lstRS485.Items[0].Text = Buf[Cnt - 6].ToString();
                                lstRS485.Items[1].Text = Buf[Cnt - 5].ToString();
                                lstRS485.Items[2].Text = Buf[Cnt - 4].ToString();
                                lstRS485.Items[3].Text = Buf[Cnt - 3].ToString();
                            }

                            // Same layout as in mnuRead_Click: five bytes as hex, three single
                            // bytes, then three floats with the bytes swapped inside each
                            // register.
                            if (cmbRegAddrRS485.SelectedItem.ToString() == "Характеристики")
                            {
                                Buff = "";
                                for (i =3; i <8; i++)
                                {
                                    S = Convert.ToString(Buf[i], 16);
                                    if (S.Length == 1) S = "0" + S;
                                    Buff += S;
                                }
                                lstRS485.Items[0].Text = (Buff);
                                lstRS485.Items[1].Text = Buf[8].ToString();
                                lstRS485.Items[2].Text = Buf[9].ToString();
                                lstRS485.Items[3].Text = Buf[10].ToString();
                                uBuf.byte1 = Buf[12];
                                uBuf.byte2 = Buf[11];
                                uBuf.byte3 = Buf[14];
                                uBuf.byte4 = Buf[13];
                                lstRS485.Items[4].Text = uBuf.fValue.ToString();
                                uBuf.byte1 = Buf[16];
                                uBuf.byte2 = Buf[15];
                                uBuf.byte3 = Buf[18];
                                uBuf.byte4 = Buf[17];
                                lstRS485.Items[5].Text = uBuf.fValue.ToString();
                                uBuf.byte1 = Buf[20];
                                uBuf.byte2 = Buf[19];
                                uBuf.byte3 = Buf[22];
                                uBuf.byte4 = Buf[21];
                                lstRS485.Items[6].Text = uBuf.fValue.ToString();               
                            }

                            if (cmbRegAddrRS485.SelectedItem.ToString() == "Данные")
                            {
                                uBuf.byte1 = Buf[4];
                                uBuf.byte2 = Buf[3];
                                uBuf.byte3 = Buf[4];
                                uBuf.byte4 = Buf[5];
                                lstRS485.Items[0].Text = "";
                                // Rows 1 to 3 are decoded as in mnuRead_Click, including the
                                // volume combined from three floats.
                                uBuf.byte1 = Buf[8];
                                uBuf.byte2 = Buf[7];
                                uBuf.byte3 = Buf[10];
                                uBuf.byte4 = Buf[9];
                                lstRS485.Items[1].Text = uBuf.fValue.ToString();
                                uBuf.byte1 = Buf[12];
                                uBuf.byte2 = Buf[11];
                                uBuf.byte3 = Buf[14];
                                uBuf.byte4 = Buf[13];
                                lstRS485.Items[2].Text = uBuf.fValue.ToString();
                                uBuf.byte1 = Buf[16];
                                uBuf.byte2 = Buf[15];
                                uBuf.byte3 = Buf[18];
                                uBuf.byte4 = Buf[17];
                                f = uBuf.fValue;
                                uBuf.byte1 = Buf[20];
                                uBuf.byte2 = Buf[19];
                                uBuf.byte3 = Buf[22];
                                uBuf.byte4 = Buf[21];
                                f = f * 1000 + uBuf.fValue;
                                uBuf.byte1 = Buf[24];
                                uBuf.byte2 = Buf[23];
                                uBuf.byte3 = Buf[26];
                                uBuf.byte4 = Buf[25];
                                f = f + uBuf.fValue / 1000;

                                lstRS485.Items[3].Text = f.ToString();
                            }
                        }
                        else
                        {//Где-то накосячили с байт-кодами
                            ErrCRC++;
                            tssErrorCRC.Text = "Ошибка CRC: " + ErrCRC;
                        }
                    }
                    else
                    {
                        ErrConnect++;
                        tssErrorConnection.Text = "Ошибка связи: " + ErrConnect;
                    }
                    RS.Close();
                }
                else
                {//Посылка и приём сообщения по выбранному параметру
                    // The HART poll opens the port at 1200 baud with odd parity, as the other HART
                    // exchanges do.
                    SerialPort RS = new SerialPort(devName, 1200, Parity.Odd, 8, StopBits.One);
                    RS.Open();

                    // The HART poll builds the preamble, delimiter and address once. Each command
                    // branch then appends its command, byte count and check byte, sends, and
                    // checks its reply by itself.
                    Cnt = 0;
                    for (i = 0; i < edtPreHART.Value; i++) Buf[Cnt++] = 0xFF;
                    Buf[Cnt++] = 2;
                    Buf[Cnt++] = (byte)(edtAddrHART.Value + 0x80);

                    if (cmbCmdHART.SelectedItem.ToString() == "Идентификатор")
                    {
                        Buf[Cnt++] = 0; Buf[Cnt++] = 0;
                        // At this point Cnt is the index just past the byte count, so the check
                        // byte is placed directly after the request and Cnt then counts it.
                        Buf[Cnt] = Get_CRC8(Buf, Cnt, (int)edtPreHART.Value); Cnt++;
                        // The timing is the same as in a manual read: RTS stays raised for 200 ms
                        // after Write, then 800 ms pass before the reply is taken.
                        RS.RtsEnable = true;

                        RS.Write(Buf, 0, Cnt);
                        ReadCmd++;
                        tssReadCommand.Text = "Количество запросов: " + ReadCmd;
                        Thread.Sleep(200);
                        RS.RtsEnable = false;
                        Thread.Sleep(800);

                        Cnt = RS.BytesToRead;
                        if (Cnt > 0)
                        {
                            for (i = 0; i < 100; i++) Buf[i] = 0;
                            RS.Read(Buf, 0, Cnt);
                            // Here the frame is taken to start at the first byte that isn't 0xFF,
                            // not at the first 6 as in mnuRead_Click. The last received byte is
                            // taken as the check byte, and ControlCRC is not consulted. If every
                            // byte is 0xFF, BC equals Cnt, the XOR covers nothing and gives 0, and
                            // the final 0xFF fails the compare.
                            for (BC = 0; BC < Cnt; BC++)
                                if (Buf[BC] != 255) break;

                            i = Get_CRC8(Buf, Cnt - 1, BC);
                            if (Buf[Cnt - 1] == i)
                            {
                                // The fields are laid out as in the Идентификатор branch of
                                // mnuRead_Click: status at BC + 4 and BC + 5, single bytes from BC
                                // + 7, hex from BC + 15.
                                lstHART.Items[9].Text = Buf[BC + 4].ToString() + Buf[BC + 5].ToString();
                                if (lstHART.Items[9].Text != "00") lstHART.Items[9].ForeColor = Color.Red;
                                else lstHART.Items[9].ForeColor = Color.Black;
                                lstHART.Items[0].Text = Buf[BC + 7].ToString();
                                lstHART.Items[1].Text = Buf[BC + 8].ToString();
                                lstHART.Items[2].Text = Buf[BC + 9].ToString();
                                lstHART.Items[3].Text = Buf[BC + 10].ToString();
                                lstHART.Items[4].Text = Buf[BC + 11].ToString();
                                lstHART.Items[5].Text = Buf[BC + 12].ToString();
                                lstHART.Items[6].Text = Buf[BC + 13].ToString();
                                lstHART.Items[7].Text = Buf[BC + 14].ToString();
                                Buff = "";
                                for (i = BC + 15; i < BC + 18; i++)
                                {
                                    S = Convert.ToString(Buf[i], 16);
                                    if (S.Length == 1) S = "0" + S;
                                    Buff += S;
                                }
                                lstHART.Items[8].Text = (Buff);
                            }
                            else
                            {
                                ErrCRC++;
                                tssErrorCRC.Text = "Ошибка CRC: " + ErrCRC;
                            }
                        }
                        else
                        {
                            ErrConnect++;
                            tssErrorConnection.Text = "Ошибка связи: " + ErrConnect;
                        }
                    }

                    if (cmbCmdHART.SelectedItem.ToString() == "Переменные")
                    {
                        Buf[Cnt++] = 3; Buf[Cnt++] = 0;
                        Buf[Cnt] = Get_CRC8(Buf, Cnt, (int)edtPreHART.Value); Cnt++;
                        RS.RtsEnable = true;

                        RS.Write(Buf, 0, Cnt);
                        ReadCmd++;
                        tssReadCommand.Text = "Количество запросов: " + ReadCmd;
                        Thread.Sleep(200);
                        RS.RtsEnable = false;
                        Thread.Sleep(800);

                        Cnt = RS.BytesToRead;
                        if (Cnt > 0)
                        {
                            for (i = 0; i < 100; i++) Buf[i] = 0;
                            RS.Read(Buf, 0, Cnt);
                            for (BC = 0; BC < Cnt; BC++)
                                if (Buf[BC] != 255) break;

                            i = Get_CRC8(Buf, Cnt - 1, BC);
                            if (Buf[Cnt - 1] == i)
                            {
                                lstHART.Items[9].Text = Buf[BC + 4].ToString() + Buf[BC + 5].ToString();
                                if (lstHART.Items[9].Text != "00") lstHART.Items[9].ForeColor = Color.Red;
                                else lstHART.Items[9].ForeColor = Color.Black;
                                // Same decoding as the manual Переменные read: a first float in
                                // reversed byte order, then four unit-and-float groups ending at
                                // BC + 29.
                                uBuf.byte1 = Buf[BC + 9];
                                uBuf.byte2 = Buf[BC + 8];
                                uBuf.byte3 = Buf[BC + 7];
                                uBuf.byte4 = Buf[BC + 6];
                                lstHART.Items[0].Text =(uBuf.fValue.ToString());
                                lstHART.Items[1].Text = Buf[BC + 10].ToString();
                                uBuf.byte1 = Buf[BC + 14];
                                uBuf.byte2 = Buf[BC + 13];
                                uBuf.byte3 = Buf[BC + 12];
                                uBuf.byte4 = Buf[BC + 11];
                                lstHART.Items[2].Text = (uBuf.fValue.ToString());
                                lstHART.Items[3].Text = Buf[BC + 15].ToString();
                                uBuf.byte1 = Buf[BC + 19];
                                uBuf.byte2 = Buf[BC + 18];
                                uBuf.byte3 = Buf[BC + 17];
                                uBuf.byte4 = Buf[BC + 16];
                                lstHART.Items[4].Text = (uBuf.fValue.ToString());
                                lstHART.Items[5].Text = Buf[BC + 20].ToString();
                                uBuf.byte1 = Buf[BC + 24];
                                uBuf.byte2 = Buf[BC + 23];
                                uBuf.byte3 = Buf[BC + 22];
                                uBuf.byte4 = Buf[BC + 21];
                                lstHART.Items[6].Text = (uBuf.fValue.ToString());
                                lstHART.Items[7].Text = Buf[BC + 25].ToString();
                                uBuf.byte1 = Buf[BC + 29];
                                uBuf.byte2 = Buf[BC + 28];
                                uBuf.byte3 = Buf[BC + 27];
                                uBuf.byte4 = Buf[BC + 26];
                                lstHART.Items[8].Text =(uBuf.fValue.ToString());
                            }
                            else
                            {
                                ErrCRC++;
                                tssErrorCRC.Text = "Ошибка CRC: " + ErrCRC;
                            }
                        }
                        else
                        {
                            ErrConnect++;
                            tssErrorConnection.Text = "Ошибка связи: " + ErrConnect;
                        }
                    }

                    if (cmbCmdHART.SelectedItem.ToString() == "Ток")
                    {
                        Buf[Cnt++] = 2; Buf[Cnt++] = 0;
                        Buf[Cnt] = Get_CRC8(Buf, Cnt, (int)edtPreHART.Value); Cnt++;
                        RS.RtsEnable = true;

                        RS.Write(Buf, 0, Cnt);
                        ReadCmd++;
                        tssReadCommand.Text = "Количество запросов: " + ReadCmd;
                        Thread.Sleep(200);
                        RS.RtsEnable = false;
                        Thread.Sleep(800);

                        Cnt = RS.BytesToRead;
                        if (Cnt > 0)
                        {
                            for (i = 0; i < 100; i++) Buf[i] = 0;
                            RS.Read(Buf, 0, Cnt);
                            for (BC = 0; BC < Cnt; BC++)
                                if (Buf[BC] != 255) break;
                            i = Get_CRC8(Buf, Cnt - 1, BC);
                            if (Buf[Cnt - 1] == i)
                            {
                                lstHART.Items[3].Text = Buf[BC + 4].ToString() + Buf[BC + 5].ToString();
                                if (lstHART.Items[3].Text != "00") lstHART.Items[3].ForeColor = Color.Red;
                                else lstHART.Items[3].ForeColor = Color.Black;
                                uBuf.byte1 = Buf[BC + 9];
                                uBuf.byte2 = Buf[BC + 8];
                                uBuf.byte3 = Buf[BC + 7];
                                uBuf.byte4 = Buf[BC + 6];
                                lstHART.Items[0].Text = (uBuf.fValue.ToString());
                                // Percent of range again uses (I − 4) / 16 × 100, so 20 mA shows
                                // 100.
                                lstHART.Items[1].Text = (((uBuf.fValue - 4) / 16) * 100).ToString();
                            }
                            else
                            {
                                ErrCRC++;
                                tssErrorCRC.Text = "Ошибка CRC: " + ErrCRC;
                            }
                        }
                        else
                        {
                            ErrConnect++;
                            tssErrorConnection.Text = "Ошибка связи: " + ErrConnect;
                        }
                    }

                    if (cmbCmdHART.SelectedItem.ToString() == "Сообщение")
                    {
                        Buf[Cnt++] = 12; Buf[Cnt++] = 0;
                        Buf[Cnt] = Get_CRC8(Buf, Cnt, (int)edtPreHART.Value); Cnt++;
                        RS.RtsEnable = true;

                        RS.Write(Buf, 0, Cnt);
                        ReadCmd++;
                        tssReadCommand.Text = "Количество запросов: " + ReadCmd;
                        Thread.Sleep(200);
                        RS.RtsEnable = false;
                        Thread.Sleep(800);

                        Cnt = RS.BytesToRead;
                        if (Cnt > 0)
                        {
                            for (i = 0; i < 100; i++) Buf[i] = 0;
                            RS.Read(Buf, 0, Cnt);
                            for (BC = 0; BC < Cnt; BC++)
                                if (Buf[BC] != 255) break;
                            i = Get_CRC8(Buf, Cnt - 1, BC);
                            if (Buf[Cnt - 1] == i)
                            {
                                lstHART.Items[1].Text = Buf[BC + 4].ToString() + Buf[BC + 5].ToString();
                                if (lstHART.Items[1].Text != "00") lstHART.Items[1].ForeColor = Color.Red;
                                else lstHART.Items[1].ForeColor = Color.Black;
                                // The 24 characters come from BC + 6 onward, one char per byte, as
                                // in manual reading.
                                lstHART.Items[0].Text = "";
                                for (i = BC + 6; i < BC + 30; i++)
                                    lstHART.Items[0].Text += Convert.ToChar(Buf[i]);
                            }
                            else
                            {
                                ErrCRC++;
                                tssErrorCRC.Text = "Ошибка CRC: " + ErrCRC;
                            }
                        }
                        else
                        {
                            ErrConnect++;
                            tssErrorConnection.Text = "Ошибка связи: " + ErrConnect;
                        }
                    }

                    if (cmbCmdHART.SelectedItem.ToString() == "Тэг")
                    {
                        Buf[Cnt++] = 13; Buf[Cnt++] = 0;
                        Buf[Cnt] = Get_CRC8(Buf, Cnt, (int)edtPreHART.Value); Cnt++;
                        RS.RtsEnable = true;

                        RS.Write(Buf, 0, Cnt);
                        ReadCmd++;
                        tssReadCommand.Text = "Количество запросов: " + ReadCmd;
                        Thread.Sleep(200);
                        RS.RtsEnable = false;
                        Thread.Sleep(800);

                        Cnt = RS.BytesToRead;
                        if (Cnt > 0)
                        {
                            for (i = 0; i < 100; i++) Buf[i] = 0;
                            RS.Read(Buf, 0, Cnt);
                            for (BC = 0; BC < Cnt; BC++)
                                if (Buf[BC] != 255) break;

                            i = Get_CRC8(Buf, Cnt - 1, BC);
                            if (Buf[Cnt - 1] == i)
                            {
                                lstHART.Items[3].Text = Buf[BC + 4].ToString() + Buf[BC + 5].ToString();
                                if (lstHART.Items[3].Text != "00") lstHART.Items[3].ForeColor = Color.Red;
                                else lstHART.Items[3].ForeColor = Color.Black;
                                // The 6-byte tag and the 12-byte descriptor are read as in
                                // mnuRead_Click.
                                lstHART.Items[0].Text = "";
                                for (i = BC + 6; i < BC + 12; i++)
                                    lstHART.Items[0].Text += Convert.ToChar(Buf[i]);

                                lstHART.Items[1].Text = "";
                                for (i = BC + 12; i < BC + 24; i++)
                                    lstHART.Items[1].Text += Convert.ToChar(Buf[i]);

                                // As in manual reading, the date is shown as three decimal numbers
                                // joined by dots.
                                lstHART.Items[2].Text = Buf[BC + 24] + "." + Buf[BC + 25] + "." + Buf[BC + 26];
                            }
                            else
                            {
                                ErrCRC++;
                                tssErrorCRC.Text = "Ошибка CRC: " + ErrCRC;
                            }
                        }
                        else
                        {
                            ErrConnect++;
                            tssErrorConnection.Text = "Ошибка связи: " + ErrConnect;
                        }
                    }

                    if (cmbCmdHART.SelectedItem.ToString() == "Сенсор")
                    {
                        Buf[Cnt++] = 14; Buf[Cnt++] = 0;
                        Buf[Cnt] = Get_CRC8(Buf, Cnt, (int)edtPreHART.Value); Cnt++;
                        RS.RtsEnable = true;

                        RS.Write(Buf, 0, Cnt);
                        ReadCmd++;
                        tssReadCommand.Text = "Количество запросов: " + ReadCmd;
                        Thread.Sleep(200);
                        RS.RtsEnable = false;
                        Thread.Sleep(800);

                        Cnt = RS.BytesToRead;
                        if (Cnt > 0)
                        {
                            for (i = 0; i < 100; i++) Buf[i] = 0;
                            RS.Read(Buf, 0, Cnt);
                            for (BC = 0; BC < Cnt; BC++)
                                if (Buf[BC] != 255) break;

                            i = Get_CRC8(Buf, Cnt - 1, BC);
                            if (Buf[Cnt - 1] == i)
                            {
                                lstHART.Items[5].Text = Buf[BC + 4].ToString() + Buf[BC + 5].ToString();
                                if (lstHART.Items[5].Text != "00") lstHART.Items[5].ForeColor = Color.Red;
                                else lstHART.Items[5].ForeColor = Color.Black;
                                // Same layout as the manual Сенсор read: three chars, a unit byte,
                                // then three reversed-order floats.
                                lstHART.Items[0].Text = "";
                                for (i = BC + 6; i < BC + 9; i++)
                                    lstHART.Items[0].Text += Convert.ToChar(Buf[i]);

                                lstHART.Items[1].Text =Buf[BC + 9].ToString();
                                uBuf.byte1 = Buf[BC + 13];
                                uBuf.byte2 = Buf[BC + 12];
                                uBuf.byte3 = Buf[BC + 11];
                                uBuf.byte4 = Buf[BC + 10];
                                lstHART.Items[2].Text = uBuf.fValue.ToString();
                                uBuf.byte1 = Buf[BC + 17];
                                uBuf.byte2 = Buf[BC + 16];
                                uBuf.byte3 = Buf[BC + 15];
                                uBuf.byte4 = Buf[BC + 14];
                                lstHART.Items[3].Text = uBuf.fValue.ToString();
                                uBuf.byte1 = Buf[BC + 21];
                                uBuf.byte2 = Buf[BC + 20];
                                uBuf.byte3 = Buf[BC + 19];
                                uBuf.byte4 = Buf[BC + 18];
                                lstHART.Items[4].Text = uBuf.fValue.ToString();
                            }
                            else
                            {
                                ErrCRC++;
                                tssErrorCRC.Text = "Ошибка CRC: " + ErrCRC;
                            }
                        }
                        else
                        {
                            ErrConnect++;
                            tssErrorConnection.Text = "Ошибка связи: " + ErrConnect;
                        }
                    }
                    // Items with no branch above, Полевой адрес, Преамбулы and Диапазон расхода,
                    // reach this point with the port opened and nothing sent.
                    RS.Close();
                }
            }
        }

        /// <summary>
        /// Rebuilds lstHART for the chosen command, with each value in column 0 starting at "0" and
        /// its label in column 1. Read, poll and write address these rows by index, so reordering
        /// rows here means changing those indexes too. Where a command has a status row, it is the
        /// last row and is reset to black. The handler also decides which of read, write and
        /// polling are offered.
        /// </summary>
        private void cmbCmdHART_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbCmdHART.SelectedItem.ToString() == "Идентификатор")
            {
                lstHART.Items.Clear();

                lstHART.Items.Add("0");
                lstHART.Items[0].SubItems.Add("Код изготовителя");
                lstHART.Items.Add("0");
                lstHART.Items[1].SubItems.Add("Код типа устройства");
                lstHART.Items.Add("0");
                lstHART.Items[2].SubItems.Add("Число преамбул");
                lstHART.Items.Add("0");
                lstHART.Items[3].SubItems.Add("Версия универсальных команд");
                lstHART.Items.Add("0");
                lstHART.Items[4].SubItems.Add("Версия специфических команд");
                lstHART.Items.Add("0");
                lstHART.Items[5].SubItems.Add("Версия ПО");
                lstHART.Items.Add("0");
                lstHART.Items[6].SubItems.Add("Версия АО");
                lstHART.Items.Add("0");
                lstHART.Items[7].SubItems.Add("Флаги функций устройства");
                lstHART.Items.Add("0");
                lstHART.Items[8].SubItems.Add("Номер прибора");
                lstHART.Items.Add("0");
                lstHART.Items[9].SubItems.Add("Статус устройства");
                lstHART.Items[9].ForeColor = Color.Black;

                // Идентификатор can only be read, so write is turned off while read and polling
                // are turned on.
                mnuRead.Enabled = true;
                mnuWrite.Enabled = false;
                mnuCircle.Enabled = true;
            }

            if (cmbCmdHART.SelectedItem.ToString() == "Переменные")
            {
                lstHART.Items.Clear();

                lstHART.Items.Add("0");
                lstHART.Items[0].SubItems.Add("Ток");
                lstHART.Items.Add("0");
                lstHART.Items[1].SubItems.Add("Код единицы измерения");
                lstHART.Items.Add("0");
                lstHART.Items[2].SubItems.Add("Первая переменная");
                lstHART.Items.Add("0");
                lstHART.Items[3].SubItems.Add("Код единицы измерения");
                lstHART.Items.Add("0");
                lstHART.Items[4].SubItems.Add("Вторая переменная");
                lstHART.Items.Add("0");
                lstHART.Items[5].SubItems.Add("Код единицы измерения");
                lstHART.Items.Add("0");
                lstHART.Items[6].SubItems.Add("Третья переменная");
                lstHART.Items.Add("0");
                lstHART.Items[7].SubItems.Add("Код единицы измерения");
                lstHART.Items.Add("0");
                lstHART.Items[8].SubItems.Add("Четвёртая переменная");
                lstHART.Items.Add("0");
                lstHART.Items[9].SubItems.Add("Статус устройства");
                lstHART.Items[9].ForeColor = Color.Black;

                mnuRead.Enabled = true;
                mnuWrite.Enabled = false;
                mnuCircle.Enabled = true;
            }
            if (cmbCmdHART.SelectedItem.ToString() == "Ток")
            {
                lstHART.Items.Clear();

                // Ток gets a third row, the set current, which no read fills; it is the value
                // mnuWrite_Click sends.
                lstHART.Items.Add("0");
                lstHART.Items[0].SubItems.Add("Ток");
                lstHART.Items.Add("0");
                lstHART.Items[1].SubItems.Add("% от диапазона");
                lstHART.Items.Add("0");
                lstHART.Items[2].SubItems.Add("Заданный ток");
                lstHART.Items.Add("0");
                lstHART.Items[3].SubItems.Add("Статус устройства");
                lstHART.Items[3].ForeColor = Color.Black;

                mnuRead.Enabled = true;
                mnuWrite.Enabled = true;
                mnuCircle.Enabled = true;
            }
            if (cmbCmdHART.SelectedItem.ToString() == "Полевой адрес")
            {
                lstHART.Items.Clear();

                lstHART.Items.Add("0");
                lstHART.Items[0].SubItems.Add("Полевой адрес");

                // Полевой адрес and Преамбулы have a single row and no status row. Reading is
                // turned off because no read branch handles them, and writing is turned on.
                mnuRead.Enabled = false;
                mnuWrite.Enabled = true;
                mnuCircle.Enabled = true;
            }
            if (cmbCmdHART.SelectedItem.ToString() == "Сообщение")
            {
                lstHART.Items.Clear();

                lstHART.Items.Add("0");
                lstHART.Items[0].SubItems.Add("Сообщение");
                lstHART.Items.Add("0");
                lstHART.Items[1].SubItems.Add("Статус устройства");
                lstHART.Items[1].ForeColor = Color.Black;

                mnuRead.Enabled = true;
                mnuWrite.Enabled = true;
                mnuCircle.Enabled = true;
            }
            if (cmbCmdHART.SelectedItem.ToString() == "Тэг")
            {
                lstHART.Items.Clear();

                lstHART.Items.Add("0");
                lstHART.Items[0].SubItems.Add("Тэг");
                lstHART.Items.Add("0");
                lstHART.Items[1].SubItems.Add("Описание");
                lstHART.Items.Add("0");
                lstHART.Items[2].SubItems.Add("Дата");
                lstHART.Items.Add("0");
                lstHART.Items[3].SubItems.Add("Статус устройства");
                lstHART.Items[3].ForeColor = Color.Black;

                mnuRead.Enabled = true;
                mnuWrite.Enabled = true;
                mnuCircle.Enabled = true;
            }
            if (cmbCmdHART.SelectedItem.ToString() == "Сенсор")
            {
                lstHART.Items.Clear();

                lstHART.Items.Add("0");
                lstHART.Items[0].SubItems.Add("Номер сенсора");
                lstHART.Items.Add("0");
                lstHART.Items[1].SubItems.Add("Код единицы измерения");
                lstHART.Items.Add("0");
                lstHART.Items[2].SubItems.Add("Верхнее значение");
                lstHART.Items.Add("0");
                lstHART.Items[3].SubItems.Add("Нижнее значение");
                lstHART.Items.Add("0");
                lstHART.Items[4].SubItems.Add("Минимальная задержка");
                lstHART.Items.Add("0");
                lstHART.Items[5].SubItems.Add("Статус устройства");
                lstHART.Items[5].ForeColor = Color.Black;

                mnuRead.Enabled = true;
                mnuWrite.Enabled = false;
                mnuCircle.Enabled = true;
            }

            // Only mnu1261_Click adds this item to the combo; its settings here allow reading and
            // polling but not writing.
            if (cmbCmdHART.SelectedItem.ToString() == "Диапазон расхода")
            {
                lstHART.Items.Clear();

                lstHART.Items.Add("0");
                lstHART.Items[0].SubItems.Add("Верхнее значение");
                lstHART.Items.Add("0");
                lstHART.Items[1].SubItems.Add("Нижнее значение");
                lstHART.Items.Add("0");
                lstHART.Items[2].SubItems.Add("Статус устройства");
                lstHART.Items[2].ForeColor = Color.Black;

                mnuRead.Enabled = true;
                mnuWrite.Enabled = false;
                mnuCircle.Enabled = true;
            }

            if (cmbCmdHART.SelectedItem.ToString() == "Преамбулы")
            {
                lstHART.Items.Clear();

                lstHART.Items.Add("0");
                lstHART.Items[0].SubItems.Add("Количество преамбул");

                mnuRead.Enabled = false;
                mnuWrite.Enabled = true;
                mnuCircle.Enabled = true;
            }
        }
               
        /// <summary>
        /// Probes the device at the address on the current tab with one read. A reply that passes
        /// the checksum enables the menus and fills that tab's combo. Otherwise a counter grows and
        /// a message box suggests retrying or choosing a model from the list.
        /// </summary>
        private void mnuConnect_Click(object sender, EventArgs e)
        {
            short CRC;
            int Cnt=0, i,BC;
            string Buff= "";
            string Buf1 = "";

            for (i = 0; i < 100; i++) Buf[i] = 0;
            
            if (tbcMain.SelectedTab == tbpRS485)
            {//Посылка и приём сообщения по выбранному параметру
                SerialPort RS = new SerialPort(devName, devBaud, Parity.None, 8, StopBits.One);
                RS.Open();

                Buf[0] = (byte)edtAddrRS485.Value; //Адрес ведомого
                Buf[1] = 3;   //Команда Modbus - чтение
                // Connect reads 20 registers from 0x2100, the same block as the Характеристики
                // read.
                Buf[2] = 0x21; Buf[3] = 0x00;
                Buf[4] = 0; Buf[5] = 20;

                CRC = Get_CRC(Buf, 6);
                Buf[6] = (byte)CRC;
                CRC >>= 8;
                Buf[7] = (byte)CRC;

                RS.Write(Buf, 0, 8);
                ReadCmd++;
                tssReadCommand.Text = "Количество запросов: " + ReadCmd;
                Thread.Sleep(500);//Задержка на посылку

                Cnt = RS.BytesToRead;
                // Fewer than seven bytes counts as no device found: the connection counter grows
                // and a message is shown.
                if (Cnt > 6)
                {//Дождались приёма
                    RS.Read(Buf, 0, Cnt);
                    CRC = Get_CRC(Buf, Cnt - 2);
                    if (((byte)CRC == Buf[Cnt - 2]) && ((byte)(CRC >> 8) == Buf[Cnt - 1]))
                    {//Подключились - состыковали пакета - подключились к устройству
                        mnuConnect.Enabled = false;
                        mnuList.Enabled = false;
                        mnuDisconnect.Enabled = true;
                        mnuRead.Enabled = true;
                        mnuWrite.Enabled = true;
                        mnuCircle.Enabled = true;
                        cmbRegAddrRS485.Enabled = true;
                        // The combo is cleared before the three areas are added, so a repeated
                        // connect never doubles the items.
                        cmbRegAddrRS485.Items.Clear();
                        mnuSearch.Enabled = false;
                        //Обработка ответа

                        Cnt = Buf[5] * 65536 + Buf[6] * 256 + Buf[7];

                        Buff = Buf[8] + "." + Buf[9];
                        Buf1 = "";
                        // The title joins the literal "12XX", the empty Buf1, a version from
                        // Buf[8] and Buf[9], and Cnt, computed above from Buf[5..7] as a
                        // big-endian number. Bytes 01 02 03 and a version of 1 and 2 give "12XX
                        // v1.2 №66051".
                        this.Text = "Конфигуратор приборов серии Jalnenor - 12XX" + Buf1 + " v" + Buff + " №" + Cnt;

                        cmbRegAddrRS485.Items.Add("Связь");
                        cmbRegAddrRS485.Items.Add("Характеристики");
                        cmbRegAddrRS485.Items.Add("Данные");

                        // The list is emptied; its rows appear once an area is chosen in the
                        // combo.
                        lstRS485.Items.Clear();
                    }
                    else
                    {
                        ErrCRC++;
                        tssErrorCRC.Text = "Ошибка CRC: " + ErrCRC;
                        MessageBox.Show("Обнаружена ошибка контрольной суммы. Установите связь ещё раз или выберите из списка.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    ErrConnect++;
                    tssErrorConnection.Text = "Ошибка связи: " + ErrConnect;
                    MessageBox.Show("Устройство не обнаружено. Выберите из списка.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
                RS.Close();
            }
            else
            {//Посылка и приём сообщения по выбранному параметру
                SerialPort RS = new SerialPort(devName, 1200, Parity.Odd, 8, StopBits.One);
                RS.Open();

                Cnt = 0;
                for (i = 0; i < edtPreHART.Value; i++) Buf[Cnt++] = 0xFF;
                Buf[Cnt++] = 2;
                Buf[Cnt++] = (byte)(edtAddrHART.Value + 0x80);

                // HART connect sends command 0 with no data, the same request as an Идентификатор
                // read.
                Buf[Cnt++] = 0;
                Buf[Cnt++] = 0;

                Buf[Cnt] = Get_CRC8(Buf, Cnt, (int)edtPreHART.Value); Cnt++;
                RS.RtsEnable = true;

                RS.Write(Buf, 0, Cnt);
                ReadCmd++;
                tssReadCommand.Text = "Количество запросов: " + ReadCmd;
                // RTS is held for 241 ms here instead of 200 ms; at most 20 bytes are sent, which
                // takes about 183 ms at 1200 baud.
                Thread.Sleep(241);
                RS.RtsEnable = false;
                Thread.Sleep(800);

                Cnt = RS.BytesToRead;
                if (Cnt > 0)
                {
                    for (i = 0; i < 100; i++) Buf[i] = 0;
                    RS.Read(Buf, 0, Cnt);

                    // The frame start and the check are found as in polling: the first byte that
                    // isn't 0xFF begins the frame, the last received byte is the check byte, and
                    // ControlCRC is not consulted.
                    for (BC = 0; BC < Cnt; BC++)
                        if (Buf[BC] != 255) break;
                    
                    i = Get_CRC8(Buf,Cnt-1, BC);
                    if (Buf[Cnt - 1] == i)
                    {//Подключились - состыковали пакета - подключились к устройству
                        this.Text = "Конфигуратор приборов серии Jalnenor - связь установлена";

                        // Items are added without clearing first. The combo was emptied by
                        // frmMain_Shown or mnuDisconnect_Click, and Connect stays disabled until a
                        // disconnect, so the list is never doubled. This list has no Диапазон
                        // расхода.
                        cmbCmdHART.Items.Add("Идентификатор");
                        cmbCmdHART.Items.Add("Переменные");
                        cmbCmdHART.Items.Add("Ток");
                        cmbCmdHART.Items.Add("Полевой адрес");
                        cmbCmdHART.Items.Add("Сообщение");
                        cmbCmdHART.Items.Add("Тэг");
                        cmbCmdHART.Items.Add("Сенсор");
                        cmbCmdHART.Items.Add("Преамбулы");

                        mnuConnect.Enabled = false;
                        mnuList.Enabled = false;
                        mnuDisconnect.Enabled = true;
                        mnuRead.Enabled = true;
                        mnuWrite.Enabled = true;
                        mnuCircle.Enabled = true;
                        // Only the combo of the tab that answered is enabled; the other tab's
                        // combo stays as it was.
                        cmbCmdHART.Enabled = true;
                        mnuSearch.Enabled = false;
                    }
                    else
                    {
                        ErrCRC++;
                        tssErrorCRC.Text = "Ошибка CRC: " + ErrCRC;
                        MessageBox.Show("Обнаружена ошибка контрольной суммы. Установите связь ещё раз или выберите из списка.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    ErrConnect++;
                    tssErrorConnection.Text = "Ошибка связи: " + ErrConnect;
                    MessageBox.Show("Устройство не обнаружено. Выберите из списка.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
                RS.Close();
            }
        }

        /// <summary>
        /// Chooses a model without exchanging anything with the device. Both combos are filled and
        /// enabled and the menus switch to the connected state, so later reads go to whatever
        /// answers at the entered address.
        /// </summary>
        private void mnu1204_Click(object sender, EventArgs e)
        {
            ActiveForm.Text = "Конфигуратор приборов серии Sytetor (Jalnenor) - JALNENOR-1204";

            mnuConnect.Enabled = false;
            mnuList.Enabled = false;
            mnuDisconnect.Enabled = true;
            mnuRead.Enabled = true;
            mnuWrite.Enabled = true;
            mnuCircle.Enabled = true;
            cmbRegAddrRS485.Enabled = true;
            cmbCmdHART.Enabled = true;
            mnuSearch.Enabled = false;

            cmbRegAddrRS485.Items.Clear();
            cmbRegAddrRS485.Items.Add("Связь");
            cmbRegAddrRS485.Items.Add("Характеристики");
            cmbRegAddrRS485.Items.Add("Данные");

            cmbCmdHART.Items.Clear();
            cmbCmdHART.Items.Add("Идентификатор");
            cmbCmdHART.Items.Add("Переменные");
            cmbCmdHART.Items.Add("Ток");
            cmbCmdHART.Items.Add("Полевой адрес");
            cmbCmdHART.Items.Add("Сообщение");
            cmbCmdHART.Items.Add("Тэг");
            cmbCmdHART.Items.Add("Сенсор");
            cmbCmdHART.Items.Add("Преамбулы");
        }

        /// <summary>
        /// Does the same as mnu1204_Click apart from the model name in the title.
        /// </summary>
        private void mnu1223_Click(object sender, EventArgs e)
        {
            ActiveForm.Text = "Конфигуратор приборов серии Sytetor (Jalnenor) - JALNENOR-1223";

            mnuConnect.Enabled = false;
            mnuList.Enabled = false;
            mnuDisconnect.Enabled = true;
            mnuRead.Enabled = true;
            mnuWrite.Enabled = true;
            mnuCircle.Enabled = true;
            cmbRegAddrRS485.Enabled = true;
            cmbCmdHART.Enabled = true;
            mnuSearch.Enabled = false;

            cmbRegAddrRS485.Items.Clear();
            cmbRegAddrRS485.Items.Add("Связь");
            cmbRegAddrRS485.Items.Add("Характеристики");
            cmbRegAddrRS485.Items.Add("Данные");

            cmbCmdHART.Items.Clear();
            cmbCmdHART.Items.Add("Идентификатор");
            cmbCmdHART.Items.Add("Переменные");
            cmbCmdHART.Items.Add("Ток");
            cmbCmdHART.Items.Add("Полевой адрес");
            cmbCmdHART.Items.Add("Сообщение");
            cmbCmdHART.Items.Add("Тэг");
            cmbCmdHART.Items.Add("Сенсор");
            cmbCmdHART.Items.Add("Преамбулы");
        }

        /// <summary>
        /// Returns to the state before connecting. Polling is stopped as mnuCircle_Click turns it
        /// off, so no tick uses the now-empty lists.
        /// </summary>
        private void mnuDisconnect_Click(object sender, EventArgs e)
        {
            fCircle = false;
            mnuCircle.Checked = false;
            this.Text = "Конфигуратор приборов серии Sytetor (Jalnenor) - устройство не выбрано";
            cmbRegAddrRS485.Items.Clear();
            cmbRegAddrRS485.Enabled = false;
            lstRS485.Items.Clear();

            cmbCmdHART.Items.Clear();
            cmbCmdHART.Enabled = false;
            lstHART.Items.Clear();

            mnuConnect.Enabled = true;
            mnuList.Enabled = true;
            mnuDisconnect.Enabled = false;
            mnuRead.Enabled = false;
            mnuWrite.Enabled = false;
            mnuCircle.Enabled = false;
            mnuSearch.Enabled = true;
        }

        private void mnuSearch_Click(object sender, EventArgs e)
        {
           // The search dialog opened depends on the selected tab; both dialogs are modal, with
           // this form as owner.
           if (tbcMain.SelectedTab == tbpRS485)
           {//Поиск устройства по протоколу Sytetor-RS-485     
               frmSearchRS485 FSeRS = new frmSearchRS485();
               FSeRS.StartPosition = FormStartPosition.CenterParent;
               FSeRS.ShowDialog(this);
            }
            else
            {//Поиск устройства по протоколу HART
              frmSearchHART FSeRS = new frmSearchHART();
              FSeRS.StartPosition = FormStartPosition.CenterParent;
              FSeRS.ShowDialog(this);
            }
        }

        private void mnuWorkWithProgram_Click(object sender, EventArgs e)
        {
            //Проверка наличия справочного файла в папке программы - вызывается внешняя программа для просмотра
            if (File.Exists("melrolor.pdf"))
            {
                // The relative path resolves against the current directory, as melrolor.cfg does.
                Help.ShowHelp(this, "melrolor.pdf");
            }
            else MessageBox.Show("Файл справки по данному разделу не обнаружен.", "Внимание");
        }

        /// <summary>
        /// Same as mnu1204_Click except for the title and one extra HART item, Диапазон расхода,
        /// which no other path adds.
        /// </summary>
        private void mnu1261_Click(object sender, EventArgs e)
        {
            ActiveForm.Text = "Конфигуратор приборов серии Sytetor (Jalnenor) - JALNENOR-1261";

            mnuConnect.Enabled = false;
            mnuList.Enabled = false;
            mnuDisconnect.Enabled = true;
            mnuRead.Enabled = true;
            mnuWrite.Enabled = true;
            mnuCircle.Enabled = true;
            cmbRegAddrRS485.Enabled = true;
            cmbCmdHART.Enabled = true;
            mnuSearch.Enabled = false;

            cmbRegAddrRS485.Items.Clear();
            cmbRegAddrRS485.Items.Add("Связь");
            cmbRegAddrRS485.Items.Add("Характеристики");
            cmbRegAddrRS485.Items.Add("Данные");

            cmbCmdHART.Items.Clear();
            cmbCmdHART.Items.Add("Идентификатор");
            cmbCmdHART.Items.Add("Переменные");
            cmbCmdHART.Items.Add("Ток");
            cmbCmdHART.Items.Add("Полевой адрес");
            cmbCmdHART.Items.Add("Сообщение");
            cmbCmdHART.Items.Add("Тэг");
            cmbCmdHART.Items.Add("Сенсор");
            cmbCmdHART.Items.Add("Диапазон расхода");
            cmbCmdHART.Items.Add("Преамбулы");
        }

        /// <summary>
        /// Rebuilds lstRS485 for the chosen area, with each value in column 0 and its label in
        /// column 1; reads and polls write into these rows by index. The handler also sets which of
        /// read, write and polling are offered.
        /// </summary>
        private void cmbRegAddrRS485_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbRegAddrRS485.SelectedItem.ToString() == "Связь")
            {
                lstRS485.Items.Clear();

                lstRS485.Items.Add("0");
                // These tooltips describe code 0. mnuRead_Click replaces them with the text for
                // the code it reads back.
                lstRS485.Items[0].ToolTipText = "Сетевой адрес от 0 до 255";
                lstRS485.Items[0].SubItems.Add("Сетевой адрес");
                lstRS485.Items.Add("0");
                lstRS485.Items[1].ToolTipText = "0 - скорость обмена 9600";
                lstRS485.Items[1].SubItems.Add("Скорость обмена");
                lstRS485.Items.Add("0");
                lstRS485.Items[2].ToolTipText = "0 - без паритета";
                lstRS485.Items[2].SubItems.Add("Чётность");
                lstRS485.Items.Add("0");
                lstRS485.Items[3].ToolTipText = "0 - 1 стоповый бит";
                lstRS485.Items[3].SubItems.Add("Количество стоповых битов");

                // Связь is the only one of the three connected areas that offers writing.
                mnuRead.Enabled = true;
                mnuWrite.Enabled = true;
                mnuCircle.Enabled = true;
            }

            if (cmbRegAddrRS485.SelectedItem.ToString() == "Характеристики")
            {
                lstRS485.Items.Clear();

                lstRS485.Items.Add("0");
                lstRS485.Items[0].SubItems.Add("Номер прибора");
                lstRS485.Items.Add("0");
                lstRS485.Items[1].SubItems.Add("Версия ПО");
                lstRS485.Items.Add("0");
                lstRS485.Items[2].SubItems.Add("Версия АО");
                lstRS485.Items.Add("0");
                lstRS485.Items[3].SubItems.Add("Код единицы измерения");
                lstRS485.Items.Add("0");
                lstRS485.Items[4].SubItems.Add("Верхнее значение");
                lstRS485.Items.Add("0");
                lstRS485.Items[5].SubItems.Add("Нижнее значение");
                lstRS485.Items.Add("0");
                lstRS485.Items[6].SubItems.Add("Время усреднения");
                lstRS485.Items.Add("0");
                lstRS485.Items[7].SubItems.Add("Номер сборки");

                // Характеристики and Данные can only be read and polled.
                mnuRead.Enabled = true;
                mnuWrite.Enabled = false;
                mnuCircle.Enabled = true;
            }

            if (cmbRegAddrRS485.SelectedItem.ToString() == "Данные")
            {
                lstRS485.Items.Clear();

                // Each read blanks row 0, the status, and fills rows 1 to 3 with the decoded
                // values.
                lstRS485.Items.Add("0");
                lstRS485.Items[0].SubItems.Add("Статус устройства");
                lstRS485.Items.Add("0");
                lstRS485.Items[1].SubItems.Add("Текущий расход");
                lstRS485.Items.Add("0");
                lstRS485.Items[2].SubItems.Add("Скорость ультразвука в среде");
                lstRS485.Items.Add("0");
                lstRS485.Items[3].SubItems.Add("Накопленный объём");

                mnuRead.Enabled = true;
                mnuWrite.Enabled = false;
                mnuCircle.Enabled = true;
            }

            if (cmbRegAddrRS485.SelectedItem.ToString() == "Параметры")
            {
                lstRS485.Items.Clear();

                lstRS485.Items.Add("0");
                lstRS485.Items[0].ToolTipText = "Сетевой адрес от 0 до 255";
                lstRS485.Items[0].SubItems.Add("Сетевой адрес");
                lstRS485.Items.Add("0");
                lstRS485.Items[1].ToolTipText = "Возможные значения от 0 до 15";
                lstRS485.Items[1].SubItems.Add("Фильтр канала");
                lstRS485.Items.Add("0");
                lstRS485.Items[2].SubItems.Add("Максимальный расход");
                lstRS485.Items.Add("0");
                lstRS485.Items[3].SubItems.Add("Фильтр сигнала");
                lstRS485.Items.Add("0");
                lstRS485.Items[4].ToolTipText = "Нижний порог сигнала";
                lstRS485.Items[4].SubItems.Add("Минимальная частота сигнала");
                lstRS485.Items.Add("0");
                lstRS485.Items[5].ToolTipText= "Верхний порог сигнала";
                lstRS485.Items[5].SubItems.Add("Максимальная частота сигнала");
                lstRS485.Items.Add("0");
                lstRS485.Items[6].SubItems.Add("Множитель выходной частоты");

                mnuRead.Enabled = true;
                mnuWrite.Enabled = true;
                mnuCircle.Enabled = true;
            }
        }

        /// <summary>
        /// Toggles polling for the current tab. The timer already runs from startup, so only
        /// fCircle and the interval change here. Manual read and write are off while polling runs.
        /// </summary>
        private void mnuCircle_Click(object sender, EventArgs e)
        {
            if (tbcMain.SelectedTab == tbpRS485)
            {
                // The interval is chosen at the moment polling is toggled; switching tabs
                // afterwards keeps the old interval.
                tmrMain.Interval = 1000;
            }
            else
            {
                tmrMain.Interval = 2000;
            }

            fCircle = !fCircle;
                
            if (fCircle)
            {
                mnuCircle.Checked = true;
                mnuRead.Enabled = false;
                mnuWrite.Enabled = false;
            }
            else
            {
                mnuCircle.Checked = false;
                mnuRead.Enabled = true;
                // When polling stops, write is turned back on only for items that allow it,
                // matching the combo handlers: on RS-485 anything but Данные and Характеристики,
                // on HART the five writable commands.
                if (tbcMain.SelectedTab == tbpRS485)
                {
                    if ((cmbRegAddrRS485.Text != "Данные") && (cmbRegAddrRS485.Text != "Характеристики"))
                    {
                        mnuWrite.Enabled = true;
                    }
                }
                else
                {
                    if ((cmbCmdHART.Text == "Ток") || (cmbCmdHART.Text == "Полевой адрес") || (cmbCmdHART.Text == "Сообщение") || (cmbCmdHART.Text == "Тэг") || (cmbCmdHART.Text == "Преамбулы"))
                    {
                        mnuWrite.Enabled = true;
                    }
                }
            }
       }
    }
}
