/*
 * Moves the devices selected in the main form's list into another group, or out of any group, and
 * sends the group's Wi-Fi and web settings to them. Load shows the current group name and fills
 * the target list with a blank entry plus the parent's group names. Picking a target loads that
 * group's stored settings from the config_group INI file. Confirm validates the fields and writes
 * the group section. It then updates each qualifying selected row, plus that row's sections in the
 * config_sn and sn_list files keyed by column 3's text, and finally starts ACsshcom.exe once with
 * all qualifying devices.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ACtool
{
    public class Group_migration_operation : Form
    {
        /// <summary>
        /// Read for its device list, group list and command log; this form changes the parent's
        /// selected rows in place.
        /// </summary>
        private MainForm parent;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_group;
        private System.Windows.Forms.ComboBox comboBox_Encryption;
        private System.Windows.Forms.TextBox textBox_webpassword;
        private System.Windows.Forms.TextBox textBox_wifipassword;
        private System.Windows.Forms.TextBox textBox_ssid;
        private System.Windows.Forms.ComboBox comboBox_group;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button_Confirm;

        /// <summary>
        /// Set by the caller before Load; it is only shown in a read-only box and plays no part in
        /// the migration.
        /// </summary>
        public string Groupname = "";

        private System.ComponentModel.IContainer components = null;

        public Group_migration_operation(MainForm parent)
        {
            InitializeComponent();

            this.parent = parent;
        }

        private void Group_migration_operation_Load(object sender, EventArgs e)
        {
            this.Text = "Group migration operation{组迁移操作".Split('{')[MainForm.Languages_type];

            textBox_group.Text = Groupname;

            // The blank first item is the no-group choice; button_Confirm_Click treats an empty
            // selection as removing the group.
            comboBox_group.Items.Add("");
            for (int i = 0; i < parent.listBox_group.Items.Count; i++)
            {
                comboBox_group.Items.Add(parent.listBox_group.Items[i].ToString());
            }
        }

        private void comboBox_group_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing the blank entry clears the fields but leaves their Enabled state as the
            // previous group choice set it.
            if(comboBox_group.Text == "")
            {
                textBox_ssid.Text = "";
                comboBox_Encryption.SelectedIndex = 0;
                textBox_wifipassword.Text = "";
                textBox_webpassword.Text = "";
            }
            else
            {
                HotelSystemORM.Unitl.IniFiles inifile = new HotelSystemORM.Unitl.IniFiles(MainForm.config_group);

                textBox_ssid.Text = inifile.IniReadValue(comboBox_group.Text, "ssid");

                // A group with no stored SSID is treated as new, so its fields are opened for
                // entry. A group that already has an SSID keeps the fields locked to the stored
                // values.
                if (textBox_ssid.Text == "" && comboBox_group.Text != "")
                {
                    textBox_ssid.Enabled = true;
                    comboBox_Encryption.Enabled = true;
                    textBox_wifipassword.Enabled = true;
                    textBox_webpassword.Enabled = true;
                }
                else
                {
                    textBox_ssid.Enabled = false;
                    comboBox_Encryption.Enabled = false;
                    textBox_wifipassword.Enabled = false;
                    textBox_webpassword.Enabled = false;
                }

                textBox_wifipassword.Text = inifile.IniReadValue(comboBox_group.Text, "wifipassword");
                textBox_webpassword.Text = inifile.IniReadValue(comboBox_group.Text, "webpassword");
                // An unset web password is shown as "admin", matching the hint in label2, and is
                // saved as that value if confirmed.
                if (textBox_webpassword.Text == "")
                {
                    textBox_webpassword.Text = "admin";
                }

                //将加密方式转换成下拉框选项
                switch (inifile.IniReadValue(comboBox_group.Text, "Encryption"))
                {
                    // The INI values map to the combo order set in InitializeComponent: psk is 1,
                    // psk2 is 2 and psk-mixed is 3. Anything else, including a missing key,
                    // selects "NO Encryption".
                    case "psk":
                        {
                            comboBox_Encryption.SelectedIndex = 1;
                            break;
                        }
                    case "psk2":
                        {
                            comboBox_Encryption.SelectedIndex = 2;
                            break;
                        }
                    case "psk-mixed":
                        {
                            comboBox_Encryption.SelectedIndex = 3;
                            break;
                        }
                    default:
                        {
                            comboBox_Encryption.SelectedIndex = 0;
                            break;
                        }
                }
            }
        }

        private void button_Confirm_Click(object sender, EventArgs e)
        {
            // Three INI files take part: the group section goes to config_group, and per-device
            // sections go to config_sn and sn_list.
            HotelSystemORM.Unitl.IniFiles inifile_group = new HotelSystemORM.Unitl.IniFiles(MainForm.config_group);
            HotelSystemORM.Unitl.IniFiles inifile_sn = new HotelSystemORM.Unitl.IniFiles(MainForm.config_sn);
            HotelSystemORM.Unitl.IniFiles inifile_list = new HotelSystemORM.Unitl.IniFiles(MainForm.sn_list);

            string groupssid;
            string wifipassword;
            string group_encryption;
            string webpassword;

            if (comboBox_group.Text == "")
            {
                // Only a prompt result of 1 goes ahead; any other answer leaves the form open with
                // nothing changed.
                if (MainForm.open_PromptBox("", "Are you sure you want to remove the selected device group?{您确定要删除选定的设备组吗？".Split('{')[MainForm.Languages_type] + "\r\n\r\n" + "The original data will not change when the device is set into a non group state. {当设备设置为非组状态时，原始数据不会改变。".Split('{')[MainForm.Languages_type], "", "", 1) == 1)
                {
                    string sn = "";

                    //设置为非组状态的时候，判断以下信息是否合法，比较繁琐，故没有判读。如果数据丢失，迁移的时候可以重新设置。
                    for (int i = 0; i < parent.listView_DeviceList.SelectedItems.Count; i++)
                    {
                        // Only the group column and the group keys are cleared; each device's
                        // stored SSID and passwords stay in both files.
                        parent.listView_DeviceList.SelectedItems[i].SubItems[7].Text = "";

                        sn = parent.listView_DeviceList.SelectedItems[i].SubItems[3].Text;
                        inifile_sn.IniWriteValue(sn, "group", "");
                        inifile_list.IniWriteValue(sn, "group", "");
                    }

                    this.Close();
                }
            }
            else
            {
                //选择加密方式
                group_encryption = "";
                // The reverse of the mapping in comboBox_group_SelectedIndexChanged; index 0, or
                // -1 when nothing is selected, becomes "none".
                switch (comboBox_Encryption.SelectedIndex)
                {
                    case 1:
                        group_encryption = "psk";

                        break;
                    case 2:
                        group_encryption = "psk2";

                        break;
                    case 3:
                        group_encryption = "psk-mixed";

                        break;
                    default:
                        group_encryption = "none";

                        break;
                }

                groupssid = textBox_ssid.Text;
                // Each failed check shows a prompt, focuses the field and returns, with the form
                // still open and nothing written.
                if (groupssid == "" || processing_text.Special_character_detection(groupssid, MainForm.Special_character))
                {
                    MainForm.open_PromptBox("", "Please enter the name of the SSID that you want to modify. You can't empty or enter the following special characters: {请输入您要修改的SSID名称。不能为空或输入以下特殊字符：".Split('{')[MainForm.Languages_type] + MainForm.Special_character, "", "", 0);
                    textBox_ssid.Focus();
                    return;
                }

                wifipassword = textBox_wifipassword.Text;
                // A Wi-Fi password is required unless the encryption is none.
                if(wifipassword== "" && group_encryption != "none")
                {
                    MainForm.open_PromptBox("", "Please enter the password that needs to be modified, not less than 8 characters.{请输入需要修改的密码，不少于8个字符。".Split('{')[MainForm.Languages_type], "", "", 0);
                    textBox_wifipassword.Focus();
                    return;
                }

                // Any non-empty password is checked even without encryption. For example, "abc"
                // fails on length, while "abcdefgh" passes if it holds none of the
                // Special_character characters.
                if (wifipassword != "")
                {
                    if ((wifipassword.Length < 8) || processing_text.Special_character_detection(wifipassword, MainForm.Special_character))
                    {
                        MainForm.open_PromptBox("", "The password should not be less than 8 characters, and the following special characters can not be entered: {密码不应少于8个字符，不能输入下列特殊字符：".Split('{')[MainForm.Languages_type] + MainForm.Special_character, "", "", 0);
                        textBox_wifipassword.Focus();
                        return;
                    }
                }

                webpassword = textBox_webpassword.Text;
                if(webpassword == "" || processing_text.Special_character_detection(webpassword, MainForm.Special_character))
                {
                    MainForm.open_PromptBox("", "Please enter the name of the web password that you want to modify. You can't empty or enter the following special characters: {请输入要修改的Web密码的名称。不能为空或输入以下特殊字符：".Split('{')[MainForm.Languages_type] + MainForm.Special_character, "", "", 0);
                    textBox_webpassword.Focus();
                    return;
                }  

                // After confirmation the group section is written before any device is checked, so
                // it is stored even when no selected device qualifies.
                if (MainForm.open_PromptBox("", "Are you sure you want to modify the current data?{您确定要修改当前数据吗？".Split('{')[MainForm.Languages_type] + "\r\n\r\n" + "web password : " + webpassword, "", "", 1) == 1)
                {
                    //先修改组的数据
                    inifile_group.IniWriteValue(comboBox_group.Text, "ssid", groupssid);
                    inifile_group.IniWriteValue(comboBox_group.Text, "Encryption", group_encryption);
                    inifile_group.IniWriteValue(comboBox_group.Text, "wifipassword", wifipassword);
                    inifile_group.IniWriteValue(comboBox_group.Text, "webpassword", webpassword);

                    //修改设备数据
                    string sn = "";

                    string devicelist_sn = "";
                    for (int i = 0; i < parent.listView_DeviceList.SelectedItems.Count; i++)
                    {
                        // A row is migrated only if column 1 is non-empty and column 6 does not
                        // sort below FirmwareMinimumVersion. string.Compare orders the two as
                        // text, so "1.10" sorts below "1.9". Rows that are skipped keep their old
                        // group and stored values.
                        if (parent.listView_DeviceList.SelectedItems[i].SubItems[1].Text != "" && !(string.Compare(parent.listView_DeviceList.SelectedItems[i].SubItems[6].Text, MainForm.FirmwareMinimumVersion) < 0))
                        {
                            // Column 2 is emptied. Columns 7, 11, 12, 13 and 15 take the group,
                            // SSID, Wi-Fi password, encryption and web password, the same values
                            // written to the INI sections below.
                            parent.listView_DeviceList.SelectedItems[i].SubItems[2].Text = "";
                            parent.listView_DeviceList.SelectedItems[i].SubItems[7].Text = comboBox_group.Text;
                            parent.listView_DeviceList.SelectedItems[i].SubItems[11].Text = groupssid;
                            parent.listView_DeviceList.SelectedItems[i].SubItems[12].Text = wifipassword;
                            parent.listView_DeviceList.SelectedItems[i].SubItems[13].Text = group_encryption;
                            parent.listView_DeviceList.SelectedItems[i].SubItems[15].Text = webpassword;

                            sn = parent.listView_DeviceList.SelectedItems[i].SubItems[3].Text;
                            inifile_sn.IniWriteValue(sn, "group", comboBox_group.Text);
                            inifile_sn.IniWriteValue(sn, "ssid", groupssid);
                            inifile_sn.IniWriteValue(sn, "Encryption", group_encryption);
                            inifile_sn.IniWriteValue(sn, "wifipassword", wifipassword);
                            inifile_sn.IniWriteValue(sn, "webpassword", webpassword);

                            inifile_list.IniWriteValue(sn, "group", comboBox_group.Text);
                            inifile_list.IniWriteValue(sn, "ssid", groupssid);
                            inifile_list.IniWriteValue(sn, "Encryption", group_encryption);
                            inifile_list.IniWriteValue(sn, "wifipassword", wifipassword);
                            inifile_list.IniWriteValue(sn, "webpassword", webpassword);

                            // Column 0 values each get a trailing comma, so two rows give "a,b,".
                            // An empty result means no row qualified, and no command is started.
                            devicelist_sn += parent.listView_DeviceList.SelectedItems[i].SubItems[0].Text + ",";

                        }
                    }

                    //给设备下发组的数据
                    if(devicelist_sn != "")
                    {
                        // This escaping applies only to the command line; the INI files and list
                        // rows above hold the unescaped values. The encryption value is one of
                        // four fixed words and is left as is.
                        groupssid = processing_text.Special_character_replace_16(groupssid);
                        wifipassword = processing_text.Special_character_replace_16(wifipassword);
                        webpassword = processing_text.Special_character_replace_16(webpassword);

                        // The arguments are the device list, a fixed token, the third entry of
                        // server_port_list and the operation fields. Last come the four settings,
                        // joined by commas in the order SSID, Wi-Fi password, encryption, web
                        // password.
                        string arg = devicelist_sn + " B1711D02 " + MainForm.server_port_list[2] + " 1 " + "group_modify" + " 0 " + groupssid + "," + wifipassword + "," + group_encryption + "," + webpassword;
                        // Same command with both passwords replaced by ***, for the log in
                        // textBox_comLine.
                        string arg_display = devicelist_sn + " B1711D02 " + MainForm.server_port_list[2] + " 1 " + "group_modify" + " 0 " + groupssid + ",***," + group_encryption + ",***";
                        parent.textBox_comLine.AppendText("Group migration config: " + arg_display + "\r\n");
                        MainForm.StartProcess_Hidden("ACsshcom.exe", "", arg);
                    }

                    // Reached after confirmation whether or not a command was started; declining
                    // the prompt keeps the form open.
                    this.Close();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The item order of comboBox_Encryption set here is what both encryption mappings index
        /// into.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_group = new System.Windows.Forms.TextBox();
            this.comboBox_Encryption = new System.Windows.Forms.ComboBox();
            this.textBox_webpassword = new System.Windows.Forms.TextBox();
            this.textBox_wifipassword = new System.Windows.Forms.TextBox();
            this.textBox_ssid = new System.Windows.Forms.TextBox();
            this.comboBox_group = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button_Confirm = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 5);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label1.Size = new System.Drawing.Size(158, 172);
            this.label1.TabIndex = 1;
            this.label1.Text = "Current group name:\r\n\r\nMigration to group: \r\n\r\nSSID: \r\n\r\nEncryption: \r\n\r\nWi-Fi password: \r\n\r\nWeb password: ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_group
            // 
            this.textBox_group.Location = new System.Drawing.Point(164, 10);
            this.textBox_group.MaxLength = 20;
            this.textBox_group.Name = "textBox_group";
            this.textBox_group.ReadOnly = true;
            this.textBox_group.Size = new System.Drawing.Size(180, 22);
            this.textBox_group.TabIndex = 2;
            // 
            // comboBox_Encryption
            // 
            this.comboBox_Encryption.FormattingEnabled = true;
            this.comboBox_Encryption.Items.AddRange(new object[] {
            "NO Encryption",
            "WPA-PSK",
            "WPA2-PSK",
            "WPA-PSK/WPA2-PSK Mixed"});
            this.comboBox_Encryption.Location = new System.Drawing.Point(164, 96);
            this.comboBox_Encryption.Name = "comboBox_Encryption";
            this.comboBox_Encryption.Size = new System.Drawing.Size(180, 22);
            this.comboBox_Encryption.TabIndex = 9;
            // 
            // textBox_webpassword
            // 
            this.textBox_webpassword.Location = new System.Drawing.Point(164, 152);
            this.textBox_webpassword.MaxLength = 32;
            this.textBox_webpassword.Name = "textBox_webpassword";
            this.textBox_webpassword.PasswordChar = '*';
            this.textBox_webpassword.Size = new System.Drawing.Size(180, 22);
            this.textBox_webpassword.TabIndex = 8;
            // 
            // textBox_wifipassword
            // 
            this.textBox_wifipassword.Location = new System.Drawing.Point(164, 124);
            this.textBox_wifipassword.MaxLength = 32;
            this.textBox_wifipassword.Name = "textBox_wifipassword";
            this.textBox_wifipassword.Size = new System.Drawing.Size(180, 22);
            this.textBox_wifipassword.TabIndex = 7;
            // 
            // textBox_ssid
            // 
            this.textBox_ssid.Location = new System.Drawing.Point(164, 66);
            this.textBox_ssid.MaxLength = 32;
            this.textBox_ssid.Name = "textBox_ssid";
            this.textBox_ssid.Size = new System.Drawing.Size(150, 22);
            this.textBox_ssid.TabIndex = 6;
            // 
            // comboBox_group
            // 
            this.comboBox_group.FormattingEnabled = true;
            this.comboBox_group.Location = new System.Drawing.Point(164, 38);
            this.comboBox_group.Name = "comboBox_group";
            this.comboBox_group.Size = new System.Drawing.Size(180, 22);
            this.comboBox_group.TabIndex = 10;
            this.comboBox_group.SelectedIndexChanged += new System.EventHandler(this.comboBox_group_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(164, 182);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(165, 14);
            this.label2.TabIndex = 12;
            this.label2.Text = "Default password: admin";
            // 
            // button_Confirm
            // 
            this.button_Confirm.Location = new System.Drawing.Point(189, 207);
            this.button_Confirm.Name = "button_Confirm";
            this.button_Confirm.Size = new System.Drawing.Size(100, 25);
            this.button_Confirm.TabIndex = 11;
            this.button_Confirm.Text = "Confirm";
            this.button_Confirm.UseVisualStyleBackColor = true;
            this.button_Confirm.Click += new System.EventHandler(this.button_Confirm_Click);
            // 
            // Group_migration_operation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 240);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.button_Confirm);
            this.Controls.Add(this.comboBox_group);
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
            this.Name = "Group_migration_operation";
            this.Text = "Group migration operation";
            this.Load += new System.EventHandler(this.Group_migration_operation_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
