using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using HotelSystemORM.Unitl;
using Xunit;

namespace ACtool.Tests
{
    /// <summary>
    /// Jobs that run through the helper stand-ins against the stand-in devices, whose file is laid
    /// anew for each test.
    /// </summary>
    public class DeviceTests : ToolTest
    {
        /// <summary>
        /// A relative name, so the constructor's copy and every Device read use the current
        /// directory.
        /// </summary>
        private const string Devices = "ACdevices.ini";

        public DeviceTests()
        {
            // The build output sits somewhere below the folder holding stubs, so the search walks
            // up from there one parent at a time.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs")))
            {
                // BaseDirectory ends with a separator, and GetDirectoryName of "a/b/" is "a/b", so
                // without TrimEnd the first step would not go up at all.
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            // Overwrite is on, so SNs, cloud flags and versions changed by an earlier test never
            // carry over.
            File.Copy(Path.Combine(root, "stubs", "Devices", Devices), Devices, true);
            // Jobs that need a managing IP find one here; with it empty, a timing scan asks for
            // one instead (see JobTests).
            MainForm.ManagingIP = "127.0.0.1";
        }

        /// <summary>
        /// Opens the file anew on each call, so it sees whatever a helper wrote since; the section
        /// is the device's address and the key one of its values, such as SN, MAC, cloud or
        /// version.
        /// </summary>
        private static string Device(string ip, string key)
        {
            return new IniFiles(Devices).IniReadValue(ip, key);
        }

        /// <summary>Saves the four stand-in devices, starts the tool and reads them all.</summary>
        private void OpenAndRead()
        {
            Write(MainForm.sn_list,
                "[W312E00001B001]", "IP=127.0.0.2",
                "[W312E00002B002]", "IP=127.0.0.3",
                "[W312E00003B003]", "IP=127.0.0.4",
                "[W312E00004B004]", "IP=127.0.0.5");
            Open();
            Ui.Click(form, "tool_Readdata_Click");
            // Column 5 holds the model, so three filled model cells mean the three reachable
            // devices were read. Row 3 must also show its failure, so no test starts while the
            // read is still running.
            Assert.True(Ui.WaitFor(() => form.listView_DeviceList.Items.Cast<ListViewItem>().Count(i => i.SubItems[5].Text != "") == 3
                && form.listView_DeviceList.Items[3].SubItems[2].Text == "Connection failed"));
        }

        /// <summary>
        /// Returns whether the cell reached exactly this text within Ui.WaitFor's wait, so callers
        /// pass it to Assert.True.
        /// </summary>
        private bool WaitCell(int row, int column, string text)
        {
            return Ui.WaitFor(() => form.listView_DeviceList.Items[row].SubItems[column].Text == text);
        }

        // Read data and detection online: a read fills every row from its device; one that is
        // off shows failed.
        [Fact]
        public void Read_data_and_detection_online_fill_rows_from_the_devices()
        {
            OpenAndRead();
            // Fixes the column layout the other tests rely on: 0 IP, 1 state, 2 status, 3 SN, 5
            // model, 6 version, 7 group, 8 remark, 9 uptime, 10 mode, 11 SSID, 12 Wi-Fi password,
            // 13 encryption, 14 cloud, 16 channel, 17 power, 18 MAC.
            Assert.Equal(new[] { "127.0.0.2", "On", "Read Networking success", "W312E00001B001", "AP", "w312-v1r3", "B1711D02", "", "", "5 D 13:11", "FATAP", "lobby-net", "lobby1234", "psk2", "on", "admin", "6", "20", "88:12:4E:00:00:01" },
                Ui.Get(() => form.listView_DeviceList.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()));
            Assert.Equal("Networking failure", Cell(1, 2));
            // The offline row keeps an empty state cell rather than showing off.
            Assert.Equal("", Cell(3, 1));
            // A successful read also stores the device's SSID in config_sn, under its SN.
            Assert.Equal("lobby-net", new IniFiles(MainForm.config_sn).IniReadValue("W312E00001B001", "ssid"));

            // Writing stale first means the later check proves detection online read the cell
            // again, rather than finding the value from the first read.
            Ui.Run(() => form.listView_DeviceList.Items[2].SubItems[11].Text = "stale");
            Select(2);
            Ui.Click(form, "detectionOnlineToolStripMenuItem_Click");
            Assert.True(WaitCell(2, 11, "office"));
            Assert.Equal("On", Cell(2, 1));
        }

        // The scan lists the devices that are on and reads them, also with the information
        // box shown, which logs the helpers' records; a second scan, with the box hidden,
        // drops the duplicate row that a device's old address left.
        [Fact]
        public void Scan_lists_devices_that_are_on_and_drops_duplicates()
        {
            Write(MainForm.sn_list, "[W312E00001B001]", "IP=127.0.0.9");
            Open();
            // The combo is private, so reflection sets its text; scanning then stores that text as
            // setup/LocalIP in config_file.
            Ui.Run(() => ((ToolStripComboBox)typeof(MainForm).GetField("toolStripComboBox_IP", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form)).Text = "127.0.0.1");
            // The first click shows the information box, so this scan's helper records land in
            // textBox_comLine.
            Ui.Click(form, "showInformationTextBoxToolStripMenuItem_Click");
            Ui.Click(form, "tool_Scanning_Click");
            // Three filled SN cells mean each device that is on was found and read.
            Assert.True(Ui.WaitFor(() => form.listView_DeviceList.Items.Cast<ListViewItem>().Count(i => i.SubItems[3].Text != "") == 3));
            Assert.Equal("127.0.0.1", new IniFiles(MainForm.config_file).IniReadValue("setup", "LocalIP"));
            Assert.True(Ui.WaitFor(() => Label("Status_title") == "Device data read completion"));
            string log = Ui.Get(() => form.textBox_comLine.Text);
            Assert.Contains("    127.0.0.3|", log);
            Assert.Contains("存放到列中", log);
            Assert.Contains("getIP: ", log);
            Assert.Contains("W312E00002B002", log);
            // The second click hides the box again, so the second scan runs with logging off.
            Ui.Click(form, "showInformationTextBoxToolStripMenuItem_Click");

            Ui.Click(form, "tool_Scanning_Click");
            Assert.True(Ui.WaitFor(() => form.listView_DeviceList.Items.Count == 3 && form.listView_DeviceList.Items.Cast<ListViewItem>().All(i => i.SubItems[1].Text == "On")));
            Assert.Equal(new[] { "127.0.0.2", "127.0.0.3", "127.0.0.4" }, Ui.Get(() => form.listView_DeviceList.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t).ToArray()));
            Assert.Equal("127.0.0.2", new IniFiles(MainForm.sn_list).IniReadValue("W312E00001B001", "IP"));
        }

