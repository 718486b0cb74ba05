/*
 * Manages the device list on the main form: its right-click menu, scanning, removing duplicate
 * rows, and saving per-SN settings to INI files. It also handles export and import of group and SN
 * data, copying to the clipboard, and starting helper programs for device commands. Rows are read
 * by column position: 0 is the IP, 1 the online flag, 2 the status text, 3 the SN, 7 to 17 the
 * group, location, WiFi, cloud, web password, channel and power values, and 18 the MAC. Scanning
 * runs delete_repeatsn, which then calls save_snlist, so both INI caches are refreshed before the
 * external scan program starts. The fields comm_line, ManagingIP and Languages_type are shared
 * with the rest of the form.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.IO;
using HotelSystemORM.Unitl;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ACtool
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Right-click handler that enables the context menu items for the row under the cursor and
        /// then shows the menu at the click point. It reads SelectedItems[0], so it expects the
        /// click to have selected a row. The general items are always enabled; the device-command
        /// items depend on column 1 reading exactly "On".
        /// </summary>
        void listView_DeviceList_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                detectionOnlineToolStripMenuItem.Enabled = true;
                rapidDetectionToolStripMenuItem.Enabled = true;
                openAdminPageToolStripMenuItem.Enabled = true;
                deviceInformationToolStripMenuItem.Enabled = true;
                deleteIPListToolStripMenuItem.Enabled = true;
                modifyRemarksToolStripMenuItem.Enabled = true;
                // Only an "On" row gets the command items; any other value, including an empty
                // flag after a rescan, disables the whole group below.
                if (listView_DeviceList.SelectedItems[0].SubItems[1].Text == "On")
                {
                    
                    closeCloudManagementToolStripMenuItem.Enabled = true;
                    openCloudManagementToolStripMenuItem.Enabled = true;
                    // Group migration needs an SN in column 3; a row without one cannot be moved.
                    if (listView_DeviceList.SelectedItems[0].SubItems[3].Text == "")
                    {
                      groupMigrationOperationToolStripMenuItem.Enabled = false;      
                    }
                    else
                    {
                        groupMigrationOperationToolStripMenuItem.Enabled = true;
                    }
                    // Per-device WiFi setup is enabled only when column 7 (group) is empty. A
                    // device that already belongs to a group, for example "Floor2", has the item
                    // disabled.
                    if (listView_DeviceList.SelectedItems[0].SubItems[7].Text != "")
                    {
                      wiFiConfigureToolStripMenuItem.Enabled = false;  
                    }
                    else
                    {
                        wiFiConfigureToolStripMenuItem.Enabled = true;
                    }
                    wiFiChannelAndPowerToolStripMenuItem.Enabled = true;
                    updateFirmwareToolStripMenuItem.Enabled = true;
                    extractLogsToolStripMenuItem.Enabled = true;
                    realtimeTrafficToolStripMenuItem.Enabled = true;
                    restartdeviceToolStripMenuItem.Enabled = true;
                    resetToolStripMenuItem.Enabled = true;
                }
                else
                {
                    closeCloudManagementToolStripMenuItem.Enabled = false;
                    openCloudManagementToolStripMenuItem.Enabled = false;
                    groupMigrationOperationToolStripMenuItem.Enabled = false;
                    wiFiConfigureToolStripMenuItem.Enabled = false;
                    wiFiChannelAndPowerToolStripMenuItem.Enabled = false;
                    updateFirmwareToolStripMenuItem.Enabled = false;
                    extractLogsToolStripMenuItem.Enabled = false;
                    realtimeTrafficToolStripMenuItem.Enabled = false;
                    restartdeviceToolStripMenuItem.Enabled = false;
                    resetToolStripMenuItem.Enabled = false;
                }
                Menu_DeviceList.Show(listView_DeviceList, e.X, e.Y); 
            }          
        }
        
        /// <summary>
        /// Stores the IP chosen in the combo box as setup/LocalIP in config_file, so the choice is
        /// saved. It then makes that IP the managing IP before scanning. An empty combo box keeps
        /// the previous ManagingIP.
        /// </summary>
        void tool_Scanning_Click(object sender, EventArgs e)
        {
            if (toolStripComboBox_IP.Text != "")
            {
                IniFiles ini = new IniFiles(config_file);
                ini.IniWriteValue("setup", "LocalIP", toolStripComboBox_IP.Text);
                ManagingIP = toolStripComboBox_IP.Text;
            }
            Manual_scanning();
        }
        /// <summary>
        /// Starts a device scan on the managing IP. Without a managing IP it only focuses the IP
        /// box and warns the user. Otherwise it tidies the list, resets the scan state and launches
        /// ACzeroconf.exe hidden.
        /// </summary>
        public void Manual_scanning()
        {
            scan_IPLIST = "" ;
            if (ManagingIP == "")
            {
                toolStripComboBox_IP.Focus();
                // Each message holds English and Chinese text joined by '{'. Languages_type picks
                // one part, with index 0 being the text before the brace.
                open_PromptBox( "Warning information{警告信息".Split('{')[Languages_type] , "Please select one manage IP and execute it{请选择一个管理IP并执行它。".Split('{')[Languages_type], "","", 0);
            }
            else
            {
                // read_AllIP is called only when the AP check menu item is ticked and the list
                // already has rows.
                if(aPCheckToolStripMenuItem.Checked && listView_DeviceList.Items.Count > 0)
                {
                    read_AllIP();
                }
                // This runs before the status columns are cleared below. Its second pass removes
                // rows whose status text and SN are both empty, so if the columns were cleared
                // first, every row without an SN would be lost.
                delete_repeatsn();
                // The scan button stays disabled until timer_button_Enable fires after 10000 ms
                // (10 s).
                timer_button_Enable.Interval = 10000;   //停止命令超时
                timer_button_Enable.Enabled = true;
                tool_Scanning.Enabled = false;
                timer_config.Enabled = true;
                Status_title.Text = "In the scanning device......{扫描设备中……".Split('{')[Languages_type]; 
                // Every row gets icon 0 and empty online and status columns, so only devices that
                // answer this scan show as online again.
                for (int i = 0; i < listView_DeviceList.Items.Count; i++)
                {
                    listView_DeviceList.Items[i].ImageIndex = 0;
                    listView_DeviceList.Items[i].SubItems[1].Text = "";
                    listView_DeviceList.Items[i].SubItems[2].Text = "";
                }
                // Clears the shared IP accumulator and its counter before new results arrive.
                IPLIST_ssh = "";
                IPLIST_conut = 0;
                if (Window_display == 1)
                {
                    // When the debug window is shown, it logs the same argument string that is
                    // passed to ACzeroconf.exe.
                    textBox_comLine.Text = "scanning IP: "+ ManagingIP + " B1711D02 " + server_port_list[0].ToString() + " " + Support_network_scan.ToString() + "\r\n";
                }
                // The arguments are: the managing IP, the fixed token B1711D02, the first entry of
                // server_port_list, and the Support_network_scan value, all separated by spaces.
                StartProcess_Hidden("ACzeroconf.exe", "", ManagingIP + " B1711D02 " +  server_port_list[0].ToString() + " " + Support_network_scan.ToString());
            }
        }
        void toolStripComboBox_IP_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps ManagingIP and the IP label in step with the combo box selection, without
            // writing it to the config file.
            ManagingIP = toolStripComboBox_IP.Text;
            IP_address.Text = ManagingIP;
        }

        /// <summary>
        /// Removes rows in two passes, first by SN and then by IP, and writes the log lines shown
        /// in the debug window. It then recounts devices and saves the SN cache. Because rows are
        /// removed inside the loops, num1 is a 1-based position that steps back one after each
        /// Remove().
        /// </summary>
        public void delete_repeatsn() //删除列表中的重复项和未识别设备
        {
            Status_title.Text = "Device list data save... {设备列表数据保存…".Split('{')[Languages_type]; 
            if (Window_display == 1)
            {
                textBox_comLine.AppendText("启用保存SN和删除重复项功能"+ "\r\n" );
            }
            string SN_string = ",";
            int num1 = 1;
            while(num1 <= listView_DeviceList.Items.Count)
            {
                // SNs are collected between commas, so ",123," matches only a whole earlier SN.
                // For example, if ",A1," is already stored, a second "A1" is treated as a
                // duplicate, but "1" is not. The first row with a given SN is kept and later rows
                // are dropped.
                if(SN_string.IndexOf("," + listView_DeviceList.Items[num1 - 1].SubItems[3].Text + ",") == -1)
                {
                    SN_string = SN_string + listView_DeviceList.Items[num1 - 1].SubItems[3].Text + ",";
                }
                else
                {//有相同的SN
                    // Rows with an empty SN after the first produce the key ",,", so they look like
                    // duplicates here. This check keeps them; they are handled in the second pass.
                    if (listView_DeviceList.Items[num1 - 1].SubItems[3].Text != "")
                    {
                        if (Window_display == 1)
                        {
                            textBox_comLine.AppendText("Delete SN: " + listView_DeviceList.Items[num1 - 1].SubItems[3].Text + "   " + listView_DeviceList.Items[num1 - 1].SubItems[3].Text + "\r\n");
                        }
                        listView_DeviceList.Items[num1 - 1].Remove();
                        // After Remove() the next row moves up into this position. Stepping back
                        // here, then adding one at the bottom, checks that position again. For
                        // example, with rows A1, A1, B2, removing row 2 brings B2 to position 2,
                        // which is then checked.
                        num1--;
                    }
                }
                num1++;
            }
            SN_string = ",";
            num1 = 1;
            // Second pass, run after the SN pass. It drops rows with neither status text nor SN,
            // then drops later rows whose IP column repeats an earlier one. It uses the same
            // comma-enclosed matching and step-back counter as the first pass.
            while (num1 <= listView_DeviceList.Items.Count)
            {
                if (listView_DeviceList.Items[num1 - 1].SubItems[2].Text == "" && listView_DeviceList.Items[num1 - 1].SubItems[3].Text == "")
                {
                    if (Window_display == 1)
                    {
                        textBox_comLine.AppendText("Delete IP: " + listView_DeviceList.Items[num1 - 1].SubItems[0].Text + "   " + listView_DeviceList.Items[num1 - 1].SubItems[3].Text + "\r\n");
                    }
                    listView_DeviceList.Items[num1 - 1].Remove();
                    num1--;
                }
                else
                {
                    if (SN_string.IndexOf("," + listView_DeviceList.Items[num1 - 1].SubItems[0].Text + ",") == -1)
                    {
                        SN_string = SN_string + listView_DeviceList.Items[num1 - 1].SubItems[0].Text + ",";
                    }
                    else
                    {//有相同的IP
                        if (Window_display == 1)
                        {
                            textBox_comLine.AppendText("Delete IP: " + listView_DeviceList.Items[num1 - 1].SubItems[0].Text + "   " + listView_DeviceList.Items[num1 - 1].SubItems[3].Text + "\r\n");
                        }
                        listView_DeviceList.Items[num1 - 1].Remove();
                        num1--;
                    }
                }
                num1++;
            }
            // The online count is refreshed before saving, so it reflects the list after removals.
            check_Online_Total(); //统计设备数量
            save_snlist();
        }
        //按SN保存设备配置缓存数据
        public void save_snlist()
        {
            if(listView_DeviceList.Items.Count == 0)
            {
                return;
            }
            string ip_address = "";
            string sn = "";
            string sn_name = "";
            IniFiles SN_config = new IniFiles(sn_list);
            IniFiles SN_config_t = new IniFiles(config_sn);
            for (int i = 0; i < listView_DeviceList.Items.Count; i++)
            {
                ip_address = listView_DeviceList.Items[i].SubItems[0].Text;
                sn = listView_DeviceList.Items[i].SubItems[3].Text;
                if (ip_address != "" && sn != "")
                {
                    // The IP is always taken from the list, because the latest scan knows the
                    // current address.
                    SN_config.IniWriteValue(sn, "IP", ip_address);
                    // The ssid stored in config_sn decides where the other values come from. If it
                    // is empty, that SN has no saved settings yet, so the row's columns are used.
                    // Otherwise the saved config_sn values win over what is shown in the list.
                    sn_name = SN_config_t.IniReadValue(sn, "ssid");
                    if(sn_name == "")
                    {
                        // This copies columns 7, 8, 11, 12, 13, 14, 16 and 17. Column 15 (web
                        // password) is not written to sn_list in this method.
                        SN_config.IniWriteValue(sn, "group", listView_DeviceList.Items[i].SubItems[7].Text);
                        SN_config.IniWriteValue(sn, "location", listView_DeviceList.Items[i].SubItems[8].Text);
                        SN_config.IniWriteValue(sn, "ssid", listView_DeviceList.Items[i].SubItems[11].Text);
                        SN_config.IniWriteValue(sn, "wifipassword", listView_DeviceList.Items[i].SubItems[12].Text);
                        SN_config.IniWriteValue(sn, "Encryption", listView_DeviceList.Items[i].SubItems[13].Text);
                        SN_config.IniWriteValue(sn, "Cloud", listView_DeviceList.Items[i].SubItems[14].Text);
                        SN_config.IniWriteValue(sn, "Channel", listView_DeviceList.Items[i].SubItems[16].Text);
                        SN_config.IniWriteValue(sn, "Power", listView_DeviceList.Items[i].SubItems[17].Text);
                    }
                    else
                    {
                        SN_config.IniWriteValue(sn, "group", SN_config_t.IniReadValue(sn, "group"));
                        SN_config.IniWriteValue(sn, "location", SN_config_t.IniReadValue(sn, "location"));
                        SN_config.IniWriteValue(sn, "ssid", SN_config_t.IniReadValue(sn, "ssid"));
                        SN_config.IniWriteValue(sn, "wifipassword", SN_config_t.IniReadValue(sn, "wifipassword"));
                        SN_config.IniWriteValue(sn, "Encryption", SN_config_t.IniReadValue(sn, "Encryption"));
                        SN_config.IniWriteValue(sn, "Cloud", SN_config_t.IniReadValue(sn, "Cloud"));
                    	SN_config.IniWriteValue(sn, "Channel", SN_config_t.IniReadValue(sn, "Channel"));
                        SN_config.IniWriteValue(sn, "Power", SN_config_t.IniReadValue(sn, "Power"));     
                    }
                }
			}
            Status_title.Text = "Readiness"; //就绪
        }

        //导出设备列表中的内容
        void tool_Export_Click(object sender, EventArgs e)
        {
            // Exports the group and SN data to group_config and sn_config after the management
            // password is checked. open_InputBox returning 1 means the user confirmed; any other
            // result, or a wrong password, ends the handler without writing anything.
            string input_password = "";
            if (open_InputBox(out input_password, "", "", "Please make sure that all the devices in all groups and groups are in the list, and all are online, otherwise the export data is incomplete.{请确保所有组和组中的所有设备都在列表中，所有都在联机状态，否则导出数据不完整。".Split('{')[Languages_type] + "\r\n\r\n" + "Please enter the management password!{请输入管理密码".Split('{')[Languages_type], "" , "") == 1)
            {
                if(input_password != password)
                {
                    open_PromptBox("", "Admin password input error{管理密码输入错误".Split('{')[Languages_type], "", "", 0);
                    return;
                }
            }
            else
            {
                return;
            }
            IniFiles Group_t = new IniFiles(config_group);
            IniFiles Group = new IniFiles(group_config);
            // Every section of config_group is copied, limited to the ssid, Encryption,
            // wifipassword and webpassword keys. Nothing is copied if config_group does not exist.
            if (Group_t.ExistINIFile())
            {
                List<string> light_name = Group_t.iniReadAllSections();//读组配置
                foreach (string line in light_name)
                {
                    Group.IniWriteValue(line, "ssid", Group_t.IniReadValue(line, "ssid"));
                    Group.IniWriteValue(line, "Encryption", Group_t.IniReadValue(line, "Encryption"));
                    Group.IniWriteValue(line, "wifipassword", Group_t.IniReadValue(line, "wifipassword"));
                    Group.IniWriteValue(line, "webpassword", Group_t.IniReadValue(line, "webpassword"));
                }
            }
            IniFiles SN_t = new IniFiles(config_sn);
            IniFiles SN = new IniFiles(sn_config);
            // For each row with both IP and SN, an SN section is written to sn_config, and it
            // includes the web password from column 15.
            if (listView_DeviceList.Items.Count > 0)
            {
                string ip_address = "";
                string sn = "";
                string dStatus = "";
                string group_name = "";
                for (int i = 0; i < listView_DeviceList.Items.Count; i++)
                {
                    ip_address = listView_DeviceList.Items[i].SubItems[0].Text;
                    sn = listView_DeviceList.Items[i].SubItems[3].Text;
                    dStatus = listView_DeviceList.Items[i].SubItems[1].Text;
                    if (ip_address != "" && sn != "")
                    {
						SN.IniWriteValue(sn, "IP", ip_address);
                        // Unlike save_snlist, this choice is keyed on the stored "group" value
                        // rather than "ssid". With no saved group the row's columns are exported;
                        // otherwise every value comes from config_sn.
                        group_name = SN_t.IniReadValue(sn, "group");
                        if (group_name == "")
                        {
                        	SN.IniWriteValue(sn, "group", listView_DeviceList.Items[i].SubItems[7].Text);
                        	SN.IniWriteValue(sn, "location", listView_DeviceList.Items[i].SubItems[8].Text);
                        	SN.IniWriteValue(sn, "ssid", listView_DeviceList.Items[i].SubItems[11].Text);
                        	SN.IniWriteValue(sn, "wifipassword", listView_DeviceList.Items[i].SubItems[12].Text);
                        	SN.IniWriteValue(sn, "Encryption", listView_DeviceList.Items[i].SubItems[13].Text);
                        	SN.IniWriteValue(sn, "Cloud", listView_DeviceList.Items[i].SubItems[14].Text);
                        	SN.IniWriteValue(sn, "webpassword", listView_DeviceList.Items[i].SubItems[15].Text);
                        	SN.IniWriteValue(sn, "Channel", listView_DeviceList.Items[i].SubItems[16].Text);
                        	SN.IniWriteValue(sn, "Power", listView_DeviceList.Items[i].SubItems[17].Text);
                        }
                        else
                        {	//用户信息使用原来的设置值 
                            SN.IniWriteValue(sn, "group", group_name);
                            SN.IniWriteValue(sn, "location", SN_t.IniReadValue(sn, "location"));
                            SN.IniWriteValue(sn, "ssid", SN_t.IniReadValue(sn, "ssid"));
                            SN.IniWriteValue(sn, "wifipassword", SN_t.IniReadValue(sn, "wifipassword"));
                            SN.IniWriteValue(sn, "Encryption", SN_t.IniReadValue(sn, "Encryption"));
                            SN.IniWriteValue(sn, "Cloud", SN_t.IniReadValue(sn, "Cloud"));
                            SN.IniWriteValue(sn, "webpassword", SN_t.IniReadValue(sn, "webpassword"));
                            SN.IniWriteValue(sn, "Channel", SN_t.IniReadValue(sn, "Channel"));
                            SN.IniWriteValue(sn, "Power", SN_t.IniReadValue(sn, "Power"));
                        }
                    }
                }
            }
            // The message lists both export paths and warns that the files hold the page password
            // as plain text.
            open_PromptBox("",  "The device data has been Export to the file:{设备数据已导出到文件中：".Split('{')[Languages_type] + "\r\n" + group_config  + "\r\n" + sn_config + "\r\n\r\n" + 
                "Move the file together when the tool is moving.{当工具移动时将文件一起移动。".Split('{')[Languages_type] + "\r\n" +
                "*****Note: the page management password in the data file is unencrypted plaintext. Please delete the file after use so as to prevent the password from leaking out.{*****注意：数据文件中的页面管理密码为未加密的明文。使用后请删除此文件，以防止密码外泄。".Split('{')[Languages_type],  "",   "" ,0);
        }
        //导入设备列表中的内容
        void tool_Import_Click(object sender, EventArgs e)
        {
            // Imports group_config and sn_config into config_group and config_sn. Both files must
            // exist and the management password must match before anything is written. Each value
            // is checked for range or allowed values first, and a value that fails is either
            // replaced by a default or skipped.
            if (!File.Exists(group_config))
            {
                open_PromptBox("", "The configuration file does not exist!{配置文件不存在！".Split('{')[Languages_type] + "\r\n\r\n" + group_config, "", "", 0);
                return;
            }
            if (!File.Exists(sn_config))
            {
                open_PromptBox("", "The configuration file does not exist!{配置文件不存在！".Split('{')[Languages_type] + "\r\n\r\n" + sn_config, "", "", 0);
                return;
            }
            string input_password = "";
            if (open_InputBox(out input_password, "", "", "Import files as:{导入文件为：".Split('{')[Languages_type] + "\r\n" + group_config + "\r\n" + sn_config + "\r\n\r\n" + 
                "Please ensure the integrity of the file data, otherwise there may be accidental error.{请确保文件数据的完整性，否则可能出现意外错误。".Split('{')[Languages_type] + "\r\n" +
                "*****Note: the page management password in the data file is unencrypted plaintext. Please delete the file after use so as to prevent the password from leaking out.{*****注意：数据文件中的页面管理密码为未加密的明文。使用后请删除此文件，以防止密码外泄。".Split('{')[Languages_type] + "\r\n" +
                "Please enter the management password!{请输入管理密码".Split('{')[Languages_type], "" , "") == 1)
            {
                if(input_password != password)
                {
                    open_PromptBox("", "Admin password input error{密码输入错误".Split('{')[Languages_type], "", "", 0);
                    return;
                }
            }
            else
            {
                return;
            }
            IniFiles Group = new IniFiles(group_config);
            IniFiles Group_t = new IniFiles(config_group);
            // Sections whose ssid is empty or longer than 32 characters are skipped entirely. None
            // of their keys are imported.
            if (Group.ExistINIFile())
            {
                string ssid = "";
                List<string> group_list = Group.iniReadAllSections();
                foreach (string line in group_list)
                {
                    ssid = Group.IniReadValue(line, "ssid");
                    if (ssid != "" && ssid.Length <= 32) //对数据库保存值异常进行检查
                    {
                        Group_t.IniWriteValue(line, "ssid", ssid);
                        // input_password is reused from here on as a scratch variable for each
                        // imported value.
                        input_password = Group.IniReadValue(line, "wifipassword");
                        // A WiFi password is copied only if it is 8 to 32 characters long.
                        // Otherwise the existing value in config_group is left as it is.
                        if (input_password.Length >= 8 && input_password.Length <= 32)
                        {
                            Group_t.IniWriteValue(line, "wifipassword", input_password);
                        }
                        input_password = Group.IniReadValue(line, "Encryption");
                        // Only psk, psk2 and psk-mixed are accepted. Any other value, including an
                        // empty one, becomes "none".
                        if (input_password == "psk" || input_password == "psk2" || input_password == "psk-mixed")
                        {
                            Group_t.IniWriteValue(line, "Encryption", input_password);
                        }
                        else
                        {
                            Group_t.IniWriteValue(line, "Encryption", "none");
                        }
                        input_password = Group.IniReadValue(line, "webpassword");
                        // A web password of 1 to 32 characters is copied; an empty or longer one
                        // is replaced with "admin".
                        if (input_password.Length > 0 && input_password.Length <= 32)
                        {
                            Group_t.IniWriteValue(line, "webpassword", input_password);
                        }
                        else
                        {
                            Group_t.IniWriteValue(line, "webpassword", "admin");
                        }
                    }
                }
            }
            // The group display is refreshed once the groups are written and before the SN data is
            // imported.
            show_Group();
            IniFiles SN = new IniFiles(sn_config);
            IniFiles SN_t = new IniFiles(config_sn);
            if (SN.ExistINIFile())
            {
                List<string> sn_list = SN.iniReadAllSections();
                foreach (string line in sn_list)
                {
                    // IP, group and location are copied without checks, so an empty source value
                    // overwrites the existing one.
                    SN_t.IniWriteValue(line, "IP", SN.IniReadValue(line, "IP"));
                    SN_t.IniWriteValue(line, "group", SN.IniReadValue(line, "group"));
                    SN_t.IniWriteValue(line, "location", SN.IniReadValue(line, "location"));
                    input_password = SN.IniReadValue(line, "ssid");
                    // The length is checked before Trim. For example, "  abc  " passes as 7
                    // characters and is stored as "abc".
                    if (input_password.Length > 0 && input_password.Length <= 32)
                    {
                        SN_t.IniWriteValue(line, "ssid", input_password.Trim());
                    }
                    input_password = SN.IniReadValue(line, "wifipassword");
                    // 8 to 32 characters are copied after trimming, and an empty value clears the
                    // stored one. A length of 1 to 7 or more than 32 leaves the existing config_sn
                    // value unchanged.
                    if (input_password.Length >= 8 && input_password.Length <= 32)
                    {
                        SN_t.IniWriteValue(line, "wifipassword", input_password.Trim());
                    }
                    else if(input_password == "")
                    {
                        SN_t.IniWriteValue(line, "wifipassword", "");
                    }
                    input_password = SN.IniReadValue(line, "Encryption");
                    if (input_password == "psk" || input_password == "psk2" || input_password == "psk-mixed")
                    {
                        SN_t.IniWriteValue(line, "Encryption", input_password.Trim());
                    }
                    else
                    {
                       SN_t.IniWriteValue(line, "Encryption", "none");
                    }
                    input_password = SN.IniReadValue(line, "webpassword");
                    if (input_password.Length > 0 && input_password.Length <= 32)
                    {
                        SN_t.IniWriteValue(line, "webpassword", input_password.Trim());
                    }
                    else
                    {
                        SN_t.IniWriteValue(line, "webpassword", "admin");
                    }
                    input_password = SN.IniReadValue(line, "Cloud");
                    // Any value other than exactly "on" is stored as "off".
                    if (input_password == "on")
                    {
                        SN_t.IniWriteValue(line, "Cloud",  "on");
                    }
                    else
                    {
                        SN_t.IniWriteValue(line, "Cloud", "off");
                    }
                    // Channel and Power are copied after trimming, with no range check.
                    input_password = SN.IniReadValue(line, "Channel");
                    SN_t.IniWriteValue(line, "Channel", input_password.Trim());
                    input_password = SN.IniReadValue(line, "Power");
                    SN_t.IniWriteValue(line, "Power", input_password.Trim());
                }
            }
            // open_PromptBox mode 1 asks a yes/no question. A return of 1 deletes both source
            // files so the plain-text passwords do not stay on disk.
            if (open_PromptBox("", "Group and SN data import completed, whether to delete the following files, to prevent web management password leakage?{组和SN数据导入完成后，是否删除以下文件，防止网页管理密码泄露？".Split('{')[Languages_type] + "\r\n\r\n" + group_config + "\r\n" + sn_config,  "",   "" , 1) == 1)
            {
                File.Delete(group_config);
                File.Delete(sn_config);
            }
            // The device count is refreshed whether or not the files were deleted.
            check_Online_Total(); //统计设备数量
        }
        //批量更新固件
        void tool_Firmware_Click(object sender, EventArgs e)
        {
            // Before opening the firmware download dialog, it checks the local network and then
            // tries to reach a fixed external host. If either check fails, it shows a message and
            // stops.
            if(!processing_network.LocalConnectionStatus())
            {
                open_PromptBox("", "Local Connection Status : \r\n\r\n Connection disconnection{本地网络断开，请检查。".Split('{')[Languages_type], "", "", 0);
                return;
            }
            if (!processing_network.Ping("account.aliyun.com"))
            {
                open_PromptBox("", "The server connection failed, please check the network.{服务器连接失败，请检查网络。".Split('{')[Languages_type], "",   "" ,0);
                return;
            }
            // The download window is modal, so the main form waits until it closes.
            DownloadingFirmware T = new DownloadingFirmware();
            T.StartPosition = FormStartPosition.CenterScreen;
            T.ShowDialog();
        }
        //打开管理界面
        void openAdminPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens one browser target per selected row. It builds an http address from the IP in
            // column 0 after passing it through processing_network.return_IP_3_to.
            for (int i = 0; i < listView_DeviceList.SelectedItems.Count; i++)
            {
                System.Diagnostics.Process.Start("http://" + processing_network.return_IP_3_to(listView_DeviceList.SelectedItems[i].SubItems[0].Text));
            }
        }
        //设备信息
        void deviceInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog gets this form as a parameter and is shown modally.
            Equipment_Information pp = new Equipment_Information(this);
            pp.StartPosition = FormStartPosition.CenterScreen;
            pp.ShowDialog();
        }
        //编辑备注信息
        void modifyRemarksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string new_location = "";
            string old_location = ""; 
			// The input box is filled in with the current remark only when exactly one row is
			// selected. With several rows selected it starts empty.
			if (listView_DeviceList.SelectedItems.Count == 1) //是单个
			{
				old_location = listView_DeviceList.SelectedItems[0].SubItems[8].Text;
			}
            if (open_InputBox(out new_location, old_location, "", "Please enter the instructions for the equipment notes.{请输入设备备注信息".Split('{')[Languages_type], "" , "") == 1)
            {
                // An empty remark asks for confirmation first. A "no" answer (return 0) leaves
                // both the files and the list unchanged.
                if(new_location == "")
                {
                    if (open_PromptBox("", "Equipment information is empty, confirm the clearing of equipment information?{设备信息是否为空，确认设备信息是否清晰？".Split('{')[Languages_type],  "",   "" , 1) == 0)
                    {
                        return;
                    }
                }
                IniFiles group_list_ini = new IniFiles(sn_list);
                IniFiles sn__ini = new IniFiles(config_sn);
                // The same location is written under each selected SN in config_sn and sn_list,
                // and into column 8 of the list.
                for (int i = 0; i < listView_DeviceList.SelectedItems.Count; i++)
                {
                    sn__ini.IniWriteValue(listView_DeviceList.SelectedItems[i].SubItems[3].Text, "location", new_location);
                    group_list_ini.IniWriteValue(listView_DeviceList.SelectedItems[i].SubItems[3].Text, "location", new_location);
                    listView_DeviceList.SelectedItems[i].SubItems[8].Text = new_location;
                }
            }
        }
        //删除SN条目
        void deleteSNToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(open_PromptBox("", "Please make sure that the configuration of the current SN is deleted. Once deleted, it will not be restored!{请确认要删除当前SN的配置。一旦删除，它将不会被恢复！".Split('{')[Languages_type], "", "", 1) == 1)
            {				
                IniFiles SN_config = new IniFiles(config_sn);
                IniFiles sn_list_ini = new IniFiles(sn_list);
                // Goes through the selection from last to first. Each Remove() also drops the row
                // from SelectedItems, so counting upward would skip rows or run past the end of
                // the selection.
                for (int i = listView_DeviceList.SelectedItems.Count - 1; i >= 0; i--)
                {
                    // The section named by the SN in column 3 is deleted from both config_sn and
                    // sn_list before the row is removed.
                    SN_config.IniDeleteSection(listView_DeviceList.SelectedItems[i].SubItems[3].Text, "");
                    sn_list_ini.IniDeleteSection(listView_DeviceList.SelectedItems[i].SubItems[3].Text, "");
                    listView_DeviceList.Items[listView_DeviceList.SelectedItems[i].Index].Remove();
                }
            }
            // This runs even when the user cancels the confirmation.
            check_Online_Total();  //统计设备数量
        }
        //全选
        void allSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listView_DeviceList.Items.Count; i++)
            {
                listView_DeviceList.Items[i].Selected = true;
            }
        }
        //反选
        void reverseSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listView_DeviceList.Items.Count; i++)
            {
                // Each row's selection state is flipped. For example, with rows 1 and 3 of 4
                // selected, afterwards only rows 2 and 4 are selected.
                listView_DeviceList.Items[i].Selected = !listView_DeviceList.Items[i].Selected;
            }
        }
        //全部取消
        void deselectSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listView_DeviceList.Items.Count; i++)
            {
                listView_DeviceList.Items[i].Selected = false;
            }
        }
        //拷贝ip
        void copyCurrentIPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each copy item below reads only the first selected row; the IP goes through the same
            // return_IP_3_to conversion as the admin page link.
            string Content = processing_network.return_IP_3_to(listView_DeviceList.SelectedItems[0].SubItems[0].Text);
            Clipboard.SetDataObject(Content);
        }
        //拷贝SN
        void copyCurrentSNToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string Content = listView_DeviceList.SelectedItems[0].SubItems[3].Text;
            Clipboard.SetDataObject(Content);
        }
        //拷贝MAC
        void copyCurrentMACToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Column 18 holds the MAC address.
            string Content = listView_DeviceList.SelectedItems[0].SubItems[18].Text;
            Clipboard.SetDataObject(Content);
        }
		//拷贝状态信息
        void copyStatusInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string Content = listView_DeviceList.SelectedItems[0].SubItems[2].Text;
            Clipboard.SetDataObject(Content);   
        }
        void copySelectedAllDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            copyListviewData();
        }
        //复制当前进度
        public void copyListviewData()
        {
            String Content   = "";
            if (listView_DeviceList.SelectedItems.Count > 0)
            {
                StringBuilder Title = new StringBuilder();
                for (int i = 0; i < listView_DeviceList.Columns.Count; i++)
                {
                    Title.Append(listView_DeviceList.Columns[i].Text + "\t");
                }
                Title.Append("\r\n");
                StringBuilder Bodys = new StringBuilder();
                for (int i = 0; i < listView_DeviceList.SelectedItems.Count; i++)
                {
                    // Each row goes through every column, so every row needs at least as many
                    // subitems as the list has columns.
                    for (int j = 0; j < listView_DeviceList.Columns.Count; j++)
                    {
                        Bodys.Append(listView_DeviceList.SelectedItems[i].SubItems[j].Text + "\t");
                    }
                    Bodys.Append("\r\n");
                }
                Content = Title + Bodys.ToString();
                Clipboard.SetDataObject(Content);
            }
        }
        /// <summary>
        /// Ctrl+A selects every row and Ctrl+C copies the selected rows, the same as the matching
        /// menu items. MainForm_KeyDown below does the same thing at form level.
        /// </summary>
        void listView_DeviceList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A) //全选
            {              
                for (int i = 0; i < listView_DeviceList.Items.Count; i++)
                {
                    listView_DeviceList.Items[i].Selected = true;
                }
            }
            if (e.Control && e.KeyCode == Keys.C) //拷贝 
            {
                copyListviewData();
            }
        }
        void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A) //全选
            {
                for (int i = 0; i < listView_DeviceList.Items.Count; i++)
                {
                    listView_DeviceList.Items[i].Selected = true;
                }
            }
            if (e.Control && e.KeyCode == Keys.C) //拷贝 
            {
                copyListviewData();
            }
        }
       /// <summary>
       /// The column header text is shown in the status bar. The resize is then cancelled, with
       /// NewWidth set to the current width, or to 0 for column 15 (the web password column) so it
       /// stays hidden.
       /// </summary>
       void listView_DeviceList_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
           ColumnHeader MoveObj = listView_DeviceList.Columns[e.ColumnIndex];
           Status_title.Text = MoveObj.Text;
            if (e.ColumnIndex != 15)
            {
                e.NewWidth = listView_DeviceList.Columns[e.ColumnIndex].Width;
            }
            else
            {
                e.NewWidth = 0;
            }
            e.Cancel = true;
        }
        //远程关闭云管理
        void closeCloudManagementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            closeCloudManagement();
        }
        //远程关闭云管理操作
        public void closeCloudManagement()
        {
            StringBuilder IP_list = new StringBuilder();
            for (int i = 0; i < listView_DeviceList.SelectedItems.Count; i++)
            {
                if (listView_DeviceList.SelectedItems[i].SubItems[1].Text != "" && listView_DeviceList.SelectedItems[i].SubItems[14].Text == "on")
                {
                    listView_DeviceList.SelectedItems[i].SubItems[2].Text = ""; //状态信息
                    IP_list.Append(listView_DeviceList.SelectedItems[i].SubItems[0].Text + ",");
                }
            }
            string Send_IP = IP_list.ToString();
            if (Send_IP != "")
            {
                // comm_line is a shared field; each command handler overwrites it. Here it uses
                // the third entry of server_port_list followed by the arguments "1 cloud_close".
                comm_line = Send_IP + " B1711D02 " + server_port_list[2].ToString() + " 1 cloud_close";
                if (Window_display == 1)
                {
                    textBox_comLine.AppendText("Close Cloud: " + comm_line + "\r\n");
                }
                StartProcess_Hidden("ACsshcom.exe", "", comm_line);
            }

        }
        //快速ping22端口设备在线检测
        void rapidDetectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Resets the icon, online flag and status of every selected row, then sends their IPs
            // to ACsshcom.exe using the fifth entry of server_port_list and the arguments "0 0".
            // With no selection, nothing is sent.
            StringBuilder IP_list = new StringBuilder();
            for (int i = 0; i < listView_DeviceList.SelectedItems.Count; i++)
            {
                listView_DeviceList.SelectedItems[i].ImageIndex = 0;
                listView_DeviceList.SelectedItems[i].SubItems[1].Text = "";
                listView_DeviceList.SelectedItems[i].SubItems[2].Text = "";
                IP_list.Append(listView_DeviceList.SelectedItems[i].SubItems[0].Text + ",");
            }
            string Send_IP = IP_list.ToString();
            if (Send_IP != "")
            {
                comm_line = Send_IP + " B1711D02 " + server_port_list[4].ToString() + " 0 0";
                if (Window_display == 1)
                {
                    textBox_comLine.AppendText("Rapid Detection ping 22 Port: " + comm_line + "\r\n");
                }
                StartProcess_Hidden("ACsshcom.exe", "", comm_line);             
            }
        }
         //设备在线检测
        void detectionOnlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Does the same reset as rapid detection, but sends the IPs with the second entry of
            // server_port_list and the arguments "2 getip".
            StringBuilder IP_list = new StringBuilder();
            for (int i = 0; i < listView_DeviceList.SelectedItems.Count; i++)
            {
                listView_DeviceList.SelectedItems[i].ImageIndex = 0;
                listView_DeviceList.SelectedItems[i].SubItems[1].Text = "";
                listView_DeviceList.SelectedItems[i].SubItems[2].Text = "";
                IP_list.Append(listView_DeviceList.SelectedItems[i].SubItems[0].Text + ",");
            }
            string Send_IP = IP_list.ToString();
            if (Send_IP != "")
            {
                comm_line = Send_IP + " B1711D02 " + server_port_list[1].ToString() + " 2 getip";
                if (Window_display == 1)
                {
                    textBox_comLine.AppendText("Detection Online getIP: " + comm_line + "\r\n");
                }
                StartProcess_Hidden("ACsshcom.exe", "", comm_line); 
            }
        }
       //复位设备
        void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the first selected row is used. An empty online flag means the device has not
            // answered, so the handler returns before asking for a password.
            if (listView_DeviceList.SelectedItems[0].SubItems[1].Text == "") //判断SSH是否已经开启了，一开始设置时未开启的时候，会显示为空
            {
                return; 
            }
            string input_password = "";
            if (open_InputBox(out input_password, "" , "", "Are you sure you want to reset the current device?{确定要复位当前设备吗？".Split('{')[Languages_type] + "\r\n\r\n" + "Please enter the web management password{请输入Web管理密码".Split('{')[Languages_type], "" , "") == 1)
            {
                // The password typed in must equal that device's web password in hidden column 15.
                // If it does not match, nothing is sent.
                if (input_password == listView_DeviceList.SelectedItems[0].SubItems[15].Text)
                {
                    listView_DeviceList.SelectedItems[0].SubItems[2].Text = ""; 
                    string ip_address = listView_DeviceList.SelectedItems[0].SubItems[0].Text;
                    // The reset is sent to that one IP using the third entry of server_port_list
                    // and the arguments "1 reset".
                    comm_line = ip_address + " B1711D02 " + server_port_list[2].ToString() +  " 1 reset";
                    if (Window_display == 1)
                    {
                        textBox_comLine.AppendText("Reset: " + comm_line + "\r\n");
                    }
                    StartProcess_Hidden("ACsshcom.exe", "", comm_line);
                    // The user can then choose to delete the device's SN sections from both INI
                    // files. The row itself stays in the list.
                    if (open_PromptBox("", "Do you delete the device's current data?{是否删除设备当前的数据？".Split('{')[Languages_type], "", "", 1) == 1)
                    {
                        IniFiles ss = new IniFiles(config_sn);
                        IniFiles sn_list_ini = new IniFiles(sn_list);
                        ss.IniDeleteSection(listView_DeviceList.SelectedItems[0].SubItems[3].Text, "");
                        sn_list_ini.IniDeleteSection(listView_DeviceList.SelectedItems[0].SubItems[3].Text, "");
                    }
                    check_Online_Total(); //统计设备数量
                }
                else
                {
                    open_PromptBox("", "Password input error{密码输入错误".Split('{')[Languages_type], "", "", 0);
                }
            }
        }
    }
}
