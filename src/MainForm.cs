/*
 * Runs the main window of a device management tool. It learns about devices through a helper
 * program, ACsshcom.exe, which reports back over TCP connections to loopback listeners owned by
 * this form. Scan reports deliver IP addresses, which are added to the device list and batched,
 * and each batch launches the helper again with getip. The resulting device records fill the
 * list's cells, seed sn.ini on first sight and are compared with group or per-SN settings, queuing
 * sync commands in listview_downConfig for down_configure to launch. All list edits made from
 * socket threads go through Invoke to the UI thread.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HotelSystemORM.Unitl;


namespace ACtool
{
    public partial class MainForm : System.Windows.Forms.Form
    {

	    private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chineseToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tool_Scanning;
        private System.Windows.Forms.ToolStripButton tool_Firmware;
        private System.Windows.Forms.ToolStripStatusLabel Equipment_total;
        private System.Windows.Forms.ToolStripStatusLabel Equipment_Online;
        private System.Windows.Forms.ToolStripStatusLabel Equipment_Notline;
        private System.Windows.Forms.ToolStripStatusLabel Timing_type;
        private System.Windows.Forms.ToolStripButton tool_Upgrade;
        private System.Windows.Forms.ToolStripButton tool_Export;
        private System.Windows.Forms.ToolStripButton tool_Import;
        private System.Windows.Forms.ToolStripButton tool_Password;
        private System.Windows.Forms.ToolStripButton tool_Lock;
        private System.Windows.Forms.ToolStripButton tool_About;
        private System.Windows.Forms.ToolStripButton tool_Exit;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripMenuItem timingScanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancelTimerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem minutesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem minutesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem minutesToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem minutesToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateServer1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateServer2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutUSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        /// <summary>
        /// In the order declared, these nineteen headers match the cell indexes that getIP_data
        /// writes and Check_configure reads: 0 for the IP, 1 for the state, and so on up to 18 for
        /// the MAC address.
        /// </summary>
        private System.Windows.Forms.ColumnHeader IPaddress;
        private System.Windows.Forms.ColumnHeader State;
        private System.Windows.Forms.ColumnHeader Lateststatus;
        private System.Windows.Forms.ColumnHeader SN;
        private System.Windows.Forms.ColumnHeader Host;
        private System.Windows.Forms.ColumnHeader Model;
        private System.Windows.Forms.ColumnHeader Version;
        private System.Windows.Forms.ColumnHeader Group;
        private System.Windows.Forms.ColumnHeader Remarks;
        private System.Windows.Forms.ColumnHeader UPtime;
        private System.Windows.Forms.ColumnHeader Mode;
        private System.Windows.Forms.ColumnHeader SSID;
        private System.Windows.Forms.ColumnHeader WiFiPassword;
        private System.Windows.Forms.ColumnHeader Encryption;
        private System.Windows.Forms.ColumnHeader Cloud;
        private System.Windows.Forms.ColumnHeader WebPassword;
        private System.Windows.Forms.ColumnHeader Channel;
        private System.Windows.Forms.ColumnHeader Power;
        private System.Windows.Forms.ColumnHeader MACaddress;
        private System.Windows.Forms.ToolStripStatusLabel IP_address;
        private System.Windows.Forms.ToolStripStatusLabel Status_title;
        private System.Windows.Forms.ToolStripStatusLabel Run_time;
        private System.Windows.Forms.ToolStripStatusLabel Timing_number;
        private System.Windows.Forms.ToolStripButton tool_Readdata;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.ContextMenuStrip Menu_group;
        private System.Windows.Forms.ToolStripMenuItem addGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton tool_Group;
        private System.Windows.Forms.ToolStripMenuItem setGroupParametersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editGroupNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteGroupToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList_16;
        private System.Windows.Forms.ToolStripMenuItem detectionOnlineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rapidDetectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openAdminPageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem groupMigrationOperationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wiFiConfigureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wiFiChannelAndPowerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateFirmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem extractLogsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem realtimeTrafficToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteSNToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reverseSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyCurrentIPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deselectSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyCurrentSNToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem restartdeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem modifyRemarksToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyCurrentMACToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyStatusInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copySelectedAllDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox_IP;
        private System.Windows.Forms.ToolStripMenuItem adminitemtoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openCloudManagementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteIPListToolStripMenuItem;
        public System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Button button_downConfig;
        private System.Windows.Forms.Button button_comLine;
        /// <summary>
        /// Queue of pending sync commands, filled by Check_configure and drained by down_configure.
        /// A row with empty text carries a complete helper command line in its second cell; a row
        /// named after a group carries a comma-ended list of IPs in that group.
        /// </summary>
        public System.Windows.Forms.ListView listview_downConfig;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        public System.Windows.Forms.ListBox listBox_group;
        public System.Windows.Forms.GroupBox InformationBox;
        /// <summary>
        /// One row per device IP; rows are found by the whole-cell text of an IP or SN in any cell.
        /// </summary>
        public System.Windows.Forms.ListView listView_DeviceList;
        public System.Windows.Forms.TextBox textBox_comLine;
        private System.Windows.Forms.ToolStripButton toolStripButton_Group_state;
        public System.Windows.Forms.Timer timer_TimingScan;
        private System.Windows.Forms.ToolStripMenuItem closeCloudManagementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fixedTimeSwitchDetectionFirmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showInformationTextBoxToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        public System.Windows.Forms.ContextMenuStrip Menu_DeviceList;
        private System.Windows.Forms.Timer timer_config;
        private System.Windows.Forms.Timer timer_button_Enable;
        private System.Windows.Forms.Timer timer_fixedTimeSwitch;
        private System.Windows.Forms.ToolStripMenuItem supportNetworkScanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fTInfoCleanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteLogFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enableTimingTestingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shieldLogFileSSHErrorInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        public System.Windows.Forms.Timer timer_runtime;
        private System.Windows.Forms.ToolStripStatusLabel runtime_title;
        private System.Windows.Forms.ToolStripMenuItem rewritingFTInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem telnetFTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkUIToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox SN_query;
        private System.Windows.Forms.ToolStripMenuItem aPCheckToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem timerconfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.Label label_perc;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ToolStripMenuItem checkStartTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadToolStripMenuItem;

        private Thread threadwatch_scanIP = null;                                  //定义一个监听线程(配置监听客户端来的请求IP)
        private Socket socketwatch_scanIP = null;                                  //定义一个负责通信的Socket
        private Thread threadwatch_getIP = null;                                   //定义一个监听线程(获取通过ssh返回的数据)
        private Socket socketwatch_getIP = null;                                   //定义一个负责通信的Socket
        private Thread threadwatch_com = null;                                     //定义一个监听线程(通用模式监听)
        private Socket socketwatch_com = null;                                     //定义一个负责通信的Socket
        private Thread threadwatch_sftp = null;                                    //定义一个监听线程(远程导入，导出，升级文件)
        private Socket socketwatch_sftp = null;                                    //定义一个负责通信的Socket
        private Thread threadwatch_ping = null;                                    //定义一个监听线程(ping ip)
        private Socket socketwatch_ping = null;                                    //定义一个负责通信的Socket
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Indexes the two halves of every "English{Chinese" UI string: "Scan
        /// complete...{扫描完成…".Split('{') gives two parts, and index 0 picks the English one.
        /// </summary>
        public static int Languages_type = 0;                                      //语言 0 英文 1 中文
        /// <summary>
        /// Also decides in run_StartProcess_Hidden whether a program is started through the shell
        /// (0) or directly (1), and is handed to Start_Process_Hidden.
        /// </summary>
        public static int Window_display = 0;                                      //1 显示信息框并记录命令
        /// <summary>
        /// Shared scratch command line, built by scanIP_data, recv_scanIP, Check_configure and
        /// down_configure just before each use; all of them run on the UI thread, so one build is
        /// not interleaved with another.
        /// </summary>
        public string comm_line = "";                                              //外部命令参数
        /// <summary>
        /// Passed as the first helper argument of a getip read, then cleared together with
        /// IPLIST_conut after each launch.
        /// </summary>
        public string IPLIST_ssh = "";                                             //待读取的IP列表，","结尾
        /// <summary>
        /// Number of IPs now in IPLIST_ssh. scanIP_data launches a read when it reaches 10, and
        /// recv_scanIP launches one for the remainder when a scan connection ends.
        /// </summary>
        public int IPLIST_conut = 0;
        /// <summary>
        /// Not reset by the methods here. When scanIP_data finds an IP already in it, it returns
        /// before touching the device list, so the row is neither re-added nor re-marked online.
        /// </summary>
        public string scan_IPLIST = "";                                            //本次扫描到的IP，"|"结尾
        /// <summary>
        /// Index 1 is passed to the helper with getip reads and index 2 with group_modify commands.
        /// </summary>
        public static int[] server_port_list = new int[5];                         //五个监听端口
        /// <summary>
        /// Set to 1 while down_configure runs; a call that finds it at 1 returns at once.
        /// </summary>
        public int down_configure_status = 0;
        public int timer_config_num = 0;
        public int timer_TimingScan_MaxTimes = 0;
        public int timer_TimingScan_CurrentTimes = 0;
        public int timer_TimingScan_total = 0;
        public int timer_TimingScan_num = 0;
        public int runtime_num = 0;
        public int Support_network_scan = 0;                                       //0 启用网段扫描
        public string Cloud_text = "on";                                           //定时开关下一次的动作
        public static string open_RT_snlist = "";                                  //已打开实时负载窗口的SN，","结尾
        public static string username = "";
        public static string password = "";
        public static string ManagingIP = "";
        public static string strLanguage = "";
        public static string Firmware_version = "";
        /// <summary>
        /// Compared as a string in getIP_data: a device is checked against saved settings only if
        /// its version sorts at or above this value. It is also the second argument of group_modify
        /// commands, and scan reads pass the same literal with getip.
        /// </summary>
        public static string FirmwareMinimumVersion = "B1711D02";                  //最低固件版本
        public static string Special_character = "|*\\\"'";                         //SSID和密码不可用的字符
        public static string strToolVol = "QuaneLor";                              //品牌
        public static string strVol = "V1.0.0";                                    //工具版本
        /// <summary>
        /// Trimming any trailing separator before adding one leaves exactly one, so a base
        /// directory that ends in a separator and one that does not give the same prefix for the
        /// paths below.
        /// </summary>
        public static string toolDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        public static string config_file = toolDir + "ACtool.ini";
        public static string config_Dir = toolDir + "config" + Path.DirectorySeparatorChar;
        /// <summary>
        /// Sections here are named by group; Check_configure and down_configure read their ssid,
        /// wifipassword, Encryption and webpassword keys.
        /// </summary>
        public static string config_group = config_Dir + "group.ini";
        /// <summary>
        /// One section per serial number. getIP_data reads its group and location keys and writes
        /// the first-seen IP and WiFi settings, which Check_configure later reads as targets for
        /// ungrouped devices.
        /// </summary>
        public static string config_sn = config_Dir + "sn.ini";
        public static string sn_list = config_Dir + "sn_list.ini";
        public static string group_config = toolDir + "group_config.ini";
        public static string sn_config = toolDir + "sn_config.ini";


        /// <summary>
        /// Builds the form's controls first, because the next call passes the listView_DeviceList
        /// field, together with true, to DoubleBufferListView.DoubleBufferedListView.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            DoubleBufferListView.DoubleBufferedListView(listView_DeviceList, true);
        }
		
		//延迟刷新
        public static void Delay(int milliSecond)
        {
            // Waits milliSecond milliseconds without blocking the message loop.
            // Environment.TickCount counts milliseconds, and each pass calls Application.DoEvents,
            // so clicks, timers and Invoke calls can run inside the wait. Delay(500) returns at
            // the first check that finds 500 ms gone.
            int start = Environment.TickCount;
            while (Math.Abs(Environment.TickCount - start) < milliSecond)     //毫秒
            {
                Application.DoEvents();
            }
        }

        //调用CMD命令
        public static bool run_StartProcess_Hidden(string filepath, string workdirectory, string argslist)
        {
            // Returns true as soon as the program has started, without waiting for it to end; any
            // failure to start, such as a missing file, returns false.
            try
            {
                Process process = new Process();
                // Path.GetFullPath resolves a relative filepath against the current directory, not
                // against toolDir.
                ProcessStartInfo processStartInfo = new ProcessStartInfo(Path.GetFullPath(filepath), argslist);
                processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;                      //隐藏窗口
                processStartInfo.WorkingDirectory = workdirectory;                            //设置工作目录
                process.StartInfo = processStartInfo;                                         //启动新的进程
                if (Window_display == 0)
                {
                    process.StartInfo.UseShellExecute = true;     //启动操作系统外壳程序来启动进程
                }
                else
                {
                    process.StartInfo.UseShellExecute = false;    //直接从当前进程启动进程
                }
                process.Start();                                //启动新进程
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks that the file exists, then runs Start_Process_Hidden.StartProcess on a background
        /// thread and joins it, so the caller waits until that method returns. UI-thread callers
        /// such as the end-of-scan handler hold the window for that time.
        /// </summary>
        public static void StartProcess_Hidden(string strFilepath, string strWorkdirectory, string strargslist)
        {
            // File.Exists resolves a relative name such as ACsshcom.exe against the current
            // directory.
            if (!File.Exists(strFilepath))
            {
                // For a name without a backslash, such as ACsshcom.exe, LastIndexOf gives -1, so
                // Substring(0) shows the whole name in the message.
                open_PromptBox("", "The " + strFilepath.Substring(strFilepath.LastIndexOf("\\") + 1) + " file does not exist, the operation fails!", "", "", 0);
            }
            else
            {
                try
                {
                    Start_Process_Hidden gg = new Start_Process_Hidden(strFilepath, strWorkdirectory, strargslist, Window_display);
                    var t1 = new Thread(gg.StartProcess);
                    t1.IsBackground = true;
                    t1.Start();
                    // Join makes this call wait until the StartProcess thread finishes.
                    t1.Join();
                }
                catch (Exception  ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        //--------------以下scanIP传数据使用-----------------------------------------------
        private void startServer_scanIP(int serverPort)
        {
            socketwatch_scanIP = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPAddress localhostip = IPAddress.Parse("127.0.0.1");      //写入本地IP地址
            IPEndPoint ipendpoint = new IPEndPoint(localhostip, serverPort);
            socketwatch_scanIP.Bind(ipendpoint);
            socketwatch_scanIP.Listen(10);    //开启监听，并且设置队列长度为10

            // One accept thread per listener, running until Accept fails.
            threadwatch_scanIP = new Thread(watchconnecting_scanIP);
            threadwatch_scanIP.IsBackground = true;                 //很重要，否则关闭窗体会出错
            threadwatch_scanIP.Start();
            if (Window_display == 1)
            {
                textBox_comLine.AppendText("scanIP: 开始监听客户端传来的信息! 时间: " + ACtool.processing_text.GetCurrentTime() + "\r\n");
            }
        }

        /// <summary>
        /// Accept loop for scan reports. Each accepted connection is greeted and handed to its own
        /// background recv_scanIP thread, so several helpers can report at the same time.
        /// </summary>
        private void watchconnecting_scanIP()
        {
            Socket socketScanip = null;
            while (true)
            {
                try
                {
                    socketScanip = socketwatch_scanIP.Accept();          //返回一个负责调用客户端连接的Socket
                }
                catch (Exception)
                {
                    // Accept fails once the listening socket is closed or broken, which ends this
                    // thread.
                    return;
                }
                try
                {
                    // The greeting sent back contains the peer's own address and port, even though
                    // the text labels them as local.
                    System.Net.IPAddress CurLocalIP = ((IPEndPoint)socketScanip.RemoteEndPoint).Address;
                    int CurLocalPort = ((IPEndPoint)socketScanip.RemoteEndPoint).Port;
                    string strcmdbacktrace = "连接服务端成功！\r\n 时间: " + ACtool.processing_text.GetCurrentTime() + " 本地IP:" + CurLocalIP + "，本地端口:" + CurLocalPort.ToString();
                    byte[] arrcmdbacktrace = System.Text.Encoding.UTF8.GetBytes(strcmdbacktrace);
                    socketScanip.Send(arrcmdbacktrace);
                    IPEndPoint RemoteEndPoint = (IPEndPoint)(socketScanip.RemoteEndPoint);
                }
                catch (SocketException)
                {
                    // A helper that reset its connection before the greeting ends only that
                    // connection; the listener goes on.
                    socketScanip.Close();
                    continue;
                }
                ParameterizedThreadStart threadparscanIP = new ParameterizedThreadStart(recv_scanIP);
                Thread threadS = new Thread(threadparscanIP);
                threadS.IsBackground = true;     //双击关闭时强迫客户端关闭Socket而异常,设置关闭
                // The reader runs on its own thread, so this loop goes straight back to Accept.
                threadS.Start(socketScanip);
            }
        }

        /// <summary>
        /// Reads one scan connection until it ends. Each Receive is decoded on its own and split
        /// into records at ",,,,"; for example "a|x,,,,b|y" becomes "a|x*b|y" and then two records.
        /// Each record goes to scanIP_data through Invoke, which waits, so records are handled in
        /// arrival order on the UI thread.
        /// </summary>
        private void recv_scanIP(object socketclientpara)
        {
            Socket socketServerLine = socketclientpara as Socket;
            while (true)   //持续循环中，直到异常则退出,异常一般出现在客户端双击叉删除时。
            {
                // A single Receive returns at most 1 MiB, the size of this buffer.
                byte[] buff = new byte[1024 * 1024];           //对于大数据1024 * 1204 * 1
                try
                {
                    int length = socketServerLine.Receive(buff);
                    // A helper that closes its connection gracefully has ended its report, as one
                    // that resets it has: the catch below ends the connection.
                    if (length == 0) throw new EndOfStreamException();
                    string strhost = Encoding.UTF8.GetString(buff, 0, length);
                    string[] IPINFO = new string[2];
                    IPINFO = strhost.Replace(",,,,", "*").Split('*');
                    foreach (var item in IPINFO)
                    {
                        // Empty pieces, such as the one left by a trailing ",,,,", are skipped.
                        if (item != "")
                        {
                            Invoke((MethodInvoker)(() => scanIP_data(item)));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including the end-of-stream one thrown above, ends the
                    // connection. The scan is then treated as finished, on the UI thread.
                    Invoke((MethodInvoker)delegate
                    {
                        if (Window_display == 1)
                        {
                            textBox_comLine.AppendText(ex.Message + "\r\n");
                            //Exception: 远程主机强迫关闭了一个现有的连接。  脚本远程退出会出现这种现象...
                            textBox_comLine.AppendText("scanIP: 客户端: " + socketServerLine.RemoteEndPoint + ", 时间:" + ACtool.processing_text.GetCurrentTime() + "  已经中断连接\r\n");
                        }
                        Status_title.Text = "Scan complete, read device data in...{扫描完成，读取设备数据…".Split('{')[Languages_type];
                        // Closed after the log line, because that line reads RemoteEndPoint from
                        // this socket.
                        socketServerLine.Close();
                        //立即读取数据------------------------
                        if (IPLIST_ssh != "" && IPLIST_conut > 0)
                        {
                            // Launches a read for the fewer than ten IPs left since the last full
                            // batch. With IPs a and b pending, the arguments are "a,b, B1711D02
                            // <port> 2 getip".
                            comm_line = IPLIST_ssh + " B1711D02 " + server_port_list[1].ToString() + " 2 getip";
                            if (Window_display == 1)
                            {
                                textBox_comLine.AppendText("read sacnIP Online: " + comm_line + "\r\n");
                            }
                            StartProcess_Hidden("ACsshcom.exe", "", comm_line);
                            // Cleared only after the launch, because the helper received the list
                            // as an argument.
                            IPLIST_ssh = "";
                            IPLIST_conut = 0;
                        }
                        // Re-enabled whenever a scan connection ends, however it ended.
                        tool_Scanning.Enabled = true;
                    });
                    return;
                }
            }
        }

        /// <summary>
        /// Handles one scan record, "IP|…", of which only field 0 is used. A new IP is remembered,
        /// queued for the next getip batch and shown online; a repeated one is dropped. Loopback,
        /// text that IsIPAddressText rejects, and any exception are all ignored.
        /// </summary>
        public void scanIP_data(string data_list)
        {
            try
            {
                string[] strErrorDataLine = new string[2];
                strErrorDataLine = data_list.Split('|');
                if (strErrorDataLine[0] != "127.0.0.1" && IsIPAddressText(strErrorDataLine[0]))
                {
                    if (scan_IPLIST.IndexOf(strErrorDataLine[0] + "|") == -1)
                    {
                        scan_IPLIST = scan_IPLIST + strErrorDataLine[0] + "|";
                        IPLIST_ssh = IPLIST_ssh + strErrorDataLine[0] + ",";
                        IPLIST_conut++;
                        if (Window_display == 1)
                        {
                            textBox_comLine.AppendText("scanIP: 时间:" + ACtool.processing_text.GetCurrentTime() + "    " + data_list + "     存放到列中\r\n");
                        }
                    }
                    else
                    {
                        if (Window_display == 1)
                        {
                            textBox_comLine.AppendText("scanIP: 时间:" + ACtool.processing_text.GetCurrentTime() + "    " + data_list + "     已存在列中\r\n");
                        }
                        return;
                    }
                    // An empty list receives the row without a search.
                    if (listView_DeviceList.Items.Count < 1)
                    {
                        listView_DeviceList.BeginUpdate();
                        ListViewItem devList = new ListViewItem();
                        devList.ImageIndex = 1;
                        devList.Text = strErrorDataLine[0];
                        devList.SubItems.Add("On");
                        // Adds Columns.Count - 2 empty cells after the IP text and "On", giving
                        // the row one cell per column. With 19 columns that is 17 blanks, so cells
                        // 0 to 18 exist for getIP_data to fill.
                        for (int i = 0; i < listView_DeviceList.Columns.Count - 2; i++)
                        {
                            devList.SubItems.Add("");
                        }
                        listView_DeviceList.Items.Add(devList);
                        listView_DeviceList.EndUpdate();
                    }
                    else
                    {
                        // The search also covers subitems, starts at row 0 and takes whole texts
                        // only, so 127.0.0.1 does not find 127.0.0.10. A found row is scrolled into
                        // view and marked online instead of being added twice.
                        ListViewItem listitemsexist_check = listView_DeviceList.FindItemWithText(strErrorDataLine[0], true, 0, false);
                        if (listitemsexist_check != null)
                        {
                            listView_DeviceList.TopItem = listitemsexist_check;
                            listitemsexist_check.ImageIndex = 1;
                            listitemsexist_check.SubItems[1].Text = "On";
                        }
                        else
                        {
                            // Same row shape as above, for an IP not yet in the list.
                            listView_DeviceList.BeginUpdate();
                            ListViewItem devList = new ListViewItem();
                            devList.ImageIndex = 1;       //接收到的IP列表信息
                            devList.Text = strErrorDataLine[0];
                            devList.SubItems.Add("On");
                            for (int i = 0; i < listView_DeviceList.Columns.Count - 2; i++)
                            {
                                devList.SubItems.Add("");
                            }
                            listView_DeviceList.Items.Add(devList);
                            listView_DeviceList.EndUpdate();
                        }
                    }
                    // The counter restarts at 0 after each launch, so reads go out in batches of
                    // ten. The tenth new IP launches "ip1,…,ip10, B1711D02 <port> 2 getip".
                    if (IPLIST_conut == 10)
                    {
                        //触发发送数据
                        comm_line = IPLIST_ssh + " B1711D02 " + server_port_list[1].ToString() + " 2 getip";
                        if (Window_display == 1)
                        {
                            textBox_comLine.AppendText("read sacnIP Online: " + comm_line + "\r\n");
                        }
                        StartProcess_Hidden("ACsshcom.exe", "", comm_line);
                        IPLIST_ssh = "";
                        IPLIST_conut = 0;
                    }
                    // Reached only for a new IP; a repeated IP returns earlier.
                    check_Online_Total();
                }
            }
            catch (Exception)
            {
            }    
        }
        //--------------以下scanIP传数据使用 END-----------------------------------------------

        //--------------以下getip传数据使用-----------------------------------------------
        private void startServer_getIP(int serverPort)
        {
            // Same setup as startServer_scanIP, for the listener that receives device records.
            socketwatch_getIP = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPAddress localhostip = IPAddress.Parse("127.0.0.1");            //写入本地IP地址
            IPEndPoint ipendpoint = new IPEndPoint(localhostip, serverPort); //设置端口
            socketwatch_getIP.Bind(ipendpoint);
            socketwatch_getIP.Listen(10);                                    //队列长度为10

            threadwatch_getIP = new Thread(watchconnecting_getIP);
            threadwatch_getIP.IsBackground = true;                           //很重要，否则关闭窗体会出错
            threadwatch_getIP.Start();
            if (Window_display == 1)
            {
                textBox_comLine.AppendText("getIP: 开始监听客户端传来的信息! 时间: " + ACtool.processing_text.GetCurrentTime() + "\r\n");
            }
        }

        /// <summary>
        /// Accept loop for device-record connections; it works like watchconnecting_scanIP but
        /// starts recv_getIP threads.
        /// </summary>
        private void watchconnecting_getIP()
        {
            Socket socketclientpara = null;
            while (true)
            {
                try
                {
                    socketclientpara = socketwatch_getIP.Accept();   //返回一个负责调用客户端连接的Socket
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    System.Net.IPAddress CurLocalIP = ((IPEndPoint)socketclientpara.RemoteEndPoint).Address;
                    int CurLocalPort = ((IPEndPoint)socketclientpara.RemoteEndPoint).Port;
                    string strcmdbacktrace = "连接服务端成功！\r\n 时间: " + ACtool.processing_text.GetCurrentTime() + " 本地IP:" + CurLocalIP + "，本地端口" + CurLocalPort.ToString();
                    byte[] arrcmdbacktrace = System.Text.Encoding.UTF8.GetBytes(strcmdbacktrace);
                    socketclientpara.Send(arrcmdbacktrace);
                    IPEndPoint RemoteEndPoint = (IPEndPoint)(socketclientpara.RemoteEndPoint);
                }
                catch (SocketException)
                {
                    // A helper that reset its connection before the greeting ends only that
                    // connection; the listener goes on.
                    socketclientpara.Close();
                    continue;
                }
                ParameterizedThreadStart threadparCmdline = new ParameterizedThreadStart(recv_getIP);
                Thread threadS = new Thread(threadparCmdline);
                threadS.IsBackground = true;     //双击关闭时强迫客户端关闭Socket而异常,设置关闭
                threadS.Start(socketclientpara);
            }
        }

        /// <summary>
        /// Reads device records from one connection, splitting at ",,,," as recv_scanIP does, and
        /// hands each one to getIP_data on the UI thread. When the connection ends, the socket is
        /// closed and the status is set, but nothing further is launched, unlike the scan side.
        /// </summary>
        private void recv_getIP(object socketclientpara)
        {
            Socket socketServerCmdline = socketclientpara as Socket;
            while (true)   //持续循环中，直到异常则退出,异常一般出现在客户端双击叉删除时。
            {
                byte[] buff = new byte[1024 * 1024];          //对于大数据1024 * 1204 * 1
                try
                {
                    int length = socketServerCmdline.Receive(buff);
                    // A helper that closes its connection gracefully has ended its report, as one
                    // that resets it has: the catch below ends the connection.
                    if (length == 0) throw new EndOfStreamException();
                    string strhost = Encoding.UTF8.GetString(buff, 0, length);
                    string[] IPINFO = new string[10];
                    IPINFO = strhost.Replace(",,,,", "*").Split('*');
                    foreach (var item in IPINFO)
                    {
                        if (item != "")
                        {
                            Invoke((MethodInvoker)(() => getIP_data(item)));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Invoke((MethodInvoker)delegate
                    {
                        if (Window_display == 1)
                        {
                            textBox_comLine.AppendText(ex.Message + "\r\n");
                            textBox_comLine.AppendText("getIP: 客户端" + socketServerCmdline.RemoteEndPoint + "已经中断连接 时间: " + ACtool.processing_text.GetCurrentTime() + "\r\n");
                        }
                        Status_title.Text = "Device data read completion{设备数据读取完成".Split('{')[Languages_type];
                        // Closed after the log line, which reads RemoteEndPoint from this socket.
                        socketServerCmdline.Close();
                    });
                    return;
                }
            }
        }

        /// <summary>
        /// Applies one "|"-separated device record to its row. Field 0 is the IP, 1 the status, 2
        /// the SN or a failure message, 3 goes to cell 4, 4 to the MAC cell 18, 5 and 6 to cells 5
        /// and 6, 7 is the uptime and 16 the ping result. Records that match no row change no cell,
        /// and any exception is swallowed, possibly after some cells were already set.
        /// </summary>
        public void getIP_data(string data_list)
        {
            try
            {
                if (listView_DeviceList.Items.Count < 1)
                {
                    // With an empty list no row can match, so the record is dropped.
                    return;
                }
                if (Window_display == 1)
                {
                    textBox_comLine.AppendText("getIP: 时间:" + ACtool.processing_text.GetCurrentTime() + "\r\n" + data_list + "\r\n");
                }
                string SNcodelist = "";
                string SNgroup = "";
                HotelSystemORM.Unitl.IniFiles inifiles_ip = new HotelSystemORM.Unitl.IniFiles(MainForm.config_sn);    //读取设置SN信息              
                string[] strErrorDataLine = new string[20];                                                          //定义数组
                strErrorDataLine = data_list.Split('|');
                if (strErrorDataLine.Length < 3)
                {
                    // Fewer than 3 fields leaves no SN or message to use.
                    return;
                }
                ListViewItem listitemsexist_check;
                // Without a serial number, or on failure, field 2 cannot identify the row, so the
                // row is looked up by IP. Each search takes whole texts only.
                if (strErrorDataLine[2] == "" || strErrorDataLine[1] == "Fail")                          //当SN等于空时使用IP与批量表IP列对比
                {
                    listitemsexist_check = listView_DeviceList.FindItemWithText(strErrorDataLine[0], true, 0, false);
                }
                else                       //当SN不为空时使用SN与批量表SN列对比
                {
                    listitemsexist_check = listView_DeviceList.FindItemWithText(strErrorDataLine[2], true, 0, false);
                    if (listitemsexist_check == null)
                    {
                        listitemsexist_check = listView_DeviceList.FindItemWithText(strErrorDataLine[0], true, 0, false);
                    }
                }
                if (listitemsexist_check != null)                //识别到进行更新
                {
                    // A failure record puts its message, field 2, in the status cell, and
                    // "Connection failed" also marks the row offline. The method returns before
                    // check_Online_Total.
                    if (strErrorDataLine[1] == "Fail")
                    {
                        listitemsexist_check.SubItems[2].Text = strErrorDataLine[2];
                        if (strErrorDataLine[2] == "Connection failed")
                        {
                            listitemsexist_check.ImageIndex = 0;       //设定为失败
                            listitemsexist_check.SubItems[1].Text = "";  //失败，关机 时间
                        }
                        return;
                    }
                    // Field 16 is read below, so a full record needs 17 fields. Shorter records
                    // that are not failures leave the row unchanged.
                    if (strErrorDataLine.Length >= 17)
                    {
                        listitemsexist_check.ImageIndex = 1;            //设定为开启
                        // Cell 0 is rewritten because a row found by SN may have been listed under
                        // an older IP.
                        listitemsexist_check.SubItems[0].Text = strErrorDataLine[0];
                        listitemsexist_check.SubItems[1].Text = "On";
                        if (strErrorDataLine[16] == "pingOK")
                        {
                            listitemsexist_check.SubItems[2].Text = "Read Networking success{读取联网成功".Split('{')[Languages_type];
                        }
                        else
                        {
                            listitemsexist_check.SubItems[2].Text = "Networking failure{联网失败".Split('{')[Languages_type];
                        }
                        SNcodelist = strErrorDataLine[2];
                        listitemsexist_check.SubItems[3].Text = SNcodelist;
                        listitemsexist_check.SubItems[4].Text = strErrorDataLine[3];
                        if (strErrorDataLine[5].IndexOf("=\"") != -1)
                        {
                            // A model field containing =" keeps the 9 characters after that
                            // marker; for example name="ABC123456" gives ABC123456. Fewer than 9
                            // characters after the marker make Substring throw into the catch.
                            listitemsexist_check.SubItems[5].Text = strErrorDataLine[5].Substring(strErrorDataLine[5].IndexOf("=\"") + 2, 9);
                        }
                        else
                        {
                            listitemsexist_check.SubItems[5].Text = strErrorDataLine[5];
                        } 
                        listitemsexist_check.SubItems[6].Text = strErrorDataLine[6];
                        // The group and the remarks come from sn.ini under this SN, not from the
                        // device.
                        SNgroup = inifiles_ip.IniReadValue(strErrorDataLine[2], "group");
                        listitemsexist_check.SubItems[7].Text = SNgroup;
                        listitemsexist_check.SubItems[8].Text = inifiles_ip.IniReadValue(strErrorDataLine[2], "location");
                        listitemsexist_check.SubItems[9].Text = ACtool.processing_text.Uptime_To_Minutes(strErrorDataLine[7]);
                        // Fields 8 to 15 go to cells 10 to 17.
                        listitemsexist_check.SubItems[10].Text = strErrorDataLine[8];
                        listitemsexist_check.SubItems[11].Text = strErrorDataLine[9];
                        listitemsexist_check.SubItems[12].Text = strErrorDataLine[10];
                        listitemsexist_check.SubItems[13].Text = strErrorDataLine[11];
                        listitemsexist_check.SubItems[14].Text = strErrorDataLine[12];
                        listitemsexist_check.SubItems[15].Text = strErrorDataLine[13];
                        listitemsexist_check.SubItems[16].Text = strErrorDataLine[14];
                        listitemsexist_check.SubItems[17].Text = strErrorDataLine[15];
                        //Mac
                        listitemsexist_check.SubItems[18].Text = strErrorDataLine[4];
                        //如果第一次，存储设备数据
                        if (inifiles_ip.IniReadValue(SNcodelist, "ssid") == "" && SNcodelist != "")  
                        {
                            // Runs while the SN's section has no ssid: the device's current
                            // settings become its saved settings, which Check_configure later uses
                            // as the target for an ungrouped device. An empty SN is skipped, as it
                            // would name no section.
                            inifiles_ip.IniWriteValue(SNcodelist, "IP", strErrorDataLine[0]);
                            inifiles_ip.IniWriteValue(SNcodelist, "ssid", strErrorDataLine[9]);
                            inifiles_ip.IniWriteValue(SNcodelist, "wifipassword", strErrorDataLine[10]);
                            inifiles_ip.IniWriteValue(SNcodelist, "Encryption", strErrorDataLine[11]);
                            inifiles_ip.IniWriteValue(SNcodelist, "Cloud", strErrorDataLine[12]);
                            inifiles_ip.IniWriteValue(SNcodelist, "webpassword", strErrorDataLine[13]);
                            inifiles_ip.IniWriteValue(SNcodelist, "Channel", strErrorDataLine[14]);
                            inifiles_ip.IniWriteValue(SNcodelist, "Power", strErrorDataLine[15]);
                        }
                        //最低固件版本
                        if (string.Compare(strErrorDataLine[6], FirmwareMinimumVersion) >= 0)
                        {
                            //按pc端配置验证，仅仅当检测到不一致时，发送同步命令 ssid 111,wifipassword 222,Encryption 333,webpassword 444
                            Check_configure(strErrorDataLine[0], listitemsexist_check.Index, SNcodelist, SNgroup);  //校验设备数据
                        }
                    }
                }
                // Runs for full records and for records that match no row. Devices whose version
                // sorts below FirmwareMinimumVersion skipped Check_configure above; for example
                // B1710Z99 sorts below B1711D02 because '0' comes before '1' at the fifth
                // character.
                check_Online_Total();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Compares a device row with its target settings and queues a sync when they differ.
        /// Targets come from the group's section in group.ini when group is set, and otherwise from
        /// the SN's section in sn.ini. Nothing is queued when the target ssid is empty or row index
        /// no longer shows IP in cell 0. Only the SSID, WiFi password, encryption and web password
        /// are compared, in cells 11, 12, 13 and 15.
        /// </summary>
        public void Check_configure(string IP, int index, string sn, string group)
        {
            try
            {
                // The IP becomes the first helper argument, so text that fails IsIPAddressText
                // stops here.
                if (!IsIPAddressText(IP))
                {
                    return;
                }
                HotelSystemORM.Unitl.IniFiles inifiles_group = new HotelSystemORM.Unitl.IniFiles(config_group);
                HotelSystemORM.Unitl.IniFiles inifiles = new HotelSystemORM.Unitl.IniFiles(config_sn);
                string ssidname = "", Encryptiontype = "", wifipassword = "", webpasswd ="";
                if (group != "")
                {
                    ssidname = inifiles_group.IniReadValue(group, "ssid");
                    Encryptiontype = inifiles_group.IniReadValue(group, "Encryption");
                    wifipassword = inifiles_group.IniReadValue(group, "wifipassword");
                    webpasswd = inifiles_group.IniReadValue(group, "webpassword");
                }
                else
                {
                    ssidname = inifiles.IniReadValue(sn, "ssid");
                    Encryptiontype = inifiles.IniReadValue(sn, "Encryption");
                    wifipassword = inifiles.IniReadValue(sn, "wifipassword");
                    webpasswd = inifiles.IniReadValue(sn, "webpassword");
                }
                if (ssidname != "" && listView_DeviceList.Items[index].SubItems[0].Text == IP)   //如果为空不进行比较
                {
                    if (ssidname != listView_DeviceList.Items[index].SubItems[11].Text || wifipassword != listView_DeviceList.Items[index].SubItems[12].Text || Encryptiontype != listView_DeviceList.Items[index].SubItems[13].Text || webpasswd != listView_DeviceList.Items[index].SubItems[15].Text)
                    {
                        if (group == "")
                        {
                            // Parameters are joined with commas, so the SSID and passwords go
                            // converted, as in Group_config: a comma or space would change how
                            // the helper splits them.
                            comm_line = IP + " " + FirmwareMinimumVersion + " " + server_port_list[2].ToString() + " 1" + " group_modify 0 " + ACtool.processing_text.Special_character_replace_16(ssidname) + "," + ACtool.processing_text.Special_character_replace_16(wifipassword) + "," + Encryptiontype + "," + ACtool.processing_text.Special_character_replace_16(webpasswd);
                            // An empty queue receives the entry without a search; otherwise an
                            // identical command line already queued is not added a second time.
                            if (listview_downConfig.Items.Count == 0)
                            {
                                listview_downConfig.BeginUpdate();
                                ListViewItem viewlistitems = new ListViewItem();
                                viewlistitems.Text = "";
                                viewlistitems.SubItems.Add(comm_line);
                                listview_downConfig.Items.Add(viewlistitems);
                                listview_downConfig.EndUpdate();
                                return;
                            }
                            ListViewItem listviewConfigexist_check = listview_downConfig.FindItemWithText(comm_line, true, 0, false);
                            if (listviewConfigexist_check == null)
                            {
                                listview_downConfig.BeginUpdate();
                                ListViewItem viewlistitems = new ListViewItem();
                                viewlistitems.Text = "";
                                viewlistitems.SubItems.Add(comm_line);
                                listview_downConfig.Items.Add(viewlistitems);
                                listview_downConfig.EndUpdate();
                            }
                        }
                        else
                        {
                            // Group entries collect IPs. The first device of a group creates a row
                            // named after the group holding "a,", and later devices append theirs,
                            // giving "a,b,". down_configure builds the command when it runs.
                            if (listview_downConfig.Items.Count == 0)
                            {
                                listview_downConfig.BeginUpdate();
                                ListViewItem viewlistitems = new ListViewItem();
                                viewlistitems.Text = group;
                                viewlistitems.SubItems.Add(IP + ",");
                                listview_downConfig.Items.Add(viewlistitems);
                                listview_downConfig.EndUpdate();
                                return;
                            }
                            ListViewItem listviewConfigexist_check = listview_downConfig.FindItemWithText(group, true, 0, false);
                            if (listviewConfigexist_check == null)
                            {
                                listview_downConfig.BeginUpdate();
                                ListViewItem viewlistitems = new ListViewItem();
                                viewlistitems.Text = group;
                                viewlistitems.SubItems.Add(IP + ",");
                                listview_downConfig.Items.Add(viewlistitems);
                                listview_downConfig.EndUpdate();
                            }
                            else
                            {
                                string strGroupname = listviewConfigexist_check.SubItems[1].Text;
                                // Searching for IP + "," keeps a device from being listed twice in
                                // the same group row.
                                if (strGroupname.IndexOf(IP + ",") == -1)
                                {
                                    listviewConfigexist_check.SubItems[1].Text = listviewConfigexist_check.SubItems[1].Text + IP + ",";
                                }
                            }
                        }                
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        //下发配置
        public void down_configure()
        {
            // Launches the helper once for each queued row that has a second cell, then empties
            // the queue if any row was launched. Each launch goes through StartProcess_Hidden,
            // which waits for its starting thread.
            try
            {
                if (listview_downConfig.Items.Count <= 0 || down_configure_status == 1)
                {
                    return;
                }
                down_configure_status = 1;
                Status_title.Text = "Enable configuration to device functionality{启用配置到设备功能".Split('{')[Languages_type];
                if (Window_display == 1)
                {
                    textBox_comLine.AppendText("启用下发配置到设备功能\r\n");
                }
                int iClearNum = 0;
                string strGroupname ="";
                // A list of its own, under the field's name: the field IPLIST_ssh may hold a scan
                // batch still being collected, which must be kept.
                string IPLIST_ssh = "";
                HotelSystemORM.Unitl.IniFiles inifiles_group = new HotelSystemORM.Unitl.IniFiles(config_group);
                for (int i = 0; i < listview_downConfig.Items.Count; i++)
                {
                    if (listview_downConfig.Items[i].SubItems[1].Text != "")
                    {
                        // Counts the rows that were launched; the queue is cleared only when at
                        // least one was.
                        iClearNum = iClearNum + 1;
                        if (listview_downConfig.Items[i].SubItems[0].Text == "")  //单独下发
                        {
                            // A per-device row already holds a complete command line, which is
                            // passed unchanged.
                            IPLIST_ssh = listview_downConfig.Items[i].SubItems[1].Text;
                            if (Window_display == 1)
                            {
                                textBox_comLine.AppendText("Down config: " + IPLIST_ssh + "\r\n");
                            }
                            StartProcess_Hidden("ACsshcom.exe", "", IPLIST_ssh);
                        }
                        else                                                       //组策略下发
                        {
                            // The row's second cell is the comma-ended IP list, the same form the
                            // scan batches use as the first argument.
                            strGroupname = listview_downConfig.Items[i].SubItems[0].Text;
                            IPLIST_ssh = listview_downConfig.Items[i].SubItems[1].Text;
                            // Group settings are read at send time, so edits made after queuing
                            // are included. The SSID and passwords go converted, as in
                            // Check_configure.
                            comm_line = IPLIST_ssh + " " + FirmwareMinimumVersion + " " + server_port_list[2].ToString() + " 1 " + "group_modify 0 " + ACtool.processing_text.Special_character_replace_16(inifiles_group.IniReadValue(strGroupname, "ssid")) + "," + ACtool.processing_text.Special_character_replace_16(inifiles_group.IniReadValue(strGroupname, "wifipassword")) + "," + inifiles_group.IniReadValue(strGroupname, "Encryption") + "," + ACtool.processing_text.Special_character_replace_16(inifiles_group.IniReadValue(strGroupname, "webpassword"));
                            if (Window_display == 1)
                            {
                                textBox_comLine.AppendText("Down group config: " + comm_line + "\r\n");
                            }
                            StartProcess_Hidden("ACsshcom.exe", "", comm_line);
                        }
                    }
                }
                // If every row had an empty second cell, the queue is kept.
                if (iClearNum != 0)
                {
                    listview_downConfig.Items.Clear();
                }
                // Cleared after the loop, so a later call can launch newly queued rows.
                down_configure_status = 0;
            }
            catch (Exception)
            {
            }
        }
        //--------------以下getip传数据使用 END-----------------------------------------------

        private static bool IsIPAddressText(string text)
        {
            // Accepts text only when IPAddress.TryParse succeeds and every character is a hex
            // digit, '.' or ':'. The character check turns away forms TryParse also takes, such as
            // an IPv6 address with a % scope suffix. Null or empty text returns false before
            // parsing.
            IPAddress address;
            if (string.IsNullOrEmpty(text) || !IPAddress.TryParse(text, out address))
            {
                return false;
            }
            foreach (char c in text)
            {
                if (!Uri.IsHexDigit(c) && c != '.' && c != ':')
                {
                    return false;
                }
            }
            return true;
        }

    }
}
