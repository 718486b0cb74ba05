/*
 * Tests of the main window and of its text and INI helpers. StartTests derives from ToolTest,
 * which points MainForm's static configuration paths at a fresh temporary folder for each test.
 * Each test writes INI files there and queues dialog answers before the form is shown, because the
 * dialogs open while the form loads. It then reads labels, list cells and INI values back through
 * Ui, which runs all of this on one shared UI thread. RuleTests call the helpers directly and set
 * up no folder.
 */
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using HotelSystemORM.Unitl;
using Xunit;

namespace ACtool.Tests
{
    public class StartTests : ToolTest
    {
        /// <summary>
        /// Each device section is named by its serial, and the second device has an empty group.
        /// Column 3 should show the serial and column 7 the group.
        /// </summary>
        private void SaveDevices()
        {
            Write(MainForm.sn_list,
                "[W312E00001B001]", "IP=192.168.1.20", "group=Lobby", "ssid=lobby-net",
                "[W312E00002B002]", "IP=192.168.1.10", "group=", "ssid=guest");
            Write(MainForm.config_group, "[Lobby]", "ssid=lobby-net", "[大堂]", "ssid=");
        }

        // The saved devices and groups show, the listeners take reports, and the login
        // dialog refuses a wrong password before it lets the right one in.
        [Fact]
        public void Start_shows_saved_devices_and_groups_behind_the_login()
        {
            Write(MainForm.config_file, "[admin]", "password=secret");
            SaveDevices();
            // After the helper-file confirmations, the login answers run in order: "wrong" is
            // refused, "" confirms the error prompt, and "secret" logs in.
            Ui.Answer(StartAnswers("wrong", "", "secret"));
            // The form binds the first free ports from a fixed range, so the port lock keeps a
            // parallel run from taking the same ones.
            Ui.HoldingPorts(() => Ui.Run(() =>
            {
                form = new MainForm();
                form.Show();
            }));

            // Prompts that name a helper file are dropped, so the expected sequence is the same
            // whichever helpers exist in the working folder.
            Assert.Equal(new[] { "Form_login: Please enter the management password", "CustomPromptBox: Admin password input error", "Form_login: Please enter the management password" }, Ui.Seen.Where(s => !s.Contains(".exe") && !s.Contains(".dll")).ToArray());
            Assert.True(Ui.Get(() => form.Visible));
            Assert.Equal(2, Ui.Get(() => form.listView_DeviceList.Items.Count));
            Assert.Equal("W312E00001B001", Cell(0, 3));
            Assert.Equal("Lobby", Cell(0, 7));
            Assert.Equal(new[] { "Lobby", "大堂" }, Ui.Get(() => form.listBox_group.Items.Cast<string>().ToArray()));
            // Each port the form listens on is tried on loopback.
            foreach (int port in MainForm.server_port_list)
            {
                // A helper that resets its connection before the greeting ends only that one. The
                // tool may greet before the reset arrives, so it is tried ten times.
                for (int i = 0; i < 10; i++)
                {
                    using (Socket gone = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                    {
                        gone.Connect("127.0.0.1", port);
                        // A linger time of zero makes the dispose an abortive reset rather than a
                        // graceful close.
                        gone.LingerState = new LingerOption(true, 0);
                    }
                }
                // The greeting shows that the listener took the connection. A helper that then
                // closes gracefully has ended its report, and the tool closes its side too.
                using (Socket helper = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    helper.Connect("127.0.0.1", port);
                    helper.ReceiveTimeout = 10000;
                    // Receive waits up to ten seconds and throws on timeout, so a positive count
                    // means the greeting arrived.
                    Assert.True(helper.Receive(new byte[1024]) > 0);
                    helper.Shutdown(SocketShutdown.Send);
                    // A zero-byte receive means the tool closed its side.
                    Assert.Equal(0, helper.Receive(new byte[1024]));
                }
            }
            // Starting up wrote these setup values into the config file, which began with only the
            // admin section.
            Assert.Equal("English", new IniFiles(MainForm.config_file).IniReadValue("setup", "Languages"));
            Assert.Equal("B1711D02", new IniFiles(MainForm.config_file).IniReadValue("setup", "Firmware_version"));
        }

        // Chinese and English switch the captions and are saved.
        [Fact]
        public void Language_menu_switches_captions_and_saves_the_choice()
        {
            Open();
            // Ui.Click invokes the handler by reflection on the UI thread, with a null sender and
            // EventArgs.Empty.
            Ui.Click(form, "chineseToolStripMenuItem_Click");
            Assert.Equal("扫描设备", Label("tool_Scanning"));
            Assert.Equal("IP地址", Ui.Get(() => form.listView_DeviceList.Columns[0].Text));
            Assert.Equal("Chinese", new IniFiles(MainForm.config_file).IniReadValue("setup", "Languages"));
            // ToolTest resets this to 0, so 1 comes from the Chinese click.
            Assert.Equal(1, MainForm.Languages_type);

            Ui.Click(form, "englishToolStripMenuItem_Click");
            Assert.Equal("Scanning equipment", Label("tool_Scanning"));
            Assert.Equal("English", new IniFiles(MainForm.config_file).IniReadValue("setup", "Languages"));
        }

        // Counters, run time and managing IP in the status bar.
        [Fact]
        public void Status_bar_counts_devices_and_shows_run_time()
        {
            SaveDevices();
            Open();
            Assert.Equal("2", Label("Equipment_total"));
            Assert.Equal("0", Label("Equipment_Online"));
            Ui.Run(() => form.scanIP_data("192.168.1.10|host"));
            Assert.Equal("1", Label("Equipment_Online"));
            Assert.Equal("1", Label("Equipment_Notline"));
            // A new address is a new row, though it begins an address already listed.
            Ui.Run(() => form.scanIP_data("192.168.1.1|host"));
            Assert.Equal("3", Label("Equipment_total"));
            Assert.Equal("2", Label("Equipment_Online"));

            // The tick advances the counter by one second before it shows the time: 3661 s is 1 h
            // 1 min 1 s, giving "1:1:1".
            Ui.Run(() => form.runtime_num = 3660);
            Ui.Click(form, "timer_runtime_Tick");
            Assert.Equal("1:1:1", Label("runtime_title"));
            Assert.Equal(MainForm.ManagingIP, Label("IP_address"));
        }

        // A click on a header sorts by that column, a second click reverses.
        [Fact]
        public void Column_click_sorts_and_a_second_click_reverses()
        {
            SaveDevices();
            Open();
            // OnColumnClick is protected, and calling it raises ColumnClick as a header click
            // would, so the form's sort handler runs.
            MethodInfo click = typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic);
            Ui.Run(() => click.Invoke(form.listView_DeviceList, new object[] { new ColumnClickEventArgs(0) }));
            // Sorting compares text, so ".10" comes before ".20" in ascending order.
            Assert.Equal("192.168.1.10", Cell(0, 0));
            Ui.Run(() => click.Invoke(form.listView_DeviceList, new object[] { new ColumnClickEventArgs(0) }));
            Assert.Equal("192.168.1.20", Cell(0, 0));
            // A different column sorts ascending again, putting serial 00001 first.
            Ui.Run(() => click.Invoke(form.listView_DeviceList, new object[] { new ColumnClickEventArgs(3) }));
            Assert.Equal("W312E00001B001", Cell(0, 3));
        }
    }

