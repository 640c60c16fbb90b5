/*
 * Scans a range of device addresses (0 to 15) over a serial port and lists those that answer with
 * a valid frame. Start launches a background thread that sends one request per address and records
 * each hit in fixed arrays. A UI timer polls the shared fields Ind, CountDevice and StartProc to
 * move the progress bar and copy new hits into the list. Stop only clears StartProc, and the timer
 * restores the buttons once it sees the flag cleared.
 */
using MetroFramework.Forms;

namespace melrolor
{
	public partial class frmSearchHART : MetroForm
	{
		/// <summary>
		/// Set by Start and cleared by Stop or by the thread when it ends; the timer treats false
		/// as finished.
		/// </summary>
		private bool StartProc = false;

		/// <summary>
		/// Sixteen slots cover every address from 0 to 15, so each address records at most one hit.
		/// </summary>
		private string[] StrDevice = new string[16];

		private int CountDevice;

		private int[] IntDevice = new int[16];

		private int Ind;

		/// <summary>
		/// Counts the hits already copied into lstDevice, so each timer tick adds only the new
		/// ones.
		/// </summary>
		private int Cnt;

		private System.Threading.Thread thread;

		public frmSearchHART()
		{
			this.InitializeComponent();
		}

		public byte Get_CRC8(byte[] Buf, int L, int N)
		{
			// Returns the XOR of Buf[N..L-1]; an empty range (N >= L) gives 0.
			byte b = 0;
			for (int i = N; i < L; i++)
			{
				b ^= Buf[i];
			}
			return b;
		}

		private void thrHART()
		{
			byte[] buffer = new byte[100];
			// 1200 baud, odd parity, 8 data bits and one stop bit.
			System.IO.Ports.SerialPort serialPort = new System.IO.Ports.SerialPort(frmMain.devName, 1200, System.IO.Ports.Parity.Odd, 8, System.IO.Ports.StopBits.One);
			serialPort.Open();
			this.Ind = decimal.ToInt16(this.edtFirstAddr.Value);
			while ((decimal)this.Ind <= this.edtSecondAddr.Value)
			{
				if (this.StartProc)
				{
					int num = 0;
					while (num < 100)
					{
						buffer[num] = 0;
						num++;
					}
					int num2 = 0;
					int num3 = 0;
					// The frame is three 0xFF bytes, then 2, address+128, 0, 0 and an XOR over
					// those four bytes. For address 5 the check byte is 2^133 = 135.
					while (num3 < 3)
					{
						buffer[num2++] = 255;
						num3++;
					}
					buffer[num2++] = 2;
					buffer[num2++] = (byte)(this.Ind + 128);
					buffer[num2++] = 0;
					buffer[num2++] = 0;
					buffer[num2++] = this.Get_CRC8(buffer, num2, 3);
					// RTS is held high through the write for 200 ms, then dropped, and the reply
					// gets 800 ms to arrive.
					serialPort.RtsEnable = true;
					serialPort.Write(buffer, 0, num2);
					System.Threading.Thread.Sleep(200);
					serialPort.RtsEnable = false;
					System.Threading.Thread.Sleep(800);
					num2 = serialPort.BytesToRead;
					if (num2 > 10)
					{
						num3 = 0;
						while (num3 < 100)
						{
							buffer[num3] = 0;
							num3++;
						}
						serialPort.Read(buffer, 0, num2);
						num = 0;
						while (num < 100)
						{
							// If no 6 is found, num ends at 100 and fails the check below.
							if (buffer[num] == 6)
							{
								break;
							}
							num++;
						}
						// A marker found before index 90 leaves room for the length byte within
						// the buffer; the frame it announces must lie within the bytes read.
						if (num < 90 && num + buffer[num + 3] + 5 <= num2)
						{
							// The frame runs from the marker to marker + length byte + 5. With the
							// marker at 2 and a length of 4, the check byte is at index 10 and the
							// XOR covers indexes 2 to 9.
							num2 = num + buffer[num + 3] + 5;
							num3 = this.Get_CRC8(buffer, num2 - 1, num);
							// The stored check byte is compared with the XOR.
							if (buffer[num2 - 1] == num3)
							{
								this.StrDevice[this.CountDevice] = "Обнаружено устройство Jalnenor по адресу";
								this.IntDevice[this.CountDevice] = this.Ind;
								this.CountDevice++;
							}
						}
					}
				}
				// The address still advances after Stop, so the loop runs to the end address
				// without sending.
				this.Ind++;
			}
			serialPort.Close();
			System.Threading.Thread.Sleep(200);
			// Cleared only after the port is closed, so a new scan can open it.
			this.StartProc = false;
		}

		/// <summary>
		/// Keeps the start address no greater than the end address.
		/// </summary>
		private void edtFirstAddr_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.edtFirstAddr.Value > this.edtSecondAddr.Value)
			{
				this.edtSecondAddr.Value = this.edtFirstAddr.Value;
			}
		}

		private void edtSecondAddr_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.edtSecondAddr.Value < this.edtFirstAddr.Value)
			{
				this.edtFirstAddr.Value = this.edtSecondAddr.Value;
			}
		}

		private void btnStart_Click(object sender, System.EventArgs e)
		{
			// After Stop the previous scan still holds the port until it ends, and its end
			// clears StartProc, so it is waited for before a new one starts.
			if (this.thread != null)
			{
				this.thread.Join();
			}
			this.StartProc = true;
			this.btnStart.Enabled = false;
			this.btnStop.Enabled = true;
			this.tmrHART.Enabled = true;
			this.CountDevice = 0;
			this.Cnt = 0;
			this.lstDevice.Items.Clear();
			this.pgbAddr.Value = 0;
			// For the range 3 to 7, the bar has five steps.
			this.pgbAddr.Maximum = decimal.ToInt16(this.edtSecondAddr.Value) - decimal.ToInt16(this.edtFirstAddr.Value) + 1;
			this.thread = new System.Threading.Thread(this.thrHART);
			thread.Priority = System.Threading.ThreadPriority.Normal;
			thread.Start();
		}

		private void btnStop_Click(object sender, System.EventArgs e)
		{
			this.StartProc = false;
		}

		private void frmSearchHART_Load(object sender, System.EventArgs e)
		{
			this.btnStop.Enabled = false;
		}

		private void tmrHART_Tick(object sender, System.EventArgs e)
		{
			if (!this.StartProc)
			{
				this.btnStart.Enabled = true;
				this.btnStop.Enabled = false;
				this.pgbAddr.Value = this.pgbAddr.Maximum;
				this.tmrHART.Enabled = false;
				return;
			}
			if (this.Ind - decimal.ToInt16(this.edtFirstAddr.Value) > 0)
			{
				this.pgbAddr.Value = this.Ind - decimal.ToInt16(this.edtFirstAddr.Value);
			}
			if (this.Cnt < this.CountDevice)
			{
				for (int i = this.Cnt; i < this.CountDevice; i++)
				{
					this.lstDevice.Items.Add(this.StrDevice[i]);
					// Items[i] matches hit i because the list was cleared when the scan started.
					this.lstDevice.Items[i].SubItems.Add(this.IntDevice[i].ToString());
					this.Cnt++;
				}
			}
		}
	}
}
