using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.IO.Ports;
using System.Diagnostics;
using System.Windows.Forms.DataVisualization.Charting;

namespace ACtool
{
    public partial class Realtime_Traffic : Form
    {
        private MainForm parent;

        /// <summary>
        /// InitializeComponent must run first: InitChart reads chart_RX.Series[0] and starts
        /// timer1, and both are created there.
        /// </summary>
        public Realtime_Traffic(MainForm parent)
        {
            InitializeComponent();
            this.parent = parent;
            InitChart();
          
        }

        /// <summary>
        /// The caller sets these before the form loads: Load puts IP, SN, SSID and serverPort in
        /// the title and passes IP, serverPort and Frequency to the helper, and APmode picks the
        /// field layout in RXTX_data.
        /// </summary>
        public   string IP = "";
        public   string SSID = "";
        public   string SN = "";
        public   string APmode = "";
        /// <summary>
        /// Divides every raw counter; a value of 0 makes each rate infinity, or NaN for a zero
        /// counter.
        /// </summary>
        public   int  Frequency = 1;
        public   int  serverPort = 0;

        int Total_times = 0;
        /// <summary>
        /// Raw total fields, shown as received with no conversion.
        /// </summary>
        string RxTotal = "";
        string TxTotal = "";

        /// <summary>
        /// Running sums of every computed rate in KB/s, used for the Total labels.
        /// </summary>
        double RxTotal_data =0;
        double TxTotal_data = 0;

        double Rx = 0;
        double Tx = 0;

        /// <summary>
        /// Largest rate seen since the form opened; nothing here resets them.
        /// </summary>
        double RxMAX = 0;
        double TxMAX = 0;

      
        /// <summary>
        /// Parallel lists kept the same length and trimmed to show_len entries; the timer rebinds
        /// the charts from them.
        /// </summary>
        List<DateTime> DxValues = new List<DateTime>();
        List<Double> RxValues = new List<double>();
        List<Double> TxValues = new List<double>();

        /// <summary>
        /// Stays 0 until InitChart sets it to 60.
        /// </summary>
        int show_len = 0;
         

        #region 定义服务器端用到的变量
        //创建监听连接的线程  
        Thread threadwatch_RXTX = null;
        //定义服务器端监听的那个套接字
        Socket socketwatch_RXTX = null;
        //保存了服务器端所有和客户端通信的套接字  
        Dictionary<string, Socket> dic_RXTX = new Dictionary<string, Socket>();
        #endregion
        
        /// <summary>
        /// Binds only the loopback address, so only local processes such as the helper can connect;
        /// Bind throws if the port is already in use. It must be called on the UI thread, because
        /// it appends to the log directly.
        /// </summary>
        private void startServer_RXTX(int serverPort)
        {
            socketwatch_RXTX = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPAddress ip = IPAddress.Parse("127.0.0.1");
            IPEndPoint point = new IPEndPoint(ip, serverPort);

            socketwatch_RXTX.Bind(point);
            socketwatch_RXTX.Listen(10);

            //开启监听线程
            threadwatch_RXTX = new Thread(watchconnecting_RXTX);
            threadwatch_RXTX.IsBackground = true;
            threadwatch_RXTX.Start();
            textBox_RXTX_data.AppendText("开始监听客户端传来的信息!\r\n");
        }

