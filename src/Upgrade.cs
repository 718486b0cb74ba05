/*
 * Shows a firmware upgrade dialog for one device model and starts a batch upgrade of the devices
 * listed in update_IPlist. On load, it reads the model from the parent's selected device row and
 * restores that model's last image from the config INI. Selecting a file checks the name's model
 * and version, then copies the image and any md5 file into MainForm.toolDir. The update button
 * re-validates, asks for confirmation and runs ACsshcom.exe hidden with a built argument string.
 * It then records the image in the INI so the next load preselects it.
 */
namespace ACtool {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using HotelSystemORM.Unitl;

    public class Upgrade : Form {
        private MainForm parent;
        private GroupBox groupBox1;
        private Label label1;
        private TextBox textBox_imagefile;
        private Button button_update;
        private Button button_select;
        private CheckBox checkBox_md5;
        private TextBox textBox_md5file;
        private Label label_iplist;
        private Label label2;
        private TextBox textBox_model;
        private Label label3;
        private TextBox textBox_number;
        private Label label4;
        private TextBox textBox_version;
        private CheckBox checkBox_update;

        /// <summary>
        /// Comma-separated device IPs. The caller sets it before the form loads; it is shown in
        /// label_iplist and passed at the head of the ACsshcom.exe arguments. Empty blocks the
        /// update.
        /// </summary>
        public string update_IPlist = "";
        /// <summary>
        /// Display-only count, copied into the read-only textBox_number on load.
        /// </summary>
        public string update_number = "0";
        private IContainer components = null;

        /// <summary>
        /// The parent supplies the device list, whose selection gives the model and gets status
        /// icons, and the textBox_comLine log.
        /// </summary>
        public Upgrade(MainForm parent) {
            this.InitializeComponent();
            this.parent = parent;
        }

