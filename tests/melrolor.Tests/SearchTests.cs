/*
 * Drives the address search dialog through reflection. The test opens the main form for a Device,
 * invokes the search menu handler and, while the dialog is modal, runs two scans inside Ui.Modal's
 * callback. Scan fills the range, clicks start and optionally stops and restarts. It then treats
 * the start button becoming enabled again as the end of the scan, and checks the progress bar and
 * device list.
 */
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace melrolor.Tests
{
    /// <summary>Поиск (mnuSearch_Click): диалоги RS-485 и HART против стенд-ина расходомера.</summary>
    public class SearchTests
    {
        /// <summary>
        /// Поиск по адресам first..second в открытом диалоге; возвращает найденные адреса.
        /// restart: сразу Стоп и, как только Пуск снова доступен, Пуск.
        /// </summary>
        static string[] Scan(Form dialog, int first, int second, bool restart)
        {
            Ui.Get<NumericUpDown>(dialog, "edtFirstAddr").Value = first;
            Ui.Get<NumericUpDown>(dialog, "edtSecondAddr").Value = second;
            Button start = Ui.Get<Button>(dialog, "btnStart");
            start.PerformClick();
            if (restart)
            {
                // Stop is clicked right after start, so the restart path runs while a scan is
                // still in progress.
                Ui.Get<Button>(dialog, "btnStop").PerformClick();
                WaitForStart(start);
                start.PerformClick();
            }
            WaitForStart(start);
            ProgressBar bar = Ui.Get<ProgressBar>(dialog, "pgbAddr");
            // The range is inclusive: first 0 and second 2 give Maximum 3, and a finished scan
            // leaves Value at that maximum.
            Assert.Equal(second - first + 1, bar.Maximum);
            Assert.Equal(bar.Maximum, bar.Value);
            // Each row's second column holds the address text.
            return Ui.Get<ListView>(dialog, "lstDevice").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
        }

        static void WaitForStart(Button start)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Messages are pumped here because the test runs on the dialog's own UI thread. The
            // loop gives up after 30 s, and the assertion then fails.
            while (!start.Enabled && watch.ElapsedMilliseconds < 30000)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(start.Enabled, "поиск не закончился");
        }

        /// <summary>
        /// Each case scans a range holding the device, with a restart, and then an empty range on
        /// the same dialog; rs485 also decides which dialog type must appear.
        /// </summary>
        [Theory]
        [InlineData(true, 0, 2, 2, 3, "1")]
        [InlineData(false, 0, 1, 1, 2, "0")]
        public void Search_ListsOnlyTheDeviceAddress(bool rs485, int first, int second, int emptyFirst, int emptySecond, string address)
        {
            Ui.Run(() =>
            {
                using (Device device = new Device())
                using (frmMain form = DeviceTests.Open(device, rs485))
                {
                    string[] found = null, none = null;
                    Form dialog = Ui.Modal(() => Ui.Call(form, "mnuSearch_Click"), f => f is frmSearchRS485 || f is frmSearchHART, f =>
                    {
                        found = Scan(f, first, second, true);
                        none = Scan(f, emptyFirst, emptySecond, false);
                    });
                    Assert.Equal(rs485, dialog is frmSearchRS485);
                    Assert.Equal(new[] { address }, found);
                    Assert.Empty(none);
                }
            });
        }
    }
}