        // The port check marks devices that answer and those that do not.
        [Fact]
        public void Rapid_detection_marks_devices_by_port_check()
        {
            OpenAndRead();
            // Row 3 is the offline device, so one selection covers both outcomes.
            Select(0, 3);
            Ui.Click(form, "rapidDetectionToolStripMenuItem_Click");
            Assert.True(WaitCell(0, 2, "Connection success"));
            // The port check writes Connection fail, not the read's Connection failed, and
            // WaitCell matches text exactly.
            Assert.True(WaitCell(3, 2, "Connection fail"));
        }

        // Devices that differ from their saved or group settings are queued, one row for
        // each group, and sent group_modify on the 60th tick, which keeps a scan batch being
        // collected; a space or comma in a value reaches the device; devices with cloud on are
        // sent cloud_close.
        [Fact]
        public void Configuration_sync_sends_saved_and_group_settings_and_closes_cloud()
        {
            // Three cases: device 1 is in G10, device 2 is in G1 but has its own saved SSID, and
            // device 3 has no group and carries its own settings, with a space in its SSID.
            Write(MainForm.config_sn,
                "[W312E00001B001]", "group=G10",
                "[W312E00002B002]", "group=G1", "ssid=guest-net",
                "[W312E00003B003]", "group=", "ssid=office 2", "wifipassword=office123", "Encryption=psk", "webpassword=admin");
            // The G1 password contains a comma, the separator used in the queued command, and the
            // test later checks that it reaches the device whole.
            Write(MainForm.config_group,
                "[G1]", "ssid=g1-net", "wifipassword=g1,pass99", "Encryption=psk2", "webpassword=admin",
                "[G10]", "ssid=g10-net", "wifipassword=lobby1234", "Encryption=psk2", "webpassword=admin");
            OpenAndRead();
            // A group gets one queue row whose second column lists its IPs, each followed by a
            // comma. An ungrouped device gets a row holding the full command: IP, version, the
            // port from server_port_list[2], the group_modify verb and its values joined by
            // commas.
            Assert.Equal(new[] { "G10|127.0.0.2,", "G1|127.0.0.3,", "|127.0.0.4 B1711D02 " + MainForm.server_port_list[2] + " 1 group_modify 0 office0x22222,office123,psk,admin" },
                Ui.Get(() => form.listview_downConfig.Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[1].Text).ToArray()));

