/*
 * Checks that the main form, when shown, loads port name and speed from melrolor.cfg in the
 * working folder into the static frmMain fields, and saves them back to that file on close.
 */
using System.IO;
using Xunit;

namespace melrolor.Tests
{
    public class StartTests
    {
        [Fact]
        public void Shown_TakesPortAndSpeedFromCfg()
        {
            Ui.Run(() =>
            {
                Ui.Folder("/dev/ttyTEST7", 19200);
                using (frmMain form = Ui.Main())
                {
                    Assert.Equal("/dev/ttyTEST7", frmMain.devName);
                    Assert.Equal(19200, frmMain.devBaud);
                }
            });
        }

        [Fact]
        public void Closing_WritesBothKeysForNextStart()
        {
            Ui.Run(() =>
            {
                string dir = Ui.Folder("/dev/ttyOLD", 9600);
                frmMain form = Ui.Main();
                frmMain.devName = "/dev/ttyNEW";
                frmMain.devBaud = 38400;
                form.Close();

                // Overwriting the statics before reopening proves that the next form reloads them
                // from the file.
                frmMain.devName = "COM1";
                frmMain.devBaud = 1200;
                using (frmMain next = Ui.Main())
                {
                    Assert.Equal("/dev/ttyNEW", frmMain.devName);
                    Assert.Equal(38400, frmMain.devBaud);
                }
                // The file must hold exactly two "key::value" lines, port first.
                Assert.Equal(new[] { "PortCommunication::/dev/ttyNEW", "PortSpeed::38400" }, File.ReadAllLines(Path.Combine(dir, "melrolor.cfg")));
            });
        }
    }
}
