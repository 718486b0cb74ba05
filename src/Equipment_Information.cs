/*
 * Shows the selected row of the main form's device list as read-only fields in two captioned
 * columns. Load copies each field from a fixed sub-item index of
 * parent.listView_DeviceList.SelectedItems[0]. The form must therefore be opened while a row is
 * selected. The values are a snapshot and do not follow later list changes.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ACtool
{
	public class Equipment_Information : Form
	{
        /// <summary>
        /// Supplies listView_DeviceList. With no selected row, SelectedItems[0] throws when Load
        /// runs.
        /// </summary>
        private MainForm parent;
        private System.Windows.Forms.Label label_Left;
        private System.Windows.Forms.Label label_Right;
        private System.Windows.Forms.TextBox textBox_IP;
        private System.Windows.Forms.TextBox textBox_State;
        private System.Windows.Forms.TextBox textBox_Host;
        private System.Windows.Forms.TextBox textBox_SN;
        private System.Windows.Forms.TextBox textBox_group;
        private System.Windows.Forms.TextBox textBox_Vol;
        private System.Windows.Forms.TextBox textBox_Model;
        private System.Windows.Forms.TextBox textBox_MAC;
        private System.Windows.Forms.TextBox textBox_Mode;
        private System.Windows.Forms.TextBox textBox_UPtime;
        private System.Windows.Forms.TextBox textBox_location;
        private System.Windows.Forms.TextBox textBox9;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.TextBox textBox14;
        private System.Windows.Forms.TextBox textBox15;
        private System.Windows.Forms.TextBox textBox_Power;
        private System.Windows.Forms.TextBox textBox_Channel;
        /// <summary>
        /// Masked with asterisks, while the Wi-Fi password box in the same column shows plain text.
        /// </summary>
        private System.Windows.Forms.TextBox textBox_Webpassword;
        private System.Windows.Forms.TextBox textBox_Encryption;
        private System.Windows.Forms.TextBox textBox_WiFiPassword;
        private System.Windows.Forms.TextBox textBox_SSID;
        private System.Windows.Forms.TextBox textBox_Cloud;
    
		public Equipment_Information(MainForm parent)
		{
			InitializeComponent();
            this.parent = parent;
		}

		private void Equipment_Information_Load(object sender, EventArgs e)
		{
			this.Text =("Equipment Information,设备信息").Split(',')[MainForm.Languages_type];
			// Captions run top to bottom in the same order as the text boxes' Y positions, from IP
			// at 20 down to Mode at 300. A caption added or moved here needs its box moved to
			// match.
			label_Left.Text = "\r\nIP:\r\n\r\nState:\r\n\r\nSN:\r\n\r\nHost:\r\n\r\nMAC:\r\n\r\nModel:\r\n\r\nVol:\r\n\r\ngroup:\r\n\r\nlocation:\r\n\r\nUPtime:\r\n\r\nMode:\r\n\r\n";
			
			// Sub-items are not read in column order: index 2 is skipped and MAC comes from 18.
			// Each row therefore needs at least 19 sub-items, or these reads throw.
			textBox_IP.Text 	= parent.listView_DeviceList.SelectedItems[0].SubItems[0].Text;
			textBox_State.Text 	= parent.listView_DeviceList.SelectedItems[0].SubItems[1].Text;
			textBox_SN.Text 	= parent.listView_DeviceList.SelectedItems[0].SubItems[3].Text;
			textBox_Host.Text 	= parent.listView_DeviceList.SelectedItems[0].SubItems[4].Text;
			textBox_MAC.Text 	= parent.listView_DeviceList.SelectedItems[0].SubItems[18].Text;
			textBox_Model.Text 	= parent.listView_DeviceList.SelectedItems[0].SubItems[5].Text;
			textBox_Vol.Text 	= parent.listView_DeviceList.SelectedItems[0].SubItems[6].Text;
			textBox_group.Text 	= parent.listView_DeviceList.SelectedItems[0].SubItems[7].Text;
			textBox_location.Text 	= parent.listView_DeviceList.SelectedItems[0].SubItems[8].Text;
			textBox_UPtime.Text 	= parent.listView_DeviceList.SelectedItems[0].SubItems[9].Text;
			textBox_Mode.Text 	= parent.listView_DeviceList.SelectedItems[0].SubItems[10].Text;
			
			// The right column follows the same layout rule, from Cloud at the top down to Power.
			label_Right.Text = "\r\nCloud:\r\n\r\nSSID:\r\n\r\nWi-Fi Password:\r\n\r\nEncryption:\r\n\r\nWeb password:\r\n\r\nChannel:\r\n\r\nPower:\r\n\r\n";
			// Cloud comes from index 14 although it sits above SSID from index 11. The caption
			// order, not the column order, decides where each value appears.
			textBox_Cloud.Text 	= parent.listView_DeviceList.SelectedItems[0].SubItems[14].Text;
			textBox_SSID.Text 	= parent.listView_DeviceList.SelectedItems[0].SubItems[11].Text;
			textBox_WiFiPassword.Text 	= parent.listView_DeviceList.SelectedItems[0].SubItems[12].Text;
			textBox_Encryption.Text 	= parent.listView_DeviceList.SelectedItems[0].SubItems[13].Text;
			textBox_Webpassword.Text 	= parent.listView_DeviceList.SelectedItems[0].SubItems[15].Text;
			textBox_Channel.Text 	= parent.listView_DeviceList.SelectedItems[0].SubItems[16].Text;
			textBox_Power.Text 	= parent.listView_DeviceList.SelectedItems[0].SubItems[17].Text;
		}
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// components is never assigned in this class, so only base.Dispose does any work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        
        /// <summary>
        /// Both captions start as placeholders that Load overwrites, and textBox9, textBox13,
        /// textBox14 and textBox15 are created hidden.
        /// </summary>
        private void InitializeComponent()
        {
			this.label_Left = new System.Windows.Forms.Label();
			this.label_Right = new System.Windows.Forms.Label();
			this.textBox_IP = new System.Windows.Forms.TextBox();
			this.textBox_State = new System.Windows.Forms.TextBox();
			this.textBox_Host = new System.Windows.Forms.TextBox();
			this.textBox_SN = new System.Windows.Forms.TextBox();
			this.textBox_group = new System.Windows.Forms.TextBox();
			this.textBox_Vol = new System.Windows.Forms.TextBox();
			this.textBox_Model = new System.Windows.Forms.TextBox();
			this.textBox_MAC = new System.Windows.Forms.TextBox();
			this.textBox_Mode = new System.Windows.Forms.TextBox();
			this.textBox_UPtime = new System.Windows.Forms.TextBox();
			this.textBox_location = new System.Windows.Forms.TextBox();
			this.textBox9 = new System.Windows.Forms.TextBox();
			this.textBox13 = new System.Windows.Forms.TextBox();
			this.textBox14 = new System.Windows.Forms.TextBox();
			this.textBox15 = new System.Windows.Forms.TextBox();
			this.textBox_Power = new System.Windows.Forms.TextBox();
			this.textBox_Channel = new System.Windows.Forms.TextBox();
			this.textBox_Webpassword = new System.Windows.Forms.TextBox();
			this.textBox_Encryption = new System.Windows.Forms.TextBox();
			this.textBox_WiFiPassword = new System.Windows.Forms.TextBox();
			this.textBox_SSID = new System.Windows.Forms.TextBox();
			this.textBox_Cloud = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label_Left
			// 
			this.label_Left.Location = new System.Drawing.Point(12, 9);
			this.label_Left.Name = "label_Left";
			this.label_Left.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label_Left.Size = new System.Drawing.Size(100, 330);
			this.label_Left.TabIndex = 2;
			this.label_Left.Text = "\r\nChannel: \r\n\r\nPower: ";
			this.label_Left.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label_Right
			// 
			this.label_Right.Location = new System.Drawing.Point(326, 9);
			this.label_Right.Name = "label_Right";
			this.label_Right.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.label_Right.Size = new System.Drawing.Size(130, 330);
			this.label_Right.TabIndex = 3;
			this.label_Right.Text = "\r\nChannel: \r\n\r\nPower: ";
			this.label_Right.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textBox_IP
			// 
			this.textBox_IP.Location = new System.Drawing.Point(125, 20);
			this.textBox_IP.Name = "textBox_IP";
			this.textBox_IP.ReadOnly = true;
			this.textBox_IP.Size = new System.Drawing.Size(200, 22);
			this.textBox_IP.TabIndex = 4;
			// 
			// textBox_State
			// 
			this.textBox_State.Location = new System.Drawing.Point(125, 48);
			this.textBox_State.Name = "textBox_State";
			this.textBox_State.ReadOnly = true;
			this.textBox_State.Size = new System.Drawing.Size(200, 22);
			this.textBox_State.TabIndex = 5;
			// 
			// textBox_Host
			// 
			this.textBox_Host.Location = new System.Drawing.Point(125, 104);
			this.textBox_Host.Name = "textBox_Host";
			this.textBox_Host.ReadOnly = true;
			this.textBox_Host.Size = new System.Drawing.Size(200, 22);
			this.textBox_Host.TabIndex = 7;
			// 
			// textBox_SN
			// 
			this.textBox_SN.Location = new System.Drawing.Point(125, 76);
			this.textBox_SN.Name = "textBox_SN";
			this.textBox_SN.ReadOnly = true;
			this.textBox_SN.Size = new System.Drawing.Size(200, 22);
			this.textBox_SN.TabIndex = 6;
			// 
			// textBox_group
			// 
			this.textBox_group.Location = new System.Drawing.Point(125, 216);
			this.textBox_group.Name = "textBox_group";
			this.textBox_group.ReadOnly = true;
			this.textBox_group.Size = new System.Drawing.Size(200, 22);
			this.textBox_group.TabIndex = 11;
			// 
			// textBox_Vol
			// 
			this.textBox_Vol.Location = new System.Drawing.Point(125, 188);
			this.textBox_Vol.Name = "textBox_Vol";
			this.textBox_Vol.ReadOnly = true;
			this.textBox_Vol.Size = new System.Drawing.Size(200, 22);
			this.textBox_Vol.TabIndex = 10;
			// 
			// textBox_Model
			// 
			this.textBox_Model.Location = new System.Drawing.Point(125, 160);
			this.textBox_Model.Name = "textBox_Model";
			this.textBox_Model.ReadOnly = true;
			this.textBox_Model.Size = new System.Drawing.Size(200, 22);
			this.textBox_Model.TabIndex = 9;
			// 
			// textBox_MAC
			// 
			this.textBox_MAC.Location = new System.Drawing.Point(125, 132);
			this.textBox_MAC.Name = "textBox_MAC";
			this.textBox_MAC.ReadOnly = true;
			this.textBox_MAC.Size = new System.Drawing.Size(200, 22);
			this.textBox_MAC.TabIndex = 8;
			// 
			// textBox_Mode
			// 
			this.textBox_Mode.Location = new System.Drawing.Point(125, 300);
			this.textBox_Mode.Name = "textBox_Mode";
			this.textBox_Mode.ReadOnly = true;
			this.textBox_Mode.Size = new System.Drawing.Size(200, 22);
			this.textBox_Mode.TabIndex = 14;
			// 
			// textBox_UPtime
			// 
			this.textBox_UPtime.Location = new System.Drawing.Point(125, 272);
			this.textBox_UPtime.Name = "textBox_UPtime";
			this.textBox_UPtime.ReadOnly = true;
			this.textBox_UPtime.Size = new System.Drawing.Size(200, 22);
			this.textBox_UPtime.TabIndex = 13;
			// 
			// textBox_location
			// 
			this.textBox_location.Location = new System.Drawing.Point(125, 244);
			this.textBox_location.Name = "textBox_location";
			this.textBox_location.ReadOnly = true;
			this.textBox_location.Size = new System.Drawing.Size(200, 22);
			this.textBox_location.TabIndex = 12;
			// 
			// textBox9
			// 
			this.textBox9.Location = new System.Drawing.Point(467, 300);
			this.textBox9.Name = "textBox9";
			this.textBox9.ReadOnly = true;
			this.textBox9.Size = new System.Drawing.Size(200, 22);
			this.textBox9.TabIndex = 25;
			this.textBox9.Visible = false;
			// 
			// textBox13
			// 
			this.textBox13.Location = new System.Drawing.Point(467, 272);
			this.textBox13.Name = "textBox13";
			this.textBox13.ReadOnly = true;
			this.textBox13.Size = new System.Drawing.Size(200, 22);
			this.textBox13.TabIndex = 24;
			this.textBox13.Visible = false;
			// 
			// textBox14
			// 
			this.textBox14.Location = new System.Drawing.Point(467, 244);
			this.textBox14.Name = "textBox14";
			this.textBox14.ReadOnly = true;
			this.textBox14.Size = new System.Drawing.Size(200, 22);
			this.textBox14.TabIndex = 23;
			this.textBox14.Visible = false;
			// 
			// textBox15
			// 
			this.textBox15.Location = new System.Drawing.Point(467, 216);
			this.textBox15.Name = "textBox15";
			this.textBox15.ReadOnly = true;
			this.textBox15.Size = new System.Drawing.Size(200, 22);
			this.textBox15.TabIndex = 22;
			this.textBox15.Visible = false;
			// 
			// textBox_Power
			// 
			this.textBox_Power.Location = new System.Drawing.Point(467, 188);
			this.textBox_Power.Name = "textBox_Power";
			this.textBox_Power.ReadOnly = true;
			this.textBox_Power.Size = new System.Drawing.Size(200, 22);
			this.textBox_Power.TabIndex = 21;
			// 
			// textBox_Channel
			// 
			this.textBox_Channel.Location = new System.Drawing.Point(467, 160);
			this.textBox_Channel.Name = "textBox_Channel";
			this.textBox_Channel.ReadOnly = true;
			this.textBox_Channel.Size = new System.Drawing.Size(200, 22);
			this.textBox_Channel.TabIndex = 20;
			// 
			// textBox_Webpassword
			// 
			this.textBox_Webpassword.Location = new System.Drawing.Point(467, 132);
			this.textBox_Webpassword.Name = "textBox_Webpassword";
			this.textBox_Webpassword.PasswordChar = '*';
			this.textBox_Webpassword.ReadOnly = true;
			this.textBox_Webpassword.Size = new System.Drawing.Size(200, 22);
			this.textBox_Webpassword.TabIndex = 19;
			// 
			// textBox_Encryption
			// 
			this.textBox_Encryption.Location = new System.Drawing.Point(467, 104);
			this.textBox_Encryption.Name = "textBox_Encryption";
			this.textBox_Encryption.ReadOnly = true;
			this.textBox_Encryption.Size = new System.Drawing.Size(200, 22);
			this.textBox_Encryption.TabIndex = 18;
			// 
			// textBox_WiFiPassword
			// 
			this.textBox_WiFiPassword.Location = new System.Drawing.Point(467, 76);
			this.textBox_WiFiPassword.Name = "textBox_WiFiPassword";
			this.textBox_WiFiPassword.ReadOnly = true;
			this.textBox_WiFiPassword.Size = new System.Drawing.Size(200, 22);
			this.textBox_WiFiPassword.TabIndex = 17;
			// 
			// textBox_SSID
			// 
			this.textBox_SSID.Location = new System.Drawing.Point(467, 48);
			this.textBox_SSID.Name = "textBox_SSID";
			this.textBox_SSID.ReadOnly = true;
			this.textBox_SSID.Size = new System.Drawing.Size(200, 22);
			this.textBox_SSID.TabIndex = 16;
			// 
			// textBox_Cloud
			// 
			this.textBox_Cloud.Location = new System.Drawing.Point(467, 20);
			this.textBox_Cloud.Name = "textBox_Cloud";
			this.textBox_Cloud.ReadOnly = true;
			this.textBox_Cloud.Size = new System.Drawing.Size(200, 22);
			this.textBox_Cloud.TabIndex = 15;
			// 
			// Equipment_Information
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(684, 333);
			this.Controls.Add(this.textBox9);
			this.Controls.Add(this.textBox13);
			this.Controls.Add(this.textBox14);
			this.Controls.Add(this.textBox15);
			this.Controls.Add(this.textBox_Power);
			this.Controls.Add(this.textBox_Channel);
			this.Controls.Add(this.textBox_Webpassword);
			this.Controls.Add(this.textBox_Encryption);
			this.Controls.Add(this.textBox_WiFiPassword);
			this.Controls.Add(this.textBox_SSID);
			this.Controls.Add(this.textBox_Cloud);
			this.Controls.Add(this.textBox_Mode);
			this.Controls.Add(this.textBox_UPtime);
			this.Controls.Add(this.textBox_location);
			this.Controls.Add(this.textBox_group);
			this.Controls.Add(this.textBox_Vol);
			this.Controls.Add(this.textBox_Model);
			this.Controls.Add(this.textBox_MAC);
			this.Controls.Add(this.textBox_Host);
			this.Controls.Add(this.textBox_SN);
			this.Controls.Add(this.textBox_State);
			this.Controls.Add(this.textBox_IP);
			this.Controls.Add(this.label_Right);
			this.Controls.Add(this.label_Left);
			this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Equipment_Information";
			this.Text = "Equipment Information";
			this.Load += new System.EventHandler(this.Equipment_Information_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion

	}
}
