/*
 * Edits the SSID, encryption, Wi-Fi password and web password, either for one device identified by
 * sn or for a whole group. It saves them to INI files and pushes the change to devices by running
 * ACsshcom.exe. The caller sets the public fields before showing the form. On load, those fields
 * fill the controls, or for a named group the values stored in that group's section of
 * MainForm.config_group do. Confirm validates the input, writes the per-SN settings to both
 * MainForm.config_sn and MainForm.sn_list, updates matching rows in the parent's device list, and
 * builds one command line for all target IPs.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using HotelSystemORM.Unitl;

namespace ACtool
{
    //组设置窗口
    public class Group_config : Form
    {
        private MainForm parent;
        /// <summary>
        /// When Groupname is not empty, Load replaces ssid, wifipassword, webpassword and
        /// Encryption with the group's saved values, and Confirm treats the edit as a group edit.
        /// </summary>
        public string Groupname = "";
        /// <summary>
        /// Comma list of target addresses for the command. It is used as given for a single device
        /// and rebuilt from the device list when a group is edited.
        /// </summary>
        public string IP = "";
        public string ssid = "";
        public string host = "";
        public string sn = "";
        public string Encryption = "";
        public string wifipassword = "";
        public string webpassword = "";

        #region ==============  以下是生成ui的内容 =================
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox textBox_group;
        private TextBox textBox_ssid;
        private TextBox textBox_webpassword;
        private TextBox textBox_wifipassword;
        private ComboBox comboBox_Encryption;
        private Button button_Confirm;
        private Button button_Reset;
        private Label label2;
        #endregion

        public Group_config(MainForm parent)
        {
            //windows界面弹出窗口
            InitializeComponent();          //初始化各个控件
            this.parent = parent;
        }

        private void Group_config_Load(object sender, EventArgs e)
        {
            // Bilingual strings hold an English and a Chinese part joined by a separator, and
            // MainForm.Languages_type picks which part is shown.
            this.Text = "Group config,组设置".Split(',')[MainForm.Languages_type];
            textBox_group.Text = Groupname;
            if (textBox_group.Text != "")
            {
                IniFiles ini = new IniFiles(MainForm.config_group); //操作ini文件的配置文件操作
                ssid = ini.IniReadValue(textBox_group.Text, "ssid");
                wifipassword = ini.IniReadValue(textBox_group.Text, "wifipassword");
                webpassword = ini.IniReadValue(textBox_group.Text, "webpassword");
                Encryption = ini.IniReadValue(textBox_group.Text, "Encryption");
            }
            // Reset derives the SSID from sn, so the button is hidden when there is no sn.
            if (sn == "")
            {
                button_Reset.Visible = false;
            }
            textBox_ssid.Text = ssid;
            textBox_wifipassword.Text = wifipassword;
            textBox_webpassword.Text = webpassword;
            // An empty web password is shown as admin, matching the default named in label2.
            if (textBox_webpassword.Text == "")
                textBox_webpassword.Text = "admin";
            // Maps the stored encryption name to a combo index. Any other value, including "none"
            // or empty, selects NO Encryption.
            switch (Encryption)
            {
                case "psk":
                    comboBox_Encryption.SelectedIndex = 1;
                    break;
                case "psk2":
                    comboBox_Encryption.SelectedIndex = 2;
                    break;
                case "psk-mixed":
                    comboBox_Encryption.SelectedIndex = 3;
                    break;
                default:
                    comboBox_Encryption.SelectedIndex = 0;
                    break;
            }
        }
        private void button_Reset_Click(object sender, EventArgs e)
        {
            if (sn != "")
            {
                // Builds host, a dash, and the six SN characters starting at index 4. For example,
                // host "AP" and sn "0123E56789B123" give "AP-E56789". sn needs at least 10
                // characters, or Substring throws.
                textBox_ssid.Text = host+"-" + sn.Substring(4, 6);
            }
        }
        private void Group_config_Activated(object sender, EventArgs e)
        {
            textBox_ssid.Focus();
        }
        private void button_Confirm_Click(object sender, EventArgs e)
        {
            // Reverses the mapping in Load. Index 0 or no selection (-1) becomes "none".
            switch (comboBox_Encryption.SelectedIndex)
            {
                case 1:
                    Encryption = "psk";
                    break;
                case 2:
                    Encryption = "psk2";
                    break;
                case 3:
                    Encryption = "psk-mixed";
                    break;
                default:
                    Encryption = "none";
                    break;
            }
            ssid = textBox_ssid.Text;
            if (ssid == "" || processing_text.Special_character_detection(ssid, MainForm.Special_character))
            {
                MainForm.open_PromptBox("", "Please enter the name of the SSID that you want to modify. You can't empty or enter the following special characters: {请输入您要修改的SSID名称。不能为空或输入以下特殊字符：".Split('{')[MainForm.Languages_type] +
                    MainForm.Special_character, "", "", 0);
                textBox_ssid.Focus();
                return;
            }
            wifipassword = textBox_wifipassword.Text;
            // A Wi-Fi password is required only when encryption is on. With none it may be left
            // empty, but if one is given it is still checked for length and characters.
            if(wifipassword == "" && Encryption != "none")
            {
                MainForm.open_PromptBox("", "Please enter the password that needs to be modified, not less than 8 characters.{请输入需要修改的密码，不少于8个字符。".Split('{')[MainForm.Languages_type], "", "", 0);
                textBox_wifipassword.Focus();
                return;
            }
            if (wifipassword != "")
            {
                if (wifipassword.Length < 8 || processing_text.Special_character_detection(wifipassword, MainForm.Special_character))
                {
                    MainForm.open_PromptBox("", "The password should not be less than 8 characters, and the following special characters can not be entered: {密码不应少于8个字符，不能输入下列特殊字符：".Split('{')[MainForm.Languages_type] +
                        MainForm.Special_character, "", "", 0);
                    textBox_wifipassword.Focus();
                    return;
                }
            }
            webpassword = textBox_webpassword.Text;
            if (webpassword == "" || processing_text.Special_character_detection(webpassword, MainForm.Special_character))
            {
                MainForm.open_PromptBox("", "Please enter the of the web password that you want to modify. You can't empty or enter the following special characters: {请输入要修改的Web密码。不能为空或输入以下特殊字符：".Split('{')[MainForm.Languages_type]
                    + MainForm.Special_character, "", "", 0);
                textBox_webpassword.Focus();
                return;
            }
            // With the last argument 1 the prompt asks for confirmation. Any result other than 1
            // cancels before anything is written.
            if (MainForm.open_PromptBox("", "Are you sure you want to modify the current data?{您确定要修改当前数据吗？".Split('{')[MainForm.Languages_type] +
                "\r\n\r\nweb password : " + webpassword, "", "", 1) != 1)
            {
                return;
            }
            IniFiles ini = new IniFiles(MainForm.config_sn);
            IniFiles ini1 = new IniFiles(MainForm.config_group);
            IniFiles ini2 = new IniFiles(MainForm.sn_list);

            // No group: the settings are stored for this single sn in both config_sn and sn_list,
            // with the group key cleared.
            if (textBox_group.Text == "")
            {
                ini.IniWriteValue(sn, "group", "");
                ini.IniWriteValue(sn, "ssid", ssid);
                ini.IniWriteValue(sn, "Encryption", Encryption);
                ini.IniWriteValue(sn, "wifipassword", wifipassword);
                ini.IniWriteValue(sn, "webpassword", webpassword);
                ini2.IniWriteValue(sn, "group", "");
                ini2.IniWriteValue(sn, "ssid", ssid);
                ini2.IniWriteValue(sn, "Encryption", Encryption);
                ini2.IniWriteValue(sn, "wifipassword", wifipassword);
                ini2.IniWriteValue(sn, "webpassword", webpassword);

                // Compares the concatenated new values with the selected parent row's SSID,
                // encryption, Wi-Fi password and web password columns (11, 13, 12, 15). If they
                // match, the form closes without sending anything. Otherwise the caller's IP value
                // is the command target.
                if (ssid + Encryption + wifipassword + webpassword ==
                    parent.listView_DeviceList.SelectedItems[0].SubItems[11].Text+
                    parent.listView_DeviceList.SelectedItems[0].SubItems[13].Text+
                    parent.listView_DeviceList.SelectedItems[0].SubItems[12].Text+
                    parent.listView_DeviceList.SelectedItems[0].SubItems[15].Text)
                {
                    this.Close();
                    return;
                }
            }
            else
            {
                // The group's own section is written here. The per-device entries are written in
                // the loop below.
                ini1.IniWriteValue(Groupname, "ssid", ssid);
                ini1.IniWriteValue(Groupname, "Encryption", Encryption);
                ini1.IniWriteValue(Groupname, "wifipassword", wifipassword);
                ini1.IniWriteValue(Groupname, "webpassword", webpassword);
            }

            //设置组内的其他设备
            if (Groupname != "")
            {
                IP = "";
                // Every row whose group column (7) equals Groupname, and whose firmware column (6)
                // is at or above MainForm.FirmwareMinimumVersion by string.Compare, gets the new
                // values. This is a text comparison, not a numeric one. Rows with an empty SN are
                // skipped.
                for (int aa = 0; aa < parent.listView_DeviceList.Items.Count; aa++)
                {
                    if ((parent.listView_DeviceList.Items[aa].SubItems[7].Text == Groupname)
                        && (string.Compare(parent.listView_DeviceList.Items[aa].SubItems[6].Text,
                        MainForm.FirmwareMinimumVersion) >= 0))
                    {
                        // Reuses the sn field as the loop variable, so after the loop it holds the
                        // last matched device's SN.
                        sn = parent.listView_DeviceList.Items[aa].SubItems[3].Text;
                        if (sn != "")
                        {
                            parent.listView_DeviceList.Items[aa].SubItems[11].Text = ssid;
                            parent.listView_DeviceList.Items[aa].SubItems[12].Text = wifipassword;
                            parent.listView_DeviceList.Items[aa].SubItems[13].Text = Encryption;
                            parent.listView_DeviceList.Items[aa].SubItems[15].Text = webpassword;
                            
                            ini.IniWriteValue(sn, "group", Groupname);
                            ini.IniWriteValue(sn, "ssid", ssid);
                            ini.IniWriteValue(sn, "Encryption", Encryption);
                            ini.IniWriteValue(sn, "wifipassword", wifipassword);
                            ini.IniWriteValue(sn, "webpassword", webpassword);
                            ini2.IniWriteValue(sn, "group", Groupname);
                            ini2.IniWriteValue(sn, "ssid", ssid);
                            ini2.IniWriteValue(sn, "Encryption", Encryption);
                            ini2.IniWriteValue(sn, "wifipassword", wifipassword);
                            ini2.IniWriteValue(sn, "webpassword", webpassword);
                            IP += parent.listView_DeviceList.Items[aa].SubItems[0].Text + ",";
                        }
                    }
                }
            }
            // The escaping below happens only after the INI files and list rows are written. Those
            // keep the raw text, and only the command line gets the replaced values.
            if (IP != "")
            {
                //修改组内设备的SSID
                ssid = processing_text.Special_character_replace_16(ssid);
                wifipassword = processing_text.Special_character_replace_16(wifipassword);
                webpassword = processing_text.Special_character_replace_16(webpassword);
                // The arguments are the IP list, a fixed token, server_port_list[2], fixed mode
                // words, and the fields joined as ssid,wifipassword,encryption,webpassword.
                string comText = IP + " B1711D02 " + MainForm.server_port_list[2].ToString() + " 1 group_modify 0 " + 
                    ssid + "," + wifipassword + "," + Encryption + "," + webpassword;
                // The same line with both passwords masked, for the command log shown in the
                // parent form.
                string logText = IP + " B1711D02 " + MainForm.server_port_list[2].ToString() + " 1 group_modify 0 " +
                    ssid + ",******," + Encryption + ",******";
                parent.textBox_comLine.AppendText("Group config: " + logText + "\r\n");
                MainForm.StartProcess_Hidden("ACsshcom.exe", "", comText);
            }
            this.Close();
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_group = new System.Windows.Forms.TextBox();
            this.textBox_ssid = new System.Windows.Forms.TextBox();
            this.textBox_webpassword = new System.Windows.Forms.TextBox();
            this.textBox_wifipassword = new System.Windows.Forms.TextBox();
            this.comboBox_Encryption = new System.Windows.Forms.ComboBox();
            this.button_Confirm = new System.Windows.Forms.Button();
            this.button_Reset = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 9);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label1.Size = new System.Drawing.Size(120, 140);
            this.label1.TabIndex = 0;
            this.label1.Text = "Group: \r\n\r\nSSID: \r\n\r\nEncryption: \r\n\r\nWi-Fi password: \r\n\r\nWeb password: ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_group
            // 
            this.textBox_group.Location = new System.Drawing.Point(121, 12);
            this.textBox_group.MaxLength = 20;
            this.textBox_group.Name = "textBox_group";
            this.textBox_group.ReadOnly = true;
            this.textBox_group.Size = new System.Drawing.Size(180, 22);
            this.textBox_group.TabIndex = 1;
            // 
            // textBox_ssid
            // 
            this.textBox_ssid.Location = new System.Drawing.Point(121, 40);
            this.textBox_ssid.MaxLength = 32;
            this.textBox_ssid.Name = "textBox_ssid";
            this.textBox_ssid.Size = new System.Drawing.Size(150, 22);
            this.textBox_ssid.TabIndex = 2;
            // 
            // textBox_webpassword
            // 
            this.textBox_webpassword.Location = new System.Drawing.Point(121, 129);
            this.textBox_webpassword.MaxLength = 32;
            this.textBox_webpassword.Name = "textBox_webpassword";
            this.textBox_webpassword.PasswordChar = '*';
            this.textBox_webpassword.Size = new System.Drawing.Size(180, 22);
            this.textBox_webpassword.TabIndex = 4;
            // 
            // textBox_wifipassword
            // 
            this.textBox_wifipassword.Location = new System.Drawing.Point(121, 101);
            this.textBox_wifipassword.MaxLength = 32;
            this.textBox_wifipassword.Name = "textBox_wifipassword";
            this.textBox_wifipassword.Size = new System.Drawing.Size(180, 22);
            this.textBox_wifipassword.TabIndex = 3;
            // 
            // comboBox_Encryption
            // 
            this.comboBox_Encryption.FormattingEnabled = true;
            this.comboBox_Encryption.Items.AddRange(new object[] {
            "NO Encryption",
            "WPA-PSK",
            "WPA2-PSK",
            "WPA-PSK/WPA2-PSK Mixed"});
            this.comboBox_Encryption.Location = new System.Drawing.Point(121, 73);
            this.comboBox_Encryption.Name = "comboBox_Encryption";
            this.comboBox_Encryption.Size = new System.Drawing.Size(180, 22);
            this.comboBox_Encryption.TabIndex = 5;
            // 
            // button_Confirm
            // 
            this.button_Confirm.Location = new System.Drawing.Point(145, 185);
            this.button_Confirm.Name = "button_Confirm";
            this.button_Confirm.Size = new System.Drawing.Size(100, 25);
            this.button_Confirm.TabIndex = 6;
            this.button_Confirm.Text = "Confirm";
            this.button_Confirm.UseVisualStyleBackColor = true;
            this.button_Confirm.Click += new System.EventHandler(this.button_Confirm_Click);
            // 
            // button_Reset
            // 
            this.button_Reset.Location = new System.Drawing.Point(272, 39);
            this.button_Reset.Name = "button_Reset";
            this.button_Reset.Size = new System.Drawing.Size(55, 22);
            this.button_Reset.TabIndex = 7;
            this.button_Reset.Text = "Reset";
            this.button_Reset.UseVisualStyleBackColor = true;
            this.button_Reset.Click += new System.EventHandler(this.button_Reset_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(120, 160);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(165, 14);
            this.label2.TabIndex = 8;
            this.label2.Text = "Default password: admin";
            // 
            // Group_config
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 218);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button_Reset);
            this.Controls.Add(this.button_Confirm);
            this.Controls.Add(this.comboBox_Encryption);
            this.Controls.Add(this.textBox_webpassword);
            this.Controls.Add(this.textBox_wifipassword);
            this.Controls.Add(this.textBox_ssid);
            this.Controls.Add(this.textBox_group);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Group_config";
            this.Text = "Group config";
            this.Activated += new System.EventHandler(this.Group_config_Activated);
            this.Load += new System.EventHandler(this.Group_config_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