        //监听客户端发来的请求  
        private void watchconnecting_RXTX()
        {
            Socket connection = null;

            // Loops until Accept throws, which happens when FormClosing closes the listening
            // socket; the thread then logs the message if the form is still alive and returns.
            while (true)  //持续不断监听客户端发来的请求   
            {
                try
                {
                    connection = socketwatch_RXTX.Accept();
                }
                catch (Exception ex)
                {
                    if (!IsDisposed) Invoke((MethodInvoker)delegate
                    {
                        textBox_RXTX_data.AppendText(ex.Message + " \t\n");
                    });
                    return;
                }

                //获取客户端的ip和端口
                try
                {
                    IPAddress clientip = (connection.RemoteEndPoint as IPEndPoint).Address;
                    int clientport = (connection.RemoteEndPoint as IPEndPoint).Port;

          
                    //让客户显示"连接成功的"的信息
                    string sendmsg = "连接服务端成功！\r\n 本地IP:" + clientip + "，本地端口" + clientport;
                    // The greeting echoes back the remote address and port this side sees for the
                    // helper.
                    byte[] arrsendmsg = System.Text.Encoding.UTF8.GetBytes(sendmsg);
                    connection.Send(arrsendmsg);
                    //将ip和端口保存在 便于标示
                    RemoteEndPoint_RXTX = connection.RemoteEndPoint.ToString();
                }
                catch (SocketException)
                {
                    // A helper that reset its connection before the greeting ends only that
                    // connection; the listener goes on.
                    connection.Close();
                    continue;
                }
                // Invoke waits for the UI thread, so the lambda reads the RemoteEndPoint_RXTX
                // value written just above.
                Invoke((MethodInvoker)(() => textBox_RXTX_data.AppendText("成功与" + RemoteEndPoint_RXTX + "客户端建立连接！   \t\n")));

                // Entries are never removed here, so FormClosing also closes sockets whose receive
                // thread has already ended.
                dic_RXTX.Add(RemoteEndPoint_RXTX, connection);

                // Each connection gets its own background receive thread, so none of them keeps
                // the process alive.
                ParameterizedThreadStart recv_thread_start = new ParameterizedThreadStart(recv_RXTX);
                Thread thread = new Thread(recv_thread_start);
                thread.IsBackground = true;
                thread.Start(connection);
            }
        }


        /// <summary>
        /// Shared between the accept thread, which writes it, and the UI-thread logging lambda,
        /// which reads it.
        /// </summary>
        string RemoteEndPoint_RXTX;
        //服务器接收客户端数据的线程
        private void recv_RXTX(object socketclientpara)  //将客户端对象作为参数  开启线程
        {
            Socket socketclient = socketclientpara as Socket;
            while (true)
            {

                // Each Receive result is decoded and split by itself, so records are only
                // separated within a single read.
                byte[] buffer = new byte[1024 * 1024 * 1];
                try
                {
                    //实际接收到的 有效字节数
                    int count = socketclient.Receive(buffer);
                    // A helper that closes its connection gracefully has ended its report, as one
                    // that resets it has: the catch below ends the connection.
                    if (count == 0) throw new EndOfStreamException();
                    String s = Encoding.UTF8.GetString(buffer, 0, count);
                    String[] Data_liststr = new String[2];
                    // ",,,," becomes "*" before the split, so any literal '*' also splits; for
                    // example "a|b,,,,c|d" yields "a|b" and "c|d". The two-element array made on
                    // the line above is replaced.
                    Data_liststr = s.Replace(",,,,", "*").Split('*');

                    foreach (string t in Data_liststr)
                    {
                        // Empty pieces, such as the one after a trailing ",,,,", are skipped.
                        if (t != "")
                        {
                           
                            // Invoke blocks this thread until the UI has handled the record; an
                            // exception thrown there, such as a failed number conversion, comes
                            // back through Invoke and reaches the catch below.
                            Invoke((MethodInvoker)(() => RXTX_data(t)));

                        }
                    }

                }
                catch (Exception ex)
                {
                    // Any failure ends only this connection: the message is logged if the form
                    // still exists and the socket is closed.
                    if (!IsDisposed) Invoke((MethodInvoker)delegate
                    {
                        textBox_RXTX_data.AppendText(ex.Message + "\r\n");
                    });
                    socketclient.Close();
                    return;
                }
            }
        }