            Ui.Run(() => form.scanIP_data("127.0.0.5|AP"));
            // With the counter at 59, the next tick is the 60th, the one that sends the queue.
            Ui.Run(() => form.timer_config_num = 59);
            Ui.Click(form, "timer_config_Tick");
            Assert.Equal("127.0.0.5,", Ui.Get(() => form.IPLIST_ssh));
            Assert.True(WaitCell(2, 11, "office 2"));
            Assert.True(WaitCell(1, 11, "g1-net"));
            Assert.True(WaitCell(0, 11, "g10-net"));
            // Device 1 started with cloud on (see the read test), so off here proves cloud_close
            // was sent.
            Assert.True(WaitCell(0, 14, "off"));
            // Sending empties the queue.
            Assert.Equal(0, Ui.Get(() => form.listview_downConfig.Items.Count));
            Assert.Equal("g1,pass99", Device("127.0.0.3", "wifipassword"));
            Assert.Equal("off", Device("127.0.0.2", "cloud"));

            // The menu item switches the sync timer; after this click it must be stopped.
            Ui.Click(form, "timerconfigToolStripMenuItem_Click");
            Assert.False(Ui.Field<Timer>(form, "timer_config").Enabled);
        }

        // Cloud management opens on a device that has it off, then closes.
        [Fact]
        public void Cloud_management_opens_and_closes()
        {
            OpenAndRead();
            Select(1);
            Ui.Click(form, "openCloudManagementToolStripMenuItem_Click");
            Assert.True(WaitCell(1, 14, "on"));
            Assert.Equal("cloud open Success", Cell(1, 2));
            Assert.Equal("on", Device("127.0.0.3", "cloud"));
            Ui.Click(form, "closeCloudManagementToolStripMenuItem_Click");
            Assert.True(WaitCell(1, 14, "off"));
            Assert.Equal("off", Device("127.0.0.3", "cloud"));
        }

        // Wi-Fi configure of an ungrouped device, behind its web password.
        [Fact]
        public void WiFi_configure_sets_an_ungrouped_device()
        {
            OpenAndRead();
            Select(2);
            // Ui.Answer queues the replies to the next prompts in order; here a wrong web
            // password, then an empty reply that dismisses the error box.
            Ui.Answer("wrong", "");
            Ui.Click(form, "wiFiConfigureToolStripMenuItem_Click");
            Assert.Equal("CustomPromptBox: Password input error", Ui.Seen.Last());

            // Queued in order: the right password; a dialog reply with office|2, which is refused;
            // an empty reply dismissing that refusal; a second dialog reply with a valid SSID; and
            // a final empty reply.
            Ui.Answer("admin", (Action<Form>)(dialog =>
            {
                // A pipe in the SSID is refused, unlike the space and ampersand accepted below.
                Ui.Find(dialog, "textBox_ssid").Text = "office|2";
                ((Button)Ui.Find(dialog, "button_Confirm")).PerformClick();
            }), "", (Action<Form>)(dialog =>
            {
                Ui.Find(dialog, "textBox_ssid").Text = "office 2&3";
                Ui.Find(dialog, "textBox_wifipassword").Text = "newpass99";
                ((ComboBox)Ui.Find(dialog, "comboBox_Encryption")).SelectedIndex = 2;
                ((Button)Ui.Find(dialog, "button_Confirm")).PerformClick();
            }), "");
            Ui.Click(form, "wiFiConfigureToolStripMenuItem_Click");
            // The third entry Ui records is the refusal of office|2.
            Assert.StartsWith("CustomPromptBox: Please enter the name of the SSID", Ui.Seen[2]);
            Assert.True(WaitCell(2, 11, "office 2&3"));
            // Encryption index 2 comes out as psk2, the same mapping the group dialog uses in
            // JobTests.
            Assert.Equal("psk2", Cell(2, 13));
            Assert.Equal("newpass99", Device("127.0.0.4", "wifipassword"));
            Assert.Equal("office 2&3", new IniFiles(MainForm.config_sn).IniReadValue("W312E00003B003", "ssid"));
        }

