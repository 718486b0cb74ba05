/*
 * Lets the user pick a 2.4 GHz channel and a transmit power for the selected devices and pushes
 * them through ACsshcom.exe. The caller presets Channel, Power and sn, and Load preselects the
 * matching combo items. On confirm, the chosen values go into the config_sn INI per device and one
 * command is sent for all qualifying rows, unless a single device's values are unchanged.
 */
namespace ACtool {
    using HotelSystemORM.Unitl;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class WiFi_Channel_Power : Form {
        private MainForm parent;
        private Label label1;
        private ComboBox comboBox_Channel;
        private ComboBox comboBox_Power;
        private Button button_Confirm;

        /// <summary>
        /// These hold bare leading tokens such as "6", "auto" or "20", not whole combo texts.
        /// </summary>
        public string Channel = "";
        public string Power = "";
        public string sn = "";
        private IContainer components = null;

        public WiFi_Channel_Power(MainForm parent) {
            this.InitializeComponent();
            this.parent = parent;
        }

        private void WiFi_Channel_Power_Load(object sender, EventArgs e) {
            Text = "WiFi Channel and Power{无线信道和功率".Split('{')[MainForm.Languages_type];
            comboBox_Channel.Items.Add("auto");
            // Channel i is at 2407 + 5i MHz; for example, channel 6 is 2437 MHz.
            for (int i = 1; i <= 13; i++) {
                comboBox_Channel.Items.Add(i + " (" + (2407 + i * 5) + " MHz)");
            }

            // Each combo is walked until an item's first space-separated token matches. If none
            // matches, the last item stays selected.
            if (Channel != "" || Power != "") {
                for (int i = 0; i < comboBox_Channel.Items.Count; i++) {
                    comboBox_Channel.SelectedIndex = i;
                    if (Channel == comboBox_Channel.Text.Split(' ')[0])
                        break;
                }

                for (int i = 0; i < comboBox_Power.Items.Count; i++) {
                    comboBox_Power.SelectedIndex = i;
                    if (Power == comboBox_Power.Text.Split(' ')[0])
                        break;
                }
            } else {
                comboBox_Channel.SelectedIndex = 0;
                // There are 27 power items, so index 24 selects "28 dBm (630 mW)".
                comboBox_Power.SelectedIndex = comboBox_Power.Items.Count - 3;
            }
        }

        private void button_Confirm_Click(object sender, EventArgs e) {
            IniFiles ini = new IniFiles(MainForm.config_sn);
            // If a single device's values are unchanged, they are only saved under sn and no
            // command is sent.
            if (parent.listView_DeviceList.SelectedItems.Count == 1) {
                if (Channel == comboBox_Channel.Text.Split(' ')[0] && Power == comboBox_Power.Text.Split(' ')[0]) {
                    ini.IniWriteValue(this.sn, "Channel", this.Channel);
                    ini.IniWriteValue(this.sn, "Power", this.Power);
                    Close();
                    return;
                }
            }

            this.Channel = comboBox_Channel.Text.Split(' ')[0];
            this.Power = comboBox_Power.Text.Split(' ')[0];
            string devicelist = "";
            for (int i = 0; i < parent.listView_DeviceList.SelectedItems.Count; i++) {
                // Rows need sub-items 1 and 3. Sub-item 3 is the INI section, and sub-item 0 is
                // collected into a comma-terminated device list.
                if (parent.listView_DeviceList.SelectedItems[i].SubItems[1].Text != ""
                 && parent.listView_DeviceList.SelectedItems[i].SubItems[3].Text != "") {
                    // The first device that takes the values asks for confirmation; answering no
                    // leaves the INI, the list and the devices as they were.
                    if (devicelist == "" && MainForm.open_PromptBox("", "Are you sure you want to modify the current data?", "", "", 1) != 1) {
                        break;
                    }
                    ini.IniWriteValue(parent.listView_DeviceList.SelectedItems[i].SubItems[3].Text, "Channel", Channel);
                    ini.IniWriteValue(parent.listView_DeviceList.SelectedItems[i].SubItems[3].Text, "Power", Power);
                    // Sub-item 2 is blanked for each updated row.
                    parent.listView_DeviceList.SelectedItems[i].SubItems[2].Text = "";
                    devicelist += parent.listView_DeviceList.SelectedItems[i].SubItems[0].Text + ",";
                }
            }

            if (devicelist != "") {
                // A single command covers every collected device. It ends with "channel,power",
                // for example "auto,28".
                string command = devicelist + " B1711D02 " + MainForm.server_port_list[2] + " 1 wifi_channel 0 " + Channel + "," + Power;
                parent.textBox_comLine.AppendText("Wi-Fi Channel setup: " + command + "\r\n");
                MainForm.StartProcess_Hidden("ACsshcom.exe", "", command);
            }

            Close();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.label1 = new Label();
            this.comboBox_Channel = new ComboBox();
            this.comboBox_Power = new ComboBox();
            this.button_Confirm = new Button();
            base.SuspendLayout();
            this.label1.Location = new Point(1, 9);
            this.label1.Name = "label1";
            this.label1.RightToLeft = RightToLeft.No;
            this.label1.Size = new Size(0x58, 0x39);
            this.label1.TabIndex = 1;
            this.label1.Text = "Channel: \r\n\r\nPower: ";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            this.comboBox_Channel.FormattingEnabled = true;
            this.comboBox_Channel.Location = new Point(0x5f, 12);
            this.comboBox_Channel.Name = "comboBox_Channel";
            this.comboBox_Channel.Size = new Size(180, 0x16);
            this.comboBox_Channel.TabIndex = 6;
            this.comboBox_Power.FormattingEnabled = true;
            this.comboBox_Power.Items.AddRange(new object[]
            {
                "0 dBm (1 mW)",
                "4 dBm (2 mW)",
                "5 dBm (3 mW)",
                "7 dBm ( 5mW)",
                "8 dBm (6 mW)",
                "9 dBm (7 mW)",
                "10 dBm (10 mW)",
                "11 dBm (12 mW)",
                "12 dBm (15 mW)",
                "13 dBm (19 mW)",
                "14 dBm (25 mW)",
                "15 dBm (31 mW)",
                "16 dBm (39 mW)",
                "17 dBm (50 mW)",
                "18 dBm (63 mW)",
                "19 dBm (79 mW)",
                "20 dBm (100 mW)",
                "21 dBm (125 mW)",
                "22 dBm (158 mW)",
                "23 dBm (199 mW)",
                "24 dBm (251 mW)",
                "25 dBm (316 mW)",
                "26 dBm (398 mW)",
                "27 dBm (501 mW)",
                "28 dBm (630 mW)",
                "29 dBm (794 mW)",
                "30 dBm (1000 mW)"
            });
            this.comboBox_Power.Location = new Point(0x5f, 40);
            this.comboBox_Power.Name = "comboBox_Power";
            this.comboBox_Power.Size = new Size(180, 0x16);
            this.comboBox_Power.TabIndex = 7;
            this.button_Confirm.Location = new Point(0x71, 70);
            this.button_Confirm.Name = "button_Confirm";
            this.button_Confirm.Size = new Size(0x6f, 0x17);
            this.button_Confirm.TabIndex = 8;
            this.button_Confirm.Text = "Confirm";
            this.button_Confirm.UseVisualStyleBackColor = true;
            this.button_Confirm.Click += new EventHandler(this.button_Confirm_Click);
            base.AutoScaleDimensions = new SizeF(8f, 14f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(290, 100);
            base.Controls.Add(this.button_Confirm);
            base.Controls.Add(this.comboBox_Power);
            base.Controls.Add(this.comboBox_Channel);
            base.Controls.Add(this.label1);
            this.Font = new Font("Verdana", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Margin = new Padding(4, 3, 4, 3);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "WiFi_Channel_Power";
            this.Text = "WiFi Channel and Power";
            base.Load += new EventHandler(this.WiFi_Channel_Power_Load);
            base.ResumeLayout(false);
        }
    }
}
