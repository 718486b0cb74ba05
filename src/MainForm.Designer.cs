namespace ACtool
{
    partial class MainForm
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.Equipment_total = new System.Windows.Forms.ToolStripStatusLabel();
            this.Equipment_Online = new System.Windows.Forms.ToolStripStatusLabel();
            this.Equipment_Notline = new System.Windows.Forms.ToolStripStatusLabel();
            this.Timing_type = new System.Windows.Forms.ToolStripStatusLabel();
            this.Timing_number = new System.Windows.Forms.ToolStripStatusLabel();
            this.Run_time = new System.Windows.Forms.ToolStripStatusLabel();
            this.runtime_title = new System.Windows.Forms.ToolStripStatusLabel();
            this.IP_address = new System.Windows.Forms.ToolStripStatusLabel();
            this.Status_title = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chineseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timingScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelTimerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.minutesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.minutesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.minutesToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.minutesToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateServer1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateServer2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutUSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tool_Scanning = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBox_IP = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tool_Group = new System.Windows.Forms.ToolStripButton();
            this.tool_Firmware = new System.Windows.Forms.ToolStripButton();
            this.tool_Upgrade = new System.Windows.Forms.ToolStripButton();
            this.tool_Export = new System.Windows.Forms.ToolStripButton();
            this.tool_Import = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Group_state = new System.Windows.Forms.ToolStripButton();
            this.tool_Password = new System.Windows.Forms.ToolStripButton();
            this.tool_Lock = new System.Windows.Forms.ToolStripButton();
            this.tool_About = new System.Windows.Forms.ToolStripButton();
            this.tool_Exit = new System.Windows.Forms.ToolStripButton();
            this.tool_Readdata = new System.Windows.Forms.ToolStripButton();
            this.SN_query = new System.Windows.Forms.ToolStripTextBox();
            this.listView_DeviceList = new System.Windows.Forms.ListView();
            this.IPaddress = new System.Windows.Forms.ColumnHeader();
            this.State = new System.Windows.Forms.ColumnHeader();
            this.Lateststatus = new System.Windows.Forms.ColumnHeader();
            this.SN = new System.Windows.Forms.ColumnHeader();
            this.Host = new System.Windows.Forms.ColumnHeader();
            this.Model = new System.Windows.Forms.ColumnHeader();
            this.Version = new System.Windows.Forms.ColumnHeader();
            this.Group = new System.Windows.Forms.ColumnHeader();
            this.Remarks = new System.Windows.Forms.ColumnHeader();
            this.UPtime = new System.Windows.Forms.ColumnHeader();
            this.Mode = new System.Windows.Forms.ColumnHeader();
            this.SSID = new System.Windows.Forms.ColumnHeader();
            this.WiFiPassword = new System.Windows.Forms.ColumnHeader();
            this.Encryption = new System.Windows.Forms.ColumnHeader();
            this.Cloud = new System.Windows.Forms.ColumnHeader();
            this.WebPassword = new System.Windows.Forms.ColumnHeader();
            this.Channel = new System.Windows.Forms.ColumnHeader();
            this.Power = new System.Windows.Forms.ColumnHeader();
            this.MACaddress = new System.Windows.Forms.ColumnHeader();
            this.listBox_group = new System.Windows.Forms.ListBox();
            this.Menu_group = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.setGroupParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.editGroupNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList_16 = new System.Windows.Forms.ImageList(this.components);
            this.Menu_DeviceList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.adminitemtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rewritingFTInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.telnetFTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fTInfoCleanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.openCloudManagementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkUIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkStartTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteIPListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.timerconfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.shieldLogFileSSHErrorInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.supportNetworkScanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.showInformationTextBoxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableTimingTestingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fixedTimeSwitchDetectionFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aPCheckToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rapidDetectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.detectionOnlineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openAdminPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeCloudManagementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupMigrationOperationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wiFiConfigureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wiFiChannelAndPowerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extractLogsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.realtimeTrafficToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.restartdeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.selectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reverseSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deselectSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyCurrentIPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyCurrentSNToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyCurrentMACToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyStatusInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copySelectedAllDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyRemarksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteSNToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer_TimingScan = new System.Windows.Forms.Timer(this.components);
            this.InformationBox = new System.Windows.Forms.GroupBox();
            this.button_comLine = new System.Windows.Forms.Button();
            this.button_downConfig = new System.Windows.Forms.Button();
            this.textBox_comLine = new System.Windows.Forms.TextBox();
            this.listview_downConfig = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer_config = new System.Windows.Forms.Timer(this.components);
            this.timer_button_Enable = new System.Windows.Forms.Timer(this.components);
            this.timer_fixedTimeSwitch = new System.Windows.Forms.Timer(this.components);
            this.timer_runtime = new System.Windows.Forms.Timer(this.components);
            this.label_perc = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.Menu_group.SuspendLayout();
            this.Menu_DeviceList.SuspendLayout();
            this.InformationBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Equipment_total,
            this.Equipment_Online,
            this.Equipment_Notline,
            this.Timing_type,
            this.Timing_number,
            this.Run_time,
            this.runtime_title,
            this.IP_address,
            this.Status_title});
            this.statusStrip1.Location = new System.Drawing.Point(0, 486);
            this.statusStrip1.Margin = new System.Windows.Forms.Padding(100, 0, 100, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1004, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // Equipment_total
            // 
            this.Equipment_total.AutoSize = false;
            this.Equipment_total.Image = ((System.Drawing.Image)(resources.GetObject("Equipment_total.Image")));
            this.Equipment_total.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Equipment_total.Name = "Equipment_total";
            this.Equipment_total.Size = new System.Drawing.Size(40, 17);
            this.Equipment_total.Text = "0";
            // 
            // Equipment_Online
            // 
            this.Equipment_Online.AutoSize = false;
            this.Equipment_Online.Image = ((System.Drawing.Image)(resources.GetObject("Equipment_Online.Image")));
            this.Equipment_Online.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Equipment_Online.Name = "Equipment_Online";
            this.Equipment_Online.Size = new System.Drawing.Size(40, 17);
            this.Equipment_Online.Text = "0";
            // 
            // Equipment_Notline
            // 
            this.Equipment_Notline.AutoSize = false;
            this.Equipment_Notline.Image = ((System.Drawing.Image)(resources.GetObject("Equipment_Notline.Image")));
            this.Equipment_Notline.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Equipment_Notline.Name = "Equipment_Notline";
            this.Equipment_Notline.Size = new System.Drawing.Size(40, 17);
            this.Equipment_Notline.Text = "0";
            // 
            // Timing_type
            // 
            this.Timing_type.AutoSize = false;
            this.Timing_type.Image = ((System.Drawing.Image)(resources.GetObject("Timing_type.Image")));
            this.Timing_type.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Timing_type.Name = "Timing_type";
            this.Timing_type.Size = new System.Drawing.Size(100, 17);
            // 
            // Timing_number
            // 
            this.Timing_number.AutoSize = false;
            this.Timing_number.Image = ((System.Drawing.Image)(resources.GetObject("Timing_number.Image")));
            this.Timing_number.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Timing_number.Name = "Timing_number";
            this.Timing_number.Size = new System.Drawing.Size(65, 17);
            // 
            // Run_time
            // 
            this.Run_time.AutoSize = false;
            this.Run_time.Image = ((System.Drawing.Image)(resources.GetObject("Run_time.Image")));
            this.Run_time.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Run_time.Name = "Run_time";
            this.Run_time.Size = new System.Drawing.Size(50, 17);
            // 
            // runtime_title
            // 
            this.runtime_title.Image = ((System.Drawing.Image)(resources.GetObject("runtime_title.Image")));
            this.runtime_title.Name = "runtime_title";
            this.runtime_title.Size = new System.Drawing.Size(16, 17);
            // 
            // IP_address
            // 
            this.IP_address.AutoSize = false;
            this.IP_address.Image = ((System.Drawing.Image)(resources.GetObject("IP_address.Image")));
            this.IP_address.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.IP_address.Name = "IP_address";
            this.IP_address.Size = new System.Drawing.Size(140, 17);
            // 
            // Status_title
            // 
            this.Status_title.Image = ((System.Drawing.Image)(resources.GetObject("Status_title.Image")));
            this.Status_title.Name = "Status_title";
            this.Status_title.Size = new System.Drawing.Size(88, 17);
            this.Status_title.Text = "Readiness";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.languageToolStripMenuItem,
            this.timingScanToolStripMenuItem,
            this.toolUpdateToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(8, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(1004, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.chineseToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.Size = new System.Drawing.Size(82, 20);
            this.languageToolStripMenuItem.Text = "Language";
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Checked = true;
            this.englishToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.englishToolStripMenuItem.Text = "English";
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // chineseToolStripMenuItem
            // 
            this.chineseToolStripMenuItem.Name = "chineseToolStripMenuItem";
            this.chineseToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.chineseToolStripMenuItem.Text = "Chinese";
            this.chineseToolStripMenuItem.Click += new System.EventHandler(this.chineseToolStripMenuItem_Click);
            // 
            // timingScanToolStripMenuItem
            // 
            this.timingScanToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cancelTimerToolStripMenuItem,
            this.minutesToolStripMenuItem,
            this.minutesToolStripMenuItem1,
            this.minutesToolStripMenuItem2,
            this.minutesToolStripMenuItem3});
            this.timingScanToolStripMenuItem.Name = "timingScanToolStripMenuItem";
            this.timingScanToolStripMenuItem.Size = new System.Drawing.Size(92, 20);
            this.timingScanToolStripMenuItem.Text = "Timing scan";
            // 
            // cancelTimerToolStripMenuItem
            // 
            this.cancelTimerToolStripMenuItem.Name = "cancelTimerToolStripMenuItem";
            this.cancelTimerToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.cancelTimerToolStripMenuItem.Text = "Cancel timer";
            this.cancelTimerToolStripMenuItem.Click += new System.EventHandler(this.cancelTimerToolStripMenuItem_Click);
            // 
            // minutesToolStripMenuItem
            // 
            this.minutesToolStripMenuItem.Name = "minutesToolStripMenuItem";
            this.minutesToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.minutesToolStripMenuItem.Text = "1 minutes";
            this.minutesToolStripMenuItem.Click += new System.EventHandler(this.minutesToolStripMenuItem_Click);
            // 
            // minutesToolStripMenuItem1
            // 
            this.minutesToolStripMenuItem1.Name = "minutesToolStripMenuItem1";
            this.minutesToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.minutesToolStripMenuItem1.Text = "3 minutes";
            this.minutesToolStripMenuItem1.Click += new System.EventHandler(this.minutesToolStripMenuItem1_Click);
            // 
            // minutesToolStripMenuItem2
            // 
            this.minutesToolStripMenuItem2.Name = "minutesToolStripMenuItem2";
            this.minutesToolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
            this.minutesToolStripMenuItem2.Text = "5 minutes";
            this.minutesToolStripMenuItem2.Click += new System.EventHandler(this.minutesToolStripMenuItem2_Click);
            // 
            // minutesToolStripMenuItem3
            // 
            this.minutesToolStripMenuItem3.Name = "minutesToolStripMenuItem3";
            this.minutesToolStripMenuItem3.Size = new System.Drawing.Size(152, 22);
            this.minutesToolStripMenuItem3.Text = "10 minutes";
            this.minutesToolStripMenuItem3.Click += new System.EventHandler(this.minutesToolStripMenuItem3_Click);
            // 
            // toolUpdateToolStripMenuItem
            // 
            this.toolUpdateToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateServer1ToolStripMenuItem,
            this.updateServer2ToolStripMenuItem});
            this.toolUpdateToolStripMenuItem.Name = "toolUpdateToolStripMenuItem";
            this.toolUpdateToolStripMenuItem.Size = new System.Drawing.Size(95, 20);
            this.toolUpdateToolStripMenuItem.Text = "Tool Update";
            // 
            // updateServer1ToolStripMenuItem
            // 
            this.updateServer1ToolStripMenuItem.Name = "updateServer1ToolStripMenuItem";
            this.updateServer1ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.updateServer1ToolStripMenuItem.Text = "Update server1";
            this.updateServer1ToolStripMenuItem.Click += new System.EventHandler(this.updateServer1ToolStripMenuItem_Click);
            // 
            // updateServer2ToolStripMenuItem
            // 
            this.updateServer2ToolStripMenuItem.Name = "updateServer2ToolStripMenuItem";
            this.updateServer2ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.updateServer2ToolStripMenuItem.Text = "Update server2";
            this.updateServer2ToolStripMenuItem.Click += new System.EventHandler(this.updateServer2ToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutUSToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.aboutToolStripMenuItem.Text = "About";
            // 
            // aboutUSToolStripMenuItem
            // 
            this.aboutUSToolStripMenuItem.Name = "aboutUSToolStripMenuItem";
            this.aboutUSToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.aboutUSToolStripMenuItem.Text = "About US";
            this.aboutUSToolStripMenuItem.Click += new System.EventHandler(this.aboutUSToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.downloadToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(132, 22);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // downloadToolStripMenuItem
            // 
            this.downloadToolStripMenuItem.Name = "downloadToolStripMenuItem";
            this.downloadToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.downloadToolStripMenuItem.Text = "Download";
            this.downloadToolStripMenuItem.Click += new System.EventHandler(this.downloadToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.toolStrip1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tool_Scanning,
            this.toolStripComboBox_IP,
            this.toolStripSeparator1,
            this.tool_Group,
            this.tool_Firmware,
            this.tool_Upgrade,
            this.tool_Export,
            this.tool_Import,
            this.toolStripButton_Group_state,
            this.tool_Password,
            this.tool_Lock,
            this.tool_About,
            this.tool_Exit,
            this.tool_Readdata,
            this.SN_query});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1004, 39);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tool_Scanning
            // 
            this.tool_Scanning.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Scanning.Image = ((System.Drawing.Image)(resources.GetObject("tool_Scanning.Image")));
            this.tool_Scanning.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_Scanning.Name = "tool_Scanning";
            this.tool_Scanning.Size = new System.Drawing.Size(36, 36);
            this.tool_Scanning.Text = "Scanning equipment";
            this.tool_Scanning.Click += new System.EventHandler(this.tool_Scanning_Click);
            // 
            // toolStripComboBox_IP
            // 
            this.toolStripComboBox_IP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.toolStripComboBox_IP.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripComboBox_IP.Name = "toolStripComboBox_IP";
            this.toolStripComboBox_IP.Size = new System.Drawing.Size(121, 39);
            this.toolStripComboBox_IP.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox_IP_SelectedIndexChanged);
            this.toolStripComboBox_IP.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStripComboBox_IP_MouseDown);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 39);
            // 
            // tool_Group
            // 
            this.tool_Group.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Group.Image = ((System.Drawing.Image)(resources.GetObject("tool_Group.Image")));
            this.tool_Group.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_Group.Name = "tool_Group";
            this.tool_Group.Size = new System.Drawing.Size(36, 36);
            this.tool_Group.Text = "Group management";
            this.tool_Group.Click += new System.EventHandler(this.tool_Group_Click);
            // 
            // tool_Firmware
            // 
            this.tool_Firmware.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Firmware.Image = ((System.Drawing.Image)(resources.GetObject("tool_Firmware.Image")));
            this.tool_Firmware.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_Firmware.Name = "tool_Firmware";
            this.tool_Firmware.Size = new System.Drawing.Size(36, 36);
            this.tool_Firmware.Text = "Firmware Download";
            this.tool_Firmware.Click += new System.EventHandler(this.tool_Firmware_Click);
            // 
            // tool_Upgrade
            // 
            this.tool_Upgrade.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Upgrade.Image = ((System.Drawing.Image)(resources.GetObject("tool_Upgrade.Image")));
            this.tool_Upgrade.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_Upgrade.Name = "tool_Upgrade";
            this.tool_Upgrade.Size = new System.Drawing.Size(36, 36);
            this.tool_Upgrade.Text = "Manual update Firmware";
            this.tool_Upgrade.Click += new System.EventHandler(this.tool_Upgrade_Click);
            // 
            // tool_Export
            // 
            this.tool_Export.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Export.Image = ((System.Drawing.Image)(resources.GetObject("tool_Export.Image")));
            this.tool_Export.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_Export.Name = "tool_Export";
            this.tool_Export.Size = new System.Drawing.Size(36, 36);
            this.tool_Export.Text = "Export configuration";
            this.tool_Export.Click += new System.EventHandler(this.tool_Export_Click);
            // 
            // tool_Import
            // 
            this.tool_Import.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Import.Image = ((System.Drawing.Image)(resources.GetObject("tool_Import.Image")));
            this.tool_Import.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_Import.Name = "tool_Import";
            this.tool_Import.Size = new System.Drawing.Size(36, 36);
            this.tool_Import.Text = "Import configuration";
            this.tool_Import.Click += new System.EventHandler(this.tool_Import_Click);
            // 
            // toolStripButton_Group_state
            // 
            this.toolStripButton_Group_state.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Group_state.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_Group_state.Image")));
            this.toolStripButton_Group_state.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Group_state.Name = "toolStripButton_Group_state";
            this.toolStripButton_Group_state.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton_Group_state.Text = "Group state";
            this.toolStripButton_Group_state.Click += new System.EventHandler(this.toolStripButton_Group_state_Click);
            // 
            // tool_Password
            // 
            this.tool_Password.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Password.Image = ((System.Drawing.Image)(resources.GetObject("tool_Password.Image")));
            this.tool_Password.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_Password.Name = "tool_Password";
            this.tool_Password.Size = new System.Drawing.Size(36, 36);
            this.tool_Password.Text = "Admin password modification";
            this.tool_Password.Click += new System.EventHandler(this.tool_Password_Click);
            // 
            // tool_Lock
            // 
            this.tool_Lock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Lock.Image = ((System.Drawing.Image)(resources.GetObject("tool_Lock.Image")));
            this.tool_Lock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_Lock.Name = "tool_Lock";
            this.tool_Lock.Size = new System.Drawing.Size(36, 36);
            this.tool_Lock.Text = "Lock";
            this.tool_Lock.Click += new System.EventHandler(this.tool_Lock_Click);
            // 
            // tool_About
            // 
            this.tool_About.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_About.Image = ((System.Drawing.Image)(resources.GetObject("tool_About.Image")));
            this.tool_About.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_About.Name = "tool_About";
            this.tool_About.Size = new System.Drawing.Size(36, 36);
            this.tool_About.Text = "About";
            this.tool_About.Click += new System.EventHandler(this.tool_About_Click);
            // 
            // tool_Exit
            // 
            this.tool_Exit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Exit.Image = ((System.Drawing.Image)(resources.GetObject("tool_Exit.Image")));
            this.tool_Exit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_Exit.Name = "tool_Exit";
            this.tool_Exit.Size = new System.Drawing.Size(36, 36);
            this.tool_Exit.Text = "Exit system";
            this.tool_Exit.Click += new System.EventHandler(this.tool_Exit_Click);
            // 
            // tool_Readdata
            // 
            this.tool_Readdata.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Readdata.Image = ((System.Drawing.Image)(resources.GetObject("tool_Readdata.Image")));
            this.tool_Readdata.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_Readdata.Name = "tool_Readdata";
            this.tool_Readdata.Size = new System.Drawing.Size(36, 36);
            this.tool_Readdata.Text = "Read data";
            this.tool_Readdata.ToolTipText = "Readdata";
            this.tool_Readdata.Click += new System.EventHandler(this.tool_Readdata_Click);
            // 
            // SN_query
            // 
            this.SN_query.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.SN_query.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SN_query.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.SN_query.MaxLength = 14;
            this.SN_query.Name = "SN_query";
            this.SN_query.Size = new System.Drawing.Size(150, 39);
            this.SN_query.Text = "AP检测：请输入SN查询";
            this.SN_query.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SN_query_KeyDown);
            this.SN_query.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SN_query_MouseDown);
            // 
            // listView_DeviceList
            // 
            this.listView_DeviceList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.IPaddress,
            this.State,
            this.Lateststatus,
            this.SN,
            this.Host,
            this.Model,
            this.Version,
            this.Group,
            this.Remarks,
            this.UPtime,
            this.Mode,
            this.SSID,
            this.WiFiPassword,
            this.Encryption,
            this.Cloud,
            this.WebPassword,
            this.Channel,
            this.Power,
            this.MACaddress});
            this.listView_DeviceList.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView_DeviceList.FullRowSelect = true;
            this.listView_DeviceList.Location = new System.Drawing.Point(0, 65);
            this.listView_DeviceList.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.listView_DeviceList.Name = "listView_DeviceList";
            this.listView_DeviceList.Size = new System.Drawing.Size(1000, 420);
            this.listView_DeviceList.TabIndex = 6;
            this.listView_DeviceList.UseCompatibleStateImageBehavior = false;
            this.listView_DeviceList.View = System.Windows.Forms.View.Details;
            this.listView_DeviceList.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.listView_DeviceList_ColumnWidthChanging);
            this.listView_DeviceList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_DeviceList_KeyDown);
            this.listView_DeviceList.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_DeviceList_MouseClick);
            // 
            // IPaddress
            // 
            this.IPaddress.Text = "IP address";
            this.IPaddress.Width = 130;
            // 
            // State
            // 
            this.State.Text = "State";
            this.State.Width = 45;
            // 
            // Lateststatus
            // 
            this.Lateststatus.Text = "Latest status information";
            this.Lateststatus.Width = 180;
            // 
            // SN
            // 
            this.SN.Text = "SN";
            this.SN.Width = 120;
            // 
            // Host
            // 
            this.Host.Text = "Host";
            this.Host.Width = 50;
            // 
            // Model
            // 
            this.Model.Text = "Model";
            this.Model.Width = 80;
            // 
            // Version
            // 
            this.Version.Text = "Version";
            this.Version.Width = 80;
            // 
            // Group
            // 
            this.Group.Text = "Group";
            this.Group.Width = 90;
            // 
            // Remarks
            // 
            this.Remarks.Text = "Remarks";
            this.Remarks.Width = 70;
            // 
            // UPtime
            // 
            this.UPtime.Text = "UPtime";
            this.UPtime.Width = 120;
            // 
            // Mode
            // 
            this.Mode.Text = "Mode";
            this.Mode.Width = 50;
            // 
            // SSID
            // 
            this.SSID.Text = "SSID";
            this.SSID.Width = 100;
            // 
            // WiFiPassword
            // 
            this.WiFiPassword.Text = "Wi-FiPassword";
            this.WiFiPassword.Width = 110;
            // 
            // Encryption
            // 
            this.Encryption.Text = "Encryption";
            this.Encryption.Width = 80;
            // 
            // Cloud
            // 
            this.Cloud.Text = "Cloud";
            this.Cloud.Width = 50;
            // 
            // WebPassword
            // 
            this.WebPassword.Text = "WebPassword";
            this.WebPassword.Width = 110;
            // 
            // Channel
            // 
            this.Channel.Text = "Channel";
            // 
            // Power
            // 
            this.Power.Text = "Power";
            this.Power.Width = 50;
            // 
            // MACaddress
            // 
            this.MACaddress.Text = "MAC address";
            this.MACaddress.Width = 130;
            // 
            // listBox_group
            // 
            this.listBox_group.ContextMenuStrip = this.Menu_group;
            this.listBox_group.FormattingEnabled = true;
            this.listBox_group.ItemHeight = 14;
            this.listBox_group.Location = new System.Drawing.Point(170, 65);
            this.listBox_group.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.listBox_group.Name = "listBox_group";
            this.listBox_group.Size = new System.Drawing.Size(185, 158);
            this.listBox_group.TabIndex = 9;
            this.listBox_group.Visible = false;
            // 
            // Menu_group
            // 
            this.Menu_group.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Menu_group.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addGroupToolStripMenuItem,
            this.toolStripSeparator2,
            this.setGroupParametersToolStripMenuItem,
            this.toolStripSeparator3,
            this.editGroupNameToolStripMenuItem,
            this.deleteGroupToolStripMenuItem});
            this.Menu_group.Name = "contextMenuStrip1";
            this.Menu_group.Size = new System.Drawing.Size(214, 104);
            // 
            // addGroupToolStripMenuItem
            // 
            this.addGroupToolStripMenuItem.Name = "addGroupToolStripMenuItem";
            this.addGroupToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.addGroupToolStripMenuItem.Text = "Add Group";
            this.addGroupToolStripMenuItem.Click += new System.EventHandler(this.addGroupToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(210, 6);
            // 
            // setGroupParametersToolStripMenuItem
            // 
            this.setGroupParametersToolStripMenuItem.Name = "setGroupParametersToolStripMenuItem";
            this.setGroupParametersToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.setGroupParametersToolStripMenuItem.Text = "Set group parameters";
            this.setGroupParametersToolStripMenuItem.Click += new System.EventHandler(this.setGroupParametersToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(210, 6);
            // 
            // editGroupNameToolStripMenuItem
            // 
            this.editGroupNameToolStripMenuItem.Name = "editGroupNameToolStripMenuItem";
            this.editGroupNameToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.editGroupNameToolStripMenuItem.Text = "Edit Group Name";
            this.editGroupNameToolStripMenuItem.Click += new System.EventHandler(this.editGroupNameToolStripMenuItem_Click);
            // 
            // deleteGroupToolStripMenuItem
            // 
            this.deleteGroupToolStripMenuItem.Name = "deleteGroupToolStripMenuItem";
            this.deleteGroupToolStripMenuItem.Size = new System.Drawing.Size(213, 22);
            this.deleteGroupToolStripMenuItem.Text = "Delete Group";
            this.deleteGroupToolStripMenuItem.Click += new System.EventHandler(this.deleteGroupToolStripMenuItem_Click);
            // 
            // imageList_16
            // 
            this.imageList_16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_16.ImageStream")));
            this.imageList_16.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_16.Images.SetKeyName(0, "101.png");
            this.imageList_16.Images.SetKeyName(1, "100.png");
            this.imageList_16.Images.SetKeyName(2, "103.png");
            this.imageList_16.Images.SetKeyName(3, "102.png");
            this.imageList_16.Images.SetKeyName(4, "104.png");
            // 
            // Menu_DeviceList
            // 
            this.Menu_DeviceList.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Menu_DeviceList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.adminitemtoolStripMenuItem,
            this.rapidDetectionToolStripMenuItem,
            this.detectionOnlineToolStripMenuItem,
            this.openAdminPageToolStripMenuItem,
            this.deviceInformationToolStripMenuItem,
            this.toolStripMenuItem1,
            this.closeCloudManagementToolStripMenuItem,
            this.groupMigrationOperationToolStripMenuItem,
            this.wiFiConfigureToolStripMenuItem,
            this.wiFiChannelAndPowerToolStripMenuItem,
            this.updateFirmwareToolStripMenuItem,
            this.extractLogsToolStripMenuItem,
            this.realtimeTrafficToolStripMenuItem,
            this.toolStripMenuItem2,
            this.restartdeviceToolStripMenuItem,
            this.toolStripMenuItem6,
            this.selectionToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.modifyRemarksToolStripMenuItem,
            this.deleteSNToolStripMenuItem,
            this.deleteLogFileToolStripMenuItem});
            this.Menu_DeviceList.Name = "Menu_DeviceList";
            this.Menu_DeviceList.Size = new System.Drawing.Size(241, 440);
            // 
            // adminitemtoolStripMenuItem
            // 
            this.adminitemtoolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rewritingFTInformationToolStripMenuItem,
            this.telnetFTToolStripMenuItem,
            this.fTInfoCleanToolStripMenuItem,
            this.resetToolStripMenuItem,
            this.toolStripSeparator4,
            this.openCloudManagementToolStripMenuItem,
            this.checkUIToolStripMenuItem,
            this.checkStartTimeToolStripMenuItem,
            this.deleteIPListToolStripMenuItem,
            this.toolStripMenuItem3,
            this.timerconfigToolStripMenuItem,
            this.shieldLogFileSSHErrorInformationToolStripMenuItem,
            this.supportNetworkScanToolStripMenuItem,
            this.toolStripSeparator5,
            this.showInformationTextBoxToolStripMenuItem,
            this.enableTimingTestingToolStripMenuItem,
            this.fixedTimeSwitchDetectionFirmwareToolStripMenuItem,
            this.aPCheckToolStripMenuItem});
            this.adminitemtoolStripMenuItem.Name = "adminitemtoolStripMenuItem";
            this.adminitemtoolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.adminitemtoolStripMenuItem.Text = "Admin item - 管理功能";
            // 
            // rewritingFTInformationToolStripMenuItem
            // 
            this.rewritingFTInformationToolStripMenuItem.Name = "rewritingFTInformationToolStripMenuItem";
            this.rewritingFTInformationToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
            this.rewritingFTInformationToolStripMenuItem.Text = "Rewriting FT - 重写设备FT信息";
            this.rewritingFTInformationToolStripMenuItem.Click += new System.EventHandler(this.rewritingFTInformationToolStripMenuItem_Click);
            // 
            // telnetFTToolStripMenuItem
            // 
            this.telnetFTToolStripMenuItem.Name = "telnetFTToolStripMenuItem";
            this.telnetFTToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
            this.telnetFTToolStripMenuItem.Text = "Telnet FT - Telnet FT 信息写入";
            this.telnetFTToolStripMenuItem.Click += new System.EventHandler(this.telnetFTToolStripMenuItem_Click);
            // 
            // fTInfoCleanToolStripMenuItem
            // 
            this.fTInfoCleanToolStripMenuItem.Name = "fTInfoCleanToolStripMenuItem";
            this.fTInfoCleanToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
            this.fTInfoCleanToolStripMenuItem.Text = "FT info clean - 清除FT信息";
            this.fTInfoCleanToolStripMenuItem.Click += new System.EventHandler(this.fTInfoCleanToolStripMenuItem_Click);
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
            this.resetToolStripMenuItem.Text = "Reset - 设备复位";
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(458, 6);
            // 
            // openCloudManagementToolStripMenuItem
            // 
            this.openCloudManagementToolStripMenuItem.Name = "openCloudManagementToolStripMenuItem";
            this.openCloudManagementToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
            this.openCloudManagementToolStripMenuItem.Text = "Open cloud management - 打开云管理";
            this.openCloudManagementToolStripMenuItem.Click += new System.EventHandler(this.openCloudManagementToolStripMenuItem_Click);
            // 
            // checkUIToolStripMenuItem
            // 
            this.checkUIToolStripMenuItem.Name = "checkUIToolStripMenuItem";
            this.checkUIToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
            this.checkUIToolStripMenuItem.Text = "Check UI - 检测UI特性";
            this.checkUIToolStripMenuItem.Click += new System.EventHandler(this.checkUIToolStripMenuItem_Click);
            // 
            // checkStartTimeToolStripMenuItem
            // 
            this.checkStartTimeToolStripMenuItem.Name = "checkStartTimeToolStripMenuItem";
            this.checkStartTimeToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
            this.checkStartTimeToolStripMenuItem.Text = "Check StartTime - 检测开机时间";
            this.checkStartTimeToolStripMenuItem.Click += new System.EventHandler(this.checkStartTimeToolStripMenuItem_Click);
            // 
            // deleteIPListToolStripMenuItem
            // 
            this.deleteIPListToolStripMenuItem.Name = "deleteIPListToolStripMenuItem";
            this.deleteIPListToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
            this.deleteIPListToolStripMenuItem.Text = "Delete IP list - 清空设备列表";
            this.deleteIPListToolStripMenuItem.Click += new System.EventHandler(this.deleteIPListToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(458, 6);
            // 
            // timerconfigToolStripMenuItem
            // 
            this.timerconfigToolStripMenuItem.Checked = true;
            this.timerconfigToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.timerconfigToolStripMenuItem.Name = "timerconfigToolStripMenuItem";
            this.timerconfigToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
            this.timerconfigToolStripMenuItem.Text = "Timer config - 启用定时下发配置";
            this.timerconfigToolStripMenuItem.Click += new System.EventHandler(this.timerconfigToolStripMenuItem_Click);
            // 
            // shieldLogFileSSHErrorInformationToolStripMenuItem
            // 
            this.shieldLogFileSSHErrorInformationToolStripMenuItem.Checked = true;
            this.shieldLogFileSSHErrorInformationToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.shieldLogFileSSHErrorInformationToolStripMenuItem.Name = "shieldLogFileSSHErrorInformationToolStripMenuItem";
            this.shieldLogFileSSHErrorInformationToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
            this.shieldLogFileSSHErrorInformationToolStripMenuItem.Text = "Shield log file SSH error information - 屏蔽日志SSH错误信息";
            this.shieldLogFileSSHErrorInformationToolStripMenuItem.Click += new System.EventHandler(this.shieldLogFileSSHErrorInformationToolStripMenuItem_Click);
            // 
            // supportNetworkScanToolStripMenuItem
            // 
            this.supportNetworkScanToolStripMenuItem.Checked = true;
            this.supportNetworkScanToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.supportNetworkScanToolStripMenuItem.Name = "supportNetworkScanToolStripMenuItem";
            this.supportNetworkScanToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
            this.supportNetworkScanToolStripMenuItem.Text = "Support network scan - 启用网段扫描";
            this.supportNetworkScanToolStripMenuItem.Click += new System.EventHandler(this.supportNetworkScanToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(458, 6);
            // 
            // showInformationTextBoxToolStripMenuItem
            // 
            this.showInformationTextBoxToolStripMenuItem.Name = "showInformationTextBoxToolStripMenuItem";
            this.showInformationTextBoxToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
            this.showInformationTextBoxToolStripMenuItem.Text = "Show information text box - 显示外部窗口和信息框";
            this.showInformationTextBoxToolStripMenuItem.Click += new System.EventHandler(this.showInformationTextBoxToolStripMenuItem_Click);
            // 
            // enableTimingTestingToolStripMenuItem
            // 
            this.enableTimingTestingToolStripMenuItem.Name = "enableTimingTestingToolStripMenuItem";
            this.enableTimingTestingToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
            this.enableTimingTestingToolStripMenuItem.Text = "Enable timing testing - 启用定时测试时不扫描设备";
            this.enableTimingTestingToolStripMenuItem.Click += new System.EventHandler(this.enableTimingTestingToolStripMenuItem_Click);
            // 
            // fixedTimeSwitchDetectionFirmwareToolStripMenuItem
            // 
            this.fixedTimeSwitchDetectionFirmwareToolStripMenuItem.Name = "fixedTimeSwitchDetectionFirmwareToolStripMenuItem";
            this.fixedTimeSwitchDetectionFirmwareToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
            this.fixedTimeSwitchDetectionFirmwareToolStripMenuItem.Text = "Fixed time switch detection firmware - 定时开关检测固件回收机制";
            this.fixedTimeSwitchDetectionFirmwareToolStripMenuItem.Click += new System.EventHandler(this.fixedTimeSwitchDetectionFirmwareToolStripMenuItem_Click);
            // 
            // aPCheckToolStripMenuItem
            // 
            this.aPCheckToolStripMenuItem.Name = "aPCheckToolStripMenuItem";
            this.aPCheckToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
            this.aPCheckToolStripMenuItem.Text = "AP check - 启用AP测试";
            this.aPCheckToolStripMenuItem.Click += new System.EventHandler(this.aPCheckToolStripMenuItem_Click);
            // 
            // rapidDetectionToolStripMenuItem
            // 
            this.rapidDetectionToolStripMenuItem.Name = "rapidDetectionToolStripMenuItem";
            this.rapidDetectionToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.rapidDetectionToolStripMenuItem.Text = "Rapid detection";
            this.rapidDetectionToolStripMenuItem.Click += new System.EventHandler(this.rapidDetectionToolStripMenuItem_Click);
            // 
            // detectionOnlineToolStripMenuItem
            // 
            this.detectionOnlineToolStripMenuItem.Name = "detectionOnlineToolStripMenuItem";
            this.detectionOnlineToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.detectionOnlineToolStripMenuItem.Text = "Detection online";
            this.detectionOnlineToolStripMenuItem.Click += new System.EventHandler(this.detectionOnlineToolStripMenuItem_Click);
            // 
            // openAdminPageToolStripMenuItem
            // 
            this.openAdminPageToolStripMenuItem.Name = "openAdminPageToolStripMenuItem";
            this.openAdminPageToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.openAdminPageToolStripMenuItem.Text = "Open admin page";
            this.openAdminPageToolStripMenuItem.Click += new System.EventHandler(this.openAdminPageToolStripMenuItem_Click);
            // 
            // deviceInformationToolStripMenuItem
            // 
            this.deviceInformationToolStripMenuItem.Name = "deviceInformationToolStripMenuItem";
            this.deviceInformationToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.deviceInformationToolStripMenuItem.Text = "Device Information";
            this.deviceInformationToolStripMenuItem.Click += new System.EventHandler(this.deviceInformationToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(237, 6);
            // 
            // closeCloudManagementToolStripMenuItem
            // 
            this.closeCloudManagementToolStripMenuItem.Name = "closeCloudManagementToolStripMenuItem";
            this.closeCloudManagementToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.closeCloudManagementToolStripMenuItem.Text = "Close cloud management";
            this.closeCloudManagementToolStripMenuItem.Click += new System.EventHandler(this.closeCloudManagementToolStripMenuItem_Click);
            // 
            // groupMigrationOperationToolStripMenuItem
            // 
            this.groupMigrationOperationToolStripMenuItem.Name = "groupMigrationOperationToolStripMenuItem";
            this.groupMigrationOperationToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.groupMigrationOperationToolStripMenuItem.Text = "Group migration operation";
            this.groupMigrationOperationToolStripMenuItem.Click += new System.EventHandler(this.groupMigrationOperationToolStripMenuItem_Click);
            // 
            // wiFiConfigureToolStripMenuItem
            // 
            this.wiFiConfigureToolStripMenuItem.Name = "wiFiConfigureToolStripMenuItem";
            this.wiFiConfigureToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.wiFiConfigureToolStripMenuItem.Text = "Wi-Fi configure";
            this.wiFiConfigureToolStripMenuItem.Click += new System.EventHandler(this.wiFiConfigureToolStripMenuItem_Click);
            // 
            // wiFiChannelAndPowerToolStripMenuItem
            // 
            this.wiFiChannelAndPowerToolStripMenuItem.Name = "wiFiChannelAndPowerToolStripMenuItem";
            this.wiFiChannelAndPowerToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.wiFiChannelAndPowerToolStripMenuItem.Text = "Wi-Fi Channel and Power";
            this.wiFiChannelAndPowerToolStripMenuItem.Click += new System.EventHandler(this.wiFiChannelAndPowerToolStripMenuItem_Click);
            // 
            // updateFirmwareToolStripMenuItem
            // 
            this.updateFirmwareToolStripMenuItem.Name = "updateFirmwareToolStripMenuItem";
            this.updateFirmwareToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.updateFirmwareToolStripMenuItem.Text = "Update Firmware";
            this.updateFirmwareToolStripMenuItem.Click += new System.EventHandler(this.updateFirmwareToolStripMenuItem_Click);
            // 
            // extractLogsToolStripMenuItem
            // 
            this.extractLogsToolStripMenuItem.Name = "extractLogsToolStripMenuItem";
            this.extractLogsToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.extractLogsToolStripMenuItem.Text = "Extract logs";
            this.extractLogsToolStripMenuItem.Click += new System.EventHandler(this.extractLogsToolStripMenuItem_Click);
            // 
            // realtimeTrafficToolStripMenuItem
            // 
            this.realtimeTrafficToolStripMenuItem.Name = "realtimeTrafficToolStripMenuItem";
            this.realtimeTrafficToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.realtimeTrafficToolStripMenuItem.Text = "Realtime Traffic";
            this.realtimeTrafficToolStripMenuItem.Click += new System.EventHandler(this.realtimeTrafficToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(237, 6);
            // 
            // restartdeviceToolStripMenuItem
            // 
            this.restartdeviceToolStripMenuItem.Name = "restartdeviceToolStripMenuItem";
            this.restartdeviceToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.restartdeviceToolStripMenuItem.Text = "Restart device";
            this.restartdeviceToolStripMenuItem.Click += new System.EventHandler(this.restartdeviceToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(237, 6);
            // 
            // selectionToolStripMenuItem
            // 
            this.selectionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allSelectionToolStripMenuItem,
            this.reverseSelectionToolStripMenuItem,
            this.deselectSelectionToolStripMenuItem});
            this.selectionToolStripMenuItem.Name = "selectionToolStripMenuItem";
            this.selectionToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.selectionToolStripMenuItem.Text = "Selection";
            // 
            // allSelectionToolStripMenuItem
            // 
            this.allSelectionToolStripMenuItem.Name = "allSelectionToolStripMenuItem";
            this.allSelectionToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.allSelectionToolStripMenuItem.Text = "All Selection";
            this.allSelectionToolStripMenuItem.Click += new System.EventHandler(this.allSelectionToolStripMenuItem_Click);
            // 
            // reverseSelectionToolStripMenuItem
            // 
            this.reverseSelectionToolStripMenuItem.Name = "reverseSelectionToolStripMenuItem";
            this.reverseSelectionToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.reverseSelectionToolStripMenuItem.Text = "Reverse selection";
            this.reverseSelectionToolStripMenuItem.Click += new System.EventHandler(this.reverseSelectionToolStripMenuItem_Click);
            // 
            // deselectSelectionToolStripMenuItem
            // 
            this.deselectSelectionToolStripMenuItem.Name = "deselectSelectionToolStripMenuItem";
            this.deselectSelectionToolStripMenuItem.Size = new System.Drawing.Size(189, 22);
            this.deselectSelectionToolStripMenuItem.Text = "Deselect Selection";
            this.deselectSelectionToolStripMenuItem.Click += new System.EventHandler(this.deselectSelectionToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyCurrentIPToolStripMenuItem,
            this.copyCurrentSNToolStripMenuItem,
            this.copyCurrentMACToolStripMenuItem,
            this.copyStatusInformationToolStripMenuItem,
            this.copySelectedAllDataToolStripMenuItem});
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            // 
            // copyCurrentIPToolStripMenuItem
            // 
            this.copyCurrentIPToolStripMenuItem.Name = "copyCurrentIPToolStripMenuItem";
            this.copyCurrentIPToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.copyCurrentIPToolStripMenuItem.Text = "Copy Current IP";
            this.copyCurrentIPToolStripMenuItem.Click += new System.EventHandler(this.copyCurrentIPToolStripMenuItem_Click);
            // 
            // copyCurrentSNToolStripMenuItem
            // 
            this.copyCurrentSNToolStripMenuItem.Name = "copyCurrentSNToolStripMenuItem";
            this.copyCurrentSNToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.copyCurrentSNToolStripMenuItem.Text = "Copy Current SN";
            this.copyCurrentSNToolStripMenuItem.Click += new System.EventHandler(this.copyCurrentSNToolStripMenuItem_Click);
            // 
            // copyCurrentMACToolStripMenuItem
            // 
            this.copyCurrentMACToolStripMenuItem.Name = "copyCurrentMACToolStripMenuItem";
            this.copyCurrentMACToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.copyCurrentMACToolStripMenuItem.Text = "Copy Current MAC";
            this.copyCurrentMACToolStripMenuItem.Click += new System.EventHandler(this.copyCurrentMACToolStripMenuItem_Click);
            // 
            // copyStatusInformationToolStripMenuItem
            // 
            this.copyStatusInformationToolStripMenuItem.Name = "copyStatusInformationToolStripMenuItem";
            this.copyStatusInformationToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.copyStatusInformationToolStripMenuItem.Text = "Copy status information";
            this.copyStatusInformationToolStripMenuItem.Click += new System.EventHandler(this.copyStatusInformationToolStripMenuItem_Click);
            // 
            // copySelectedAllDataToolStripMenuItem
            // 
            this.copySelectedAllDataToolStripMenuItem.Name = "copySelectedAllDataToolStripMenuItem";
            this.copySelectedAllDataToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.copySelectedAllDataToolStripMenuItem.Text = "Copy selected all data";
            this.copySelectedAllDataToolStripMenuItem.Click += new System.EventHandler(this.copySelectedAllDataToolStripMenuItem_Click);
            // 
            // modifyRemarksToolStripMenuItem
            // 
            this.modifyRemarksToolStripMenuItem.Name = "modifyRemarksToolStripMenuItem";
            this.modifyRemarksToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.modifyRemarksToolStripMenuItem.Text = "Modify Remarks";
            this.modifyRemarksToolStripMenuItem.Click += new System.EventHandler(this.modifyRemarksToolStripMenuItem_Click);
            // 
            // deleteSNToolStripMenuItem
            // 
            this.deleteSNToolStripMenuItem.Name = "deleteSNToolStripMenuItem";
            this.deleteSNToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.deleteSNToolStripMenuItem.Text = "Delete SN";
            this.deleteSNToolStripMenuItem.Click += new System.EventHandler(this.deleteSNToolStripMenuItem_Click);
            // 
            // deleteLogFileToolStripMenuItem
            // 
            this.deleteLogFileToolStripMenuItem.Name = "deleteLogFileToolStripMenuItem";
            this.deleteLogFileToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.deleteLogFileToolStripMenuItem.Text = "Delete log file";
            this.deleteLogFileToolStripMenuItem.Click += new System.EventHandler(this.deleteLogFileToolStripMenuItem_Click);
            // 
            // timer_TimingScan
            // 
            this.timer_TimingScan.Tick += new System.EventHandler(this.timer_TimingScan_Tick);
            // 
            // InformationBox
            // 
            this.InformationBox.Controls.Add(this.button_comLine);
            this.InformationBox.Controls.Add(this.button_downConfig);
            this.InformationBox.Controls.Add(this.textBox_comLine);
            this.InformationBox.Controls.Add(this.listview_downConfig);
            this.InformationBox.Location = new System.Drawing.Point(0, 300);
            this.InformationBox.Name = "InformationBox";
            this.InformationBox.Size = new System.Drawing.Size(1000, 160);
            this.InformationBox.TabIndex = 20;
            this.InformationBox.TabStop = false;
            this.InformationBox.Text = "Information box";
            this.InformationBox.Visible = false;
            // 
            // button_comLine
            // 
            this.button_comLine.Location = new System.Drawing.Point(140, 0);
            this.button_comLine.Name = "button_comLine";
            this.button_comLine.Size = new System.Drawing.Size(75, 23);
            this.button_comLine.TabIndex = 26;
            this.button_comLine.Text = "comLine";
            this.button_comLine.UseVisualStyleBackColor = true;
            this.button_comLine.Click += new System.EventHandler(this.button_comLine_Click);
            // 
            // button_downConfig
            // 
            this.button_downConfig.Location = new System.Drawing.Point(231, 0);
            this.button_downConfig.Name = "button_downConfig";
            this.button_downConfig.Size = new System.Drawing.Size(110, 23);
            this.button_downConfig.TabIndex = 27;
            this.button_downConfig.Text = "downConfig";
            this.button_downConfig.UseVisualStyleBackColor = true;
            this.button_downConfig.Click += new System.EventHandler(this.button_downConfig_Click);
            // 
            // textBox_comLine
            // 
            this.textBox_comLine.Location = new System.Drawing.Point(10, 20);
            this.textBox_comLine.Multiline = true;
            this.textBox_comLine.Name = "textBox_comLine";
            this.textBox_comLine.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_comLine.Size = new System.Drawing.Size(980, 135);
            this.textBox_comLine.TabIndex = 28;
            // 
            // listview_downConfig
            // 
            this.listview_downConfig.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listview_downConfig.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listview_downConfig.FullRowSelect = true;
            this.listview_downConfig.Location = new System.Drawing.Point(10, 20);
            this.listview_downConfig.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.listview_downConfig.Name = "listview_downConfig";
            this.listview_downConfig.Size = new System.Drawing.Size(980, 130);
            this.listview_downConfig.TabIndex = 29;
            this.listview_downConfig.UseCompatibleStateImageBehavior = false;
            this.listview_downConfig.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Group";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "IP list or command line";
            this.columnHeader2.Width = 700;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(790, 0);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(216, 64);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 7;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Visible = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(790, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(216, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // timer_config
            // 
            this.timer_config.Interval = 1000;
            this.timer_config.Tick += new System.EventHandler(this.timer_config_Tick);
            // 
            // timer_button_Enable
            // 
            this.timer_button_Enable.Interval = 1000;
            this.timer_button_Enable.Tick += new System.EventHandler(this.timer_button_Enable_Tick);
            // 
            // timer_fixedTimeSwitch
            // 
            this.timer_fixedTimeSwitch.Interval = 10000;
            this.timer_fixedTimeSwitch.Tick += new System.EventHandler(this.timer_fixedTimeSwitch_Tick);
            // 
            // timer_runtime
            // 
            this.timer_runtime.Interval = 1000;
            this.timer_runtime.Tick += new System.EventHandler(this.timer_runtime_Tick);
            // 
            // label_perc
            // 
            this.label_perc.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_perc.Location = new System.Drawing.Point(509, 234);
            this.label_perc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_perc.Name = "label_perc";
            this.label_perc.Size = new System.Drawing.Size(107, 20);
            this.label_perc.TabIndex = 22;
            this.label_perc.Text = "0 %";
            this.label_perc.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(252, 234);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(250, 20);
            this.progressBar1.TabIndex = 21;
            this.progressBar1.Visible = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1004, 508);
            this.Controls.Add(this.label_perc);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.InformationBox);
            this.Controls.Add(this.listBox_group);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.listView_DeviceList);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.SizeChanged += new System.EventHandler(this.MainForm_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.Menu_group.ResumeLayout(false);
            this.Menu_DeviceList.ResumeLayout(false);
            this.InformationBox.ResumeLayout(false);
            this.InformationBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