        /// <summary>
        /// Runs on the UI thread for each record. A record is logged first, then used only if it
        /// splits on '|' into exactly 8 fields and its third field is not "Fail".
        /// </summary>
        private void RXTX_data(string data_list)
        {

            textBox_RXTX_data.AppendText(data_list + "\r\n");

            

            string[] RX_list = new string[2];
            RX_list = data_list.Split('|');

            // This check must come first so that RX_list[2] exists for the "Fail" test.
            if (RX_list.Length < 3)
            {
                return;
            }

            if (RX_list[2] == "Fail")
            {
                return;
            }

            if (RX_list.Length != 8)
            {
                return;
            }
            Total_times = Total_times + 1;

            // FITAP puts the Rx total and counter in fields 4 and 5 and the Tx pair in 6 and 7;
            // with any other APmode neither branch runs, and the labels and chart repeat the
            // previous Rx and Tx, which already carry the 0.01 added at the end of the last call.
            if (APmode == "FITAP")
            {
                RxTotal = RX_list[4];
                // Example: field "2048000" with Frequency 2 gives 2048000 / 1024 / 2 = 1000 KB/s,
                // rounded to 3 places.
                Rx = Math.Round((Convert.ToDouble(RX_list[5]) / 1024 /Frequency), 3);
                RxTotal_data = RxTotal_data + Rx;
                if(RxMAX < Rx)
                {
                    RxMAX = Rx;
                }

                TxTotal = RX_list[6];
                Tx = Math.Round((Convert.ToDouble(RX_list[7]) / 1024 / Frequency), 3);
                TxTotal_data = TxTotal_data + Tx;
                if (TxMAX < Tx)
                {
                    TxMAX = Tx;
                }
            }

            // FATAP reverses the layout: Tx total and counter are fields 0 and 1, Rx total and
            // counter are fields 2 and 3.
            if (APmode == "FATAP")
            {
                RxTotal = RX_list[2];
                Rx = Math.Round((Convert.ToDouble(RX_list[3]) / 1024 / Frequency), 3);
                RxTotal_data = RxTotal_data + Rx;
                if (RxMAX < Rx)
                {
                    RxMAX = Rx;
                }

                TxTotal = RX_list[0];
                Tx = Math.Round((Convert.ToDouble(RX_list[1]) / 1024 / Frequency), 3);
                TxTotal_data = TxTotal_data + Tx;
                if (TxMAX < Tx)
                {
                    TxMAX = Tx;
                }
            }


            label_RxTotal.Text = "RxTotal: \r\n" + RxTotal;

            // Switches units above 1024 KB/s: 2048 KB/s shows as "2 MB/s" and "16 mbit/s", while
            // 1000 KB/s shows as "1000 KB/s" and "8000 kbit/s".
            if (Rx / 1024 > 1)
            {
                label_Rx.Text = "Rx: " + Math.Round((Rx / 1024),3) +" MB/s\r\n" +  Math.Round((Rx / 1024 * 8),3) + " mbit/s";
            }
            else
            {
                label_Rx.Text = "Rx: " + Rx + " KB/s\r\n" + Math.Round((Rx * 8), 3) + " kbit/s";
            }

            // The sum of all rates so far, divided by 1024.
            label_Rx_Total.Text = "Total: " + Math.Round((RxTotal_data/1024),3) + " MB/s";

            if (RxMAX / 1024 > 1)
            {
                label_RxMAX.Text = "MAX: " + Math.Round((RxMAX / 1024),3) + " MB/s\r\n" + Math.Round((RxMAX / 1024 * 8),3)+ " mbit/s";
            }
            else
            {
                label_RxMAX.Text = "MAX: " + RxMAX + " KB/s\r\n" + Math.Round((RxMAX * 8), 3) + " kbit/s";
            }

            label_TxTotal.Text = "TxTotal: \r\n" + TxTotal;

            if (Tx / 1024 > 1)
            {
                label_Tx.Text = "Tx: " + Math.Round((Tx / 1024), 3)+ " MB/s"  + "\r\n" + Math.Round((Tx / 1024 * 8), 3) + " mbit/s";
            }
            else
            {
                label_Tx.Text = "Tx: " + Tx + " KB/s\r\n" + Math.Round((Tx * 8), 3) + " kbit/s";
            }

            label_Tx_Total.Text = "Total: " + Math.Round((TxTotal_data / 1024), 3) + " MB/s";

            if (TxMAX / 1024 > 1)
            {
                label_TxMAX.Text = "MAX: " + Math.Round((TxMAX / 1024), 3) + " MB/s\r\n" + Math.Round((TxMAX / 1024 * 8), 3) + " mbit/s";
            }
            else
            {
                label_TxMAX.Text = "MAX: " + TxMAX + " KB/s\r\n" + Math.Round((TxMAX * 8), 3) + " kbit/s";
            }

             // Added after the labels are written, so only the chart points and lists are shifted;
             // a zero rate plots at 0.01.
             Rx = Rx + 0.01; 
             Tx = Tx + 0.01; 
            //曲线添加
            DxValues.Add(DateTime.Now);
            RxValues.Add(Rx);
            TxValues.Add(Tx);
            
            // Drops the oldest entry from all three lists together, so they hold at most show_len
            // samples.
            if (RxValues.Count > show_len)
            {
                DxValues.Remove(DxValues.First());
                RxValues.Remove(RxValues.First());
                TxValues.Remove(TxValues.First());
            }
          
            
            Series series_RX = chart_RX.Series[0];
            Series series_TX = chart_TX.Series[0];

            // Points are added to the series directly, so it keeps growing until the timer rebinds
            // it.
            series_RX.Points.AddXY(DateTime.Now, Rx);
            series_TX.Points.AddXY(DateTime.Now, Tx);
            
            
            // The series indexes its X values, so positions are point counts: 75 points gives
            // Position 15, which shows the newest 60.
            chart_RX.ChartAreas[0].AxisX.ScaleView.Position = series_RX.Points.Count - show_len;
            chart_TX.ChartAreas[0].AxisX.ScaleView.Position = series_TX.Points.Count - show_len;

           textBox_RXTX_data.AppendText(RxValues.Count + " " + series_RX.Points.Count + " " + show_len + "    ");

           
        }




