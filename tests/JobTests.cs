using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using HotelSystemORM.Unitl;
using Xunit;

namespace ACtool.Tests
{
    /// <summary>Jobs that run on the program's own code and its INI files.</summary>
    public class JobTests : ToolTest
    {
        private void SaveRows()
        {
            Write(MainForm.sn_list,
                "[W312E00011B011]", "IP=10.0.0.1", "ssid=a-net", "webpassword=admin",
                "[W312E00012B012]", "IP=10.0.0.2", "ssid=b-net", "webpassword=admin",
                "[W312E00013B013]", "IP=192.168.001.010", "ssid=c-net", "webpassword=admin");
        }

        /// <summary>Marks rows online with a version, as a read leaves them.</summary>
        private void Online(params int[] rows)
        {
            Ui.Run(() =>
            {
                foreach (int row in rows)
                {
                    form.listView_DeviceList.Items[row].SubItems[1].Text = "On";
                    form.listView_DeviceList.Items[row].SubItems[6].Text = "B1711D02";
                    form.listView_DeviceList.Items[row].SubItems[18].Text = "88:12:4E:00:00:1" + row;
                }
            });
        }

        private T Field<T>(string name)
        {
            return Ui.Field<T>(form, name);
        }

        /// <summary>
        /// One column's text for every row, in list order.
        /// </summary>
        private string[] Rows(int column)
        {
            return Ui.Get(() => form.listView_DeviceList.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray());
        }

        /// <summary>
        /// Sorted, so comparisons do not depend on the order of selection.
        /// </summary>
        private int[] Selected()
        {
            return Ui.Get(() => form.listView_DeviceList.SelectedIndices.Cast<int>().OrderBy(i => i).ToArray());
        }

