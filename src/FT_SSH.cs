/*
 * Shows a device list built from the comma-separated IP, SN and MAC strings that the caller fills
 * in before the form loads, and launches RewritingFT.exe with the chosen language, OEM and auth
 * options. The three combo choices are saved to the admin section of MainForm.config_file whenever
 * they change, and are restored on load. Double-clicking a row replaces that device's SN in both
 * the list and strSN, and derives a new MAC into strMAC. The button then starts one process for
 * all devices or one per row, and closes the form.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using HotelSystemORM.Unitl;

namespace ACtool
{
    //远程登录窗口FT修改窗口
    public class FT_SSH : Form
    {
        private MainForm parent;
        /// <summary>
        /// Must be set before the form is shown. FT_Load splits it, and the position of each entry
        /// becomes the row number that is later used to index strSN and strMAC.
        /// </summary>
        public String strIP = "";	//ssh远程登录的IP地址，“,”分割
        public String strSN = "";	//SN号，“,”分割
        public String strMAC = "";	//mac地址，基于sn生成
        public string strLanguage = "";
        public string strOEM = "";
        public string strAuth = "";
        
        /// <summary>
        /// Holds only the most recently started process. In per-row mode each start overwrites the
        /// previous one.
        /// </summary>
        private Process MyProcess;

        #region ==============  以下是生成ui的内容 =================
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private Label label2;
        private ComboBox Language;
        private ComboBox Auth;
        private ComboBox OEM;
        private Button RewritingFT;
        public ListView listView_IPList;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private CheckBox checkBox_单窗口;
        private Label label1;
        #endregion

        public FT_SSH(MainForm parent)
        {
            InitializeComponent();          //初始化各个控件
            this.parent = parent;
        }

        /// <summary>
        /// Activated fires each time the form regains focus, so the button is focused again every
        /// time.
        /// </summary>
        private void FT_Activated(object sender, EventArgs e)
        {
            RewritingFT.Focus();
        }

        private void Language_SelectedIndexChanged(object sender, EventArgs e)
        {
            IniFiles ini = new IniFiles(MainForm.config_file); //配置文件操作
            ini.IniWriteValue("admin", "strLanguage", Language.Text);
        }

        private void OEM_SelectedIndexChanged(object sender, EventArgs e)
        {
            IniFiles ini = new IniFiles(MainForm.config_file); //配置文件操作
            ini.IniWriteValue("admin", "strOEM", OEM.Text);
        }

        private void Auth_SelectedIndexChanged(object sender, EventArgs e)
        {
            IniFiles ini = new IniFiles(MainForm.config_file); //配置文件操作
            ini.IniWriteValue("admin", "strAuth", Auth.Text);
        }

        private void FT_Load(object sender, EventArgs e)
        {
            IniFiles ini = new IniFiles(MainForm.config_file); //配置文件操作
            strLanguage = ini.IniReadValue("admin", "strLanguage");
            strOEM = ini.IniReadValue("admin", "strOEM");
            strAuth = ini.IniReadValue("admin", "strAuth");

            // Selects each index in turn until the text matches the saved value. Setting
            // SelectedIndex fires Language_SelectedIndexChanged, which writes each tried value to
            // the INI file. If nothing matches, the last item stays selected and is the value left
            // saved.
            for (int aa=0;aa<Language.Items.Count;aa++)
            {
                Language.SelectedIndex = aa;
                if (Language.Text == strLanguage)
                    break;
            }
            for (int aa = 0; aa < OEM.Items.Count; aa++)
            {
                OEM.SelectedIndex = aa;
                if (OEM.Text == strOEM)
                    break;
            }
            for (int aa = 0; aa < Auth.Items.Count; aa++)
            {
                Auth.SelectedIndex = aa;
                if (Auth.Text == strAuth)
                    break;
            }
            string[] strr_ip = new string[2];        //定义一个字符串数组储存拆分好的IP表
            string[] strr_sn = new string[2];        //定义一个字符串数组储存拆分好的SN表
            string[] strr_mac = new string[2];        //定义一个字符串数组储存拆分好的mac表
            ListViewItem _ListViewItem;
            strr_ip = strIP.Split(',');
            strr_sn = strSN.Split(',');
            strr_mac = strMAC.Split(',');

            for (int aa = 0; aa < strr_ip.Length; aa++)//显示listview数据到界面上，分3列
            {
                if (strr_ip[aa] != "")
                {
                    _ListViewItem = new ListViewItem();
                    _ListViewItem.Text = (aa + 1).ToString();
                    _ListViewItem.SubItems.Add(strr_ip[aa]);
                    _ListViewItem.SubItems.Add(strr_sn[aa]);
                    _ListViewItem.SubItems.Add(strr_mac[aa]);
                    listView_IPList.Items.Add(_ListViewItem);//listview添加一行数据
                }
            }
        }
        private void RewritingFT_Click(object sender, EventArgs e)
        {
            // The path is relative, so the file is looked up in the current working directory,
            // both here and when the process is started.
            if (!File.Exists("RewritingFT.exe"))
            {
                MessageBox.Show("RewritingFT.exe 文件不存在");
                return;
            }
            strLanguage = Language.Text;
            strOEM = OEM.Text;
            strAuth = Auth.Text;
            ProcessStartInfo startInfo;
            if (checkBox_单窗口.Checked)
            {
                startInfo = new ProcessStartInfo("RewritingFT.exe", strIP + " "+strSN+" "+ strMAC + 
                    " "+strLanguage + "," + strOEM + "," + strAuth);
                MyProcess = Process.Start(startInfo);
            }
            else
            {
                // Otherwise one process is started per list row, using that row's IP, SN and MAC
                // columns with the same option argument.
                for (int aa = 0; aa < listView_IPList.Items.Count; aa++)
                {
                    startInfo = new ProcessStartInfo("RewritingFT.exe", listView_IPList.Items[aa].SubItems[1].Text + " " +
                        listView_IPList.Items[aa].SubItems[2].Text + " " +
                        listView_IPList.Items[aa].SubItems[3].Text + 
                        " " + strLanguage + "," + strOEM + "," + strAuth);
                    MyProcess = Process.Start(startInfo);
                }
            }
            // Closes right after starting the processes, without waiting for them.
            this.Close();
        }
        private void listView_IPList_DoubleClick(object sender, EventArgs e)
        {
            if (listView_IPList.Items.Count <= 0)
                return;
            string SN = "";
            if (MainForm.open_InputBox(out SN, "",
                "Input SN", 
                "Please enter the SN data on the device SN tag.", "Confirm", "Cancel") != 1)
            {
                return;
            }
            // Accepts only an SN of at least 14 characters with no space, an E at index 4 and a B
            // at index 10, that differs from the selected row's current SN. Any other input is
            // ignored without a message.
            if(SN.Length < 14 || SN.IndexOf(" ") > -1)
            {
                return;
            }
            else if (!(SN.Substring(4, 1) == "E" && SN.Substring(10, 1) == "B"))
            {
                return;
            }
            else if (SN == listView_IPList.SelectedItems[0].SubItems[2].Text)
            {
                return;
            }
            
            //修改列表
            // The row number is the entry's place in the comma lists, so only this device's entry
            // changes, even when other devices share its SN or MAC.
            int row = int.Parse(listView_IPList.SelectedItems[0].Text) - 1;
            string[] sns = strSN.Split(',');
            sns[row] = SN;
            strSN = String.Join(",", sns);
            listView_IPList.SelectedItems[0].SubItems[2].Text = SN;
            // The MAC is a fixed prefix plus SN characters 4 to 9 taken in pairs. For example, SN
            // "0123E56789B123" gives "88:12:4E:E5:67:89".
            string mac = "88:12:4E:" + SN.Substring(4, 2) + ":" + SN.Substring(6, 2) + ":" + SN.Substring(8, 2);
            string[] macs = strMAC.Split(',');
            macs[row] = mac;
            strMAC = String.Join(",", macs);
            listView_IPList.SelectedItems[0].SubItems[3].Text = mac;
        }
        

        #region ==============  以下是生成ui代码 =================
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox_单窗口 = new System.Windows.Forms.CheckBox();
            this.RewritingFT = new System.Windows.Forms.Button();
            this.Language = new System.Windows.Forms.ComboBox();
            this.Auth = new System.Windows.Forms.ComboBox();
            this.OEM = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.listView_IPList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.checkBox_单窗口);
            this.groupBox1.Controls.Add(this.RewritingFT);
            this.groupBox1.Controls.Add(this.Language);
            this.groupBox1.Controls.Add(this.Auth);
            this.groupBox1.Controls.Add(this.OEM);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(10, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(478, 109);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "重写FT项目：";
            // 
            // checkBox_单窗口
            // 
            this.checkBox_单窗口.AutoSize = true;
            this.checkBox_单窗口.Checked = true;
            this.checkBox_单窗口.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_单窗口.Location = new System.Drawing.Point(13, 77);
            this.checkBox_单窗口.Name = "checkBox_单窗口";
            this.checkBox_单窗口.Size = new System.Drawing.Size(86, 18);
            this.checkBox_单窗口.TabIndex = 25;
            this.checkBox_单窗口.Text = "单窗口模式";
            this.checkBox_单窗口.UseVisualStyleBackColor = true;
            // 
            // RewritingFT
            // 
            this.RewritingFT.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RewritingFT.Location = new System.Drawing.Point(322, 69);
            this.RewritingFT.Name = "RewritingFT";
            this.RewritingFT.Size = new System.Drawing.Size(139, 34);
            this.RewritingFT.TabIndex = 24;
            this.RewritingFT.Text = "Rewriting FT";
            this.RewritingFT.UseVisualStyleBackColor = true;
            this.RewritingFT.Click += new System.EventHandler(this.RewritingFT_Click);
            // 
            // Language
            // 
            this.Language.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Language.FormattingEnabled = true;
            this.Language.Items.AddRange(new object[] {
            "US",
            "CN"});
            this.Language.Location = new System.Drawing.Point(10, 39);
            this.Language.Name = "Language";
            this.Language.Size = new System.Drawing.Size(120, 24);
            this.Language.TabIndex = 19;
            this.Language.SelectedIndexChanged += new System.EventHandler(this.Language_SelectedIndexChanged);
            // 
            // Auth
            // 
            this.Auth.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Auth.FormattingEnabled = true;
            this.Auth.Items.AddRange(new object[] {
            "none",
            "wechat",
            "Facebook",
            "W210AP",
            "W210WZ"});
            this.Auth.Location = new System.Drawing.Point(322, 39);
            this.Auth.Name = "Auth";
            this.Auth.Size = new System.Drawing.Size(120, 24);
            this.Auth.TabIndex = 18;
            this.Auth.SelectedIndexChanged += new System.EventHandler(this.Auth_SelectedIndexChanged);
            // 
            // OEM
            // 
            this.OEM.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.OEM.FormattingEnabled = true;
            this.OEM.Items.AddRange(new object[] {
            "AP",
            "QuaneLor"});
            this.OEM.Location = new System.Drawing.Point(167, 39);
            this.OEM.Name = "OEM";
            this.OEM.Size = new System.Drawing.Size(120, 24);
            this.OEM.TabIndex = 17;
            this.OEM.SelectedIndexChanged += new System.EventHandler(this.OEM_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(7, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(464, 20);
            this.label2.TabIndex = 14;
            this.label2.Text = "Language:         OEM:             Auth: ";
            // 
            // listView_IPList
            // 
            this.listView_IPList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView_IPList.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView_IPList.FullRowSelect = true;
            this.listView_IPList.Location = new System.Drawing.Point(10, 125);
            this.listView_IPList.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.listView_IPList.Name = "listView_IPList";
            this.listView_IPList.Size = new System.Drawing.Size(478, 331);
            this.listView_IPList.TabIndex = 15;
            this.listView_IPList.UseCompatibleStateImageBehavior = false;
            this.listView_IPList.View = System.Windows.Forms.View.Details;
            this.listView_IPList.DoubleClick += new System.EventHandler(this.listView_IPList_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "index";
            this.columnHeader1.Width = 50;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "IP";
            this.columnHeader2.Width = 135;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "SN";
            this.columnHeader3.Width = 135;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "MAC";
            this.columnHeader4.Width = 145;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(126, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 14);
            this.label1.TabIndex = 26;
            this.label1.Text = "**双击列表修改SN和MAC";
            // 
            // FT_SSH
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 458);
            this.Controls.Add(this.listView_IPList);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FT_SSH";
            this.Text = "FT";
            this.Activated += new System.EventHandler(this.FT_Activated);
            this.Load += new System.EventHandler(this.FT_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion



    }
}
