using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Net;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using HotelSystemORM.Unitl;
using System.Diagnostics;
using ListViewHelper;
using ACtool.Unitl;

namespace ACtool
{
    public partial class MainForm : Form
    {
        //服务端函数，com监听
        private void startServer_com(int serverPort)
        {
            //创建套接字，给套接字绑定ip地址与端口
            socketwatch_com =new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);
            // Binding to the loopback address means only processes on this PC can connect; the
            // port comes from server_port_list, which MainForm_Load fills with ports that had no
            // active TCP listener.
            IPAddress ip_com = IPAddress.Parse("127.0.0.1");          //本地IP
            IPEndPoint point = new IPEndPoint(ip_com, serverPort);
            socketwatch_com.Bind(point);
            //开始监听客户端连接
            socketwatch_com.Listen(10);

            //启动监听线程
            threadwatch_com = new Thread(watchconnecting_com);
            // A background thread does not keep the process alive, so closing the form ends the
            // accept loop without any explicit shutdown.
            threadwatch_com.IsBackground = true;
            threadwatch_com.Start();
            if (Window_display == 1) textBox_comLine.AppendText("com: 开始监听客户端传来的信息! 时间: " + processing_text.GetCurrentTime() + "\r\n");

        }

        //监听连接的客户端
        private void watchconnecting_com()
        {
            // Accept loop for the com listener: it blocks in Accept, sends a greeting, and gives
            // the connected socket its own receive thread, so several helpers can report at once.
            Socket socketclient = null;
            while (true)
            {
                try
                {
                    //接受客户端连接
                    socketclient = socketwatch_com.Accept();
                }
                catch (Exception)
                {
                    // Accept throws once the listening socket is closed or broken, and returning
                    // is the only way this loop ends.
                    return;
                }
                try
                {
                    // The greeting holds the client's own endpoint address and port; the helper
                    // receives it as the first data on the connection.
                    IPAddress clientIP = (socketclient.RemoteEndPoint as IPEndPoint).Address;
                    int clientPort = (socketclient.RemoteEndPoint as IPEndPoint).Port;
                    string strMsg = "连接服务端成功！\r\n 时间: " + processing_text.GetCurrentTime() + " 本地IP:" + clientIP +
                                    "，本地端口" + clientPort.ToString();

                    byte[] buffer = System.Text.Encoding.UTF8.GetBytes(strMsg);
                    socketclient.Send(buffer);
                
                    IPEndPoint ss = socketclient.RemoteEndPoint as IPEndPoint;
                }
                catch (SocketException)
                {
                    // A helper that reset its connection before the greeting ends only that
                    // connection; the listener goes on.
                    socketclient.Close();
                    continue;
                }
                // ParameterizedThreadStart is needed because the thread entry takes the socket as
                // an object argument, which recv_com casts back.
                ParameterizedThreadStart pts = new ParameterizedThreadStart(recv_com);
                Thread thr = new Thread(pts);
                thr.IsBackground = true;
                thr.Start(socketclient);
            }
        }

        //接收客户端发来的的信息，要控制型传参
        private void recv_com(object socketclientpara)
        {
            // Receive loop for one com connection: it runs on its own background thread, decodes
            // each Receive result as UTF-8 and queues every non-empty record to comIP_data on the
            // UI thread.
            Socket socketclient = socketclientpara as Socket;
            while (true)                        //监听收取数据
            {
                // A fresh 1 MB buffer is allocated on every pass; one Receive call reads at most
                // that many bytes, and any record cut at that boundary or between two reads is
                // parsed as two separate pieces.
                byte[] buffer = new byte[1024 * 1024 * 1];
                try
                {
                    int length = socketclient.Receive(buffer);
                    // A helper that closes its connection gracefully has ended its report, as one
                    // that resets it has: the catch below ends the connection.
                    if (length == 0) throw new EndOfStreamException();
                    string strMsg = System.Text.Encoding.UTF8.GetString(buffer, 0, length);

                    string[] data_list = new string[2];                 //批量解析数据
                    // Records are separated by ",,,,", which is first turned into '*' and then
                    // split on; a '*' inside a record therefore splits it too. For example
                    // "a|x|Success,,,,b|y|Fail" gives "a|x|Success" and "b|y|Fail", and a trailing
                    // separator yields an empty piece that the loop below skips.
                    data_list = strMsg.Replace(",,,,", "*").Split('*');
                    foreach (string temp in data_list)
                    {
                        // Invoke is synchronous, so this thread waits until the UI thread has
                        // applied the record before it takes the next one; ListView controls may
                        // only be changed on the thread that created them.
                        if (temp != "") Invoke((MethodInvoker)(() => comIP_data(temp)));      //插入到ListView对应的行
                    }

                }
                catch (Exception ex)
                {
                    //退出接收线程  
                    Invoke((MethodInvoker)delegate
                    {
                        if (Window_display == 1) textBox_comLine.AppendText(ex.Message + "\r\n");
                        if (Window_display == 1) textBox_comLine.AppendText("com: 客户端" + socketclient.RemoteEndPoint + "已经中断连接 时间: " + processing_text.GetCurrentTime() + "\r\n");
                        //关闭套接字
                        socketclient.Close();
                    });
                    // Leaving the loop ends this connection's thread after the UI thread has
                    // logged the reason and closed the socket.
                    break;
                }
            }
        }

