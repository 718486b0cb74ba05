/*
 * Menu and button handlers on the main form that act on rows of listView_DeviceList, where each
 * row keeps a device's values in fixed sub-item columns (IP, online flag, status, SN, firmware
 * name and version, group, credentials and radio settings). Most handlers filter the selected
 * rows, clear their status cell, join their IPs into a comma-terminated list and build comm_line
 * from that list, a fixed token, a port from server_port_list and an action name, then launch
 * ACsshcom.exe with it through StartProcess_Hidden. Others first check a chosen ManagingIP, the
 * online flag, a minimum firmware string or a typed web password, then open a dialog form built
 * with this form and the row's values. Window_display decides whether each command is echoed into
 * textBox_comLine, and timers re-enable buttons, alternate cloud open and close, and drive the
 * runtime display.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.CodeDom;  
using System.CodeDom.Compiler;  
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ACtool
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Sends one reboot command for every selected row whose online cell (column 1) is not
        /// empty, after a yes/no prompt that lists the IPs; offline rows are skipped silently.
        /// </summary>
        private void restartdeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StringBuilder ini_text = new StringBuilder();
            String open_updateIP;

            for (int i = 0; i < listView_DeviceList.SelectedItems.Count; i++)
            {
                if (listView_DeviceList.SelectedItems[i].SubItems[1].Text != "")
                {
                    // Clearing the status cell lets later results for this device show as fresh,
                    // and makes the row count as having no status for read_NotStatusIP.
                    listView_DeviceList.SelectedItems[i].SubItems[2].Text = "";
                    // Each IP is followed by a comma, so two devices give "a,b," with a trailing
                    // comma; the same shape is used by every IP list built in this file.
                    ini_text.Append(listView_DeviceList.SelectedItems[i].SubItems[0].Text + ",");
                }
            }

            open_updateIP = ini_text.ToString();
            // If no selected row is online the list stays empty and nothing is asked or sent.
            if (open_updateIP != "")
            {
                // Each message holds two texts split at '{'; Languages_type picks index 0 for the
                // text before it and 1 for the text after. A return value of 1 from open_PromptBox
                // is taken as confirmation.
                if (open_PromptBox("", "Do you want to make sure you want to restart the operation?{确定要重启设备吗？".Split('{')[Languages_type] + "\r\n\r\nIP list: " + open_updateIP, "", "", 1) == 1)
                {
                    // The command is the IP list, the fixed token, the port at
                    // server_port_list[2], a count field and the action name, separated by spaces,
                    // as ACsshcom.exe receives it.
                    comm_line = open_updateIP + " B1711D02 " + server_port_list[2] + " 1 reboot";
                    if (Window_display == 1)
                    {
                        textBox_comLine.AppendText("Reboot: " + comm_line + "\r\n");
                    }
                    StartProcess_Hidden("ACsshcom.exe", "", comm_line);
                }
            }
        }

        /// <summary>
        /// Opens a Realtime_Traffic window for the first selected row, so a row must be selected.
        /// open_RT_snlist is a comma-terminated list of SNs with an open window and is shared with
        /// other code through this form.
        /// </summary>
        private void realtimeTrafficToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // If this SN is already in the list the click does nothing, so a device gets at most
            // one window from here.
            if (open_RT_snlist.IndexOf(listView_DeviceList.SelectedItems[0].SubItems[3].Text + ",") > -1)
            {
                
            }
            else if (listView_DeviceList.SelectedItems[0].SubItems[1].Text != "" && listView_DeviceList.SelectedItems[0].SubItems[10].Text != "")
            {
                // Searches upward from 65000 for the first port PortInUse reports free;
                // IPEndPoint.MaxPort (65535) is excluded by the loop bound, and if none is free
                // portindex stays 65000.
                int portindex = 65000;
                for (int i = portindex; i < IPEndPoint.MaxPort; i++)
                {
                    if (PortInUse(i) == false)
                    {
                        portindex = i;
                        break;
                    }
                }

                // Because the list ends with a comma, four SNs split into five pieces and pass,
                // while five SNs give six pieces and are refused, so at most five windows are
                // opened this way.
                if (open_RT_snlist.Split(',').Length > 5)
                {
                    open_PromptBox("", "The number of open windows is too large. Please close the other windows first.{打开的窗口太多了。请先关闭其他窗口。".Split('{')[Languages_type], "", "", 0);
                }
                else
                {
                    // The SN is added to open_RT_snlist before Show, and the window gets the row's
                    // IP, SSID (column 11), SN, AP mode and the free port found above.
                    Realtime_Traffic form4 = new Realtime_Traffic(this);
                    form4.IP = listView_DeviceList.SelectedItems[0].SubItems[0].Text;
                    form4.SSID = listView_DeviceList.SelectedItems[0].SubItems[11].Text;
                    form4.SN = listView_DeviceList.SelectedItems[0].SubItems[3].Text;
                    open_RT_snlist = open_RT_snlist + listView_DeviceList.SelectedItems[0].SubItems[3].Text + ",";
                    form4.APmode = listView_DeviceList.SelectedItems[0].SubItems[10].Text;
                    form4.serverPort = portindex;

                    form4.StartPosition = FormStartPosition.CenterScreen;
                    form4.Show();
                }
            }
        }

        /// <summary>
        /// Asks the first selected device for its logs over SFTP; the command carries ManagingIP
        /// and the device SN as extra arguments, so a managing IP must be chosen first.
        /// </summary>
        private void extractLogsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ManagingIP == "")
            {
                open_PromptBox("", "Please select one manage IP and operate again{请选择一个管理IP并重新操作。".Split('{')[Languages_type], "", "", 0);
                toolStripComboBox_IP.Focus();
            }
            else if (listView_DeviceList.SelectedItems[0].SubItems[1].Text == "" || string.Compare(listView_DeviceList.SelectedItems[0].SubItems[6].Text, FirmwareMinimumVersion) < 0)
            {
                open_PromptBox("", "Current device is not online or version below{当前设备不在线或版本低于".Split('{')[Languages_type] + " [" + FirmwareMinimumVersion + " ]", "", "", 0);
            }
            else
            {
                // The status cell is set to a progress text here; whatever replaces it afterwards
                // is handled outside this method.
                listView_DeviceList.SelectedItems[0].SubItems[2].Text = "Log extraction...";

                string ini_text = listView_DeviceList.SelectedItems[0].SubItems[0].Text;
                comm_line = ini_text + " B1711D02 " + server_port_list[3] + " 3 Read_log_SFTP " + ManagingIP + " " + listView_DeviceList.SelectedItems[0].SubItems[3].Text;
                if (Window_display == 1)
                {
                    textBox_comLine.AppendText("Extract Log SFTP: " + comm_line + "\r\n");
                }
                StartProcess_Hidden("ACsshcom.exe", "", comm_line);
            }
        }

        /// <summary>
        /// Batch firmware update: the image and its .md5 file must both exist under names built
        /// from Firmware_version, then only the selected rows that qualify are kept and sent in one
        /// command.
        /// </summary>
        private void updateFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ManagingIP == "")
            {
                open_PromptBox("", "Please select one manage IP and operate again{请选择一个管理IP并重新操作。".Split('{')[Languages_type], "", "", 0);
                toolStripComboBox_IP.Focus();
            }
            else
            {
                // These are relative paths, so File.Exists resolves them against the process's
                // current directory.
                string firmwareFilename = "w312-v1r3-" + Firmware_version + "-upgrade.img";
                string firmwareFilename_md5 = "w312-v1r3-" + Firmware_version + "-upgrade.img.md5";
                // The first nine characters of the image name are the fixed "w312-v1r3" prefix; a
                // device qualifies only when its column 5 equals exactly this prefix.
                string firmwareFilename_fixed = firmwareFilename.Substring(0, 9);
                if (File.Exists(firmwareFilename) && File.Exists(firmwareFilename_md5))
                {
                    string canbeUpdateIP = "";
                    for (int i = 0; i < listView_DeviceList.SelectedItems.Count; i++)
                    {
                        // A row qualifies when online, of the matching model prefix, at or above
                        // FirmwareMinimumVersion and strictly below Firmware_version (string
                        // order), so devices already on the target version are left out.
                        if (listView_DeviceList.SelectedItems[i].SubItems[1].Text != "" &&                          //show "On"
                            listView_DeviceList.SelectedItems[i].SubItems[5].Text == firmwareFilename_fixed &&
                            string.Compare(listView_DeviceList.SelectedItems[i].SubItems[6].Text, FirmwareMinimumVersion) >= 0  &&
                            string.Compare(listView_DeviceList.SelectedItems[i].SubItems[6].Text, Firmware_version) < 0
                           )
                        {
                            canbeUpdateIP = canbeUpdateIP + listView_DeviceList.SelectedItems[i].SubItems[0].Text + ",";
                        }
                        else
                        {
                            // Deselecting removes the row from SelectedItems, shifting the next
                            // row into index i; i-- makes the loop look at that index again
                            // instead of skipping a row.
                            listView_DeviceList.SelectedItems[i].Selected = false;
                            i--;
                        }
                    }

                    if (canbeUpdateIP != "")
                    {
                        if (open_PromptBox("", "Do you want to update the firmware of the current device?{您想更新当前设备的固件吗？".Split('{')[Languages_type] + "\r\nIP list: \r\n" + canbeUpdateIP, "", "", 1) == 1)
                        {
                            // The image name is followed by ",1" in the same argument; ManagingIP
                            // is passed so the devices have the address of this machine.
                            comm_line = canbeUpdateIP + " B1711D02 " + server_port_list[3] + " 7 Batch_Update_Firmware_SFTP_md5 " + ManagingIP + " " + firmwareFilename + ",1";
                            if (Window_display == 1)
                            {
                                textBox_comLine.AppendText("update Firmware SFTP: " + comm_line + "\r\n");
                            }
                            StartProcess_Hidden("ACsshcom.exe", "", comm_line);
                            // After the filtering loop SelectedItems holds only the rows sent, so
                            // only they get image index 4.
                            for (int i = 0; i < listView_DeviceList.SelectedItems.Count; i++)
                            {
                                listView_DeviceList.SelectedItems[i].ImageIndex = 4;
                            }
                        }
                    }
                    else
                    {
                        open_PromptBox("", "Firmware update conditions do not conform to:{固件更新条件不符合：".Split('{')[Languages_type] + "\r\n" +
                            " 1. The firmware version is lower than{1、固件版本低于".Split('{')[Languages_type] + " [" + FirmwareMinimumVersion + " ] \r\n" +
                            "2. or the firmware is the latest version{2、或者固件已是最新版本。".Split('{')[Languages_type], "", "", 0);
                    }
                }
                else
                {
                    open_PromptBox("", "The latest firmware file does not exist. Please download it again and upgrade again!{最新固件文件不存在。请重新下载并再次升级！".Split('{')[Languages_type], "", "", 0);
                }
            }
        }

        /// <summary>
        /// Opens the Upgrade dialog for selected devices that are online, have a firmware name in
        /// column 5 and are not below FirmwareMinimumVersion, limited to devices sharing one
        /// firmware name.
        /// </summary>
        private void tool_Upgrade_Click(object sender, EventArgs e)
        {
            if (ManagingIP == "")
            {
                open_PromptBox("", "Please select one manage IP and operate again{请选择一个管理IP并重新操作。".Split('{')[Languages_type], "", "", 0);
                toolStripComboBox_IP.Focus();
            }
            else
            {
                string minimumFirmware = "";
                string canbeUpdateIP = "";
                int index = 0;
                for (int i = 0; i < listView_DeviceList.SelectedItems.Count; i++)
                {
                    // Rows failing any test are deselected; as in updateFirmware, i-- compensates
                    // for the row leaving SelectedItems.
                    if (listView_DeviceList.SelectedItems[i].SubItems[1].Text != "" &&
                        listView_DeviceList.SelectedItems[i].SubItems[5].Text != "" && //New firmware
                        !(string.Compare(listView_DeviceList.SelectedItems[i].SubItems[6].Text, FirmwareMinimumVersion) < 0))
                    {
                        index += 1;
                        // The first qualifying row sets the firmware name all others must match;
                        // e.g. selecting names A, B, A keeps the two A rows and deselects B.
                        if (index == 1)
                        {
                            minimumFirmware = listView_DeviceList.SelectedItems[i].SubItems[5].Text;
                            canbeUpdateIP = canbeUpdateIP + listView_DeviceList.SelectedItems[i].SubItems[0].Text + ",";
                        }
                        else
                        {
                            if (minimumFirmware == listView_DeviceList.SelectedItems[i].SubItems[5].Text)
                            {
                                canbeUpdateIP = canbeUpdateIP + listView_DeviceList.SelectedItems[i].SubItems[0].Text + ",";
                            }
                            else
                            {
                                listView_DeviceList.SelectedItems[i].Selected = false;
                                i--;
                            }
                        }
                    }
                    else
                    {
                        listView_DeviceList.SelectedItems[i].Selected = false;
                        i--;
                    }
                }

                if (canbeUpdateIP == "")
                {
                    open_PromptBox("", "Firmware update conditions do not conform to:{固件更新条件不符合：".Split('{')[Languages_type] + "\r\n" +
                        " 1. The firmware version is lower than{1、固件版本低于".Split('{')[Languages_type] + " [" + FirmwareMinimumVersion + " ] \r\n" +
                        "2. Or the firmware is the latest version{2、或者固件已是最新版本。".Split('{')[Languages_type] + "\r\n" +
                        " 3. Or there is no equipment to be updated.{3、或者没有更新的设备。".Split('{')[Languages_type] + "\r\n" +
                        " 4. Or the selected equipment is not online{4、或所选设备不在线".Split('{')[Languages_type], "", "", 0);
                }
                else
                {
                    Upgrade forms = new Upgrade(this);
                    forms.StartPosition = FormStartPosition.CenterScreen;
                    forms.update_IPlist = canbeUpdateIP;
                    // The count is taken from the trailing-comma list: "a,b," splits into three
                    // pieces, minus one gives "2".
                    forms.update_number = (canbeUpdateIP.Split(',').Length - 1).ToString();
                    forms.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Opens the channel and power dialog with columns 16, 17 and the SN of the first selected
        /// row; no online or version check is made here.
        /// </summary>
        private void wiFiChannelAndPowerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            WiFi_Channel_Power forms = new WiFi_Channel_Power(this);
            forms.Channel = listView_DeviceList.SelectedItems[0].SubItems[16].Text;
            forms.Power = listView_DeviceList.SelectedItems[0].SubItems[17].Text;
            forms.sn = listView_DeviceList.SelectedItems[0].SubItems[3].Text;
            forms.StartPosition = FormStartPosition.CenterScreen;
            forms.ShowDialog();
        }

        /// <summary>
        /// Opens the Wi-Fi group configuration dialog for the first selected row, gated on column 7
        /// being empty and the version string reaching FirmwareMinimumVersion, then on the typed
        /// web admin password matching column 15.
        /// </summary>
        private void wiFiConfigureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView_DeviceList.SelectedItems[0].SubItems[7].Text != "" || string.Compare(listView_DeviceList.SelectedItems[0].SubItems[6].Text, FirmwareMinimumVersion) < 0)
            {
                open_PromptBox("", "Current device is not online or version below {当前设备检测不在线或版本低于".Split('{')[Languages_type] + "[" + FirmwareMinimumVersion + " ]", "", "", 0);
            }
            else
            {
                string open_password = "";
                // A return other than 1 from open_InputBox is treated as cancel and ends the
                // handler without opening the dialog.
                if (open_InputBox(out open_password, "", "", "Please enter the Web admin password for the current device:{请输入当前设备的Web管理密码：".Split('{')[Languages_type] + "\r\n\r\nIP: " + listView_DeviceList.SelectedItems[0].SubItems[0].Text + "\r\n\r\nSN: " + listView_DeviceList.SelectedItems[0].SubItems[3].Text, "", "") == 1)
                {
                    if (open_password != listView_DeviceList.SelectedItems[0].SubItems[15].Text)
                    {
                        open_PromptBox("", "Password input error{密码输入错误".Split('{')[Languages_type], "", "", 0);
                        return;
                    }
                }
                else
                {
                    return;
                }
                // The dialog receives the group name, IP, SSID, host (column 4), SN, encryption
                // (13), Wi-Fi password (12) and web password (15) straight from the row.
                Group_config form14 = new Group_config(this);
                form14.Groupname = listView_DeviceList.SelectedItems[0].SubItems[7].Text;
                form14.IP = listView_DeviceList.SelectedItems[0].SubItems[0].Text;
                form14.ssid = listView_DeviceList.SelectedItems[0].SubItems[11].Text;
                form14.host = listView_DeviceList.SelectedItems[0].SubItems[4].Text;
                form14.sn = listView_DeviceList.SelectedItems[0].SubItems[3].Text;
                form14.Encryption = listView_DeviceList.SelectedItems[0].SubItems[13].Text;
                form14.wifipassword = listView_DeviceList.SelectedItems[0].SubItems[12].Text;
                form14.webpassword = listView_DeviceList.SelectedItems[0].SubItems[15].Text;

                form14.StartPosition = FormStartPosition.CenterScreen;
                form14.ShowDialog();
            }
        }

        /// <summary>
        /// Narrows the selection to devices that may be moved together, asks for the web password
        /// of the first selected device and opens the migration dialog for the group name found
        /// afterwards.
        /// </summary>
        private void groupMigrationOperationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView_DeviceList.SelectedItems.Count == 1)
            {
                // The version check before filtering applies only to a single selection, so it can
                // end the handler with a message; with several rows, low versions are just
                // deselected below.
                if (string.Compare(listView_DeviceList.SelectedItems[0].SubItems[6].Text, FirmwareMinimumVersion) < 0) //Single equipment
                {
                    open_PromptBox("", "Current device is not online or version below{当前设备不在线或版本低于".Split('{')[Languages_type] + " [" + FirmwareMinimumVersion + " ]", "", "", 0);
                    return;
                }
            }
            // The reference group and password come from the first selected row before filtering;
            // every kept row is matched against them.
            string open_groupname = listView_DeviceList.SelectedItems[0].SubItems[7].Text;
            string open_updatePassword = listView_DeviceList.SelectedItems[0].SubItems[15].Text;
            if (open_groupname != "")
            {
                // Walking backwards means a deselected row leaves SelectedItems only at indexes
                // already visited, so no i-- is needed here.
                for (int i = listView_DeviceList.SelectedItems.Count - 1; i >= 0; i--)
                {
                    // With a group, a row stays selected only if online, in the same group and at
                    // or above the minimum version.
                    if ((listView_DeviceList.SelectedItems[i].SubItems[1].Text == "") ||
                        (listView_DeviceList.SelectedItems[i].SubItems[7].Text != open_groupname) ||
                        string.Compare(listView_DeviceList.SelectedItems[i].SubItems[6].Text, FirmwareMinimumVersion) < 0)//white list
                    {
                        listView_DeviceList.SelectedItems[i].Selected = false;
                    }
                }
            }
            else
            {
                // Without a group, a row stays only if online, also ungrouped, not below the
                // minimum version and sharing the reference web password; i-- makes up for the
                // removed row, as in the other forward loops.
                for (int i = 0; i < listView_DeviceList.SelectedItems.Count; i++)
                {
                    if ((listView_DeviceList.SelectedItems[i].SubItems[1].Text == "") ||
                        (listView_DeviceList.SelectedItems[i].SubItems[7].Text != "")|| string.Compare(listView_DeviceList.SelectedItems[i].SubItems[6].Text, FirmwareMinimumVersion) < 0 ||
                        open_updatePassword != listView_DeviceList.SelectedItems[i].SubItems[15].Text)
                    {
                        listView_DeviceList.SelectedItems[i].Selected = false;
                        i--;
                    }
                }

            }

            // If every row was deselected the handler stops without prompting.
            if (listView_DeviceList.SelectedItems.Count == 0)
            {
                return;
            }

            string Notice_title;
            string open_password;
            Notice_title = "";
            Notice_title += "Modification of the device group:{设备组的修改：".Split('{')[Languages_type] + "\r\n";
            Notice_title += "1.Can only choose the same group of equipment, or are no group state equipment.{1、只能选择同一组设备，或无组状态设备。".Split('{')[Languages_type] + "\r\n";
            Notice_title += "2.According to the current device, the same web password device is selected when there is no group.{2、根据当前设备，在没有组时选择相同的Web密码设备。".Split('{')[Languages_type] + "\r\n";
            // Here FirmwareMinimumVersion is concatenated before the split, so both language parts
            // contain the version.
            Notice_title += ("3.The firmware version is valid at [ " + FirmwareMinimumVersion + " ] and above{3、固件版本在 【" + FirmwareMinimumVersion + "】及以上有效。").Split('{')[Languages_type] + "\r\n";
            Notice_title += "4.Effective only for online devices{4、仅适用于在线设备".Split('{')[Languages_type] + "\r\n";
            Notice_title += "Please enter the Web admin password for the current device:{请输入当前设备的Web管理密码：".Split('{')[Languages_type] + "\r\n";
            open_password = "";
            if (open_InputBox(out open_password, "", "", Notice_title, "", "") == 1)
            {
                // The typed password is checked against the password read before filtering, which
                // all kept rows share in the ungrouped case.
                if (open_password != open_updatePassword)
                {
                    open_PromptBox("", "Password input error{密码输入错误".Split('{')[Languages_type], "", "", 0);
                    return;
                }
            }
            else
            {
                return;
            }

            Group_migration_operation forms = new Group_migration_operation(this);
            // The group name is read from the first row still selected after filtering.
            forms.Groupname = listView_DeviceList.SelectedItems[0].SubItems[7].Text;
            forms.StartPosition = FormStartPosition.CenterScreen;
            forms.ShowDialog();
        }

        /// <summary>
        /// Hides both panels that share the lower area; the two button handlers below call it and
        /// then show only their own panel.
        /// </summary>
        public void textBox_show()
        {
            textBox_comLine.Visible = false;
            listview_downConfig.Visible = false;
        }

        private void button_comLine_Click(object sender, EventArgs e)
        {
            textBox_show();
            textBox_comLine.Visible = true;
        }

        private void button_downConfig_Click(object sender, EventArgs e)
        {
            textBox_show();
            listview_downConfig.Visible = true;
        }

        /// <summary>
        /// Reads every listed device; the same read is reachable by calling read_AllIP directly.
        /// </summary>
        private void tool_Readdata_Click(object sender, EventArgs e)
        {
            read_AllIP();
        }

        //读取ssh
        public void read_AllIP()
        {
            // The read button is disabled and timer_button_Enable is armed for 5000 ms; its tick
            // re-enables this button and tool_Scanning and stops the timer.
            try
            {
                timer_button_Enable.Interval = 5000;
                timer_button_Enable.Enabled = true;
                tool_Readdata.Enabled = false;

                if (listView_DeviceList.Items.Count > 0)
                {
                    IPLIST_ssh = "";
                    for (int i = 0; i < listView_DeviceList.Items.Count; i++)
                    {
                        listView_DeviceList.Items[i].SubItems[2].Text = "";
                        IPLIST_ssh = IPLIST_ssh + listView_DeviceList.Items[i].SubItems[0].Text + ",";
                        // Sends a batch at the last row and at every index that is a positive
                        // multiple of 15. With 40 rows, batches end at indexes 15, 30 and 39,
                        // holding 16, 15 and 9 IPs; each batch is a separate ACsshcom.exe launch.
                        if (i == (listView_DeviceList.Items.Count - 1) || ((i > 0) && (i % 15 == 0)))
                        {
                            comm_line = IPLIST_ssh + " B1711D02 " + server_port_list[1] + " 2 getip";
                            if (Window_display == 1)
                            {
                                textBox_comLine.AppendText("read_AllIP: " + comm_line + "\r\n");
                            }
                            StartProcess_Hidden("ACsshcom.exe", "", comm_line);
                            // IPLIST_ssh is a form field, reset after each batch so the next batch
                            // starts empty.
                            IPLIST_ssh = "";
                        }
                    }
                }
            }
            catch (Exception ree)
            {
                MessageBox.Show(ree.Message);
            }
        }

        /// <summary>
        /// Same batching as read_AllIP, but only rows whose online cell is exactly "On" are
        /// gathered and have their status cleared.
        /// </summary>
        public void read_OnlineIP()
        {
            try
            {
                if (listView_DeviceList.Items.Count > 0)
                {
                    IPLIST_ssh = "";
                    for (int i = 0; i < listView_DeviceList.Items.Count; i++)
                    {
                        if (listView_DeviceList.Items[i].SubItems[1].Text == "On")
                        {
                            listView_DeviceList.Items[i].SubItems[2].Text = "";
                            IPLIST_ssh = IPLIST_ssh + listView_DeviceList.Items[i].SubItems[0].Text + ",";
                        }
                        // The flush test uses the item's index in the whole list, not how many
                        // IPs have been gathered. The gathered IPs are sent at each such index,
                        // whether or not the item there is itself online.
                        if (IPLIST_ssh != "" && (i == (listView_DeviceList.Items.Count - 1) || ((i > 0) && (i % 15 == 0))))
                        {
                            comm_line = IPLIST_ssh + " B1711D02 " + server_port_list[1] + " 2 getip";
                            if (Window_display == 1)
                            {
                                textBox_comLine.AppendText("read_OnlineIP: " + comm_line + "\r\n");
                            }
                            StartProcess_Hidden("ACsshcom.exe", "", comm_line);
                            IPLIST_ssh = "";
                        }
                    }
                }
            }
            catch (Exception ree)
            {
                MessageBox.Show(ree.Message);
            }
        }

        /// <summary>
        /// Same batching again, gathering only rows whose online cell is empty.
        /// </summary>
        public void read_NotOnlineIP()
        {
            try
            {
                if (listView_DeviceList.Items.Count > 0)
                {
                    IPLIST_ssh = "";
                    for (int i = 0; i < listView_DeviceList.Items.Count; i++)
                    {
                        if (listView_DeviceList.Items[i].SubItems[1].Text == "")
                        {
                            listView_DeviceList.Items[i].SubItems[2].Text = "";
                            IPLIST_ssh = IPLIST_ssh + listView_DeviceList.Items[i].SubItems[0].Text + ",";
                        }
                        // As in read_OnlineIP, the flush keys on the index in the full list,
                        // whether or not the item there is itself offline.
                        if (IPLIST_ssh != "" && (i == (listView_DeviceList.Items.Count - 1) || ((i > 0) && (i % 15 == 0))))
                        {
                            comm_line = IPLIST_ssh + " B1711D02 " + server_port_list[1] + " 2 getip";
                            if (Window_display == 1)
                            {
                                textBox_comLine.AppendText("read_NotOnlineIP: " + comm_line + "\r\n");
                            }
                            StartProcess_Hidden("ACsshcom.exe", "", comm_line);
                            IPLIST_ssh = "";
                        }
                    }
                }
            }
            catch (Exception ree)
            {
                MessageBox.Show(ree.Message);
            }
        }

        /// <summary>
        /// Gathers rows whose status cell is empty, such as rows cleared by earlier commands that
        /// have not yet received a result; it does not clear any cell itself.
        /// </summary>
        public void read_NotStatusIP()
        {
            try
            {
                if (listView_DeviceList.Items.Count > 0)
                {
                    IPLIST_ssh = "";
                    for (int i = 0; i < listView_DeviceList.Items.Count; i++)
                    {
                        if (listView_DeviceList.Items[i].SubItems[2].Text == "")//Status is Empty
                        {
                            IPLIST_ssh = IPLIST_ssh + listView_DeviceList.Items[i].SubItems[0].Text + ",";
                        }
                        // The IPLIST_ssh != "" test keeps a flush index with nothing gathered from
                        // launching an empty command.
                        if (IPLIST_ssh != "" && (i == (listView_DeviceList.Items.Count - 1) || ((i > 0) && (i % 15 == 0))))
                        {
                            comm_line = IPLIST_ssh + " B1711D02 " + server_port_list[1] + " 2 getip";
                            if (Window_display == 1)
                            {
                                textBox_comLine.AppendText("read_NotStatusIP: " + comm_line + "\r\n");
                            }
                            StartProcess_Hidden("ACsshcom.exe", "", comm_line);
                            IPLIST_ssh = "";
                        }
                    }
                }
            }
            catch (Exception ree)
            {
                MessageBox.Show(ree.Message);
            }
        }

        /// <summary>
        /// A right click refreshes the list of local addresses in the managing-IP combo box.
        /// </summary>
        private void toolStripComboBox_IP_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                show_IPlist();
            }
        }

        public void show_IPlist()
        {
            toolStripComboBox_IP.Items.Clear();
            String HostName = Dns.GetHostName(); //得到主机名 
            IPAddress[] IpEntry = Dns.GetHostAddresses(HostName);
            foreach (IPAddress item in IpEntry)
            {
                //从IP地址列表中筛选出IPv4类型的IP地址
                //AddressFamily.InterNetwork表示此IP为IPv4,
                //AddressFamily.InterNetworkV6表示此地址为IPv6类型
                if (item.AddressFamily == AddressFamily.InterNetwork)
                {
                    if (item.ToString() != "127.0.0.1")
                    {
                        toolStripComboBox_IP.Items.Add(item);    //分配IP地址  
                    }
                }
            }

            // Only when exactly one address is found is it selected automatically, and it becomes
            // ManagingIP only if none was set, so an existing choice is kept.
            if (toolStripComboBox_IP.Items.Count == 1)
            {
                toolStripComboBox_IP.SelectedIndex = 0;
                if (ManagingIP == "")
                {
                    ManagingIP = toolStripComboBox_IP.Text;
                }
            }
            IP_address.Text = ManagingIP;
        }

        /// <summary>
        /// One-shot re-enable for the buttons disabled by read_AllIP: the timer turns itself off on
        /// its first tick.
        /// </summary>
        private void timer_button_Enable_Tick(object sender, EventArgs e)
        {
            timer_button_Enable.Enabled = false;
            tool_Scanning.Enabled = true;
            tool_Readdata.Enabled = true;
        }

        private void openCloudManagementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openCloudManagement();
        }

        /// <summary>
        /// Sends cloud_open to the selected rows that are online and whose column 14 reads exactly
        /// "off"; rows in any other state are left alone and nothing runs if none match.
        /// </summary>
        public void openCloudManagement()
        {
            StringBuilder ini_text = new StringBuilder();
            String open_updateIP;

            for (int i = 0; i < listView_DeviceList.SelectedItems.Count; i++)
            {
                if (listView_DeviceList.SelectedItems[i].SubItems[1].Text != "" && listView_DeviceList.SelectedItems[i].SubItems[14].Text == "off")
                {
                    listView_DeviceList.SelectedItems[i].SubItems[2].Text = "";
                    ini_text.Append(listView_DeviceList.SelectedItems[i].SubItems[0].Text + ",");
                }
            }
            open_updateIP = ini_text.ToString();
            if (open_updateIP != "")
            {
                comm_line = open_updateIP + " B1711D02 " + server_port_list[2] + " 1 cloud_open";
                if (Window_display == 1)
                {
                    textBox_comLine.AppendText("Open Cloud: " + comm_line + "\r\n");
                }
                StartProcess_Hidden("ACsshcom.exe", "", comm_line);
            }
        }

        /// <summary>
        /// Each tick alternates: when Cloud_text is "on" it opens cloud management and sets "off",
        /// otherwise it calls closeCloudManagement and sets "on", so consecutive ticks switch back
        /// and forth.
        /// </summary>
        private void timer_fixedTimeSwitch_Tick(object sender, EventArgs e)
        {
            if (Window_display == 1)
            {
                textBox_comLine.AppendText("timer_fixedTimeSwitch : " + processing_text.GetCurrentTime() + "\r\n");
            }
            if (Cloud_text == "on")
            {
                openCloudManagement();
                Cloud_text ="off";
            }
            else
            {
                closeCloudManagement();
                Cloud_text = "on";
            }
        }

        /// <summary>
        /// Empties the device list and then calls check_Online_Total so its totals reflect the
        /// empty list.
        /// </summary>
        private void deleteIPListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listView_DeviceList.Items.Clear();
            check_Online_Total();
        }

        /// <summary>
        /// Clears FT information on the first selected device after a confirmation showing its IP
        /// and SN; an offline row or a row without SN ends the handler silently.
        /// </summary>
        private void fTInfoCleanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView_DeviceList.SelectedItems[0].SubItems[1].Text == "" || listView_DeviceList.SelectedItems[0].SubItems[3].Text == "")
            {
                return;
            }
            if (open_PromptBox("", "Do you make sure that you want to clear the FT information of the current device?{您确定要清除当前设备的FT信息吗？".Split('{')[Languages_type] + "\r\n\r\n IP: " + listView_DeviceList.SelectedItems[0].SubItems[0].Text + "\r\n SN: " + listView_DeviceList.SelectedItems[0].SubItems[3].Text, "", "", 1) == 1)
            {
                comm_line = listView_DeviceList.SelectedItems[0].SubItems[0].Text + " B1711D02 " + server_port_list[2] + " 1 FT_info_clean";
                if (Window_display == 1)
                {
                    textBox_comLine.AppendText("FT info clean: " + comm_line + "\r\n");
                }
                StartProcess_Hidden("ACsshcom.exe", "", comm_line);
            }
        }

        /// <summary>
        /// Only flips the check mark; code that reads the menu item's Checked state is what reacts
        /// to it.
        /// </summary>
        private void shieldLogFileSSHErrorInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            shieldLogFileSSHErrorInformationToolStripMenuItem.Checked = !shieldLogFileSSHErrorInformationToolStripMenuItem.Checked;
        }

        /// <summary>
        /// The flag is the inverse of the check mark: checked sets Support_network_scan to 0,
        /// unchecked sets it to 1.
        /// </summary>
        private void supportNetworkScanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            supportNetworkScanToolStripMenuItem.Checked = !supportNetworkScanToolStripMenuItem.Checked;
            if (supportNetworkScanToolStripMenuItem.Checked)
            {
                Support_network_scan = 0;
            }
            else
            {
                Support_network_scan = 1;
            }
        }

        /// <summary>
        /// Keeps InformationBox visibility and Window_display in step with the check mark;
        /// Window_display 1 is what lets every handler here echo its command to textBox_comLine.
        /// </summary>
        private void showInformationTextBoxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showInformationTextBoxToolStripMenuItem.Checked = !showInformationTextBoxToolStripMenuItem.Checked;
            if (!showInformationTextBoxToolStripMenuItem.Checked)
            {
                InformationBox.Visible = false;
                Window_display = 0;
            }
            if (showInformationTextBoxToolStripMenuItem.Checked)
            {
                Window_display = 1;
                InformationBox.Visible = true;
            }
        }

        //固定时间开关的检测 cloud open or close
        private void fixedTimeSwitchDetectionFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The check mark directly starts or stops timer_fixedTimeSwitch, whose ticks alternate
            // cloud open and close.
            this.fixedTimeSwitchDetectionFirmwareToolStripMenuItem.Checked = !this.fixedTimeSwitchDetectionFirmwareToolStripMenuItem.Checked;
            if (!fixedTimeSwitchDetectionFirmwareToolStripMenuItem.Checked)
            {
                timer_fixedTimeSwitch.Enabled = false;
            }
            if (fixedTimeSwitchDetectionFirmwareToolStripMenuItem.Checked)
            {
                timer_fixedTimeSwitch.Enabled = true;
            }
        }

        ///SSH 定时检子
        private void enableTimingTestingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            enableTimingTestingToolStripMenuItem.Checked = !enableTimingTestingToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Adds one to runtime_num on each tick and shows it through STD, which treats the number
        /// as seconds.
        /// </summary>
        private void timer_runtime_Tick(object sender, EventArgs e)
        {
            runtime_num += 1;
            runtime_title.Text = STD(runtime_num);
        }

        /// <summary>
        /// Formats a second count as days, hours, minutes and seconds without zero padding. 90061
        /// gives 86400 for "1D ", 3600 for "1:", 60 for "1:" and 1 left over, so "1D 1:1:1"; 61
        /// gives "1:1" and 59 gives "59".
        /// </summary>
        public String STD(int HowManySecond)
        {
            if (HowManySecond == 0)
            {
                return "0";
            }
            else
            {
                string ini_text = "";
                // A full day of 86400 yields "1D " and forces the later fields, giving "1D 0:0:0".
                if (HowManySecond >= 86400)
                {
                    ini_text += (HowManySecond / 86400) + "D ";
                    HowManySecond %= 86400;
                }
                // A zero field is skipped only if nothing comes before it, so 3601 gives "1:0:1",
                // not the "1:1" of 61.
                if (HowManySecond >= 3600 || ini_text != "")
                {
                    ini_text += (HowManySecond / 3600) + ":";
                    HowManySecond %= 3600;
                }
                if (HowManySecond >= 60 || ini_text != "")
                {
                    ini_text += (HowManySecond / 60) + ":";
                    HowManySecond %= 60;
                }
                if (HowManySecond < 60)
                {
                    // By this point the remainder is below 60, so the seconds are appended as they
                    // are.
                    ini_text += (HowManySecond %= 60);
                }
                return ini_text;
            }
        }
        /// <summary>
        /// Collects the selected rows that have an IP, an online flag and an SN into three
        /// comma-terminated lists kept in the same device order, then opens the FT_SSH dialog with
        /// them.
        /// </summary>
        private void rewritingFTInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StringBuilder open_updateIP = new StringBuilder();
            StringBuilder open_updateSN = new StringBuilder();
            StringBuilder open_updateMAC = new StringBuilder();
            String open_updateIP1;
            String open_updateSN1;
            String open_updateMAC1;
            for (int i = 0; i < listView_DeviceList.SelectedItems.Count; i++)
            {
                if (listView_DeviceList.SelectedItems[i].SubItems[0].Text != "" && listView_DeviceList.SelectedItems[i].SubItems[1].Text != "" && listView_DeviceList.SelectedItems[i].SubItems[3].Text != "")
                {
                    listView_DeviceList.SelectedItems[i].SubItems[2].Text = "";
                    // The IP cell is passed through processing_network.return_IP_3_to before being
                    // listed.
                    open_updateIP.Append(processing_network.return_IP_3_to(listView_DeviceList.SelectedItems[i].SubItems[0].Text) + ",");
                    open_updateSN.Append(listView_DeviceList.SelectedItems[i].SubItems[3].Text + ",");
                    // The MAC is the fixed 88:12:4E prefix followed by SN characters 4-5, 6-7 and
                    // 8-9, so the SN needs at least ten characters for Substring; e.g. SN
                    // "ABCD112233" gives "88:12:4E:11:22:33".
                    open_updateMAC.Append("88:12:4E:" + listView_DeviceList.SelectedItems[i].SubItems[3].Text.Substring(4, 2) + ":" +
                                                        listView_DeviceList.SelectedItems[i].SubItems[3].Text.Substring(6, 2) + ":" +
                                                        listView_DeviceList.SelectedItems[i].SubItems[3].Text.Substring(8, 2) + ",");
                }
            }
            open_updateIP1 = open_updateIP.ToString();
            open_updateSN1 = open_updateSN.ToString();
            open_updateMAC1 = open_updateMAC.ToString();
            // If no row qualified the dialog is not opened.
            if (open_updateIP1 != "")
            {
                FT_SSH forms = new FT_SSH(this);
                forms.strIP = open_updateIP1;
                forms.strSN = open_updateSN1;
                forms.strMAC = open_updateMAC1;
                forms.StartPosition = FormStartPosition.CenterScreen;
                forms.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the Telnet_FT dialog for the first selected row when it has an IP and is online,
        /// passing the IP after return_IP_3_to.
        /// </summary>
        private void telnetFTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView_DeviceList.SelectedItems[0].SubItems[0].Text == "" || listView_DeviceList.SelectedItems[0].SubItems[1].Text == "")
            {
                return;
            }
            Telnet_FT forms = new Telnet_FT(this);
            forms.strIP = processing_network.return_IP_3_to(listView_DeviceList.SelectedItems[0].SubItems[0].Text);
            forms.StartPosition = FormStartPosition.CenterScreen;
            forms.ShowDialog();
        }

        /// <summary>
        /// Sends check_UI to the selected rows that are online and have an SN, using the same list
        /// and port index 2 as the reboot command.
        /// </summary>
        private void checkUIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StringBuilder ini_text = new StringBuilder();
            String open_updateIP;

            for (int i = 0; i < listView_DeviceList.SelectedItems.Count; i++)
            {
                if (listView_DeviceList.SelectedItems[i].SubItems[1].Text != "" && listView_DeviceList.SelectedItems[i].SubItems[3].Text != "")
                {
                    listView_DeviceList.SelectedItems[i].SubItems[2].Text = "";
                    ini_text.Append(listView_DeviceList.SelectedItems[i].SubItems[0].Text + ",");
                }
            }
            open_updateIP = ini_text.ToString();
            if (open_updateIP != "")
            {
                comm_line = open_updateIP + " B1711D02 " + server_port_list[2] + " 1 check_UI";
                if (Window_display == 1)
                {
                    textBox_comLine.AppendText("check_UI: " + comm_line + "\r\n");
                }
                StartProcess_Hidden("ACsshcom.exe", "", comm_line);
            }
        }
        /// <summary>
        /// Sends check_StartTime to selected rows that are online and have an SN, built the same
        /// way as check_UI.
        /// </summary>
        private void checkStartTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StringBuilder ini_text = new StringBuilder();
            String open_updateIP;

            for (int i = 0; i < listView_DeviceList.SelectedItems.Count; i++)
            {
                if (listView_DeviceList.SelectedItems[i].SubItems[1].Text != "" && listView_DeviceList.SelectedItems[i].SubItems[3].Text != "")
                {
                    listView_DeviceList.SelectedItems[i].SubItems[2].Text = "";
                    ini_text.Append(listView_DeviceList.SelectedItems[i].SubItems[0].Text + ",");
                }
            }

            open_updateIP = ini_text.ToString();
            if (open_updateIP != "")
            {
                comm_line = open_updateIP + " B1711D02 " + server_port_list[2] + " 1 check_StartTime";
                if (Window_display == 1)
                {
                    textBox_comLine.AppendText("Reboot: " + comm_line + "\r\n");
                }
                StartProcess_Hidden("ACsshcom.exe", "", comm_line);
            }
        }

        /// <summary>
        /// Clears the prompt text and turns the text black when the user clicks the SN box while it
        /// still shows that exact prompt; any other text is left in place.
        /// </summary>
        private void SN_query_MouseDown(object sender, MouseEventArgs e)
        {
            if (SN_query.Text == "AP检测：请输入SN查询")
            {
                SN_query.Text = "";
                SN_query.ForeColor = System.Drawing.Color.Black;
            }
        }
    }
}
