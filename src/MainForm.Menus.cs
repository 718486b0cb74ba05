/*
 * Handles the main window's menu and toolbar actions: opening or downloading a help PDF, launching
 * the updater dialog, periodic scanning, language switching, log cleanup, exit, lock and password,
 * and group management. Timed scanning works through counters shared between the interval menu
 * handlers, cancelTimerToolStripMenuItem_Click and timer_TimingScan_Tick, which calls
 * Timing_scanning or Manual_scanning when a countdown ends. timer_config_Tick runs down_configure
 * and autoclose_CloudManagement every 60 ticks. All user-facing text is picked from paired
 * English/Chinese strings by Languages_type, which Language_switching sets and saves to the config
 * file. Group operations keep three INI files and column 7 of listView_DeviceList in step, with
 * device rows keyed by the SN in column 3.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.Diagnostics;
using System.Windows.Forms;
using System.Media;
using System.Windows.Forms.DataVisualization.Charting;
using HotelSystemORM.Unitl;

namespace ACtool
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Opens the local help PDF for the current tool variant and language if it exists.
        /// Otherwise it calls downloadHelpFile, which fetches the same file and opens it once the
        /// download succeeds.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The named tool variant has a single help file. Any other value of strToolVol falls
            // through to the pair of files chosen by language.
            switch (strToolVol)
            {
                case "IXRONOR":
                    if (!File.Exists(toolDir + "IXRONOR_Tool_help.pdf"))
                    {
                        downloadHelpFile();
                    }
                    else
                    {
                        // Process.Start on a .pdf path hands the file to whatever program the
                        // shell has registered for PDFs.
                        System.Diagnostics.Process.Start(toolDir + "IXRONOR_Tool_help.pdf");
                    }
                    break;
                default :
                    // Only the exact string "Chinese" selects the _cn file. Any other value,
                    // including null or empty, gets the _en file.
                    switch (strLanguage)
                    {
                        case "Chinese":
                            if (!File.Exists(toolDir + "QuaneLor_Tool_help_cn.pdf"))
                            {
                                downloadHelpFile();
                            }
                            else
                            {
                                System.Diagnostics.Process.Start(toolDir + "QuaneLor_Tool_help_cn.pdf");
                            }
                            break;
                        default:
                            if (!File.Exists(toolDir + "QuaneLor_Tool_help_en.pdf"))
                            {
                                downloadHelpFile();
                            }
                            else
                            {
                                System.Diagnostics.Process.Start(toolDir + "QuaneLor_Tool_help_en.pdf");
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Always downloads again, even when a local copy exists, because downloadHelpFile deletes
        /// the old file first.
        /// </summary>
        private void downloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            downloadHelpFile();
        }

        /// <summary>
        /// Shows the progress bar and percentage label, then picks the same variant/language file
        /// as openToolStripMenuItem_Click. It deletes any existing copy, downloads it through
        /// DownloadingFirmware.DownloadFile (which receives the bar and label to report progress),
        /// and opens it.
        /// </summary>
        public void downloadHelpFile()
        {
            // The label is reset to 0% so progress from an earlier download is not shown before
            // the new one reports.
            progressBar1.Visible = true;
            label_perc.Visible = true;
            label_perc.Text = "0%";
            switch (strToolVol)
            {
                case "IXRONOR":
                    // The old copy is removed before downloading. If the download then fails, no
                    // file is left, and the next Open triggers another download.
                    if (File.Exists(toolDir + "IXRONOR_Tool_help.pdf"))
                    {
                        File.Delete(toolDir + "IXRONOR_Tool_help.pdf");
                    }
                    // The controls are hidden and the PDF opened only when DownloadFile returns
                    // true. On false, the bar and label stay visible with their last values.
                    if (DownloadingFirmware.DownloadFile("http://helpfiles.example/IXRONOR_Tool_help.pdf", toolDir + "IXRONOR_Tool_help.pdf", progressBar1, label_perc))
                    {
                        progressBar1.Visible = false;
                        label_perc.Visible = false;
                        System.Diagnostics.Process.Start(toolDir + "IXRONOR_Tool_help.pdf");
                    }
 
                    break;
                default:
                    switch (strLanguage)
                    {
                        case "Chinese":
                            if (File.Exists(toolDir + "QuaneLor_Tool_help_cn.pdf"))
                            {
                                File.Delete(toolDir + "QuaneLor_Tool_help_cn.pdf");
                            }
                            if (DownloadingFirmware.DownloadFile("http://helpfiles.example/QuaneLor_Tool_help_cn.pdf", toolDir + "QuaneLor_Tool_help_cn.pdf", progressBar1, label_perc))
                            {
                                progressBar1.Visible = false;
                                label_perc.Visible = false;
                                System.Diagnostics.Process.Start(toolDir + "QuaneLor_Tool_help_cn.pdf");
                            }
                            break;
                        default:
                            if (File.Exists(toolDir + "QuaneLor_Tool_help_en.pdf"))
                            {
                                File.Delete(toolDir + "QuaneLor_Tool_help_en.pdf");
                            }
                            if (DownloadingFirmware.DownloadFile("http://helpfiles.example/QuaneLor_Tool_help_en.pdf", toolDir + "QuaneLor_Tool_help_en.pdf", progressBar1, label_perc))
                            {
                                progressBar1.Visible = false;
                                label_perc.Visible = false;
                                System.Diagnostics.Process.Start(toolDir + "QuaneLor_Tool_help_en.pdf");
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Checks the network in two stages before opening the updater: first the local adapter,
        /// then a ping to a fixed public host. Either failure shows a prompt in the current
        /// language and returns without opening the dialog.
        /// </summary>
        private void updateServer1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!processing_network.LocalConnectionStatus())
            {
                // Each message holds both languages separated by '{'. Index 0 is English and index
                // 1 is Chinese, matching Languages_type.
                open_PromptBox("", "Local Connection Status : \r\n\r\n Connection disconnection{本地网络不通，请检查网卡是否连接。".Split('{')[Languages_type], "", "", 0);
                return;
            }
            if (!processing_network.Ping("account.aliyun.com"))
            {
                open_PromptBox("", "The server connection failed, please check the network.{服务器连接失败，请检查网络。".Split('{')[Languages_type], "", "", 0);
                return;
            }
            DownloadingTool s = new DownloadingTool();
            // This menu entry sets server to 0. The Server2 handler sets 2. The dialog is modal,
            // so this handler returns only after it closes.
            s.server = 0;
            s.StartPosition = FormStartPosition.CenterScreen;
            s.ShowDialog();
        }

        /// <summary>
        /// Same checks as the Server1 handler. Only the server value given to DownloadingTool
        /// differs.
        /// </summary>
        private void updateServer2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!processing_network.LocalConnectionStatus())
            {
                open_PromptBox("", "Local Connection Status : \r\n\r\n Connection disconnection{本地网络不通，请检查网卡是否连接。".Split('{')[Languages_type], "", "", 0);
                return;
            }
            if (!processing_network.Ping("account.aliyun.com"))
            {
                open_PromptBox("", "The server connection failed, please check the network.{服务器连接失败，请检查网络。".Split('{')[Languages_type], "", "", 0);
                return;
            }
            DownloadingTool s = new DownloadingTool();
            s.server = 2;
            s.StartPosition = FormStartPosition.CenterScreen;
            s.ShowDialog();
        }

        /// <summary>
        /// Stops timed scanning and zeroes every countdown counter. Clearing Timing_type.Text
        /// matters because the interval handlers use an empty Timing_type as their cue to scan
        /// right away.
        /// </summary>
        private void cancelTimerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            timer_TimingScan.Enabled = false;
            timer_TimingScan_MaxTimes = 0;
            timer_TimingScan_CurrentTimes = 0;
            timer_TimingScan_total = 0;
            timer_TimingScan_num = 0;
            Timing_type.Text = "";
            Timing_number.Text = "";
            // With 0, setup_TimingScan_menu unchecks all four interval items and checks none.
            setup_TimingScan_menu(0);
        }

        /// <summary>
        /// Starts timed scanning with a 600-tick countdown (10 * 60) and MaxTimes 1. Because
        /// MaxTimes is 1, every expiry reaches the Manual_scanning branch of timer_TimingScan_Tick
        /// unless timing testing is checked.
        /// </summary>
        private void minutesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            timer_TimingScan.Enabled = true;
            timer_TimingScan_MaxTimes = 1;
            timer_TimingScan_total = 10 * 60;
            // The countdown starts full. The display shows num/10, so it begins at 60 and counts
            // down by 0.1 per tick.
            timer_TimingScan_num = timer_TimingScan_total;
            // An immediate scan runs only when no timing was active before, that is, after
            // start-up or after Cancel timer. Switching from one interval to another just restarts
            // the countdown.
            if (Timing_type.Text == "")
            {
                Timing_scanning();
            }
            Timing_type.Text = "1 minute";
            setup_TimingScan_menu(1);
        }

        /// <summary>
        /// 1800-tick countdown with MaxTimes 4. The first three expiries run Timing_scanning, and
        /// the fourth runs Manual_scanning and resets the count.
        /// </summary>
        private void minutesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            timer_TimingScan.Enabled = true;
            timer_TimingScan_MaxTimes = 4;
            timer_TimingScan_total = 30 * 60;
            timer_TimingScan_num = timer_TimingScan_total;
            if (Timing_type.Text == "")
            {
                Timing_scanning();
            }
            Timing_type.Text = "3 minutes";
            setup_TimingScan_menu(2);
        }

        /// <summary>
        /// 3000-tick countdown with MaxTimes 3, so every third expiry runs Manual_scanning and the
        /// others run Timing_scanning.
        /// </summary>
        private void minutesToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            timer_TimingScan.Enabled = true;
            timer_TimingScan_MaxTimes = 3;
            timer_TimingScan_total = 50 * 60;
            timer_TimingScan_num = timer_TimingScan_total;
            if (Timing_type.Text == "")
            {
                Timing_scanning();
            }
            Timing_type.Text = "5 minutes";
            setup_TimingScan_menu(3);
        }

        /// <summary>
        /// 6000-tick countdown with MaxTimes 2, so Timing_scanning and Manual_scanning alternate on
        /// successive expiries.
        /// </summary>
        private void minutesToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            timer_TimingScan.Enabled = true;
            timer_TimingScan_MaxTimes = 2;
            timer_TimingScan_total = 100 * 60;
            timer_TimingScan_num = timer_TimingScan_total;
            if (Timing_type.Text == "")
            {
                Timing_scanning();
            }
            Timing_type.Text = "10 minutes";
            setup_TimingScan_menu(4);
        }

        /// <summary>
        /// Makes the four interval items act as a radio group. All are unchecked first, then the
        /// item matching num (1 to 4) is checked. Any other value, such as 0 from Cancel timer,
        /// leaves none checked.
        /// </summary>
        private void setup_TimingScan_menu(int num)
        {
            minutesToolStripMenuItem.Checked = false;
            minutesToolStripMenuItem1.Checked = false;
            minutesToolStripMenuItem2.Checked = false;
            minutesToolStripMenuItem3.Checked = false;
            switch (num)
            {
                case 1:
                    minutesToolStripMenuItem.Checked = true;
                    break;
                case 2:
                    minutesToolStripMenuItem1.Checked = true;
                    break;
                case 3:
                    minutesToolStripMenuItem2.Checked = true;
                    break;
                case 4:
                    minutesToolStripMenuItem3.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Shows the reading status in the current language and starts a read of every device
        /// through read_AllIP. It is called for the first timed scan and for the non-manual
        /// expiries of timer_TimingScan_Tick.
        /// </summary>
        public void Timing_scanning()
        {
            Status_title.Text = "Device data read...{设备数据读取…".Split('{')[Languages_type];
            read_AllIP();
        }

        /// <summary>
        /// Finds every listed device with a non-empty State column and a Cloud column reading
        /// exactly "on". It clears their status text and sends one cloud_close command for all of
        /// them through the hidden ACsshcom.exe helper.
        /// </summary>
        public void autoclose_CloudManagement()
        {
            StringBuilder sb = new StringBuilder();
            string ip_list;
            for (int i = 0; i < listView_DeviceList.Items.Count; i++)
            {
                // SubItems indices follow the column layout set in Language_switching: 0 is IP, 1
                // is State, 2 is latest status, and 14 is Cloud.
                if (listView_DeviceList.Items[i].SubItems[1].Text != "" && listView_DeviceList.Items[i].SubItems[14].Text == "on")
                {
                    listView_DeviceList.Items[i].SubItems[2].Text = "";
                    // Every IP is followed by a comma, so two devices a and b give "a,b,", with a
                    // trailing comma.
                    sb.Append(listView_DeviceList.Items[i].SubItems[0].Text + ",");
                }
            }
            ip_list = sb.ToString();
            // An empty list means no device qualified, and then no helper process is started.
            if (ip_list != "")
            {
                // The argument string is the IP list, the literal DEVICE_SSH_PASSWORD, the port in
                // server_port_list[2], then 1 and cloud_close, all separated by spaces. It is
                // stored in the shared comm_line field.
                comm_line = ip_list + " DEVICE_SSH_PASSWORD " + server_port_list[2].ToString() + " 1 cloud_close";
                // The command is echoed to the command text box only when Window_display is 1.
                if (Window_display == 1)
                {
                    textBox_comLine.AppendText("Auto Close Cloud: " + comm_line + "\r\n");
                }
                StartProcess_Hidden("ACsshcom.exe", "", comm_line);
            }
        }

        /// <summary>
        /// Counts ticks and shows the count in Run_time. On the 60th tick it resets the count and
        /// display to zero, then pushes configuration with down_configure and closes cloud
        /// management on qualifying devices.
        /// </summary>
        private void timer_config_Tick(object sender, EventArgs e)
        {
            timer_config_num++;
            this.Run_time.Text = timer_config_num.ToString();
            if (timer_config_num >= 60)
            {
                this.Run_time.Text = "0";
                timer_config_num = 0;
                down_configure();
                autoclose_CloudManagement();
            }
        }

        /// <summary>
        /// Counts the scan timer down one tick at a time and shows the remaining value divided by
        /// 10. When it reaches zero, the countdown is reloaded and either a full manual scan or a
        /// plain timed read is run, depending on how many expiries have passed.
        /// </summary>
        private void timer_TimingScan_Tick(object sender, EventArgs e)
        {
            timer_TimingScan_num--;
            // The cast to float keeps the tenths, so 595 ticks displays as 59.5.
            float v = (float)timer_TimingScan_num / 10;
            this.Timing_number.Text = v.ToString();
            if (timer_TimingScan_num <= 0)
            {
                timer_TimingScan_CurrentTimes++;
                // The countdown is reloaded before any scan runs, so the next interval is timed
                // from this expiry.
                timer_TimingScan_num = timer_TimingScan_total;
                // With timing testing checked, the expiry count is forced back to 0. Since every
                // interval sets MaxTimes to at least 1, the check below then never passes, and
                // only Timing_scanning runs.
                if (enableTimingTestingToolStripMenuItem.Checked)
                {
                    timer_TimingScan_CurrentTimes = 0;
                }
                // For example, with MaxTimes 4 the count goes 1, 2, 3 (Timing_scanning each time)
                // and then 4, which runs Manual_scanning and resets the count to 0.
                if (timer_TimingScan_CurrentTimes >= timer_TimingScan_MaxTimes)
                {
                    // The command log box is cleared before each manual scan.
                    textBox_comLine.Text = "";
                    Manual_scanning();
                    timer_TimingScan_CurrentTimes = 0;
                }
                else
                {
                    delete_repeatsn();
                    // The configuration timer is switched on here, so timer_config_Tick starts
                    // counting after the first non-manual expiry.
                    timer_config.Enabled = true;
                    Timing_scanning();
                }
            }
        }

        /// <summary>
        /// Applies a language everywhere. It saves the choice under [setup] Languages in
        /// config_file, sets Languages_type (0 English, 1 Chinese) for all later string lookups,
        /// and relabels the title, menus, toolbar buttons and list columns. Any argument other than
        /// "Chinese" is treated as English.
        /// </summary>
        public void Language_switching(string Languages)
        {
            // Both language items are unchecked first so only the chosen one ends up checked.
            englishToolStripMenuItem.Checked = false;
            chineseToolStripMenuItem.Checked = false;
            IniFiles ini = new IniFiles(config_file);
            switch (Languages)
            {
                case "Chinese":
                    ini.IniWriteValue("setup", "Languages", "Chinese");
                    chineseToolStripMenuItem.Checked = true;
                    Languages_type = 1;
                    this.Text = strToolVol + " AC设备本地管理工具  " + strVol;
                    break;
                default:
                    ini.IniWriteValue("setup", "Languages", "English");
                    englishToolStripMenuItem.Checked = true;
                    Languages_type = 0;
                    this.Text = "Local management tools for " + strToolVol + " AC devices  " + strVol;
                    break;
            }
            // These labels separate the two languages with ',' rather than '{', so none of them
            // can contain a comma.
            Status_title.Text = "Readiness,准备就绪".Split(',')[Languages_type];
            languageToolStripMenuItem.Text = "Language,语言".Split(',')[Languages_type];
            englishToolStripMenuItem.Text = "English,英文".Split(',')[Languages_type];
            chineseToolStripMenuItem.Text = "Chinese,中文".Split(',')[Languages_type];
            timingScanToolStripMenuItem.Text = "Timing scan,定时扫描".Split(',')[Languages_type];
            cancelTimerToolStripMenuItem.Text = "Cancel timer,取消定时".Split(',')[Languages_type];
            minutesToolStripMenuItem.Text = "1 minutes,1 分钟".Split(',')[Languages_type];
            minutesToolStripMenuItem1.Text = "3 minutes,3 分钟".Split(',')[Languages_type];
            minutesToolStripMenuItem2.Text = "5 minutes,5 分钟".Split(',')[Languages_type];
            minutesToolStripMenuItem3.Text = "10 minutes,10 分钟".Split(',')[Languages_type];
            toolUpdateToolStripMenuItem.Text = "Tool Update,工具更新".Split(',')[Languages_type];
            updateServer1ToolStripMenuItem.Text = "Update Server1,更新服务器1".Split(',')[Languages_type];
            updateServer2ToolStripMenuItem.Text = "Update Server2,更新服务器2".Split(',')[Languages_type];
            aboutToolStripMenuItem.Text = "About,关于".Split(',')[Languages_type];
            aboutUSToolStripMenuItem.Text = "About US,关于我们".Split(',')[Languages_type];
            helpToolStripMenuItem.Text = "Help,帮助说明".Split(',')[Languages_type];
            openToolStripMenuItem.Text = "Open,打开".Split(',')[Languages_type];
            downloadToolStripMenuItem.Text = "Download,下载".Split(',')[Languages_type];
            tool_Scanning.Text = "Scanning equipment,扫描设备".Split(',')[Languages_type];
            tool_Group.Text = "Group management,组管理".Split(',')[Languages_type];
            tool_Firmware.Text = "Firmware Download,固件下载".Split(',')[Languages_type];
            tool_Upgrade.Text = "Manual update Firmware,手动更新固件".Split(',')[Languages_type];
            tool_Export.Text = "Export configuration,导出配置".Split(',')[Languages_type];
            tool_Import.Text = "Import configuration,导入配置".Split(',')[Languages_type];
            toolStripButton_Group_state.Text = "Group state,组状态".Split(',')[Languages_type];
            tool_Password.Text = "Admin password modification,管理密码修改".Split(',')[Languages_type];
            tool_Lock.Text = "tool lock,工具锁定".Split(',')[Languages_type];
            tool_About.Text = "About US,关于我们".Split(',')[Languages_type];
            tool_Exit.Text = "Exit system,退出系统".Split(',')[Languages_type];
            tool_Readdata.Text = "Read data,读取数据".Split(',')[Languages_type];
            rapidDetectionToolStripMenuItem.Text = "Rapid Detection,在线快速检测".Split(',')[Languages_type];
            detectionOnlineToolStripMenuItem.Text = "Detection online,在线读取数据检测".Split(',')[Languages_type];
            openAdminPageToolStripMenuItem.Text = "Open Admin Page,打开管理网页".Split(',')[Languages_type];
            deviceInformationToolStripMenuItem.Text = "Device Information,设备信息".Split(',')[Languages_type];
            closeCloudManagementToolStripMenuItem.Text = "Close Cloud Management,关闭云管理".Split(',')[Languages_type];
            groupMigrationOperationToolStripMenuItem.Text = "Group Migration Operation,组迁移操作".Split(',')[Languages_type];
            wiFiConfigureToolStripMenuItem.Text = "Wi-Fi Configure,无线wifi设置".Split(',')[Languages_type];
            wiFiChannelAndPowerToolStripMenuItem.Text = "Wi-Fi Channel And Power,无线信道和功率".Split(',')[Languages_type];
            updateFirmwareToolStripMenuItem.Text = "Update Firmware,更新固件".Split(',')[Languages_type];
            extractLogsToolStripMenuItem.Text = "Extract Logs,提取设备日志".Split(',')[Languages_type];
            realtimeTrafficToolStripMenuItem.Text = "Realtime Traffic,网络实时负载".Split(',')[Languages_type];
            restartdeviceToolStripMenuItem.Text = "Restart device,重启设备".Split(',')[Languages_type];
            selectionToolStripMenuItem.Text = "Selection,选择操作".Split(',')[Languages_type];
            allSelectionToolStripMenuItem.Text = "All Selection,全部选择".Split(',')[Languages_type];
            reverseSelectionToolStripMenuItem.Text = "Reverse Selection,反选".Split(',')[Languages_type];
            deselectSelectionToolStripMenuItem.Text = "Deselect Selection,取消选择".Split(',')[Languages_type];
            copyToolStripMenuItem.Text = "Copy,复制操作".Split(',')[Languages_type];
            copyCurrentIPToolStripMenuItem.Text = "Copy Current IP,复制当前IP地址".Split(',')[Languages_type];
            copyCurrentSNToolStripMenuItem.Text = "Copy Current SN,复制当前SN".Split(',')[Languages_type];
            copyCurrentMACToolStripMenuItem.Text = "Copy Current MAC,复制当前MAC地址".Split(',')[Languages_type];
            copyStatusInformationToolStripMenuItem.Text = "Copy Status Information,复制当前状态信息".Split(',')[Languages_type];
            copySelectedAllDataToolStripMenuItem.Text = "Copy Selected All Data,复制所选列表数据".Split(',')[Languages_type];
            modifyRemarksToolStripMenuItem.Text = "Modify Remarks,修改备注".Split(',')[Languages_type];
            deleteSNToolStripMenuItem.Text = "Delete SN,删除SN数据".Split(',')[Languages_type];
            deleteLogFileToolStripMenuItem.Text = "Delete Log File,删除日志文件".Split(',')[Languages_type];
            addGroupToolStripMenuItem.Text = "Add Group,添加组".Split(',')[Languages_type];
            setGroupParametersToolStripMenuItem.Text = "Set group parameters,修改组参数".Split(',')[Languages_type];
            editGroupNameToolStripMenuItem.Text = "Edit Group Name,修改组名".Split(',')[Languages_type];
            deleteGroupToolStripMenuItem.Text = "Delete Group,删除组".Split(',')[Languages_type];
            // These header positions define the column layout that the rest of the form reads by
            // index: 1 State, 3 SN, 7 Group, 14 Cloud, among others.
            listView_DeviceList.Columns[0].Text = "IP address,IP地址".Split(',')[Languages_type];
            listView_DeviceList.Columns[1].Text = "State,在线".Split(',')[Languages_type];
            listView_DeviceList.Columns[2].Text = "Latest status information,最新状态信息".Split(',')[Languages_type];
            listView_DeviceList.Columns[3].Text = "SN,设备SN".Split(',')[Languages_type];
            listView_DeviceList.Columns[4].Text = "Host,主机".Split(',')[Languages_type];
            listView_DeviceList.Columns[5].Text = "Model,型号".Split(',')[Languages_type];
            listView_DeviceList.Columns[6].Text = "Version,版本".Split(',')[Languages_type];
            listView_DeviceList.Columns[7].Text = "Group,组".Split(',')[Languages_type];
            listView_DeviceList.Columns[8].Text = "Remarks,备注".Split(',')[Languages_type];
            listView_DeviceList.Columns[9].Text = "UPtime,运行时间".Split(',')[Languages_type];
            listView_DeviceList.Columns[10].Text = "Mode,模式".Split(',')[Languages_type];
            listView_DeviceList.Columns[11].Text = "SSID,wifi名称".Split(',')[Languages_type];
            listView_DeviceList.Columns[12].Text = "Wi-FiPassword,wifi密码".Split(',')[Languages_type];
            listView_DeviceList.Columns[13].Text = "Encryption,加密方式".Split(',')[Languages_type];
            listView_DeviceList.Columns[14].Text = "Cloud,云".Split(',')[Languages_type];
            listView_DeviceList.Columns[15].Text = "WebPassword,网页密码".Split(',')[Languages_type];
            listView_DeviceList.Columns[16].Text = "Channel,信道".Split(',')[Languages_type];
            listView_DeviceList.Columns[17].Text = "Power,功率".Split(',')[Languages_type];
            listView_DeviceList.Columns[18].Text = "MAC address,MAC地址".Split(',')[Languages_type];
        }

        /// <summary>
        /// Records the choice in strLanguage, which openToolStripMenuItem_Click and
        /// downloadHelpFile also read to pick the help file, then applies it.
        /// </summary>
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            strLanguage = "English";
            Language_switching(strLanguage);
        }

        private void chineseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            strLanguage = "Chinese";
            Language_switching(strLanguage);
        }

        /// <summary>
        /// Deletes every .log file in the current working directory. Each file is deleted by its
        /// bare name, which resolves against that same working directory. Subfolders are not
        /// searched.
        /// </summary>
        private void deleteLogFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DirectoryInfo TheFolder = new DirectoryInfo(Directory.GetCurrentDirectory() + "\\");
            FileInfo[] thefileInfo = TheFolder.GetFiles("*.log");
            foreach (FileInfo NextFile in thefileInfo)
            {
                File.Delete(NextFile.Name);
            }

        }

        private void tool_Exit_Click(object sender, EventArgs e)
        {
            Exit_System();
        }

        /// <summary>
        /// Asks for confirmation. If the user accepts, it ends any running helper processes by
        /// name, then ends this process. If the user declines, it returns without doing anything.
        /// </summary>
        public void Exit_System()
        {
            if (open_PromptBox("", "Do you want to quit the system?{您要退出系统吗？".Split('{')[Languages_type],"","",1) == 1)
            {
                Process[] processList = Process.GetProcesses();
                foreach (Process p in processList)
                {
                    // Only the helpers are ended: a helper's console host ends with it.
                    if (p.ProcessName == "ACrxtx" || p.ProcessName == "ACsshcom" || p.ProcessName == "ACzeroconf")
                    {
                        p.Kill();
                    }
                }
                // The process kills itself here, so the Environment.Exit after it is reached only
                // if Kill returns.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Routes the window's close button through the same confirmation as the Exit button.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Exit_System();
            // Cancel is set after Exit_System returns. That only happens when the user declined,
            // so declining keeps the window open. Accepting ends the process inside Exit_System
            // first.
            e.Cancel = true;
        }

        /// <summary>
        /// Locks the tool with a modal prompt that repeats until the entered text equals the stored
        /// password. Cancelling the prompt or entering a wrong password just shows it again, so the
        /// handler returns only on a correct entry.
        /// </summary>
        private void tool_Lock_Click(object sender, EventArgs e)
        {
            string password_Input;
            while (true)
            {
                if (open_InputBox(out password_Input, "", "", "The software has been locked, please enter the password to unlock the management.{软件已锁定，请输入密码解锁。".Split('{')[Languages_type], "", "") == 1)
                {
                    if (password_Input == password)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Asks for the management password. The literal "usernameadmin" sets username to "admin"
        /// and calls config_admin. The current password leads to a prompt for a new one, which is
        /// confirmed and then saved. Anything else shows an error.
        /// </summary>
        private void tool_Password_Click(object sender, EventArgs e)
        {
            string password_Input;
            if (open_InputBox(out password_Input, "", "", "Please enter the management password{请输入管理密码".Split('{')[Languages_type], "", "") == 1)
            {
                if (password_Input == "usernameadmin")
                {
                    username = "admin";
                    config_admin();
                }
                else
                {
                    if (password_Input == password)
                    {
                        if (open_InputBox(out password_Input, "", "", "Please enter a new management password{请输入新的管理密码".Split('{')[Languages_type], "", "") == 1)
                        {
                            // An empty new password is ignored without any message, leaving the
                            // old password in place.
                            if (password_Input != "")
                            {
                                if (open_PromptBox("", "Make sure that the password is set to:{确认密码设置为".Split('{')[Languages_type] + "\r\n\r\n" + password_Input,"","",1) == 1)
                                {
                                    // The in-memory password and the [admin] password entry in
                                    // config_file are updated together, only after the
                                    // confirmation prompt returns 1.
                                    password = password_Input;
                                    IniFiles ini = new IniFiles(config_file);
                                    ini.IniWriteValue("admin", "password", password_Input);
                                }
                            }
                        }
                    }
                    else
                    {
                        open_PromptBox("", "Admin password input error{管理密码输入错误".Split('{')[Languages_type], "", "", 0);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the group status dialog modally, passing this form. Nothing happens when the
        /// device list is empty.
        /// </summary>
        private void toolStripButton_Group_state_Click(object sender, EventArgs e)
        {
            if (listView_DeviceList.Items.Count == 0)
            {
                return;
            }
            Group_State s = new Group_State(this);
            s.StartPosition = FormStartPosition.CenterScreen;
            s.ShowDialog();
        }

        /// <summary>
        /// Toggles whether the group list box is shown.
        /// </summary>
        private void tool_Group_Click(object sender, EventArgs e)
        {
            listBox_group.Visible = !listBox_group.Visible;
        }

        /// <summary>
        /// Adds a new group name after checking it is non-empty and not already in the list box.
        /// The check is an exact, case-sensitive string comparison. The group list is made visible
        /// first so the user can see the result.
        /// </summary>
        private void addGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listBox_group.Visible = true;
            int repeat = 0;
            string group_node_text;
            if (open_InputBox(out group_node_text, "", "", "Please enter the name of the management group{请输入管理组名称".Split('{')[Languages_type], "", "") == 1)
            {
                if (group_node_text != "")
                {

                    foreach (string existChild in listBox_group.Items)
                    {
                        if (group_node_text == existChild)
                        {
                            repeat = 1;
                            break;
                        }
                    }
                    if (repeat == 0)
                    {
                        listBox_group.Items.Add(group_node_text);
                        IniFiles ini = new IniFiles(config_group);
                        // Writing an empty ssid key creates the group's section in config_group,
                        // so the group exists in the file before any parameters are set.
                        ini.IniWriteValue(group_node_text, "ssid", "");
                    }
                    else
                    {
                        open_PromptBox("", "The management group already exists, please reenter it.{管理组已存在，请重新输入。".Split('{')[Languages_type], "", "", 0);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the selected group. If the group has a webpassword in config_group, that
        /// password must be entered first, and cancelling the prompt aborts. After confirmation,
        /// the group is cleared from matching device rows and both SN files, then its section and
        /// list entry are removed.
        /// </summary>
        private void deleteGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listBox_group.SelectedIndex < 0)
            {
                return;
            }
            IniFiles ini_sn = new IniFiles(config_sn);
            IniFiles ini_group = new IniFiles(config_group);
            IniFiles ini_sn_list = new IniFiles(sn_list);
            // listBox_group.Text is the selected item's text, so the group name is used as the INI
            // section name.
            string group_pass_value = ini_group.IniReadValue(listBox_group.Text, "webpassword");
            if (group_pass_value != "")
            {
                string input_string = "";
                string input_title = "Please enter the current group web management password:{请输入当前管理组密码".Split('{')[Languages_type];
                if (open_InputBox(out input_string, "", "", input_title, "", "") == 1)
                {
                    if (input_string != group_pass_value)
                    {
                        open_PromptBox("", "Password input error{密码输入错误".Split('{')[Languages_type], "", "", 0);
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            if (open_PromptBox("", "Determine to delete the current group{确定删除当前组".Split('{')[Languages_type] + " ["+ listBox_group.Text + "]?\r\n" + "Once deleted, the data will not be recovered, and the device within the group will be assigned to a group state, will not automatically send to configure the device.{一旦删除，数据将无法恢复，并且组内的设备为无组状态，将不会自动发送配置到设备。".Split('{')[Languages_type]+"\r\n\r\n","","",1) == 1)
            {
                for (int i = 0; i < listView_DeviceList.Items.Count; i++)
                {
                    // Rows are matched on column 7 (Group). The SN in column 3 is the section key
                    // in both config_sn and sn_list.
                    if (listView_DeviceList.Items[i].SubItems[7].Text == listBox_group.Text)
                    {
                        listView_DeviceList.Items[i].SubItems[7].Text = "";
                        ini_sn.IniWriteValue(listView_DeviceList.Items[i].SubItems[3].Text, "group", "");
                        ini_sn_list.IniWriteValue(listView_DeviceList.Items[i].SubItems[3].Text, "group", "");
                    }
                }
                // The INI section is removed only after all member devices are cleared, while the
                // name is still selected and readable from listBox_group.Text.
                ini_group.IniDeleteSection(listBox_group.Text, "");
                listBox_group.Items.Remove(listBox_group.SelectedItem);
            }
        }

        /// <summary>
        /// Renames the selected group. It applies the same password gate as delete, prompts with
        /// the current name filled in, and rejects duplicates. It then copies the group's ssid,
        /// Encryption, wifipassword and webpassword into a new section, deletes the old one and
        /// moves member devices to the new name.
        /// </summary>
        private void editGroupNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listBox_group.SelectedIndex < 0)
            {
                return;
            }
            IniFiles ini_sn = new IniFiles(config_sn);
            IniFiles ini_group = new IniFiles(config_group);
            IniFiles ini_sn_list = new IniFiles(sn_list);
            string group_pass_value = ini_group.IniReadValue(listBox_group.Text, "webpassword");
            // input_string is reused: first for the password and then for the new name, which the
            // second prompt overwrites.
            string input_string = "";
            if (group_pass_value != "")
            {
                string input_title = "Please enter the current group web management password:{请输入当前管理组密码".Split('{')[Languages_type];
                if (open_InputBox(out input_string, "", "", input_title, "", "") == 1)
                {
                    if (input_string != group_pass_value)
                    {
                        open_PromptBox("", "Password input error{密码输入错误".Split('{')[Languages_type], "", "", 0);
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            int repeat = 0;
            if (open_InputBox(out input_string, listBox_group.Text, "", "Please enter the name of the management group to be modified{请输入要修改的管理组的名称。".Split('{')[Languages_type], "", "") == 1)
            {
                // An empty name or the unchanged current name does nothing and shows no message.
                if (input_string != "" && input_string != listBox_group.Text)
                {
                    foreach (string existChild in listBox_group.Items)
                    {
                        if (input_string == existChild)
                        {
                            repeat = 1;
                            break;
                        }
                    }
                    if (repeat == 0)
                    {
                        // The four keys are read from the old section and written to the new one
                        // before the old section is deleted. Reversing this order would lose the
                        // values.
                        ini_group.IniWriteValue(input_string, "ssid", ini_group.IniReadValue(listBox_group.Text, "ssid"));
                        ini_group.IniWriteValue(input_string, "Encryption", ini_group.IniReadValue(listBox_group.Text, "Encryption"));
                        ini_group.IniWriteValue(input_string, "wifipassword", ini_group.IniReadValue(listBox_group.Text, "wifipassword"));
                        ini_group.IniWriteValue(input_string, "webpassword", ini_group.IniReadValue(listBox_group.Text, "webpassword"));
                        ini_group.IniDeleteSection(listBox_group.Text, "");
                        for (int i = 0; i < listView_DeviceList.Items.Count; i++)
                        {
                            // The old name is still readable from listBox_group.Text because the
                            // list entry is only replaced after this loop.
                            if (listView_DeviceList.Items[i].SubItems[7].Text == listBox_group.Text)
                            {
                                listView_DeviceList.Items[i].SubItems[7].Text = input_string;
                                ini_sn.IniWriteValue(listView_DeviceList.Items[i].SubItems[3].Text, "group", input_string);
                                ini_sn_list.IniWriteValue(listView_DeviceList.Items[i].SubItems[3].Text, "group", input_string);
                            }
                        }
                        // The renamed group is removed and added again, so it moves to the end of
                        // the list and is no longer selected.
                        listBox_group.Items.Remove(listBox_group.SelectedItem);
                        listBox_group.Items.Add(input_string);
                    }
                    else
                    {
                        open_PromptBox("", "The management group already exists, please reenter it.{管理组已存在，请重新输入。".Split('{')[Languages_type], "", "", 0);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the group parameter dialog for the selected group, passing this form and the group
        /// name. If the group has a stored webpassword, it must be entered correctly first, and
        /// cancelling the prompt aborts. Nothing happens when no group is selected.
        /// </summary>
        private void setGroupParametersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listBox_group.SelectedIndex < 0)
            {
                return;
            }
            IniFiles ini_group = new IniFiles(config_group);
            string group_pass_value = ini_group.IniReadValue(listBox_group.Text, "webpassword");
            string input_string = "";
            if (group_pass_value != "")
            {
                string input_title = "Please enter the current group web management password:{请输入管理组密码".Split('{')[Languages_type];
                if (open_InputBox(out input_string, "", "", input_title, "", "") == 1)
                {
                    if (input_string != group_pass_value)
                    {
                        open_PromptBox("", "Password input error{密码输入错误".Split('{')[Languages_type], "", "", 0);
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            //进修改组参数界面
            Group_config s = new Group_config(this);
            s.Groupname = listBox_group.Text;
            s.StartPosition = FormStartPosition.CenterScreen;
            s.ShowDialog();
        }
    }
}
