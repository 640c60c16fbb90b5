/*
 * Exercises frmMain without a working device: handlers are called directly on a form set up with
 * port paths that do not exist. Assertions check status labels, menu enabled states, combo items,
 * list rows, the saved config file and frmMain's static port settings. Those settings are static
 * fields and outlive each form, so a test that depends on one assigns it itself. Dialogs opened by
 * a handler are inspected and edited from the callback passed alongside that handler.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace melrolor.Tests
{
    /// <summary>Работа без прибора: настройка, счётчики, выход, выбор модели, списки, отключение, справка.</summary>
    public class MenuTests
    {
        static string[] Items(ComboBox combo)
        {
            // Items are compared by their ToString text.
            return combo.Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        [Fact]
        public void Setting_ShowsCurrentValuesAndWritesBackTypedPort()
        {
            Ui.Run(() =>
            {
                Ui.Folder("/dev/ttyNOPORT", 19200);
                using (frmMain form = Ui.Main())
                {
                    // ControlCRC is static and may have been left true by an earlier test; false
                    // here makes the shown text end in "False".
                    frmMain.ControlCRC = false;
                    string shown = null;
                    Form dialog = Ui.Modal(() => Ui.Call(form, "mnuSetting_Click"), f => f is frmSetting, f =>
                    {
                        // The dialog's initial values are captured before the callback edits them.
                        shown = Ui.Get<ComboBox>(f, "cmbPort").Text + " " + Ui.Get<ComboBox>(f, "cmbSpeed").Text + " " + Ui.Get<CheckBox>(f, "ckbCRC").Checked;
                        // The typed path is not an item of the port list, yet it must become
                        // devName.
                        Ui.Get<ComboBox>(f, "cmbPort").Text = "/dev/ttyTYPED";
                        Ui.Get<ComboBox>(f, "cmbSpeed").SelectedItem = "115200";
                        Ui.Get<CheckBox>(f, "ckbCRC").Checked = true;
                    });
                    Assert.NotNull(dialog);
                    Assert.Equal("/dev/ttyNOPORT 19200 False", shown);
                    // After the dialog closes, the three static settings hold the values typed
                    // into it.
                    Assert.Equal("/dev/ttyTYPED", frmMain.devName);
                    Assert.Equal(115200, frmMain.devBaud);
                    Assert.True(frmMain.ControlCRC);

                    // Скорость не числом: остальное сохраняется, скорость остаётся прежней.
                    Ui.Modal(() => Ui.Call(form, "mnuSetting_Click"), f => f is frmSetting, f =>
                    {
                        Ui.Get<ComboBox>(f, "cmbPort").Text = "/dev/ttyOTHER";
                        Ui.Get<ComboBox>(f, "cmbSpeed").Text = "";
                    });
                    Assert.Equal("/dev/ttyOTHER", frmMain.devName);
                    // 115200 is what the first dialog set, so the empty speed text left devBaud
                    // unchanged.
                    Assert.Equal(115200, frmMain.devBaud);
                }
            });
        }

        [Fact]
        public void Clear_SetsCountersToZero()
        {
            Ui.Run(() =>
            {
                Ui.Folder("/dev/ttyX", 9600);
                using (frmMain form = Ui.Main())
                {
                    // Counters start at 3, 2 and 7, so zero labels and fields after the clear show
                    // that each counter was reset.
                    Ui.Set(form, "ErrConnect", 3);
                    Ui.Set(form, "ErrCRC", 2);
                    Ui.Set(form, "ReadCmd", 7);
                    Ui.Call(form, "mnuClear_Click");
                    Assert.Equal("Ошибка связи: 0", Ui.Get<Label>(form, "tssErrorConnection").Text);
                    Assert.Equal("Ошибка CRC: 0", Ui.Get<Label>(form, "tssErrorCRC").Text);
                    Assert.Equal("Количество запросов: 0", Ui.Get<Label>(form, "tssReadCommand").Text);
                    Assert.Equal(new[] { 0, 0, 0 }, new[] { "ErrConnect", "ErrCRC", "ReadCmd" }.Select(n => Ui.Get<int>(form, n)));
                }
            });
        }

        [Fact]
        public void Exit_ClosesAndSavesPortAndSpeed()
        {
            Ui.Run(() =>
            {
                string dir = Ui.Folder("/dev/ttyX", 9600);
                // Not in a using block, because mnuExit_Click closes the form and IsDisposed is
                // checked afterwards.
                frmMain form = Ui.Main();
                // The static settings are assigned after the form is built, so the saved file must
                // reflect these values.
                frmMain.devName = "/dev/ttyEXIT";
                frmMain.devBaud = 1200;
                Ui.Call(form, "mnuExit_Click");
                Assert.True(form.IsDisposed);
                // The file holds exactly two lines, each a key and value joined by "::".
                Assert.Equal(new[] { "PortCommunication::/dev/ttyEXIT", "PortSpeed::1200" }, File.ReadAllLines(Path.Combine(dir, "melrolor.cfg")));
            });
        }

        [Theory]
        [InlineData("mnu1204_Click", "JALNENOR-1204", false)]
        [InlineData("mnu1223_Click", "JALNENOR-1223", false)]
        [InlineData("mnu1261_Click", "JALNENOR-1261", true)]
        public void ModelFromList_NamesModelFillsListsAndEnablesDeviceMenus(string handler, string model, bool flowRange)
        {
            Ui.Run(() =>
            {
                Ui.Folder("/dev/ttyX", 9600);
                using (frmMain form = Ui.Main())
                {
                    Ui.Call(form, handler);
                    Assert.EndsWith(model, form.Text);
                    Assert.Equal(new[] { "Связь", "Характеристики", "Данные" }, Items(Ui.Get<ComboBox>(form, "cmbRegAddrRS485")));
                    string[] commands = Items(Ui.Get<ComboBox>(form, "cmbCmdHART"));
                    // Only JALNENOR-1261 adds a ninth command, "Диапазон расхода".
                    Assert.Equal(flowRange ? 9 : 8, commands.Length);
                    Assert.Equal(flowRange, commands.Contains("Диапазон расхода"));
                    Assert.All(new[] { "mnuDisconnect", "mnuRead", "mnuWrite", "mnuCircle" }, m => Assert.True(Ui.Enabled(form, m), m));
                    // Choosing a model disables the ways to pick one again: connect, list and
                    // search.
                    Assert.All(new[] { "mnuConnect", "mnuList", "mnuSearch" }, m => Assert.False(Ui.Enabled(form, m), m));
                    Assert.True(Ui.Get<ComboBox>(form, "cmbRegAddrRS485").Enabled && Ui.Get<ComboBox>(form, "cmbCmdHART").Enabled);
                }
            });
        }

        [Theory]
        [InlineData("cmbRegAddrRS485", "lstRS485", "Связь", 4, "Сетевой адрес", true, true)]
        [InlineData("cmbRegAddrRS485", "lstRS485", "Характеристики", 8, "Номер прибора", true, false)]
        [InlineData("cmbRegAddrRS485", "lstRS485", "Данные", 4, "Статус устройства", true, false)]
        [InlineData("cmbCmdHART", "lstHART", "Идентификатор", 10, "Код изготовителя", true, false)]
        [InlineData("cmbCmdHART", "lstHART", "Ток", 4, "Ток", true, true)]
        [InlineData("cmbCmdHART", "lstHART", "Полевой адрес", 1, "Полевой адрес", false, true)]
        [InlineData("cmbCmdHART", "lstHART", "Преамбулы", 1, "Количество преамбул", false, true)]
        [InlineData("cmbCmdHART", "lstHART", "Диапазон расхода", 3, "Верхнее значение", true, false)]
        public void Choice_FillsRowsAndSetsReadWrite(string combo, string list, string item, int rows, string firstRow, bool read, bool write)
        {
            Ui.Run(() =>
            {
                Ui.Folder("/dev/ttyX", 9600);
                using (frmMain form = Ui.Main())
                {
                    // JALNENOR-1261 is chosen so that the "Диапазон расхода" row of the theory
                    // exists.
                    Ui.Call(form, "mnu1261_Click");
                    Ui.Get<ComboBox>(form, combo).SelectedItem = item;
                    ListView view = Ui.Get<ListView>(form, list);
                    Assert.Equal(rows, view.Items.Count);
                    // SubItems[1] holds the row caption; the first column holds the value text.
                    Assert.Equal(firstRow, view.Items[0].SubItems[1].Text);
                    // Read and write availability follow the choice. For example, "Полевой адрес"
                    // is write-only and "Характеристики" read-only.
                    Assert.Equal(read, Ui.Enabled(form, "mnuRead"));
                    Assert.Equal(write, Ui.Enabled(form, "mnuWrite"));
                }
            });
        }

        [Fact]
        public void Disconnect_ReturnsToUnconnectedStateAndStopsPolling()
        {
            Ui.Run(() =>
            {
                Ui.Folder("/dev/ttyX", 9600);
                using (frmMain form = Ui.Main())
                {
                    Ui.Call(form, "mnu1204_Click");
                    Ui.Get<ComboBox>(form, "cmbRegAddrRS485").SelectedItem = "Связь";
                    Ui.Get<ComboBox>(form, "cmbCmdHART").SelectedItem = "Тэг";
                    // Polling is turned on before disconnecting, so the tick below checks that the
                    // disconnect stopped it.
                    Ui.Call(form, "mnuCircle_Click");
                    Ui.Call(form, "mnuDisconnect_Click");
                    Ui.Call(form, "tmrMain_Tick");
                    // The tick after disconnect sends no request, so the request count stays 0.
                    Assert.Equal("Количество запросов: 0", Ui.Get<Label>(form, "tssReadCommand").Text);
                    Assert.False(Ui.Get<ToolStripMenuItem>(form, "mnuCircle").Checked);
                    Assert.EndsWith("устройство не выбрано", form.Text);
                    foreach (string combo in new[] { "cmbRegAddrRS485", "cmbCmdHART" })
                        Assert.False(Ui.Get<ComboBox>(form, combo).Enabled || Ui.Get<ComboBox>(form, combo).Items.Count > 0);
                    Assert.Empty(Ui.Get<ListView>(form, "lstRS485").Items);
                    Assert.Empty(Ui.Get<ListView>(form, "lstHART").Items);
                    Assert.All(new[] { "mnuConnect", "mnuList", "mnuSearch" }, m => Assert.True(Ui.Enabled(form, m), m));
                    Assert.All(new[] { "mnuDisconnect", "mnuRead", "mnuWrite", "mnuCircle" }, m => Assert.False(Ui.Enabled(form, m), m));
                }
            });
        }

        [Fact]
        public void Help_OpensPdfOrSaysNotFound()
        {
            Ui.Run(() =>
            {
                string dir = Ui.Folder("/dev/ttyX", 9600);
                using (frmMain form = Ui.Main())
                {
                    // No melrolor.pdf is in the folder yet, so a dialog titled "Внимание" is
                    // expected.
                    Form message = Ui.Modal(() => Ui.Call(form, "mnuWorkWithProgram_Click"), f => f != form && f.Visible, f => { });
                    Assert.Equal("Внимание", message.Text);

                    // The PDF is copied from the test output folder into the folder used for the
                    // form.
                    File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "melrolor.pdf"), Path.Combine(dir, "melrolor.pdf"));
                    // Mono открывает файл внешней программой, а если её нет - сообщает об этом без заголовка.
                    Form other = Ui.Modal(() => Ui.Call(form, "mnuWorkWithProgram_Click"), f => f != form && f.Visible, f => { });
                    Assert.True(other == null || other.Text != "Внимание");
                }
            });
        }
    }
}