        // Channel and power of the selected devices, once confirmed.
        [Fact]
        public void WiFi_channel_and_power_are_set()
        {
            OpenAndRead();
            Select(0);
            // Channel index 11 comes out as channel 11. The power index is used only through the
            // device's own value, which the power column must match.
            Action<Form> channel11 = dialog =>
            {
                ((ComboBox)Ui.Find(dialog, "comboBox_Channel")).SelectedIndex = 11;
                ((ComboBox)Ui.Find(dialog, "comboBox_Power")).SelectedIndex = 5;
                ((Button)Ui.Find(dialog, "button_Confirm")).PerformClick();
            };
            // A null reply declines the confirmation: the saved channel stays 6 and the status
            // cell is untouched.
            Ui.Answer(channel11, null);
            Ui.Click(form, "wiFiChannelAndPowerToolStripMenuItem_Click");
            Assert.Equal(new[] { "6", "Read Networking success" }, new[] { new IniFiles(MainForm.config_sn).IniReadValue("W312E00001B001", "Channel"), Cell(0, 2) });

            // An empty reply accepts, and the change reaches the device, the list and config_sn.
            Ui.Answer(channel11, "");
            Ui.Click(form, "wiFiChannelAndPowerToolStripMenuItem_Click");
            Assert.True(WaitCell(0, 16, "11"));
            Assert.Equal("11", Device("127.0.0.2", "channel"));
            Assert.Equal(Device("127.0.0.2", "power"), Cell(0, 17));
            Assert.Equal("11", new IniFiles(MainForm.config_sn).IniReadValue("W312E00001B001", "Channel"));
        }