        // The managing IP box lists this machine's IPv4 addresses, right-click refreshes it,
        // and a typed address is saved when scanning.
        [Fact]
        public void Managing_IP_box_lists_addresses_and_saves_a_typed_one()
        {
            Open();
            ToolStripComboBox box = Field<ToolStripComboBox>("toolStripComboBox_IP");
            string[] listed = Ui.Get(() => box.Items.Cast<object>().Select(i => i.ToString()).ToArray());
            // The list holds only this machine's IPv4 addresses, without loopback.
            Assert.DoesNotContain("127.0.0.1", listed);
            Assert.All(listed, ip => Assert.Equal(System.Net.Sockets.AddressFamily.InterNetwork, IPAddress.Parse(ip).AddressFamily));
            // Clearing first shows that the right-click filled the list again, with the same
            // addresses.
            Ui.Run(() => box.Items.Clear());
            Ui.Call(form, "toolStripComboBox_IP_MouseDown", null, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            Assert.Equal(listed, Ui.Get(() => box.Items.Cast<object>().Select(i => i.ToString()).ToArray()));

            Ui.Run(() => box.Text = "10.99.0.1");
            // Scanning takes the typed address as ManagingIP and stores it as setup/LocalIP.
            Ui.Click(form, "tool_Scanning_Click");
            Assert.Equal("10.99.0.1", MainForm.ManagingIP);
            Assert.Equal("10.99.0.1", new IniFiles(MainForm.config_file).IniReadValue("setup", "LocalIP"));
        }

        // A timing scan reads at each period's end, scans after its last, counts down, and
        // can be cancelled.
        [Fact]
        public void Timing_scan_counts_down_reads_then_scans()
        {
            Open();
            Ui.Click(form, "minutesToolStripMenuItem1_Click");
            Assert.True(Ui.Get(() => form.timer_TimingScan.Enabled));
            // Stopped right after the check, so only the ticks clicked below count down.
            Ui.Run(() => form.timer_TimingScan.Enabled = false);
            Assert.Equal("3 minutes", Label("Timing_type"));
            Assert.True(Field<ToolStripMenuItem>("minutesToolStripMenuItem1").Checked);
            Assert.Equal("Device data read...", Label("Status_title"));
            Ui.Click(form, "timer_TimingScan_Tick");
            // A period of 3 minutes is 180 seconds, and one tick leaves 179.9.
            Assert.Equal("179.9", Label("Timing_number"));

            // One remaining tick ends the period. Clearing the status first shows that this tick
            // starts the read.
            Ui.Run(() => { form.timer_TimingScan_num = 1; Field<ToolStripStatusLabel>("Status_title").Text = ""; });
            Ui.Click(form, "timer_TimingScan_Tick");
            Assert.Equal(1, form.timer_TimingScan_CurrentTimes);
            Assert.Equal("Device data read...", Label("Status_title"));

            MainForm.ManagingIP = "";
            // The third period has ended, so this tick scans instead of reading; with no managing
            // IP it asks for one and resets the period count to 0.
            Ui.Run(() => { form.timer_TimingScan_CurrentTimes = 3; form.timer_TimingScan_num = 1; });
            Ui.Answer("");
            Ui.Click(form, "timer_TimingScan_Tick");
            Assert.Equal(new[] { "CustomPromptBox: Please select one manage IP and execute it" }, Ui.Seen);
            Assert.Equal(0, form.timer_TimingScan_CurrentTimes);

            Ui.Click(form, "cancelTimerToolStripMenuItem_Click");
            Assert.False(Ui.Get(() => form.timer_TimingScan.Enabled));
            Assert.Equal("", Label("Timing_type"));
            Assert.False(Field<ToolStripMenuItem>("minutesToolStripMenuItem1").Checked);
        }

        // Groups are added, set, renamed and deleted; a group's web password guards it.
        [Fact]
        public void Groups_are_added_set_renamed_and_deleted()
        {
            SaveRows();
            Open();
            bool shown = Ui.Get(() => form.listBox_group.Visible);
            Ui.Click(form, "tool_Group_Click");
            // The toolbar button toggles the group list, whichever way it started.
            Assert.NotEqual(shown, Ui.Get(() => form.listBox_group.Visible));

            Ui.Answer("G1");
            Ui.Click(form, "addGroupToolStripMenuItem_Click");
            // Adding G1 again is refused, and the empty reply dismisses the refusal.
            Ui.Answer("G1", "");
            Ui.Click(form, "addGroupToolStripMenuItem_Click");
            Assert.Equal("CustomPromptBox: The management group already exists, please reenter it.", Ui.Seen.Last());
            Assert.Equal(new[] { "G1" }, new IniFiles(MainForm.config_group).iniReadAllSections());

            Ui.Run(() =>
            {
                form.listBox_group.SelectedItem = "G1";
                // The dialog applies settings to rows already showing the group, and row 0 is made
                // one of them.
                form.listView_DeviceList.Items[0].SubItems[7].Text = "G1";
            });
            Online(0);
            Ui.Answer((Action<Form>)(dialog =>
            {
                Ui.Find(dialog, "textBox_ssid").Text = "g1-net";
                Ui.Find(dialog, "textBox_wifipassword").Text = "g1pass99";
                Ui.Find(dialog, "textBox_webpassword").Text = "gpw";
                ((ComboBox)Ui.Find(dialog, "comboBox_Encryption")).SelectedIndex = 2;
                ((Button)Ui.Find(dialog, "button_Confirm")).PerformClick();
            }), "");
            // Encryption index 2 is stored as psk2, and the new SSID also reaches row 0 and
            // config_sn.
            Ui.Click(form, "setGroupParametersToolStripMenuItem_Click");
            IniFiles groups = new IniFiles(MainForm.config_group);
            Assert.Equal("g1-net", groups.IniReadValue("G1", "ssid"));
            Assert.Equal("psk2", groups.IniReadValue("G1", "Encryption"));
            Assert.Equal("g1-net", Cell(0, 11));
            Assert.Equal("G1", new IniFiles(MainForm.config_sn).IniReadValue("W312E00011B011", "group"));

            // The group's web password is now gpw, so admin, the default, would fail as well.
            Ui.Answer("wrong", "");
            Ui.Click(form, "editGroupNameToolStripMenuItem_Click");
            Assert.Equal("CustomPromptBox: Password input error", Ui.Seen.Last());
            Ui.Answer("gpw", "G2");
            Ui.Click(form, "editGroupNameToolStripMenuItem_Click");
            // Renaming keeps the group's values under the new section and updates the row and the
            // SN list.
            Assert.Equal(new[] { "G2" }, groups.iniReadAllSections());
            Assert.Equal("gpw", groups.IniReadValue("G2", "webpassword"));
            Assert.Equal("G2", Cell(0, 7));
            Assert.Equal("G2", new IniFiles(MainForm.sn_list).IniReadValue("W312E00011B011", "group"));

            Ui.Run(() => form.listBox_group.SelectedItem = "G2");
            Ui.Answer("gpw", "");
            Ui.Click(form, "deleteGroupToolStripMenuItem_Click");
            // Deleting the group empties the group file and the list box, and clears the row's
            // group cell.
            Assert.Empty(groups.iniReadAllSections());
            Assert.Equal("", Cell(0, 7));
            Assert.Equal(0, Ui.Get(() => form.listBox_group.Items.Count));
        }

        // Export behind the password, then import with its value checks.
        [Fact]
        public void Export_then_import_checks_and_stores_values()
        {
            Write(MainForm.config_file, "[admin]", "password=pw");
            Write(MainForm.config_group, "[G1]", "ssid=g1-net", "Encryption=psk2", "wifipassword=g1pass99", "webpassword=gpw");
            Write(MainForm.config_sn, "[W312E00011B011]", "group=G1", "location=Hall", "ssid=g1-net");
            SaveRows();
            // With an admin password saved, Open needs it.
            Open("pw");
            Ui.Answer("wrong", "");
            Ui.Click(form, "tool_Export_Click");
            Assert.Equal("CustomPromptBox: Admin password input error", Ui.Seen.Last());
            // A wrong password writes no export file.
            Assert.False(File.Exists(MainForm.group_config));

            Ui.Answer("pw", "");
            Ui.Click(form, "tool_Export_Click");
            Assert.Equal("gpw", new IniFiles(MainForm.group_config).IniReadValue("G1", "webpassword"));
            IniFiles exported = new IniFiles(MainForm.sn_config);
            Assert.Equal("Hall", exported.IniReadValue("W312E00011B011", "location"));
            // The export combines config_sn values (location Hall) with SN list values (SSID
            // b-net).
            Assert.Equal("b-net", exported.IniReadValue("W312E00012B012", "ssid"));

            // G2's SSID is 33 characters long and the group is dropped; G3's wep with a short
            // password, and its empty web password, are imported as none, an empty password and
            // admin.
            File.AppendAllLines(MainForm.group_config, new[] { "[G2]", "ssid=" + new string('x', 33), "[G3]", "ssid=g3", "Encryption=wep", "wifipassword=short", "webpassword=" });
            // The SN gets the same checks: Cloud=yes becomes off, and the padded channel is
            // trimmed to 6.
            File.AppendAllLines(MainForm.sn_config, new[] { "[W312E00019B019]", "IP=10.0.0.9", "ssid=s9", "wifipassword=short", "Encryption=wep", "webpassword=", "Cloud=yes", "Channel= 6 " });
            Ui.Answer("bad", "");
            Ui.Click(form, "tool_Import_Click");
            // A wrong password imports nothing.
            Assert.DoesNotContain("G3", new IniFiles(MainForm.config_group).iniReadAllSections());

            Ui.Answer("pw", "");
            Ui.Click(form, "tool_Import_Click");
            IniFiles groups = new IniFiles(MainForm.config_group);
            Assert.Equal(new[] { "G1", "G3" }, groups.iniReadAllSections());
            Assert.Equal("none", groups.IniReadValue("G3", "Encryption"));
            Assert.Equal("", groups.IniReadValue("G3", "wifipassword"));
            Assert.Equal("admin", groups.IniReadValue("G3", "webpassword"));
            Assert.Contains("G3", Ui.Get(() => form.listBox_group.Items.Cast<string>().ToArray()));
            IniFiles sns = new IniFiles(MainForm.config_sn);
            Assert.Equal("s9", sns.IniReadValue("W312E00019B019", "ssid"));
            Assert.Equal("", sns.IniReadValue("W312E00019B019", "wifipassword"));
            Assert.Equal("none", sns.IniReadValue("W312E00019B019", "Encryption"));
            Assert.Equal("off", sns.IniReadValue("W312E00019B019", "Cloud"));
            Assert.Equal("6", sns.IniReadValue("W312E00019B019", "Channel"));
            // A successful import deletes both exported files.
            Assert.False(File.Exists(MainForm.group_config) || File.Exists(MainForm.sn_config));
        }

        // The admin view and a new management password.
        [Fact]
        public void Admin_password_changes_and_usernameadmin_opens_admin_view()
        {
            Open();
            Assert.False(Field<ToolStripMenuItem>("adminitemtoolStripMenuItem").Available);
            // Typing usernameadmin at the password prompt switches to the admin user and shows the
            // admin menu.
            Ui.Answer("usernameadmin");
            Ui.Click(form, "tool_Password_Click");
            Assert.Equal("admin", MainForm.username);
            Assert.True(Field<ToolStripMenuItem>("adminitemtoolStripMenuItem").Available);

            Ui.Answer("bad", "");
            Ui.Click(form, "tool_Password_Click");
            Assert.Equal("CustomPromptBox: Admin password input error", Ui.Seen.Last());
            // With no admin password saved, the empty current password is accepted, then the new
            // one, then the empty reply to the message.
            Ui.Answer("", "newpw", "");
            Ui.Click(form, "tool_Password_Click");
            Assert.Equal("newpw", MainForm.password);
            Assert.Equal("newpw", new IniFiles(MainForm.config_file).IniReadValue("admin", "password"));
        }

        // The lock lets go only for the management password.
        [Fact]
        public void Tool_lock_is_released_only_by_the_password()
        {
            Write(MainForm.config_file, "[admin]", "password=pw");
            Open("pw");
            Ui.Answer(null, "bad", "pw");
            Ui.Click(form, "tool_Lock_Click");
            // Each wrong or missing answer shows the lock again; only pw lets go, after three
            // prompts.
            Assert.Equal(3, Ui.Seen.Count(s => s.Contains("The software has been locked")));
            // Every queued reply was used.
            Assert.Equal(0, Ui.Pending);
        }

        // About opens the dialog of the brand.
        [Fact]
        public void About_opens_the_brand_dialog()
        {
            Open();
            string shown = "";
            Action<Form> read = about =>
            {
                shown = about.GetType().Name + " " + Ui.Find(about, "label_Brand").Text + " " + Ui.Find(about, "label_Version").Text + " " + Ui.Find(about, "linkLabel_Site").Text;
                ((Button)Ui.Find(about, "button_OK")).PerformClick();
            };
            Ui.Answer(read);
            Ui.Click(form, "tool_About_Click");
            Assert.Equal("Form_QuaneLor QuaneLor Version: V1.0.0 http://www.vendor-one.example", shown);
            // The brand in strToolVol picks which About form opens and what it shows.
            MainForm.strToolVol = "IXRONOR";
            Ui.Answer(read);
            Ui.Click(form, "aboutUSToolStripMenuItem_Click");
            Assert.Equal("Form_IXRONOR IXRONOR Version: V1.0.0 http://www.vendor-two.example", shown);
        }

        // Exit asks first; declining keeps the program.
        [Fact]
        public void Exit_asks_and_declining_keeps_the_program()
        {
            Open();
            // A null reply declines the quit prompt.
            Ui.Answer((object)null);
            Ui.Click(form, "tool_Exit_Click");
            Assert.Equal(new[] { "CustomPromptBox: Do you want to quit the system?" }, Ui.Seen);
            Assert.True(Ui.Get(() => form.Visible));
        }

        // The admin page of the device's plain address, and its information.
        [Fact]
        public void Admin_page_and_device_information_use_the_selected_row()
        {
            SaveRows();
            Open();
            Select(2);
            Exception opened = Record.Exception(() => Ui.Click(form, "openAdminPageToolStripMenuItem_Click"));
            // Mono here cannot hand a URL to the desktop and says so at that line; the address it
            // was given is return_IP_3_to's (RuleTests).
            Assert.True(opened == null || opened.InnerException.InnerException is System.ComponentModel.Win32Exception);
            string shown = "";
            Ui.Answer((Action<Form>)(info =>
            {
                shown = Ui.Find(info, "textBox_IP").Text + " " + Ui.Find(info, "textBox_SN").Text + " " + Ui.Find(info, "textBox_SSID").Text;
                info.Close();
            }));
            Ui.Click(form, "deviceInformationToolStripMenuItem_Click");
            // Device information shows the address as saved, with its padding.
            Assert.Equal("192.168.001.010 W312E00013B013 c-net", shown);
        }

        // The selected online devices move into a group and take its settings.
        [Fact]
        public void Group_migration_moves_online_devices_into_a_group()
        {
            // G1 exists with an empty SSID, so the migration dialog fills it in.
            Write(MainForm.config_group, "[G1]", "ssid=");
            SaveRows();
            Open();
            Online(0, 1);
            Select(0, 1, 2);
            Ui.Answer("wrong", "");
            Ui.Click(form, "groupMigrationOperationToolStripMenuItem_Click");
            Assert.Equal("CustomPromptBox: Password input error", Ui.Seen.Last());
            // Row 2 is offline and leaves the selection even though the password was wrong.
            Assert.Equal(new[] { 0, 1 }, Selected());

            Ui.Answer("admin", (Action<Form>)(dialog =>
            {
                ((ComboBox)Ui.Find(dialog, "comboBox_group")).SelectedItem = "G1";
                Ui.Find(dialog, "textBox_ssid").Text = "g1-net";
                Ui.Find(dialog, "textBox_wifipassword").Text = "g1pass99";
                Ui.Find(dialog, "textBox_webpassword").Text = "gpw";
                ((ComboBox)Ui.Find(dialog, "comboBox_Encryption")).SelectedIndex = 1;
                ((Button)Ui.Find(dialog, "button_Confirm")).PerformClick();
            }), "");
            Ui.Click(form, "groupMigrationOperationToolStripMenuItem_Click");
            Assert.Equal(new[] { "G1", "G1", "" }, Rows(7));
            Assert.Equal(new[] { "g1-net", "g1-net", "c-net" }, Rows(11));
            // Encryption index 1 is stored as psk; row 2 is untouched.
            Assert.Equal(new[] { "psk", "psk", "" }, Rows(13));
            Assert.Equal("g1-net", new IniFiles(MainForm.config_group).IniReadValue("G1", "ssid"));
            Assert.Equal("G1", new IniFiles(MainForm.config_sn).IniReadValue("W312E00012B012", "group"));
            // The group's web password is also written to each migrated device's SN list section.
            Assert.Equal("gpw", new IniFiles(MainForm.sn_list).IniReadValue("W312E00012B012", "webpassword"));
        }

        // Selection, and what is copied.
        [Fact]
        public void Selection_and_copy()
        {
            SaveRows();
            Open();
            Online(0);
            Ui.Click(form, "allSelectionToolStripMenuItem_Click");
            Assert.Equal(new[] { 0, 1, 2 }, Selected());
            Select(0);
            // Reversing a selection of row 0 selects rows 1 and 2.
            Ui.Click(form, "reverseSelectionToolStripMenuItem_Click");
            Assert.Equal(new[] { 1, 2 }, Selected());
            Ui.Click(form, "deselectSelectionToolStripMenuItem_Click");
            Assert.Empty(Selected());
            // Ctrl+A in the list selects all rows.
            Ui.Call(form, "listView_DeviceList_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.A));
            Assert.Equal(new[] { 0, 1, 2 }, Selected());

            Select(2);
            Func<string, string> copy = handler => { Ui.Click(form, handler); return Ui.Get(() => Clipboard.GetText()); };
            // Copy gives the plain address of the padded 192.168.001.010.
            Assert.Equal("192.168.1.10", copy("copyCurrentIPToolStripMenuItem_Click"));
            Assert.Equal("W312E00013B013", copy("copyCurrentSNToolStripMenuItem_Click"));
            Select(0);
            Assert.Equal("88:12:4E:00:00:10", copy("copyCurrentMACToolStripMenuItem_Click"));
            Ui.Run(() => form.listView_DeviceList.Items[0].SubItems[2].Text = "Read Networking success");
            Assert.Equal("Read Networking success", copy("copyStatusInformationToolStripMenuItem_Click"));
            string[] lines = copy("copySelectedAllDataToolStripMenuItem_Click").Split(new[] { "\r\n" }, StringSplitOptions.None);
            Assert.StartsWith("IP address\tState\tLatest status information\tSN\t", lines[0]);
            Assert.StartsWith("10.0.0.1\tOn\tRead Networking success\tW312E00011B011\t", lines[1]);
            // A header line, one line for the selected row, and nothing after the final CRLF.
            Assert.Equal(new[] { "" }, lines.Skip(2));
            Ui.Run(() => Clipboard.SetText("-"));
            // Ctrl+C on the form copies all data of the selection, replacing the placeholder.
            Ui.Call(form, "MainForm_KeyDown", null, new KeyEventArgs(Keys.Control | Keys.C));
            Assert.StartsWith("IP address\t", Ui.Get(() => Clipboard.GetText()));
        }

        // Remarks, deleting an SN's data, clearing the list.
        [Fact]
        public void Remarks_delete_SN_and_delete_list()
        {
            SaveRows();
            Open();
            Select(0, 1);
            Ui.Answer((Action<Form>)(box =>
            {
                // Switching away from the box and back keeps what was typed.
                Action activate = () => typeof(Form).GetMethod("OnActivated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
                activate();
                Ui.Find(box, "textBox_Content").Text = "Room 1";
                activate();
                ((Button)Ui.Find(box, "button_confirm")).PerformClick();
            }));
            Ui.Click(form, "modifyRemarksToolStripMenuItem_Click");
            // Only the two selected rows get the remark; it is saved in both the SN list and
            // config_sn.
            Assert.Equal(new[] { "Room 1", "Room 1", "" }, Rows(8));
            Assert.Equal("Room 1", new IniFiles(MainForm.sn_list).IniReadValue("W312E00012B012", "location"));
            Assert.Equal("Room 1", new IniFiles(MainForm.config_sn).IniReadValue("W312E00011B011", "location"));
            // A second edit answered with an empty string and then null leaves the remarks as they
            // were.
            Ui.Answer("", null);
            Ui.Click(form, "modifyRemarksToolStripMenuItem_Click");
            Assert.Equal(new[] { "Room 1", "Room 1", "" }, Rows(8));

            Select(1);
            Ui.Answer("");
            Ui.Click(form, "deleteSNToolStripMenuItem_Click");
            Assert.Equal(new[] { "W312E00011B011", "W312E00013B013" }, Rows(3));
            // Deleting an SN removes its row and its SN list section, and the total drops to 2.
            Assert.Equal(new[] { "W312E00011B011", "W312E00013B013" }, new IniFiles(MainForm.sn_list).iniReadAllSections());
            Assert.Equal("2", Label("Equipment_total"));

            Ui.Click(form, "deleteIPListToolStripMenuItem_Click");
            // Clearing the list removes every row and resets the total to 0.
            Assert.Empty(Rows(0));
            Assert.Equal("0", Label("Equipment_total"));
        }

        // Telnet FT gets the selected device's plain address.
        [Fact]
        public void Telnet_FT_gets_the_selected_address()
        {
            SaveRows();
            Open();
            Online(2);
            Select(2);
            string shown = "";
            Ui.Answer((Action<Form>)(telnet =>
            {
                shown = ((Telnet_FT)telnet).strIP + " " + Ui.Find(telnet, "label_IP").Text;
                telnet.Close();
            }));
            Ui.Click(form, "telnetFTToolStripMenuItem_Click");
            // The form's field and its label both hold the plain address.
            Assert.Equal("192.168.1.10 IP: 192.168.1.10", shown);
        }

        // Each option of the admin view does what it says.
        [Fact]
        public void Admin_options_take_effect()
        {
            SaveRows();
            Open();
            Func<string, bool> isChecked = name => Field<ToolStripMenuItem>(name).Checked;
            Ui.Click(form, "shieldLogFileSSHErrorInformationToolStripMenuItem_Click");
            // Shielding SSH errors starts checked, so one click turns it off.
            Assert.False(isChecked("shieldLogFileSSHErrorInformationToolStripMenuItem"));

            Ui.Click(form, "supportNetworkScanToolStripMenuItem_Click");
            // Each click toggles the flag between 1 and 0.
            Assert.Equal(1, form.Support_network_scan);
            Ui.Click(form, "supportNetworkScanToolStripMenuItem_Click");
            Assert.Equal(0, form.Support_network_scan);

            Ui.Click(form, "showInformationTextBoxToolStripMenuItem_Click");
            Assert.Equal(1, MainForm.Window_display);
            Assert.True(Ui.Get(() => form.InformationBox.Visible));
            // The button swaps the information box to the queue view.
            Ui.Click(form, "button_downConfig_Click");
            Assert.True(Ui.Get(() => form.listview_downConfig.Visible && !form.textBox_comLine.Visible));
            Ui.Click(form, "showInformationTextBoxToolStripMenuItem_Click");
            Assert.Equal(0, MainForm.Window_display);
            Assert.False(Ui.Get(() => form.InformationBox.Visible));

            Ui.Click(form, "enableTimingTestingToolStripMenuItem_Click");
            // With testing enabled and a one-period maximum, this tick ends the last period. No
            // prompt appears, and the read starts.
            Ui.Run(() => { form.timer_TimingScan_MaxTimes = 1; form.timer_TimingScan_total = 600; form.timer_TimingScan_num = 1; });
            Ui.Answer();
            Ui.Click(form, "timer_TimingScan_Tick");
            Assert.Empty(Ui.Seen);
            Assert.Equal("Device data read...", Label("Status_title"));

            Ui.Click(form, "fixedTimeSwitchDetectionFirmwareToolStripMenuItem_Click");
            Assert.True(Field<Timer>("timer_fixedTimeSwitch").Enabled);
            Ui.Click(form, "timer_fixedTimeSwitch_Tick");
            // While enabled, each tick switches Cloud_text, off then on.
            Assert.Equal("off", form.Cloud_text);
            Ui.Click(form, "timer_fixedTimeSwitch_Tick");
            Assert.Equal("on", form.Cloud_text);
            Ui.Click(form, "fixedTimeSwitchDetectionFirmwareToolStripMenuItem_Click");
            Assert.False(Field<Timer>("timer_fixedTimeSwitch").Enabled);

            Ui.Click(form, "aPCheckToolStripMenuItem_Click");
            MainForm.ManagingIP = "10.99.0.1";
            Ui.Run(() => Field<ToolStripButton>("tool_Readdata").Enabled = true);
            Ui.Click(form, "tool_Scanning_Click");
            // With AP check on, a scan leaves Read data disabled.
            Assert.False(Field<ToolStripButton>("tool_Readdata").Enabled);

            File.WriteAllText("option-test.log", "x");
            Ui.Click(form, "deleteLogFileToolStripMenuItem_Click");
            // Deleting log files removes .log files from the current folder, including
            // option-test.log.
            Assert.False(File.Exists("option-test.log"));
        }
    }
}