        /// <summary>
        /// Sets show_len before it is used for the view size and position; each series is seeded
        /// with one point of 0.2, and the starting Position is 1 - 60 = -59.
        /// </summary>
        private void InitChart()
        {
            show_len = 60;
            timer1.Start();

            Series series_RX = chart_RX.Series[0];

            // Looks up the series by the name the designer gave it, so that name and this string
            // must match.
            chart_RX.Series["RX"].Color = Color.Green;
            
            //设置图表显示样式
            series_RX.ChartType = SeriesChartType.Line;

            //设置X轴显示格式
            chart_RX.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm:ss";
            //设置X轴显示大小
            chart_RX.ChartAreas[0].AxisX.ScaleView.Size = show_len;

            //设置滚动条
            chart_RX.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = false;
            chart_RX.ChartAreas[0].AxisX.ScrollBar.Enabled = false;

            //将滚动条位置设置到最后
            chart_RX.ChartAreas[0].AxisX.ScaleView.Position = series_RX.Points.Count - show_len;

            //添加数据源
            series_RX.Points.AddXY(DateTime.Now, 0.2);

            //下一图表

            Series series_TX = chart_TX.Series[0];

            chart_TX.Series["TX"].Color = Color.Blue;
            
            //设置图表显示样式
            series_TX.ChartType = SeriesChartType.Line;

            //设置X轴显示格式
            chart_TX.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm:ss";
            //设置X轴显示大小
            chart_TX.ChartAreas[0].AxisX.ScaleView.Size = show_len;

            //设置滚动条
            chart_TX.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = false;
            chart_TX.ChartAreas[0].AxisX.ScrollBar.Enabled = false;

            //将滚动条位置设置到最后
            chart_TX.ChartAreas[0].AxisX.ScaleView.Position = series_TX.Points.Count - show_len;

            //添加数据源
            series_TX.Points.AddXY(DateTime.Now, 0.2);
        }

        private System.Diagnostics.Process MyProcess;
      