        private void Upgrade_Load(object sender, EventArgs e) {
            // Each UI string holds two texts joined by '{'; MainForm.Languages_type picks which
            // one is shown.
            Text = "Update Firmware: Batch upgrade equipment{更新固件：批量升级设备".Split('{')[MainForm.Languages_type];
            label1.Text = "Upload compatible sysupgrade firmware to refresh the current system.\r\n\r\nSelect image file:{上传兼容固件刷新当前系统。\r\n\r\n选择固件文件".Split('{')[MainForm.Languages_type];
            groupBox1.Text = "Flash new firmware image{新固件映像".Split('{')[MainForm.Languages_type];
            button_select.Text = "Select image file{选择固件文件".Split('{')[MainForm.Languages_type];
            button_update.Text = "Upload firmware and update{上传固件和更新".Split('{')[MainForm.Languages_type];

            // Both check boxes start checked in InitializeComponent, so non-admins cannot untick
            // them: they always need an md5 file and always send start flag "1".
            if (MainForm.username != "admin")
            {
                checkBox_update.Visible = false;
                checkBox_md5.Visible = false;
            }

            // This needs at least one selected row in the parent list; sub-item 5 of the first one
            // is the model matched against the first 9 characters of image names.
            textBox_model.Text = parent.listView_DeviceList.SelectedItems[0].SubItems[5].Text;
            label_iplist.Text = this.update_IPlist.Replace(",", "    ");
            textBox_number.Text = this.update_number;
            if (textBox_model.Text != "") {
                // The INI section is the model and the key is "imagefile", the same pair
                // button_update_Click writes.
                IniFiles ini = new IniFiles(MainForm.config_file);
                textBox_imagefile.Text = ini.IniReadValue(textBox_model.Text, "imagefile");
                if (textBox_imagefile.Text != "") {
                    // A remembered image is kept only if it still exists in toolDir; otherwise the
                    // box is cleared and the update button stays disabled.
                    if (File.Exists(MainForm.toolDir + textBox_imagefile.Text)) {
                        textBox_imagefile.Text = ini.IniReadValue(textBox_model.Text, "imagefile");
                        // Characters 10 to 17 of the name are the version; for
                        // "ABCDEFGHI_12345678.img" that is "12345678".
                        textBox_version.Text = textBox_imagefile.Text.Substring(10, 8);
                        if (!checkBox_md5.Checked) {
                            button_update.Enabled = true;
                        }
                        // A matching .md5 file enables the button even when md5 is required.
                        if (File.Exists(MainForm.toolDir + textBox_imagefile.Text + ".md5")) {
                            textBox_md5file.Text = ini.IniReadValue(textBox_model.Text, "imagefile") + ".md5";
                            button_update.Enabled = true;
                        } else {
                            textBox_md5file.Text = "";
                        }
                    } else {
                        textBox_imagefile.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Validates one chosen image and stages it in toolDir.
        /// </summary>
        private void button_select_Click(object sender, EventArgs e) {
            // The button is disabled first, so any rejection below leaves it off.
            this.button_update.Enabled = false;
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = false;
            dialog.Title = "Please select the firmware file{请选择固件文件".Split('{')[MainForm.Languages_type];
            dialog.Filter = "image file(*.img)|*.img";
            if (dialog.ShowDialog() == DialogResult.OK) {
                // The boxes are cleared before checking, so a rejected file leaves no stale name.
                this.textBox_imagefile.Text = "";
                this.textBox_md5file.Text = "";
                this.textBox_version.Text = "";
                string[] filenames = dialog.FileNames;
                string filename = "";
                // Multiselect is false, so this runs at most once.
                foreach (string sfilename in filenames) {
                    // Keeps only the part after the last backslash or slash, the bare file name.
                    filename = sfilename.Substring(sfilename.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                    // A name too short to hold the model (chars 0-8) and the version (chars 10-17)
                    // is refused as a model mismatch.
                    if (filename.Length >= 18 && filename.Substring(0, 9) == textBox_model.Text) {
                        // The comparison is on text, so it orders versions correctly only while
                        // both are the same fixed width.
                        if (String.Compare(filename.Substring(10, 8), MainForm.FirmwareMinimumVersion) >= 0) {
                            // An existing copy in toolDir is kept, not overwritten.
                            if (!File.Exists(MainForm.toolDir + filename)) {
                                File.Copy(sfilename, MainForm.toolDir + filename);
                            }
                            // The md5 file is optional here; it is copied only if one sits beside
                            // the source image.
                            if (!File.Exists(MainForm.toolDir + filename + ".md5")) {
                                if (File.Exists(sfilename + ".md5")) {
                                    File.Copy(sfilename + ".md5", MainForm.toolDir + filename + ".md5");
                                }
                            }
                            if (File.Exists(MainForm.toolDir + filename)) {
                                if (!checkBox_md5.Checked) {
                                    this.button_update.Enabled = true;
                                }
                                this.textBox_imagefile.Text = filename;
                                this.textBox_version.Text = textBox_imagefile.Text.Substring(10, 8);
                                if (File.Exists(MainForm.toolDir + filename + ".md5")) {
                                    this.button_update.Enabled = true;
                                    this.textBox_md5file.Text = filename + ".md5";
                                }
                                MainForm.open_PromptBox("Select the file prompt{选择文件提示".Split('{')[MainForm.Languages_type], "Selected file:\r\n{选择文件\r\n".Split('{')[MainForm.Languages_type] + sfilename, "", "", 0);
                            } else {
                                MainForm.open_PromptBox("Select the file prompt{选择文件提示".Split('{')[MainForm.Languages_type], "The selected file does not exist, please copy it to the current directory:\r\n\r\n{选定的文件不存在，请将其复制到当前目录：\r\n\r\n".Split('{')[MainForm.Languages_type] + MainForm.toolDir, "", "", 0);
                            }
                        } else {
                            MainForm.open_PromptBox("", "Firmware version is lower than, not updatable!{固件版本较低，不可更新！".Split('{')[MainForm.Languages_type] + "\r\n\r\nCurrent version: " + filename.Substring(10, 8), "", "", 0);
                        }
                    } else {
                        MainForm.open_PromptBox("", "The firmware model does not match the device. Please re select it.{固件型号与设备不匹配。请重新选择它。".Split('{')[MainForm.Languages_type] + "\r\n\r\nDevice Model: " + textBox_model.Text + "\r\n\r\nCurrent model: " + filename.Substring(0, Math.Min(9, filename.Length)), "", "", 0);
                    }
                }
            }
            dialog.Dispose();
        }

        /// <summary>
        /// The checks run in order, and only the first failure is reported.
        /// </summary>
        private void button_update_Click(object sender, EventArgs e) {
            if (update_IPlist == "") {
                MainForm.open_PromptBox("", "IP update list is empty{IP更新列表为空".Split('{')[MainForm.Languages_type], "", "", 0);
            } else if (!File.Exists(MainForm.toolDir + textBox_imagefile.Text)) {
                MainForm.open_PromptBox("", "Firmware files do not exist{固件文件不存在".Split('{')[MainForm.Languages_type], "", "", 0);
            } else if (checkBox_md5.Checked && !File.Exists(MainForm.toolDir + textBox_imagefile.Text + ".md5")) {
                MainForm.open_PromptBox("", "Firmware md5 files do not exist{固件md5文件不存在".Split('{')[MainForm.Languages_type], "", "", 0);
            } else if (textBox_imagefile.Text.Substring(0, 9) != textBox_model.Text) {
                MainForm.open_PromptBox("", "The type of firmware to be updated is not consistent with the type of equipment.{要更新的固件型号与设备型号不一致。".Split('{')[MainForm.Languages_type], "", "", 0);
            } else {
                if (MainForm.open_PromptBox("", "Do you want to update the firmware of the current device? \r\n\r\n The updated version is: {您想更新当前设备的固件吗？\r\n\r\n更新的版本是：".Split('{')[MainForm.Languages_type] + textBox_imagefile.Text.Substring(10, 8) + "\r\nupdate IP list: \r\n" + update_IPlist, "", "", 1) == 1)
                {
                    // "1" or "0", appended after the image name as the last argument.
                    string update_start = "1";
                    if (!checkBox_update.Checked)
                    {
                        update_start = "0";
                    }

                    string str = "";
                    if (checkBox_md5.Checked)
                    {
                        // The arguments are the IP list, fixed tokens, the port from
                        // server_port_list[3], the operation name, the managing IP, and
                        // "image,flag". The two branches differ only in the operation name.
                        str = update_IPlist + " B1711D02 " + MainForm.server_port_list[3].ToString() + " 7 Batch_Update_Firmware_SFTP_md5 " + MainForm.ManagingIP + " " + textBox_imagefile.Text + "," + update_start;
                    }
                    else
                    {
                        str = update_IPlist + " B1711D02 " + MainForm.server_port_list[3].ToString() + " 7 Batch_Update_Firmware_SFTP " + MainForm.ManagingIP + " " + textBox_imagefile.Text + "," + update_start;
                    }
                    parent.textBox_comLine.AppendText("Manual update Firmware SFTP: " + str + "\r\n");
                    MainForm.StartProcess_Hidden("ACsshcom.exe", "", str);
                    // Every selected row gets image index 4, not only those in update_IPlist.
                    for (int i = 0; i < parent.listView_DeviceList.SelectedItems.Count; i++)
                    {
                        parent.listView_DeviceList.SelectedItems[i].ImageIndex = 4;
                    }

                    // This is saved only after the process is started, so a cancelled dialog
                    // leaves the INI unchanged.
                    IniFiles ini = new IniFiles(MainForm.config_file);
                    ini.IniWriteValue(textBox_model.Text, "imagefile", textBox_imagefile.Text);
                    Thread.Sleep(1000);
                    Close();
                }
            }
        }

        private void Upgrade_Activated(object sender, EventArgs e) {
            button_select.Focus();
        }

        /// <summary>
        /// The button is enabled only if the image exists and md5 is unchecked. A checked box with
        /// an empty md5 name resolves to the toolDir path itself, and File.Exists returns false for
        /// a directory, so this disables it.
        /// </summary>
        private void checkBox_md5_CheckedChanged(object sender, EventArgs e) {
            if (File.Exists(MainForm.toolDir + textBox_imagefile.Text)) {
                if (!checkBox_md5.Checked) {
                    button_update.Enabled = true;
                }
                if (checkBox_md5.Checked && !File.Exists(MainForm.toolDir + textBox_md5file.Text)) {
                    button_update.Enabled = false;
                }
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Both check boxes start checked and button_update starts disabled until
        /// a file passes the checks.
        /// </summary>
        private void InitializeComponent() {
            this.groupBox1 = new GroupBox();
            this.checkBox_update = new CheckBox();
            this.label4 = new Label();
            this.textBox_version = new TextBox();
            this.label3 = new Label();
            this.textBox_number = new TextBox();
            this.label2 = new Label();
            this.textBox_model = new TextBox();
            this.button_update = new Button();
            this.button_select = new Button();
            this.checkBox_md5 = new CheckBox();
            this.textBox_md5file = new TextBox();
            this.label1 = new Label();
            this.textBox_imagefile = new TextBox();
            this.label_iplist = new Label();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.checkBox_update);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.textBox_version);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.textBox_number);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBox_model);
            this.groupBox1.Controls.Add(this.button_update);
            this.groupBox1.Controls.Add(this.button_select);
            this.groupBox1.Controls.Add(this.checkBox_md5);
            this.groupBox1.Controls.Add(this.textBox_md5file);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBox_imagefile);
            this.groupBox1.Location = new Point(10, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(660, 0xb9);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Flash new firmware image";
            this.checkBox_update.AutoSize = true;
            this.checkBox_update.Checked = true;
            this.checkBox_update.CheckState = CheckState.Checked;
            this.checkBox_update.Location = new Point(0x12, 150);
            this.checkBox_update.Name = "checkBox_update";
            this.checkBox_update.Size = new Size(0x47, 0x12);
            this.checkBox_update.TabIndex = 14;
            this.checkBox_update.Text = "update";
            this.checkBox_update.UseVisualStyleBackColor = true;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0x1f2, 0x77);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x3b, 14);
            this.label4.TabIndex = 13;
            this.label4.Text = "Version:";
            this.textBox_version.Location = new Point(560, 0x73);
            this.textBox_version.Name = "textBox_version";
            this.textBox_version.ReadOnly = true;
            this.textBox_version.Size = new Size(0x55, 0x16);
            this.textBox_version.TabIndex = 12;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x1f0, 60);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x3d, 14);
            this.label3.TabIndex = 11;
            this.label3.Text = "Number:";
            this.textBox_number.Location = new Point(560, 0x37);
            this.textBox_number.Name = "textBox_number";
            this.textBox_number.ReadOnly = true;
            this.textBox_number.Size = new Size(0x55, 0x16);
            this.textBox_number.TabIndex = 10;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x1f8, 0x59);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x31, 14);
            this.label2.TabIndex = 7;
            this.label2.Text = "Model:";
            this.textBox_model.Location = new Point(560, 0x55);
            this.textBox_model.Name = "textBox_model";
            this.textBox_model.ReadOnly = true;
            this.textBox_model.Size = new Size(0x55, 0x16);
            this.textBox_model.TabIndex = 6;
            this.button_update.Enabled = false;
            this.button_update.Location = new Point(0x1a9, 150);
            this.button_update.Name = "button_update";
            this.button_update.Size = new Size(220, 0x16);
            this.button_update.TabIndex = 5;
            this.button_update.Text = "Upload firmware and update";
            this.button_update.UseVisualStyleBackColor = true;
            this.button_update.Click += new EventHandler(this.button_update_Click);
            this.button_select.Location = new Point(0xe4, 150);
            this.button_select.Name = "button_select";
            this.button_select.Size = new Size(140, 0x16);
            this.button_select.TabIndex = 4;
            this.button_select.Text = "Select image file";
            this.button_select.UseVisualStyleBackColor = true;
            this.button_select.Click += new EventHandler(this.button_select_Click);
            this.checkBox_md5.AutoSize = true;
            this.checkBox_md5.Checked = true;
            this.checkBox_md5.CheckState = CheckState.Checked;
            this.checkBox_md5.Location = new Point(100, 150);
            this.checkBox_md5.Name = "checkBox_md5";
            this.checkBox_md5.Size = new Size(0x4b, 0x12);
            this.checkBox_md5.TabIndex = 3;
            this.checkBox_md5.Text = "md5 file";
            this.checkBox_md5.UseVisualStyleBackColor = true;
            this.checkBox_md5.CheckedChanged += new EventHandler(this.checkBox_md5_CheckedChanged);
            this.textBox_md5file.Location = new Point(15, 0x73);
            this.textBox_md5file.Name = "textBox_md5file";
            this.textBox_md5file.ReadOnly = true;
            this.textBox_md5file.Size = new Size(0x19e, 0x16);
            this.textBox_md5file.TabIndex = 2;
            this.label1.Location = new Point(15, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x1db, 60);
            this.label1.TabIndex = 1;
            this.label1.Text = "Upload compatible sysupgrade firmware to refresh the current system.\r\n\r\nSelect image file:";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            this.textBox_imagefile.Location = new Point(15, 0x55);
            this.textBox_imagefile.Name = "textBox_imagefile";
            this.textBox_imagefile.ReadOnly = true;
            this.textBox_imagefile.Size = new Size(0x19e, 0x16);
            this.textBox_imagefile.TabIndex = 0;
            this.label_iplist.BorderStyle = BorderStyle.Fixed3D;
            this.label_iplist.Location = new Point(10, 0xcd);
            this.label_iplist.Name = "label_iplist";
            this.label_iplist.Size = new Size(660, 100);
            this.label_iplist.TabIndex = 2;
            this.label_iplist.TextAlign = ContentAlignment.MiddleLeft;
            base.AutoScaleDimensions = new SizeF(8f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(680, 0x139);
            base.Controls.Add(this.label_iplist);
            base.Controls.Add(this.groupBox1);
            this.Font = new Font("Verdana", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Margin = new Padding(4, 3, 4, 3);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Upgrade";
            this.Text = "Update Firmware: Batch upgrade equipment";
            base.Activated += new EventHandler(this.Upgrade_Activated);
            base.Load += new EventHandler(this.Upgrade_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
