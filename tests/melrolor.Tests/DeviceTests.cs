using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace melrolor.Tests
{
    /// <summary>Подключение и чтение через обработчики frmMain против стенд-ина расходомера.</summary>
    public class DeviceTests
    {
        /// <summary>Главная форма с портом прибора на вкладке RS-485 (адрес 1) или HART (адрес 0).</summary>
        internal static frmMain Open(Device device, bool rs485)
        {
            Ui.Folder(device.Port, 9600);
            frmMain form = Ui.Main();
            TabControl tabs = Ui.Get<TabControl>(form, "tbcMain");
            tabs.SelectedTab = Ui.Get<TabPage>(form, rs485 ? "tbpRS485" : "tbpHART");
            Ui.Get<NumericUpDown>(form, "edtAddrRS485").Value = 1;
            return form;
        }

        /// <summary>
        /// Returns the first-column text of every row of the named ListView, in display order, as
        /// the comparisons below expect.
        /// </summary>
        internal static string[] Rows(frmMain form, string list)
        {
            return Ui.Get<ListView>(form, list).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        // Строка, оканчивающаяся на "*", сравнивается по началу: объём растёт со временем.
        internal static void AssertRows(string[] expected, string[] rows)
        {
            // The count is checked first. With fewer rows than expected, the loop would otherwise
            // throw on rows[i] instead of failing as an assertion.
            Assert.Equal(expected.Length, rows.Length);
            for (int i = 0; i < expected.Length; i++)
            {
                if (expected[i].EndsWith("*")) Assert.StartsWith(expected[i].TrimEnd('*'), rows[i]);
                else Assert.Equal(expected[i], rows[i]);
            }
        }

        [Fact]
        public void Connect_RS485_ShowsVersionAndSerialAndOffersAreas()
        {
            Ui.Run(() =>
            {
                using (Device device = new Device())
                using (frmMain form = Open(device, true))
                {
                    Ui.Exchange(form, "mnuConnect_Click");
                    Assert.EndsWith("v2.1 №12345", form.Text);
                    Assert.Equal(new object[] { "Связь", "Характеристики", "Данные" }, Ui.Get<ComboBox>(form, "cmbRegAddrRS485").Items.Cast<object>());
                }
            });
        }

        [Fact]
        public void Connect_HART_FillsCommandsAndEnablesDeviceMenus()
        {
            Ui.Run(() =>
            {
                using (Device device = new Device())
                using (frmMain form = Open(device, false))
                {
                    Ui.Exchange(form, "mnuConnect_Click");
                    // 8 is the command count that ModelFromList expects for models other than
                    // JALNENOR-1261, i.e. the list without "Диапазон расхода".
                    Assert.Equal(8, Ui.Get<ComboBox>(form, "cmbCmdHART").Items.Count);
                    Assert.All(new[] { "mnuDisconnect", "mnuRead", "mnuWrite", "mnuCircle" }, m => Assert.True(Ui.Enabled(form, m), m));
                    Assert.False(Ui.Enabled(form, "mnuConnect"));
                }
            });
        }

        [Theory]
        [InlineData(true, "Связь", "1", "4", "0", "0")]
        [InlineData(true, "Характеристики", "1261003039", "2", "1", "19", "100", "0", "5", "0")]
        [InlineData(true, "Данные", "", "12.5", "1482.5", "2345.5*")]
        [InlineData(false, "Идентификатор", "96", "12", "5", "5", "1", "2", "1", "0", "003039", "00")]
        [InlineData(false, "Переменные", "6", "19", "12.5", "43", "2345.5*", "21", "1482.5", "51", "5", "00")]
        [InlineData(false, "Ток", "6", "12.5", "0", "00")]
        [InlineData(false, "Сообщение", "ULTRASONIC FLOWMETER    ", "00")]
        [InlineData(false, "Тэг", "FT-101", "MAIN LINE   ", "13.12.126", "00")]
        [InlineData(false, "Сенсор", "017", "19", "200", "0", "1", "00")]
        [InlineData(false, "Диапазон расхода", "100", "0", "00")]
        public void Read_ShowsDeviceValues(bool rs485, string item, params string[] expected)
        {
            Ui.Run(() =>
            {
                using (Device device = new Device())
                using (frmMain form = Open(device, rs485))
                {
                    // JALNENOR-1261 is chosen so that "Диапазон расхода" is among the HART
                    // commands for the last data row.
                    Ui.Call(form, "mnu1261_Click");
                    Ui.Get<ComboBox>(form, rs485 ? "cmbRegAddrRS485" : "cmbCmdHART").SelectedItem = item;
                    Ui.Exchange(form, "mnuRead_Click");
                    // The list is lstRS485 or lstHART, matching the combo chosen above.
                    AssertRows(expected, Rows(form, rs485 ? "lstRS485" : "lstHART"));
                }
            });
        }

        [Fact]
        public void Read_WhereNothingAnswers_CountsLinkErrorAndKeepsRows()
        {
            Ui.Run(() =>
            {
                using (Device device = new Device())
                using (frmMain form = Open(device, true))
                {
                    Ui.Call(form, "mnu1204_Click");
                    Ui.Get<ComboBox>(form, "cmbRegAddrRS485").SelectedItem = "Связь";
                    Ui.Get<NumericUpDown>(form, "edtAddrRS485").Value = 7;
                    Ui.Exchange(form, "mnuRead_Click");
                    Assert.Equal("Ошибка связи: 1", Ui.Get<Label>(form, "tssErrorConnection").Text);
                    // The four rows keep the "0" texts they had before the unanswered read.
                    Assert.Equal(new[] { "0", "0", "0", "0" }, Rows(form, "lstRS485"));
                }
            });
        }

        static void SetRows(frmMain form, string list, params string[] texts)
        {
            ListView view = Ui.Get<ListView>(form, list);
            // Only the first texts.Length rows change. The rows must already exist, or Items[i]
            // throws ArgumentOutOfRangeException.
            for (int i = 0; i < texts.Length; i++) view.Items[i].Text = texts[i];
        }

        [Fact]
        public void Write_RS485_LinkValuesReadBack()
        {
            Ui.Run(() =>
            {
                using (Device device = new Device())
                using (frmMain form = Open(device, true))
                {
                    Ui.Call(form, "mnu1204_Click");
                    Ui.Get<ComboBox>(form, "cmbRegAddrRS485").SelectedItem = "Связь";
                    // The read builds the four link rows, so SetRows below has rows to edit.
                    Ui.Exchange(form, "mnuRead_Click");
                    SetRows(form, "lstRS485", "5", "6", "2", "3");
                    Ui.Exchange(form, "mnuWrite_Click");

                    // Zeroing the rows first keeps the later assertion from passing on text left
                    // by the write.
                    SetRows(form, "lstRS485", "0", "0", "0", "0");
                    Ui.Get<NumericUpDown>(form, "edtAddrRS485").Value = 5;
                    Ui.Exchange(form, "mnuRead_Click");
                    Assert.Equal(new[] { "5", "6", "2", "3" }, Rows(form, "lstRS485"));
                }
            });
        }

        /// <summary>
        /// Чтение, запись строк written (через "|", с первой строки), затем чтение readCommand по адресу
        /// address: строки с row показывают shown (через "|"). При новом адресе старый больше не отвечает.
        /// </summary>
        [Theory]
        [InlineData("Ток", "0|0|8.5", "Ток", 0, 0, "8.5")]
        [InlineData("Сообщение", "NEW TEXT", "Сообщение", 0, 0, "NEW TEXT                ")]
        [InlineData("Тэг", "TAG-7", "Тэг", 0, 0, "TAG-7 |MAIN LINE   |13.12.126")]
        [InlineData("Преамбулы", "7", "Идентификатор", 0, 2, "7")]
        [InlineData("Полевой адрес", "3", "Идентификатор", 3, 0, "96")]
        public void Write_HART_AfterRead_LaterReadShowsNewValue(string command, string written, string readCommand, int address, int row, string shown)
        {
            Ui.Run(() =>
            {
                using (Device device = new Device())
                using (frmMain form = Open(device, false))
                {
                    ComboBox commands = Ui.Get<ComboBox>(form, "cmbCmdHART");
                    Ui.Call(form, "mnu1204_Click");
                    commands.SelectedItem = readCommand;
                    // Reading first fills every row with device values. A write therefore sends
                    // those values for any row that written does not cover.
                    Ui.Exchange(form, "mnuRead_Click");
                    commands.SelectedItem = command;
                    // The written texts go into the rows from row 0 onward; later rows keep what
                    // the read gave them.
                    SetRows(form, "lstHART", written.Split('|'));
                    Ui.Exchange(form, "mnuWrite_Click");

                    // Другой выбор и снова readCommand: строки списка строятся заново, со значениями "0".
                    commands.SelectedItem = command == readCommand ? "Идентификатор" : command;
                    commands.SelectedItem = readCommand;
                    Ui.Get<NumericUpDown>(form, "edtAddrHART").Value = address;
                    Ui.Exchange(form, "mnuRead_Click");
                    // Compares as many rows as shown has parts, starting at row, joined back with
                    // "|".
                    Assert.Equal(shown, string.Join("|", Rows(form, "lstHART").Skip(row).Take(shown.Split('|').Length)));
                    Assert.Equal("Ошибка связи: 0", Ui.Get<Label>(form, "tssErrorConnection").Text);
                    if (address != 0)
                    {
                        Ui.Get<NumericUpDown>(form, "edtAddrHART").Value = 0;
                        Ui.Exchange(form, "mnuRead_Click");
                        Assert.Equal("Ошибка связи: 1", Ui.Get<Label>(form, "tssErrorConnection").Text);
                    }
                }
            });
        }

        /// <summary>Опрос после чтения: строки заполняет опрос, чтение и запись выключены на время опроса.</summary>
        [Theory]
        [InlineData(true, "Связь", "1", "4", "0", "0")]
        [InlineData(false, "Ток", "6", "12.5", "?", "00")]
        [InlineData(false, "Тэг", "FT-101", "MAIN LINE   ", "13.12.126", "00")]
        public void Circle_PollsDeviceWhileReadAndWriteAreOff(bool rs485, string item, params string[] expected)
        {
            Ui.Run(() =>
            {
                using (Device device = new Device())
                using (frmMain form = Open(device, rs485))
                {
                    string list = rs485 ? "lstRS485" : "lstHART";
                    Ui.Call(form, "mnu1204_Click");
                    Ui.Get<ComboBox>(form, rs485 ? "cmbRegAddrRS485" : "cmbCmdHART").SelectedItem = item;
                    Ui.Exchange(form, "mnuRead_Click");
                    // The "?" marks make the assertion below see only what polling wrote.
                    SetRows(form, list, "?", "?", "?", "?");

                    Ui.Call(form, "mnuCircle_Click");
                    Assert.False(Ui.Enabled(form, "mnuRead") || Ui.Enabled(form, "mnuWrite"));
                    // Two ticks send two requests while polling is on.
                    Ui.Exchange(form, "tmrMain_Tick");
                    Ui.Exchange(form, "tmrMain_Tick");
                    // Under "Ток" the third row keeps its "?", so only the other rows are refilled
                    // from the reply.
                    Assert.Equal(expected, Rows(form, list));
                    // 3 is the one read before polling plus the two ticks.
                    Assert.Equal("Количество запросов: 3", Ui.Get<Label>(form, "tssReadCommand").Text);
                    Assert.Equal("Ошибка связи: 0", Ui.Get<Label>(form, "tssErrorConnection").Text);

                    // A second click turns polling off again.
                    Ui.Call(form, "mnuCircle_Click");
                    Assert.True(Ui.Enabled(form, "mnuRead") && Ui.Enabled(form, "mnuWrite"));
                }
            });
        }
    }
}
