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

        internal static string[] Rows(frmMain form, string list)
        {
            return Ui.Get<ListView>(form, list).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        // Строка, оканчивающаяся на "*", сравнивается по началу: объём растёт со временем.
        internal static void AssertRows(string[] expected, string[] rows)
        {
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
                    Assert.Equal(8, Ui.Get<ComboBox>(form, "cmbCmdHART").Items.Count);
                    Assert.All(new[] { "mnuDisconnect", "mnuRead", "mnuWrite", "mnuCircle" }, m => Assert.True(Ui.Get<ToolStripMenuItem>(form, m).Enabled, m));
                    Assert.False(Ui.Get<ToolStripMenuItem>(form, "mnuConnect").Enabled);
                }
            });
        }

        [Theory]
        [InlineData("Связь", "1", "4", "0", "0")]
        [InlineData("Характеристики", "1261003039", "2", "1", "19", "100", "0", "5", "0")]
        [InlineData("Данные", "", "12.5", "1482.5", "2345.5*")]
        public void Read_RS485_ShowsDeviceValues(string area, params string[] expected)
        {
            Ui.Run(() =>
            {
                using (Device device = new Device())
                using (frmMain form = Open(device, true))
                {
                    Ui.Call(form, "mnu1204_Click");
                    Ui.Get<ComboBox>(form, "cmbRegAddrRS485").SelectedItem = area;
                    Ui.Exchange(form, "mnuRead_Click");
                    AssertRows(expected, Rows(form, "lstRS485"));
                }
            });
        }

        [Theory]
        [InlineData("Идентификатор", "96", "12", "5", "5", "1", "2", "1", "0", "003039", "00")]
        [InlineData("Переменные", "6", "19", "12.5", "43", "2345.5*", "21", "1482.5", "51", "5", "00")]
        [InlineData("Ток", "6", "12.5", "0", "00")]
        [InlineData("Сообщение", "ULTRASONIC FLOWMETER    ", "00")]
        [InlineData("Тэг", "FT-101", "MAIN LINE   ", "\r.\f.~", "00")]
        [InlineData("Сенсор", "017", "19", "200", "0", "1", "00")]
        [InlineData("Диапазон расхода", "100", "0", "00")]
        public void Read_HART_ShowsDeviceValues(string command, params string[] expected)
        {
            Ui.Run(() =>
            {
                using (Device device = new Device())
                using (frmMain form = Open(device, false))
                {
                    Ui.Call(form, "mnu1261_Click");
                    Ui.Get<ComboBox>(form, "cmbCmdHART").SelectedItem = command;
                    Ui.Exchange(form, "mnuRead_Click");
                    AssertRows(expected, Rows(form, "lstHART"));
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
                    Assert.Equal(new[] { "0", "0", "0", "0" }, Rows(form, "lstRS485"));
                }
            });
        }
    }
}