        // The downloaded image goes to the selected devices that take it.
        [Fact]
        public void Update_firmware_sends_the_downloaded_image()
        {
            OpenAndRead();
            // The tool looks for the image as model-version-upgrade.img in its folder, using this
            // version and the model read from the device.
            MainForm.Firmware_version = "B1805A01";
            string image = "w312-v1r3-B1805A01-upgrade.img";
            File.WriteAllText(image, "firmware");
            // This .md5 holds a digest that does not match the file's contents, so the send must
            // stop at the check.
            File.WriteAllText(image + ".md5", "d3cd0a0bf4a9ee9ba6ea4ac2b3b2e7a0  " + image);
            try
            {
                // Row 3 is offline, so the confirmation lists only 127.0.0.2.
                Select(0, 3);
                Ui.Answer("");
                Ui.Click(form, "updateFirmwareToolStripMenuItem_Click");
                Assert.Contains("CustomPromptBox: Do you want to update the firmware of the current device?\r\nIP list: \r\n127.0.0.2,", Ui.Seen);
                Assert.True(WaitCell(0, 2, "md5 check Fail"));

                System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
                // Now the real MD5 of the file's bytes, in lowercase hex, followed by two spaces
                // and the file name, in md5sum's layout.
                File.WriteAllText(image + ".md5", BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes("firmware"))).Replace("-", "").ToLower() + "  " + image);
                Select(0);
                Ui.Answer("");
                Ui.Click(form, "updateFirmwareToolStripMenuItem_Click");
                Assert.True(WaitCell(0, 2, "Device restart"));
                Assert.Equal("B1805A01", Cell(0, 6));
                Assert.Equal("B1805A01", Device("127.0.0.2", "version"));
            }
            finally
            {
                File.Delete(image);
                File.Delete(image + ".md5");
            }
        }

        // An image picked in the Upgrade dialog from another folder is checked against the
        // device model, copied into the tool folder with its .md5 and sent; a name too short to
        // hold model and version is refused.
        [Fact]
        public void Manual_update_takes_an_image_from_another_folder()
        {
            OpenAndRead();
            string image = "w312-v1r3-B1806A02-upgrade.img";
            // dir comes from ToolTest; the images sit outside the tool folder, so the copy step is
            // exercised.
            string folder = Path.Combine(dir, "images");
            Directory.CreateDirectory(folder);
            // w312.img is too short to hold both a model and a version, so it is the one refused.
            File.WriteAllText(Path.Combine(folder, "w312.img"), "firmware");
            File.WriteAllText(Path.Combine(folder, image), "firmware");
            System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
            File.WriteAllText(Path.Combine(folder, image + ".md5"), BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes("firmware"))).Replace("-", "").ToLower() + "  " + image);
            string picked = null;
            string refused = null;
            try
            {
                Select(2);
                Ui.Answer((Action<Form>)(upgrade =>
                {
                    foreach (string name in new[] { "w312.img", image })
                    {
                        // Each press of button_select opens a file dialog, so its reply is queued
                        // just before the press; the empty string dismisses whatever prompt
                        // follows.
                        Ui.Answer((Action<Form>)(files =>
                        {
                            // Opens the folder first: Mono's dialog may show a remembered folder
                            // that is gone, and would refuse a file typed there with a message box.
                            foreach (string typed in new[] { folder, name })
                            {
                                // The dialog is searched by control type; its second combo box is
                                // the one a file name is typed into.
                                files.Controls.OfType<ComboBox>().ElementAt(1).Text = typed;
                                files.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                            }
                        }), "");
                        try
                        {
                            ((Button)Ui.Find(upgrade, "button_select")).PerformClick();
                            // A refusal may come as a prompt or as an exception (below). The ??
                            // keeps the first one recorded, the refusal of w312.img, even after
                            // the good image is picked.
                            refused = refused ?? Ui.Seen.Last();
                        }
                        catch (Exception e)
                        {
                            refused = e.Message;
                        }
                    }
                    // Both boxes must hold bare file names, which shows the image and its .md5
                    // were taken from the picked folder.
                    picked = Ui.Find(upgrade, "textBox_imagefile").Text + " " + Ui.Find(upgrade, "textBox_md5file").Text;
                    // Confirms the update prompt that button_update raises.
                    Ui.Answer("");
                    ((Button)Ui.Find(upgrade, "button_update")).PerformClick();
                }));
                Ui.Click(form, "tool_Upgrade_Click");
                Assert.StartsWith("CustomPromptBox: The firmware model does not match the device.", refused);
                Assert.Equal(image + " " + image + ".md5", picked);
                Assert.True(WaitCell(2, 2, "Device restart"));
                Assert.Equal("B1806A02", Device("127.0.0.4", "version"));
            }
            finally
            {
                // The picked files were copied into the tool folder, so the copies are deleted
                // there as well as the originals.
                File.Delete(MainForm.toolDir + image);
                File.Delete(MainForm.toolDir + image + ".md5");
            }
        }

        // The log lands in the tool folder, without SSH noise while the option is checked.
        [Fact]
        public void Extract_logs_fetches_the_log_without_SSH_noise()
        {
            OpenAndRead();
            Select(0);
            try
            {
                Ui.Click(form, "extractLogsToolStripMenuItem_Click");
                Assert.True(WaitCell(0, 2, "downloadlog...OK"));
                Assert.True(Ui.WaitFor(() => File.ReadAllLines("W312E00001B001.log").Length == 2));
                // Shielding SSH errors is on by default (JobTests turns it off with one click), so
                // SSH's identification warning must not appear.
                Assert.DoesNotContain("Did not receive identification string", File.ReadAllText("W312E00001B001.log"));
            }
            finally
            {
                File.Delete("W312E00001B001.log");
            }
        }

        // Restart, and reset behind the web password, which may delete saved data.
        [Fact]
        public void Restart_and_reset_command_the_device()
        {
            OpenAndRead();
            Select(0);
            Ui.Answer("");
            Ui.Click(form, "restartdeviceToolStripMenuItem_Click");
            Assert.True(WaitCell(0, 2, "reboot Success"));
            Assert.Equal("", Cell(0, 1));
            Assert.Equal("0 min", Device("127.0.0.2", "uptime"));

            Select(2);
            // The web password, then an empty reply accepting the warning.
            Ui.Answer("admin", "");
            Ui.Click(form, "resetToolStripMenuItem_Click");
            Assert.True(WaitCell(2, 2, "Factory settings restored, restarting"));
            Assert.Equal("AP-E00003", Device("127.0.0.4", "ssid"));
            Assert.Equal("", new IniFiles(MainForm.config_sn).IniReadValue("W312E00003B003", "ssid"));
            // A reset also forgets the device: its saved SSID and its SN list section are removed.
            Assert.DoesNotContain("W312E00003B003", new IniFiles(MainForm.sn_list).iniReadAllSections());
        }

        // FT info clean, UI check and start time check.
        [Fact]
        public void Admin_checks_report_into_the_status_column()
        {
            OpenAndRead();
            Select(1);
            Ui.Click(form, "checkUIToolStripMenuItem_Click");
            // The UI check reports the device's web page title in the status column.
            Assert.True(WaitCell(1, 2, "w312-v1r3 - AirPo - LuCI"));
            Ui.Click(form, "checkStartTimeToolStripMenuItem_Click");
            // Only the end of the start-time report is fixed, so the check matches its suffix.
            Assert.True(Ui.WaitFor(() => form.listView_DeviceList.Items[1].SubItems[2].Text.EndsWith(" 0:7")));
            Ui.Answer("");
            Ui.Click(form, "fTInfoCleanToolStripMenuItem_Click");
            Assert.True(WaitCell(1, 2, "FT information cleaned"));
            Assert.Equal("", Device("127.0.0.3", "SN"));
        }

        // FT information rewritten, with an SN edited by double-click in the row of one of
        // two devices that share an SN.
        [Fact]
        public void Rewriting_FT_information_writes_SN_and_MAC()
        {
            OpenAndRead();
            // Row 2 now shows row 0's SN, so two selected rows share one SN.
            Ui.Run(() => form.listView_DeviceList.Items[2].SubItems[3].Text = "W312E00001B001");
            Select(0, 2);
            Ui.Answer((Action<Form>)(dialog =>
            {
                // The dialog lists the selected devices; editing the first one's SN goes through
                // its private double-click handler, which prompts for the new SN, queued just
                // before.
                ListView rows = (ListView)Ui.Find(dialog, "listView_IPList");
                rows.Items[0].Selected = true;
                Ui.Answer("W312E00077B077");
                typeof(FT_SSH).GetMethod("listView_IPList_DoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(dialog, new object[] { rows, EventArgs.Empty });
                ((Button)Ui.Find(dialog, "RewritingFT")).PerformClick();
            }));
            Ui.Click(form, "rewritingFTInformationToolStripMenuItem_Click");
            Assert.True(Ui.WaitFor(() => Device("127.0.0.2", "SN") == "W312E00077B077"));
            // The MAC is derived from the new SN: W312E00077B077 gives 88:12:4E:E0:00:77.
            Assert.Equal("88:12:4E:E0:00:77", Device("127.0.0.2", "MAC"));
            // The other row keeps the shared SN, and its MAC is derived from that SN in the same
            // way.
            Assert.Equal(new[] { "W312E00001B001", "88:12:4E:E0:00:01" }, new[] { Device("127.0.0.4", "SN"), Device("127.0.0.4", "MAC") });
        }

        // An SN whose device no longer answers passes and is forgotten; one that answers
        // fails with the reasons.
        [Fact]
        public void SN_query_passes_a_device_that_is_off()
        {
            OpenAndRead();
            ToolStripTextBox query = Ui.Field<ToolStripTextBox>(form, "SN_query");
            // Dismisses the result box that the Enter key raises.
            Ui.Answer("");
            Ui.Run(() => query.Text = "W312E00004B004");
            Ui.Call(form, "SN_query_KeyDown", null, new KeyEventArgs(Keys.Enter));
            Assert.Equal("CustomPromptBox: 【PASS】\r\n\r\nSN通过AP检测", Ui.Seen.Last());
            // The SN that passed was the offline row's, and that row is removed from the list, 4
            // rows becoming 3.
            Assert.Equal(3, Ui.Get(() => form.listView_DeviceList.Items.Count));
            Assert.DoesNotContain("W312E00004B004", new IniFiles(MainForm.sn_list).iniReadAllSections());

            Ui.Answer("");
            Ui.Run(() => query.Text = "W312E00002B002");
            Ui.Call(form, "SN_query_KeyDown", null, new KeyEventArgs(Keys.Enter));
            Assert.StartsWith("CustomPromptBox: 【Fail】", Ui.Seen.Last());
            // A failing SN keeps its row.
            Assert.Equal(3, Ui.Get(() => form.listView_DeviceList.Items.Count));
        }

        // A traffic window per device, fed by its listener; rates and maxima in KB/s.
        [Fact]
        public void Realtime_traffic_shows_rates_and_maxima()
        {
            // Neither address answers, so the rows are marked on with a mode by hand; FITAP and
            // FATAP rows read the record's fields differently (see below).
            Write(MainForm.sn_list, "[W312E00009B009]", "IP=127.0.0.9", "[W312E00008B008]", "IP=127.0.0.8");
            Open();
            Ui.Run(() =>
            {
                form.listView_DeviceList.Items[0].SubItems[1].Text = "On";
                form.listView_DeviceList.Items[0].SubItems[10].Text = "FITAP";
                form.listView_DeviceList.Items[1].SubItems[1].Text = "On";
                form.listView_DeviceList.Items[1].SubItems[10].Text = "FATAP";
            });
            // Each record has eight fields separated by pipes. A FITAP row takes Rx total and rate
            // from fields 4 and 5 and Tx from 6 and 7: 102400 B/s / 1024 = 100 KB/s = 800 kbit/s,
            // and the maximum keeps the first record's 204800 = 200 KB/s.
            string[] fitap = Traffic(0, "1|1024|2|2048|5000|204800|6000|102400", "1|1024|2|2048|5100|102400|6100|51200");
            Assert.Equal(new[] { "RxTotal: \r\n5100", "Rx: 100 KB/s\r\n800 kbit/s", "MAX: 200 KB/s\r\n1600 kbit/s", "TxTotal: \r\n6100", "Tx: 50 KB/s\r\n400 kbit/s", "MAX: 100 KB/s\r\n800 kbit/s" }, fitap);
            // A FATAP row takes Rx from fields 2 and 3 and Tx from fields 0 and 1. 1048576 B/s
            // stays 1024 KB/s, while 3145728 B/s shows as 3 MB/s and 24 mbit/s.
            string[] fatap = Traffic(1, "7000|3145728|8000|1048576|0|0|0|0");
            Assert.Equal(new[] { "RxTotal: \r\n8000", "Rx: 1024 KB/s\r\n8192 kbit/s", "MAX: 1024 KB/s\r\n8192 kbit/s", "TxTotal: \r\n7000", "Tx: 3 MB/s\r\n24 mbit/s", "MAX: 3 MB/s\r\n24 mbit/s" }, fatap);
            // Closing both windows leaves the list of open traffic SNs empty.
            Assert.Equal("", MainForm.open_RT_snlist);
        }

        /// <summary>
        /// Opens the traffic window for one row, plays the records to its listener as the helper
        /// would, and returns the six labels, then closes the window.
        /// </summary>
        private string[] Traffic(int row, params string[] records)
        {
            Select(row);
            Ui.HoldingPorts(() => Ui.Click(form, "realtimeTrafficToolStripMenuItem_Click"));
            // Single also asserts that only one traffic window is open.
            Realtime_Traffic window = Ui.Get(() => Application.OpenForms.OfType<Realtime_Traffic>().Single());
            using (Socket helper = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                helper.Connect("127.0.0.1", window.serverPort);
                // Linger with a zero timeout makes the final close reset the socket instead of
                // waiting.
                helper.LingerState = new LingerOption(true, 0);
                foreach (string record in records)
                {
                    // Each record ends with four commas; the 200 ms pause keeps records from
                    // arriving together.
                    helper.Send(Encoding.UTF8.GetBytes(record + ",,,,"));
                    System.Threading.Thread.Sleep(200);
                }
                string[] names = { "label_RxTotal", "label_Rx", "label_RxMAX", "label_TxTotal", "label_Tx", "label_TxMAX" };
                Func<string[]> labels = () => names.Select(n => Ui.Find(window, n).Text).ToArray();
                // Waits until the total label shows the last record's Rx total, field 4 for the
                // FITAP row and field 2 for the FATAP row, so every record has been taken in.
                Ui.WaitFor(() => labels()[0].EndsWith(records.Last().Split('|')[row == 0 ? 4 : 2]));
                string[] shown = Ui.Get(labels);
                // A helper that closes gracefully has ended, and the window closes its side too.
                helper.ReceiveTimeout = 10000;
                // Shutting down the send side tells the window the helper ended. The loop then
                // reads until the window's side closes, and the receive timeout turns a window
                // that never closes into an exception.
                helper.Shutdown(SocketShutdown.Send);
                while (helper.Receive(new byte[1024]) > 0)
                {
                }
                Ui.Run(() => window.Close());
                return shown;
            }
        }
    }
}