        //将接收到的信息添加到对应的IPList
        public void comIP_data(string data_list)
        {
            // Applies one com record to the device list. Nothing happens while the list is empty,
            // and any exception (for example a short row or a malformed message) is swallowed, so
            // the rest of that record is dropped without notice.
            try
            {
                if (listView_DeviceList.Items.Count > 0)
                {
                    if (Window_display == 1) textBox_comLine.AppendText("com: 时间:" + processing_text.GetCurrentTime() + "\r\n"+data_list+"\r\n");

                    string[] data_document = new string[2];                     //存储接收到的数据数组
                    // Fields: [0] device key matched against the rows, [1] operation name, [2]
                    // "Success" or "Fail", [3] optional message; records with fewer than three
                    // fields are ignored.
                    data_document = data_list.Split('|');
                    if (data_document.Length >= 3)
                    {
                        string textDeviceNName = data_document[0];                   //传过来的装置名
                        string textForm_Number = data_document[1];                   //传过来的窗口名及项目值
                        string textSuccessOrFail = data_document[2];                //传过来的操作情况
                        string errorMessage = "";
                        string[] str_array = new string[2];
                        if (data_document.Length >= 4) errorMessage = data_document[3];

                        // includeSubItems true with prefix search off looks for a whole-text match
                        // in the item text or any sub-item, starting from row 0, so the key may be
                        // an IP, an SN or any other column value, and the first matching row wins.
                        ListViewItem listviewItem = listView_DeviceList.FindItemWithText(data_document[0], true, 0, false);
                        if (listviewItem != null)
                        {
                            // For every operation a "Fail" result puts the helper's message in
                            // column 2 (latest status); the blocks below handle only "Success"
                            // results.
                            if (textSuccessOrFail == "Fail" ) listviewItem.SubItems[2].Text = errorMessage;
                            //Remote network info checking 检测远控启动信号
                            if (textForm_Number == "check_StartTime")
                            {
                                if (textSuccessOrFail == "Success")
                                {
                                    listviewItem.ImageIndex = 1;
                                    listviewItem.SubItems[1].Text = "On";
                                    // The message is expected to contain "up": replacing it with
                                    // '*' and splitting gives the part before it and the uptime
                                    // part, e.g. "10:05:01 up 2 days, 3:04" gives "10:05:01 " and
                                    // " 2 days, 3:04". The second part is converted by
                                    // Uptime_To_Minutes, commas are removed, and the two are
                                    // joined in column 2.
                                    string[] dataArray = errorMessage.Replace("up","*").Split('*');
                                    listviewItem.SubItems[2].Text = dataArray[0]+processing_text.Uptime_To_Minutes(dataArray[1]).Replace(",","");
                                }
                                // Recounts the status bar totals because this operation may have
                                // changed the row's "On" state in column 1.
                                check_Online_Total();
                            }
                            //Remote network info checking 检测外网连接信号
                            if (textForm_Number == "pingInternet")
                            {
                                if (textSuccessOrFail == "Success")
                                {
                                    listviewItem.ImageIndex = 1;
                                    listviewItem.SubItems[1].Text = "On";
                                    // Each bilingual text holds two versions joined by '{';
                                    // Languages_type is the index into the split, so 0 takes the
                                    // part before the brace and 1 the part after it.
                                    listviewItem.SubItems[2].Text = "Networking success{联网成功".Split('{')[Languages_type];
                                }
                                check_Online_Total();
                            }
                            //Remote network info checking 读取UI页面
                            if (textForm_Number == "check_UI")
                            {
                                if (textSuccessOrFail == "Success")
                                {
                                    listviewItem.ImageIndex = 1;
                                    listviewItem.SubItems[1].Text = "On";
                                    listviewItem.SubItems[2].Text = errorMessage;
                                }
                                check_Online_Total();
                            }
                            //Remote network info cleaning: 清除FT信息
                            if (textForm_Number == "FT_info_clean")
                            {
                                if (textSuccessOrFail == "Success")
                                {
                                    // Clearing FT information, a reset and a reboot all take the
                                    // device off the network, so the row goes back to image 0 with
                                    // an empty state column, which check_Online_Total counts as
                                    // offline.
                                    listviewItem.ImageIndex = 0;
                                    listviewItem.SubItems[1].Text = "";
                                    listviewItem.SubItems[2].Text = errorMessage;
                                }
                                check_Online_Total();
                            }
                            //Remote Device reset:      恢复出厂设置
                            if (textForm_Number == "reset")
                            {
                                if (textSuccessOrFail == "Success")
                                {
                                    listviewItem.ImageIndex = 0;
                                    listviewItem.SubItems[1].Text = "";
                                    listviewItem.SubItems[2].Text = errorMessage;
                                }
                                check_Online_Total();
                            }
                            //Remote Device Reboot:     重启
                            if (textForm_Number == "reboot")
                            {
                                if (textSuccessOrFail == "Success")
                                {
                                    listviewItem.ImageIndex = 0;
                                    listviewItem.SubItems[1].Text = "";
                                    listviewItem.SubItems[2].Text = "reboot Success{重启中".Split('{')[Languages_type];
                                }
                                check_Online_Total();
                            }
                            //Cloud_function_setup:     打开云功能
                            if (textForm_Number == "cloud_open")
                            {
                                if (textSuccessOrFail == "Success")
                                {
                                    listviewItem.SubItems[2].Text = "cloud open Success{云打开成功".Split('{')[Languages_type];
                                    // Column 14 is the Cloud column; it is overwritten only when
                                    // the helper sent a non-empty message.
                                    if (errorMessage != "") listviewItem.SubItems[14].Text = errorMessage;
                                }
                            }
                            //Cloud_function_setup:     关闭云功能
                            if (textForm_Number == "cloud_close")
                            {
                                if (textSuccessOrFail == "Success")
                                {
                                    listviewItem.SubItems[2].Text = "cloud close Success{云关闭成功".Split('{')[Languages_type];
                                    if (errorMessage != "") listviewItem.SubItems[14].Text = errorMessage;
                                }
                            }
                            //Wi-Fi_Channel_setup:  信道设置
                            if (textForm_Number == "wifi_channel")
                            {
                                if (textSuccessOrFail == "Success")
                                {
                                    listviewItem.SubItems[2].Text = "Channel setup Success{信道设置成功".Split('{')[Languages_type];
                                    if (errorMessage != "")
                                    {
                                        // The message is "channel,power": the first value goes to
                                        // column 16 (Channel) and the second, if present, to
                                        // column 17 (Power).
                                        str_array = errorMessage.Split(',');
                                        if (str_array.Length >= 1) listviewItem.SubItems[16].Text = str_array[0];
                                        if (str_array.Length >= 2) listviewItem.SubItems[17].Text = str_array[1];                                     
                                    }
                                }
                            }
                            //group_modification    组设置
                            if (textForm_Number == "group_modify")
                            {
                                if (textSuccessOrFail == "Success")
                                {
                                    listviewItem.SubItems[2].Text = "group setup Success{组设置成功".Split('{')[Languages_type];
                                    if (errorMessage != "")
                                    {
                                        str_array = errorMessage.Split(',');
                                        // The message must carry at least four comma-separated
                                        // values, which go to SSID (11), Wi-Fi password (12),
                                        // encryption (13) and web password (15); with fewer values
                                        // the columns are left unchanged.
                                        if (str_array.Length >= 4)
                                        {
                                            listviewItem.SubItems[11].Text = str_array[0];
                                            listviewItem.SubItems[12].Text = str_array[1];
                                            listviewItem.SubItems[13].Text = str_array[2];
                                            listviewItem.SubItems[15].Text = str_array[3];
                                        }
                                     }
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

        //服务端函数，sftp监听
        private void startServer_sftp(int serverPort)
        {
            //创建套接字，给套接字绑定ip地址与端口
            socketwatch_sftp = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPAddress ip_sftp = IPAddress.Parse("127.0.0.1");          //本地IP
            IPEndPoint point = new IPEndPoint(ip_sftp, serverPort);
            socketwatch_sftp.Bind(point);
            //开始监听客户端连接
            socketwatch_sftp.Listen(10);

            //启动监听线程
            threadwatch_sftp = new Thread(watchconnecting_sftp);
            threadwatch_sftp.IsBackground = true;
            threadwatch_sftp.Start();
            if (Window_display == 1) textBox_comLine.AppendText("sftp: 开始监听客户端传来的信息! 时间: " + processing_text.GetCurrentTime() + "\r\n");

        }

        //监听连接的客户端
        private void watchconnecting_sftp()
        {
            Socket socketclient = null;
            while (true)
            {
                try
                {
                    //接受客户端连接
                    socketclient = socketwatch_sftp.Accept();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    IPAddress clientIP = (socketclient.RemoteEndPoint as IPEndPoint).Address;
                    int clientPort = (socketclient.RemoteEndPoint as IPEndPoint).Port;
                    string strMsg = "连接服务端成功！\r\n 时间: " + processing_text.GetCurrentTime() + "本地IP:" + clientIP +
                                    "，本地端口" + clientPort.ToString();

                    byte[] buffer = System.Text.Encoding.UTF8.GetBytes(strMsg);
                    socketclient.Send(buffer);
                    IPEndPoint ss = socketclient.RemoteEndPoint as IPEndPoint;
                }
                catch (SocketException)
                {
                    // A helper that reset its connection before the greeting ends only that
                    // connection; the listener goes on.
                    socketclient.Close();
                    continue;
                }

                ParameterizedThreadStart pts = new ParameterizedThreadStart(recv_sftp);
                Thread thr = new Thread(pts);
                thr.IsBackground = true;
                thr.Start(socketclient);
            }
        }

        //接收客户端发来的的信息，要控制型传参
        private void recv_sftp(object socketclientpara)
        {
            Socket socketclient = socketclientpara as Socket;
            while (true)                        //监听收取数据
            {
                byte[] buffer = new byte[1024 * 1024 * 1];
                try
                {
                    int length = socketclient.Receive(buffer);
                    // A helper that closes its connection gracefully has ended its report, as one
                    // that resets it has: the catch below ends the connection.
                    if (length == 0) throw new EndOfStreamException();
                    string strMsg = System.Text.Encoding.UTF8.GetString(buffer, 0, length);

                    string[] data_list = new string[2];                 //批量解析数据
                    data_list = strMsg.Replace(",,,,", "*").Split('*');
                    foreach (string temp in data_list)
                    {
                        if (temp != "") Invoke((MethodInvoker)(() => sftpIP_data(temp)));      //插入到ListView对应的行
                    }

                }
                catch (Exception ex)
                {
                    //退出接收线程  
                    Invoke((MethodInvoker)delegate
                    {
                        if (Window_display == 1) textBox_comLine.AppendText(ex.Message + "\r\n");
                        if (Window_display == 1) textBox_comLine.AppendText("sftp: 客户端" + socketclient.RemoteEndPoint + "已经中断连接 时间: " + processing_text.GetCurrentTime() + "\r\n");
                        //关闭套接字
                        socketclient.Close();
                    });
                    break;
                }
            }
        }

        //将接收到的信息添加到对应的IPList
        public void sftpIP_data(string data_list)
        {
            // Applies one sftp record, which comes either from log extraction or from a batch
            // firmware update; like comIP_data it does nothing on an empty list and swallows every
            // exception.
            try
            {
                if (listView_DeviceList.Items.Count > 0)
                {
                    if (Window_display == 1) textBox_comLine.AppendText("sftp: 时间:" + processing_text.GetCurrentTime() + "\r\n" + data_list + "\r\n");

                    string[] data_document = new string[2];                     //存储接收到的数据数组
                    data_document = data_list.Split('|');
                    if (data_document.Length >= 3)
                    {
                        string textDeviceNName = data_document[0];                   //传过来的装置名
                        string textForm_Number = data_document[1];                   //传过来的窗口名及项目值
                        string textSuccessOrFail = data_document[2];                //传过来的操作情况
                        string errorMessage = "";
                        string filename = "";
                        if (data_document.Length >= 4) errorMessage = data_document[3];
                        // The fifth field is a local path without extension; the downloaded log is
                        // looked for at that path plus ".log".
                        if (data_document.Length >= 5) filename = data_document[4];

                        //Read_log: 提取本地log
                        if (textForm_Number == "Read_log_SFTP")
                        {
                            ListViewItem listviewItem = listView_DeviceList.FindItemWithText(data_document[0], true, 0, false);
                            if (listviewItem != null)
                            {
                                // Scrolling the reporting row to the top of the list keeps the
                                // device being worked on in view.
                                listView_DeviceList.TopItem = listviewItem;
                                listviewItem.SubItems[2].Text = errorMessage;
                                if (textSuccessOrFail == "Success" && errorMessage == "downloadlog...OK")
                                {
                                    // The log is opened only after a "Success" with the exact
                                    // message "downloadlog...OK"; if the file is not there, the
                                    // user is told to extract it again.
                                    if (File.Exists(filename + ".log"))
                                    {
                                        if (shieldLogFileSSHErrorInformationToolStripMenuItem.Checked)
                                        {
                                            List<string> filedataarry = new List<string>(File.ReadAllLines((filename + ".log")));
                                            for (int i = 0; i < filedataarry.Count; i++)
                                            {
                                                // With the shield option checked, lines holding any
                                                // of three SSH login messages are removed from the
                                                // log file on disk before it is opened.
                                                if (filedataarry[i].ToString().IndexOf("Did not receive identification string from") > -1 || 
                                                    filedataarry[i].ToString().IndexOf("error: Could not load host key") > -1  || 
                                                    filedataarry[i].ToString().IndexOf("Accepted password for admin from") > -1)
                                                {
                                                    filedataarry.RemoveAt(i);
                                                    // RemoveAt shifts the next line down into index i,
                                                    // so stepping i back keeps that line from being
                                                    // skipped; with two matching lines in a row both are
                                                    // removed.
                                                    i--;
                                                }
                                            }
                                            File.WriteAllLines((filename + ".log"), filedataarry.ToArray());
                                            // This runs on the UI thread through Invoke, so the
                                            // form stops responding for one second between
                                            // rewriting the file and opening it.
                                            Thread.Sleep(1000);
                                            Process.Start((filename + ".log"));
                                        }
                                        else
                                        {
                                           Process.Start((filename + ".log")); 
                                        }
                                    }
                                    else
                                    {
                                        open_PromptBox("", "The current device log file does not exist. It may fail to extract. Please re extract it.", "", "", 0);    //設備日誌文件不存在
                                    }
                                }
                                // The two failure messages each get their own prompt; other
                                // failure messages only show up in column 2.
                                if (textSuccessOrFail == "Fail" && errorMessage == "logread...Fail")
                                {
                                    open_PromptBox("", "The current device log may fail to extract. Please re extract it.{当前设备日志可能无法提取。请重新提取。".Split('{')[Languages_type], "", "", 0);
                                };
                                if (textSuccessOrFail == "Fail" && errorMessage == "downloadlog...Fail")
                                {
                                    open_PromptBox("", "The current device log may fail to download. Please re extract it.{当前设备日志可能无法下载。请重新提取。".Split('{')[Languages_type], "", "", 0);
                                };
                    
                            }
                        }

                        //Firmware version update:  批量固件更新及MD5校验
                        if (textForm_Number == "Batch_Update_Firmware_SFTP_md5" || textForm_Number == "Batch_Update_Firmware_SFTP")
                        {
                            ListViewItem listviewItem = listView_DeviceList.FindItemWithText(data_document[0], true, 0, false);
                            if (listviewItem != null)
                            {
                                listView_DeviceList.TopItem = listviewItem;
                                listviewItem.SubItems[2].Text = errorMessage;
                                if (textSuccessOrFail == "Success")
                                {
                                    // "Device restart" marks the row offline and writes the
                                    // configured Firmware_version into the Version column (6), as
                                    // the device is expected to come back on that version.
                                    if (errorMessage == "Device restart")
                                    {
                                        listviewItem.ImageIndex = 0;
                                        listviewItem.SubItems[1].Text = "";
                                        listviewItem.SubItems[6].Text = Firmware_version;
                                    }
                                }
                                if (textSuccessOrFail == "Fail")
                                {
                                    // A failed connection only clears the row's online state; the
                                    // version column keeps its old value.
                                    if (errorMessage == "Connection failed")
                                    {
                                        listviewItem.ImageIndex = 0;
                                        listviewItem.SubItems[1].Text = "";
                                    }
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

        //服务端函数，连接状态监听
        private void startServer_ping(int serverPort)
        {
            //创建套接字，给套接字绑定ip地址与端口
            socketwatch_ping = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPAddress ip_ping = IPAddress.Parse("127.0.0.1");          //本地IP
            IPEndPoint point = new IPEndPoint(ip_ping, serverPort);
            socketwatch_ping.Bind(point);
            //开始监听客户端连接
            socketwatch_ping.Listen(10);

            //启动监听线程
            threadwatch_ping = new Thread(watchconnecting_ping);
            threadwatch_ping.IsBackground = true;
            threadwatch_ping.Start();
            if (Window_display == 1) textBox_comLine.AppendText("ping: 开始监听客户端传来的信息! 时间: " + processing_text.GetCurrentTime() + "\r\n");

        }

        //监听连接的客户端
        private void watchconnecting_ping()
        {
            Socket socketclient = null;
            while (true)
            {
                try
                {
                    //接受客户端连接
                    socketclient = socketwatch_ping.Accept();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    IPAddress clientIP = (socketclient.RemoteEndPoint as IPEndPoint).Address;
                    int clientPort = (socketclient.RemoteEndPoint as IPEndPoint).Port;
                    string strMsg = "连接服务端成功！\r\n 时间: " + processing_text.GetCurrentTime() + "本地IP:" + clientIP +
                                    "，本地端口" + clientPort.ToString();

                    byte[] buffer = System.Text.Encoding.UTF8.GetBytes(strMsg);
                    socketclient.Send(buffer);
                    IPEndPoint ss = socketclient.RemoteEndPoint as IPEndPoint;
                }
                catch (SocketException)
                {
                    // A helper that reset its connection before the greeting ends only that
                    // connection; the listener goes on.
                    socketclient.Close();
                    continue;
                }

                ParameterizedThreadStart pts = new ParameterizedThreadStart(recv_ping);
                Thread thr = new Thread(pts);
                thr.IsBackground = true;
                thr.Start(socketclient);
            }
        }

        //接收客户端发来的的信息，要控制型传参
        private void recv_ping(object socketclientpara)
        {
            Socket socketclient = socketclientpara as Socket;
            while (true)                        //监听收取数据
            {
                byte[] buffer = new byte[1024 * 1024 * 1];
                try
                {
                    int length = socketclient.Receive(buffer);
                    // A helper that closes its connection gracefully has ended its report, as one
                    // that resets it has: the catch below ends the connection.
                    if (length == 0) throw new EndOfStreamException();
                    string strMsg = System.Text.Encoding.UTF8.GetString(buffer, 0, length);

                    string[] data_list = new string[2];                 //批量解析数据
                    data_list = strMsg.Replace(",,,,", "*").Split('*');
                    foreach (string temp in data_list)
                    {
                        if (temp != "") Invoke((MethodInvoker)(() => pingIP_data(temp)));      //插入到ListView对应的行
                    }

                }
                catch (Exception ex)
                {
                    //退出接收线程  
                    Invoke((MethodInvoker)delegate
                    {
                        if (Window_display == 1) textBox_comLine.AppendText(ex.Message + "\r\n");
                        if (Window_display == 1) textBox_comLine.AppendText("ping: 客户端" + socketclient.RemoteEndPoint + "已经中断连接 时间: " + processing_text.GetCurrentTime() + "\r\n");
                        //关闭套接字
                        socketclient.Close();
                    });
                    break;
                }
            }
        }

        //将接收到的信息添加到对应的IPList
        public void pingIP_data(string data_list)
        {
            // Applies one ping record. Operation "0" is a connectivity check that sets the row
            // online or offline; operation "2" handles a restart. The counts are refreshed after
            // every record, even when the list is empty.
            try
            {
                if (listView_DeviceList.Items.Count > 0)
                {
                    if (Window_display == 1) textBox_comLine.AppendText("ping: 时间:" + processing_text.GetCurrentTime() + "\r\n" + data_list + "\r\n");

                    string[] data_document = new string[2];                     //存储接收到的数据数组
                    data_document = data_list.Split('|');
                    if (data_document.Length >= 3)
                    {
                        string textDeviceNName = data_document[0];                   //传过来的装置名
                        string textForm_Number = data_document[1];                   //传过来的窗口名及项目值
                        string textSuccessOrFail = data_document[2];                //传过来的操作情况

                        //Network Connection   连通性检查
                        if (textForm_Number == "0")
                        {
                            // "Success" sets image 1 and "On", "Fail" sets image 0 and an empty
                            // state; any other result value leaves the row unchanged.
                            ListViewItem listviewItem = listView_DeviceList.FindItemWithText(data_document[0], true, 0, false);
                            if (listviewItem != null)
                            {
                                listView_DeviceList.TopItem = listviewItem;
                                if (textSuccessOrFail == "Success")
                                {
                                    listviewItem.ImageIndex = 1;
                                    listviewItem.SubItems[1].Text = "On";
                                    listviewItem.SubItems[2].Text = "Connection success{连接成功".Split('{')[Languages_type];
                                }
                                if (textSuccessOrFail == "Fail")
                                {
                                    listviewItem.ImageIndex = 0;
                                    listviewItem.SubItems[1].Text = "";
                                    listviewItem.SubItems[2].Text = "Connection fail{连接失败".Split('{')[Languages_type];
                                }
                            }
                        }

                        //Device restart            重启中
                        if (textForm_Number == "2")
                        {
                            // For operation "2" only a "Fail" result is acted on: the row goes
                            // offline, its status reads as restarting and column 6 takes
                            // Firmware_version.
                            ListViewItem listviewItem = listView_DeviceList.FindItemWithText(data_document[0], true, 0, false);
                            if (listviewItem != null)
                            {
                                listView_DeviceList.TopItem = listviewItem;
                                if (textSuccessOrFail == "Fail")
                                {
                                    listviewItem.ImageIndex = 0;
                                    listviewItem.SubItems[1].Text = "";
                                    listviewItem.SubItems[2].Text = "Device restart{设备重启中".Split('{')[Languages_type];
                                    listviewItem.SubItems[6].Text = Firmware_version;
                                }
                            }
                        }
                    }                
                }
                // This sits outside the list-size and field-count checks, so the status bar is
                // recounted for each ping record.
                check_Online_Total();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reports whether any active TCP listener on this machine uses the port; ports held only
        /// by outgoing connections or by UDP sockets are not seen.
        /// </summary>
        public static bool PortInUse(int port)
        {
            bool inUse = false;

            IPGlobalProperties ipProperties = IPGlobalProperties.GetIPGlobalProperties();
            // GetActiveTcpListeners returns the listening endpoints of every local address, so a
            // match on port alone counts whichever address it is bound to.
            IPEndPoint[] ipEndPoints = ipProperties.GetActiveTcpListeners();

            foreach (IPEndPoint endPoint in ipEndPoints)
            {
                if (endPoint.Port == port)
                {
                    inUse = true;
                    break;
                }
            }

            return inUse;
        }

        /// <summary>
        /// 发送HTTP连接请求并获取连接响应内容
        /// </summary>
        /// <param name="url">HTTP连接请求地址</param>
        /// <param name="encoding">网页编码格式</param>
        /// <returns>HTTP连接请求的结果</returns>
        public static string GetHtmlStr(string url, string encoding)
        {
            // Returns the whole response body as text, or "" when url is null or empty.
            string htmlStr = "";

            try
            {
                if (!String.IsNullOrEmpty(url))
                {
                    WebRequest request = WebRequest.Create(url);
                    WebResponse response = request.GetResponse();
                    Stream dataStream = response.GetResponseStream();
                    
                    // Only "UTF8" selects UTF-8; "Default" and any other value use the system's
                    // default ANSI code page.
                    Encoding encode = Encoding.Default;
                    if (encoding == "UTF8")
                    {
                        encode = Encoding.UTF8;
                    }
                    else if (encoding == "Default")
                    {
                        encode = Encoding.Default;
                    }

                    StreamReader reader = new StreamReader(dataStream, encode);
                    htmlStr = reader.ReadToEnd();
                    reader.Close();
                    dataStream.Close();
                    response.Close();
                }
            }
            catch(Exception ex)
            {
                // On any failure the exception message is returned in place of the body, so a
                // caller gets a string either way and has to judge the content itself.
                return ex.Message;
            }
            
            return htmlStr;

        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        
        {
            // Load order: settings, language, timers, single-instance check, helper-file checks,
            // free ports and listeners, admin view, firmware default, variant logos, list filling,
            // layout, login, then show. The listeners are up before any list is filled, and
            // comIP_data and the other handlers ignore reports while the list is empty.
            IniFiles iniAdmin_file = new IniFiles(config_file);
            if (iniAdmin_file.ExistINIFile())
            {
                password = iniAdmin_file.IniReadValue("admin", "password");                 //密码
                ManagingIP = iniAdmin_file.IniReadValue("setup", "LocalIP");                //当前PC机的IP地址 
                strLanguage = iniAdmin_file.IniReadValue("setup", "Languages");             //语言配置
                Firmware_version = iniAdmin_file.IniReadValue("setup", "Firmware_version"); //当前版本号
            }
            else
            {
                // On first run the file is created with the four keys empty, so the variables keep
                // their initial values and the defaults below apply.
                iniAdmin_file.IniWriteValue("admin", "password", "");
                iniAdmin_file.IniWriteValue("setup", "LocalIP", "");
                iniAdmin_file.IniWriteValue("setup", "Languages", "");
                iniAdmin_file.IniWriteValue("setup", "Firmware_version", "");
            }

            // An empty or "0" language is replaced by English and written back, so the next start
            // finds a valid value.
            if (strLanguage == "" || strLanguage == "0")
            {
                strLanguage = "English";
                iniAdmin_file.IniWriteValue("setup", "Languages", strLanguage);
            }
            Language_switching(strLanguage);

            // No Hide() here: the window is not mapped until Load returns, and under Mono a Hide()
            // here makes the Show() below wait forever for the window to map.

            timer_config.Enabled = true;
            //用于 未设置后密码清空
            timer_runtime.Enabled = true;

            //检查程序所有进程 
            Process[] processes = Process.GetProcessesByName("ACtool");
            // GetProcessesByName includes this process, so more than one entry means another copy
            // is already running; Environment.Exit ends the process at once, without any further
            // form events.
            if (processes.Length > 1)
            {
                MessageBox.Show("The program has been started!{程序已在运行！".Split('{')[Languages_type]);
                Environment.Exit(0);
            }

            //检查外部命令文件是否存在
            if (!File.Exists("ACzeroconf.exe")) open_PromptBox("", "The ACzeroconf.exe file does not exist, the operation fails!{ACzeroconf.exe文件不存在！".Split('{')[Languages_type], "", "", 0);    //ACzeroconf.exe文件不存在
            // The helper executables and the zip library are only reported if missing; loading
            // goes on, and operations that need them fail later.
            if (!File.Exists("ACsshcom.exe")) open_PromptBox("", "The ACsshcom.exe file does not exist, the operation fails!{ACsshcom.exe文件不存在！".Split('{')[Languages_type], "", "", 0);    //ACsshcom.exe文件不存在
            if (!File.Exists("ACrxtx.exe")) open_PromptBox("", "The ACrxtx.exe file does not exist, the operation fails!{ACrxtx.exe文件不存在！".Split('{')[Languages_type], "", "", 0);    //ACrxtx.exe文件不存在
            if (!File.Exists("ACzip.exe")) open_PromptBox("", "The ACzip.exe file does not exist, the operation fails!{ACzip.exe文件不存在！".Split('{')[Languages_type], "", "", 0);    //ACzip.exe文件不存在
            if (!File.Exists("ICSharpCode.SharpZipLib.dll")) open_PromptBox("", "The ICSharpCode.SharpZipLib.dll file does not exist, the operation fails!{ICSharpCode.SharpZipLib.dll文件不存在！".Split('{')[Languages_type], "", "", 0);    //ICSharpCode.SharpZipLib.dll文件不存在
            
            // Fills server_port_list in order with ports that show no active listener, starting at
            // 60000. For example, if 60000 and 60002 are taken and the list has five entries, it
            // becomes 60001, 60003, 60004, 60005, 60006.
            int num = 0;
            for(int intport = 60000 ; intport < IPEndPoint.MaxPort ; intport++)
            {
                if (!PortInUse(intport))
                {
                    server_port_list[num] = intport;
                    num++;
                    // Stops once the last slot is filled; if fewer free ports exist below 65535,
                    // the remaining slots keep their previous values.
                    if (num > server_port_list.Length-1) break;
                };
            }

            Client t = new Client();                                    //用来解决未初始化引用造成的启动失败               
            // Each listener gets a fixed slot in server_port_list; the helpers must be given the
            // same ports for their reports to reach the right handler.
            startServer_scanIP(server_port_list[0]);                    //NIC获取
            startServer_getIP(server_port_list[1]);                     //DHCP获取
            startServer_com(server_port_list[2]);
            startServer_sftp(server_port_list[3]);
            startServer_ping(server_port_list[4]);

            // The configuration folder is created before config_admin and the list-loading calls
            // below.
            if (!Directory.Exists(config_Dir))  Directory.CreateDirectory(config_Dir);


            // Applied before the variant switch, so the switch can still hide the language menu
            // that config_admin makes visible for admin.
            config_admin(); //配置管理员视图
            // An empty firmware setting falls back to FirmwareMinimumVersion and is saved, so the
            // version column never gets an empty value from the restart handlers.
            if (Firmware_version == "")
            {
                Firmware_version = FirmwareMinimumVersion;
                iniAdmin_file.IniWriteValue("setup", "Firmware_version", Firmware_version);
            }        

            // The first case shows pictureBox1 and hides the language menu; every other value of
            // strToolVol shows pictureBox2.
            switch (strToolVol)
            {
                case "IXRONOR":

                    pictureBox1.Visible = true;
                    languageToolStripMenuItem.Visible = false;
                    break;

                default:
                    pictureBox2.Visible = true;
                    break;
            }

            // show_IPlist runs first, then read_snlist adds one row per SN in the list file;
            // check_Online_Total then sets the status bar counts from the filled list.
            show_IPlist();                                  //列表赋值
            show_Group();                                   //赋值组栏
            read_snlist();                                  //读取名单
            check_Online_Total();                           //计算上线数量
            
            // Putting pictureBox1 at Left 790 matters to MainForm_Resize: with that value the next
            // size change stretches the controls to the window.
            listBox_group.Top = 65;
            listBox_group.Left = 170;
            listView_DeviceList.Top = 65;
            listView_DeviceList.Left = 0;
            pictureBox1.Left = 790;
            pictureBox2.Left = 790;
            pictureBox1.Top = 0;
            pictureBox2.Top = 0;
            listView_DeviceList.Width = 1000;
            listView_DeviceList.Height = 420;
            InformationBox.Left = 10;
            
            // The login dialog is modal, so the main window is not shown until it closes.
            Form_login Form_loginDialog = new Form_login(this);
            Form_loginDialog.StartPosition = FormStartPosition.CenterScreen;
            Form_loginDialog.ShowDialog();

            // Maximizing raises SizeChanged, and since pictureBox1.Left is still 790 the resize
            // handler stretches the list and moves the logos to the new width.
            WindowState = FormWindowState.Maximized;
            this.Show();

            //创建快捷方式
            ShortcutCreator.CreateShortcutOnDesktop("ACtool", toolDir + "ACtool.exe");
        }

        //配置管理员视图
        public void config_admin()
        {
            // Any user other than "admin" loses the admin menu, the SN query box, the read-data
            // button, the 1-minute timing option, the second update server and the web password
            // column (width 0).
            if (username != "admin")                                        //不是administror管理员
            {
                adminitemtoolStripMenuItem.Visible = false;
                SN_query.Visible = false;                                       //SN提取按键
                tool_Readdata.Visible = false;                                  //客装提取按键
                minutesToolStripMenuItem.Visible = false;
                updateServer2ToolStripMenuItem.Visible = false;
                WebPassword.Width = 0;                                          //密码WEB显示
            }
            else
            {
                adminitemtoolStripMenuItem.Visible = true;
                SN_query.Visible = true;
                tool_Readdata.Visible = true;
                // The language menu is made visible only in the admin branch; for other users it
                // keeps whatever visibility it had.
                languageToolStripMenuItem.Visible = true;
                minutesToolStripMenuItem.Visible = true;
                updateServer2ToolStripMenuItem.Visible = true;
                WebPassword.Width = 100;
            }
        }


        //组栏赋值
        public void show_Group()
        {

            // Rebuilds the group list box from scratch: each section name of the group ini file
            // becomes one entry, and the box stays empty when the file does not exist.
            listBox_group.Items.Clear();
            IniFiles ini_file = new IniFiles(config_group);

            if (ini_file.ExistINIFile())
            {
                List<string> sectionList = ini_file.iniReadAllSections();
                foreach (string tem in sectionList)
                {
                    listBox_group.Items.Add(tem);
                }
            }
        }

        //自定义messagebox
        public static int open_PromptBox(string strTitle, string strPrompt, string strOK, string strNO, int intButton)
        {
            //定义一个CustomPromptBox对像
            CustomPromptBox CustomPromptBoxDialog = new CustomPromptBox();
            // Copies the texts and button mode into the dialog before it is shown; the dialog
            // reads them when it opens.
            CustomPromptBoxDialog.Receive_Title = strTitle;
            CustomPromptBoxDialog.Receive_Prompt = strPrompt;
            CustomPromptBoxDialog.Receive_OK = strOK;
            CustomPromptBoxDialog.Receive_NO = strNO;
            CustomPromptBoxDialog.Receive_Button = intButton;

            CustomPromptBoxDialog.StartPosition = FormStartPosition.CenterScreen;
            // Returns 1 only for DialogResult.OK; closing the box or any other result gives 0.
            if (CustomPromptBoxDialog.ShowDialog() == DialogResult.OK) //如果返回值OK              
            {
                return 1;//当返回值为1的时候                
            }
            else //如果返回值不是OK
            {
                return 0; //返回值为0的时候
            }
        }
        
        //自定义inputbox
        public static int open_InputBox(out string BoxValue, string DefaultValue, string strTitle, string strPrompt, string strOK, string strNO)
        {
            //定义一个CustomInputBox对像
            CustomInputBox CustomInputBoxDialog = new CustomInputBox();
            // Shows a modal input dialog prefilled with DefaultValue; BoxValue gets the entered
            // text on OK.
            CustomInputBoxDialog.Receive_DefaultValue = DefaultValue;
            CustomInputBoxDialog.Receive_Title = strTitle;
            CustomInputBoxDialog.Receive_Prompt = strPrompt;
            CustomInputBoxDialog.Receive_OK = strOK;
            CustomInputBoxDialog.Receive_NO = strNO;
            CustomInputBoxDialog.StartPosition = FormStartPosition.CenterScreen;
            if (CustomInputBoxDialog.ShowDialog() == DialogResult.OK) //如果返回值OK              
            {
                BoxValue = CustomInputBoxDialog.return_string;
                return 1;//当返回值为1的时候                
            }
            else //如果返回值不是OK
            {
                // On cancel or close, BoxValue is set to "" so the out parameter is always
                // assigned, and 0 is returned.
                BoxValue = "";
                return 0; //返回值为0的时候
            }

        }


        //读取名单
        private void read_snlist()
        {

            // Adds one row per section (SN) of the SN list file, with 19 columns matching the
            // list's headers, and then enables column sorting; nothing is added when the file is
            // missing or has no sections.
            listView_DeviceList.SmallImageList = imageList_16;
            IniFiles config_sn_file = new IniFiles(config_sn);
            IniFiles sn_list_file = new IniFiles(sn_list);

            if (sn_list_file.ExistINIFile())
            {
                List<string> sectionList = sn_list_file.iniReadAllSections();
                if (sectionList.Count > 0)
                {
                    listView_DeviceList.BeginUpdate();
                    int num = 0;
                    foreach (string tem in sectionList)
                    {
                        // Column layout: 0 IP, 1 state, 2 latest status, 3 SN (the section name),
                        // 4 host, 5 model, 6 version, 7 group, 8 remarks, 9 uptime, 10 mode, 11
                        // SSID, 12 Wi-Fi password, 13 encryption, 14 cloud, 15 web password, 16
                        // channel, 17 power, 18 MAC. The sub-item indexes used by the listener
                        // handlers depend on this order.
                        ListViewItem lv = new ListViewItem();

                        lv.ImageIndex = 0;
                        lv.Text = sn_list_file.IniReadValue(tem, "IP");
                        lv.SubItems.Add("");
                        lv.SubItems.Add("");
                        lv.SubItems.Add(tem);
                        lv.SubItems.Add("");
                        lv.SubItems.Add("");
                        lv.SubItems.Add("");
                        // When the per-SN config file has an SSID for this SN, all of its config
                        // columns come from that file; otherwise every one comes from the SN list
                        // file, so the two sources are never mixed within a row.
                        if (config_sn_file.IniReadValue(tem, "ssid") == "")
                        {
                            lv.SubItems.Add(sn_list_file.IniReadValue(tem, "group"));
                            lv.SubItems.Add(sn_list_file.IniReadValue(tem, "location"));
                            lv.SubItems.Add("");
                            lv.SubItems.Add("");   
                            lv.SubItems.Add(sn_list_file.IniReadValue(tem, "ssid"));
                            lv.SubItems.Add(sn_list_file.IniReadValue(tem, "wifipassword"));
                            lv.SubItems.Add(sn_list_file.IniReadValue(tem, "Encryption"));
                            lv.SubItems.Add(sn_list_file.IniReadValue(tem, "Cloud"));
                            lv.SubItems.Add(sn_list_file.IniReadValue(tem, "webpassword"));
                            lv.SubItems.Add(sn_list_file.IniReadValue(tem, "Channel"));
                            lv.SubItems.Add(sn_list_file.IniReadValue(tem, "Power"));
                        }
                        else
                        {
                            lv.SubItems.Add(config_sn_file.IniReadValue(tem, "group"));
                            lv.SubItems.Add(config_sn_file.IniReadValue(tem, "location"));
                            lv.SubItems.Add("");
                            lv.SubItems.Add("");
                            lv.SubItems.Add(config_sn_file.IniReadValue(tem, "ssid"));
                            lv.SubItems.Add(config_sn_file.IniReadValue(tem, "wifipassword"));
                            lv.SubItems.Add(config_sn_file.IniReadValue(tem, "Encryption"));
                            lv.SubItems.Add(config_sn_file.IniReadValue(tem, "Cloud"));
                            lv.SubItems.Add(config_sn_file.IniReadValue(tem, "webpassword"));
                            lv.SubItems.Add(config_sn_file.IniReadValue(tem, "Channel"));
                            lv.SubItems.Add(config_sn_file.IniReadValue(tem, "Power"));
                        }
                        // The MAC column starts empty; only the state, status and empty columns
                        // are filled in later by other code.
                        lv.SubItems.Add("");
                        listView_DeviceList.Items.Add(lv);
                        num = num + num;
                    }
                    listView_DeviceList.EndUpdate();

                    //  实作 ListViewItemComparer 并对数据进行排序
                    listView_DeviceList.ListViewItemSorter = new ListViewColumnSorter();
                    // The sorter is set once the rows are in, so BeginUpdate/EndUpdate above does
                    // not re-sort on every Add.
                    listView_DeviceList.ColumnClick += new ColumnClickEventHandler(ListViewHelper.ListViewHelper.ListView_ColumnClick);
                };
            }

        }

        //check Quantity at present 确认当前设备数量
        private void check_Online_Total()
        {
            // Counts rows whose column 1 reads exactly "On" and writes total, online and offline
            // to the status bar; for example 5 rows with 2 "On" shows 5, 2 and 3.
            int Equ_Total = 0;
            int Online_Number = 0;
            Equ_Total = listView_DeviceList.Items.Count;
            for (int i = 0; i < Equ_Total; i++)
            {
                if (listView_DeviceList.Items[i].SubItems[1].Text == "On") Online_Number++;
            }
            Equipment_total.Text = Equ_Total.ToString();
            Equipment_Online.Text = Online_Number.ToString();
            Equipment_Notline.Text = (Equ_Total - Online_Number).ToString();

        }


        //标签图片点击跳转网址
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            // Opens the fixed web address with the system's default handler.
            Process.Start("http://www.vendor-one.example");
        }

        /// <summary>
        /// Same as pictureBox2_Click, for the logo shown by the first build variant.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            //启动网页
            Process.Start("http://www.vendor-two.example");
        }

        /// <summary>
        /// 窗体大小改变时调整控件位置
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            // Toggles between two layouts, using pictureBox1.Left as the marker: when it is not
            // 790 the fixed 1000×420 layout comes back, and when it is 790 the controls are
            // stretched to the current window size.
            if (pictureBox1.Left != 790)
            {
                pictureBox1.Left = 790;
                pictureBox2.Left = 790;
                listView_DeviceList.Width = 1000;
                listView_DeviceList.Height = 420;
                InformationBox.Top = 300;
            }
            else
            {
                // Worked example for a window 1920 wide and 1040 high: the logos go to 1920 − 216
                // − 20 = 1684, the list becomes 1900 × 910 and the information box top 1040 − 160
                // − 90 = 790. A window exactly 1026 wide puts the logo back at 790, so the next
                // resize stretches again.
                pictureBox1.Left = this.Width - pictureBox1.Width - 20;
                pictureBox2.Left = this.Width - pictureBox2.Width - 20;
                listView_DeviceList.Width = this.Width - 20;
                listView_DeviceList.Height = this.Height - 130;
                InformationBox.Top = this.Height - InformationBox.Height - 90;
            }
        }

        //关于我们
        private void aboutUSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu item and the toolbar button both open the same about dialog.
            openAboutWindow();
        }

        private void tool_About_Click(object sender, EventArgs e)
        {
            openAboutWindow();
        }

        //打开关于窗口
        private static void openAboutWindow()
        {
            // Static because it uses only strToolVol: the first case shows its own about form and
            // every other value shows the default one, both modal and centered on the screen.
            switch (strToolVol)
            {
                case "IXRONOR":
                    Form_IXRONOR Form_IXRONORDialog = new Form_IXRONOR();
                    Form_IXRONORDialog.StartPosition = FormStartPosition.CenterScreen;
                    Form_IXRONORDialog.ShowDialog();
                    break;

                default:
                    Form_QuaneLor Form_QuaneLorDialog = new Form_QuaneLor();
                    Form_QuaneLorDialog.StartPosition = FormStartPosition.CenterScreen;
                    Form_QuaneLorDialog.ShowDialog();
                    break;
            }
        }
    }
}