        /// <summary>
        /// The title is chosen by MainForm.Languages_type, which indexes the comma-separated
        /// English and Chinese text. If the helper executable is missing, a prompt is shown and the
        /// listener is never started.
        /// </summary>
        private void Realtime_Traffic_Load(object sender, EventArgs e)
        {
            this.Text = "Realtime Traffic,实时负载".Split(',')[MainForm.Languages_type];

            if (!File.Exists("ACrxtx.exe"))
            {
                MainForm.open_PromptBox("","The ACrxtx.exe file does not exist, the operation fails!","","",0);

                return;
            }

            this.Text = "Realtime Traffic  ,实时负载  ".Split(',')[MainForm.Languages_type] + IP + "    " + SN + "    " + SSID + "    " + serverPort;



            //隐藏部分信息
            if (MainForm.username != "admin")
            {
                // A height of 420 cuts off the log box, which starts at y 397.
                this.Height = 420;
            }

            // MyProcess is null on the first load; a new helper is started only if none is
            // running.
            if (MyProcess == null || MyProcess.HasExited)
            {
                // Quotes are stripped from the IP and it is wrapped in quotes so it stays one
                // argument; a null IP becomes an empty one. The argument order is IP, fixed token,
                // port, frequency.
                System.Diagnostics.ProcessStartInfo MyinfoOBJ = new System.Diagnostics.ProcessStartInfo("ACrxtx.exe", "\"" + (IP ?? "").Replace("\"", "") + "\"" + " B1711D02 " + serverPort + " " + Frequency);

                //设置后台执行，不显示dos界面
                MyinfoOBJ.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                MyProcess = System.Diagnostics.Process.Start(MyinfoOBJ);
            }
               
            startServer_RXTX(serverPort);
        }

        /// <summary>
        /// Closing the listener makes Accept throw and ends the accept thread, and closing each
        /// client makes its Receive throw and ends that receive thread; the helper is then killed
        /// if it is still running.
        /// </summary>
        private void Realtime_Traffic_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removes this device's "SN," entry from the list kept by MainForm.
            MainForm.open_RT_snlist = MainForm.open_RT_snlist.Replace(SN + ",", "");
            if (socketwatch_RXTX != null)
            {
                socketwatch_RXTX.Close();
            }
            foreach (Socket client in dic_RXTX.Values)
            {
                client.Close();
            }
            if (threadwatch_RXTX != null)
            {
                threadwatch_RXTX.Abort();
            }

            if (MyProcess != null && (!MyProcess.HasExited))
            {
                MyProcess.Kill();
            }

            MainForm.Delay(500);

            e.Cancel = false;


        }



        /// <summary>
        /// Double-click resets the visible window to show_len points and hides the scrollbar again.
        /// </summary>
        private void chart_RX_DoubleClick(object sender, EventArgs e)
        {
            chart_RX.ChartAreas[0].AxisX.ScaleView.Size = show_len;
            chart_RX.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = false;
            chart_RX.ChartAreas[0].AxisX.ScrollBar.Enabled = false;
        }


        private void chart_TX_DoubleClick(object sender, EventArgs e)
        {
            chart_TX.ChartAreas[0].AxisX.ScaleView.Size = show_len;
            chart_TX.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = false;
            chart_TX.ChartAreas[0].AxisX.ScrollBar.Enabled = false;
        }

       int  trimer_num = 0;

        /// <summary>
        /// Fires every 1000 ms as set in the designer. Every tenth tick clears the log; if the
        /// series has grown past 60 points, it is replaced by the trimmed lists, so 75 points
        /// become the newest 60 samples and the 0.2 seed point is dropped.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            trimer_num++;

            label_timer.Text = trimer_num.ToString();

            if (trimer_num >= 10)
            {
                textBox_RXTX_data.Text = "";
                trimer_num = 0;

                Series series_RX = chart_RX.Series[0];
                Series series_TX = chart_TX.Series[0];

                if(series_RX.Points.Count > 60)
                {
                    series_RX.Points.Clear();
                    series_TX.Points.Clear();

                    series_RX.Points.DataBindXY(DxValues, RxValues);
                    series_TX.Points.DataBindXY(DxValues, TxValues);
                    chart_RX.ChartAreas[0].AxisX.ScaleView.Position = series_RX.Points.Count - show_len;
                    chart_TX.ChartAreas[0].AxisX.ScaleView.Position = series_TX.Points.Count - show_len;
                }
            }
        }
    }
}