    /// <summary>
    /// Not a ToolTest, so no configuration folder is set up.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void IniFiles_reads_writes_and_deletes_sections()
        {
            // A unique file name makes sure the file does not exist yet.
            string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".ini");
            IniFiles ini = new IniFiles(file);
            Assert.False(ini.ExistINIFile());
            Assert.Equal("", ini.IniReadValue("组", "ssid"));
            ini.IniWriteValue("组", "ssid", "a");
            ini.IniWriteValue("B", "ssid", "b");
            ini.IniWriteValue("组", "Encryption", "psk");
            // Key names ignore case, so "SSID" overwrites "ssid".
            ini.IniWriteValue("组", "SSID", "c");
            Assert.True(ini.ExistINIFile());
            Assert.Equal("c", ini.IniReadValue("组", "ssid"));
            Assert.Equal("psk", ini.IniReadValue("组", "encryption"));
            // Section names ignore case too.
            Assert.Equal("b", ini.IniReadValue("b", "ssid"));
            // Sections are listed in the order they were first written.
            Assert.Equal(new[] { "组", "B" }, ini.iniReadAllSections().ToArray());
            // An empty key name removes the whole section.
            ini.IniDeleteSection("组", "");
            Assert.Equal(new[] { "B" }, ini.iniReadAllSections().ToArray());
            Assert.Equal("", ini.IniReadValue("组", "Encryption"));
        }

        /// <summary>
        /// "days" becomes "D", the doubled space is collapsed, and minutes alone show as "0:m".
        /// </summary>
        [Theory]
        [InlineData("5 days, 13:11", "5 D 13:11")]
        [InlineData("1 day,  2:05", "1 D 2:05")]
        [InlineData("7 min", "0:7")]
        [InlineData("2 days, 5 min", "2 D 0:5")]
        [InlineData("13:11", "13:11")]
        public void Uptime_To_Minutes_shortens_device_uptime(string uptime, string shown)
        {
            Assert.Equal(shown, processing_text.Uptime_To_Minutes(uptime));
        }

        [Fact]
        public void STD_formats_seconds_without_leading_zero_parts()
        {
            // The form is created on the shared UI thread but never shown, so no load dialogs
            // open.
            MainForm form = Ui.Get(() => new MainForm());
            Assert.Equal("0", form.STD(0));
            Assert.Equal("2:5", form.STD(125));
            // 90061 s is 86400 + 3600 + 60 + 1, which gives "1D 1:1:1"; leading zero parts are
            // dropped, but a zero between parts is kept, as in "1:0:1".
            Assert.Equal("1D 1:1:1", form.STD(90061));
            Assert.Equal("1:0:1", form.STD(3601));
        }

        /// <summary>
        /// Each octet loses its leading zeros, and text that is not an address is returned
        /// unchanged.
        /// </summary>
        [Theory]
        [InlineData("192.168.001.010", "192.168.1.10")]
        [InlineData("10.0.0.1", "10.0.0.1")]
        [InlineData("host.example", "host.example")]
        public void Return_IP_3_to_drops_leading_zeros(string ip, string plain)
        {
            Assert.Equal(plain, processing_network.return_IP_3_to(ip));
        }
    }
}
