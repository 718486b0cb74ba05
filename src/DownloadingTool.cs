/*
 * Checks an update server for a newer build of the tool, downloads its zip and hands installation
 * to ACzip.exe. Load picks a base URL from server, reads the latest version text, and builds the
 * zip URL and file name into the public fields. It then enables Download or Install, depending on
 * whether the zip is on the server or already on disk. The Download click fetches the zip and
 * unlocks Install. The Install click ends this thread's message loop and starts the extractor on
 * that zip.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace ACtool
{
    public class DownloadingTool : Form
    {
        #region 新工具在服务器的地址
        /// <summary>
        /// Full download URL of the zip. It stays empty when the version lookup fails, and the
        /// double-click handler copies it as it is.
        /// </summary>
        public string newToolfile_url = "";
        /// <summary>
        /// Bare zip name with no folder, so the File.Exists checks resolve it against the current
        /// working directory.
        /// </summary>
        public string newToolfile = "";
        
        public string newToolfile_url2 = "";
        public string newToolfile2 = "";

        /// <summary>
        /// Zero selects the first base URL and any other value selects the second. Only Load reads
        /// it, so it must be set before the form is shown.
        /// </summary>
        public int server = 0;
        public string server_url = "";
        #endregion
        private System.Windows.Forms.Label label_perc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_LatestVersion;
        private System.Windows.Forms.TextBox textBox_CurrentVersion;
        private System.Windows.Forms.Button button_Download_server;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_ToolFile;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button button_Install;

        public DownloadingTool()
        {
            InitializeComponent();
        }

        private void DownloadingTool_Load(object sender, EventArgs e)
        {
            // The literal holds the English title, then the Chinese title, split at the comma.
            // Languages_type picks one, so it must be 0 or 1 or the indexing throws.
            this.Text = ("Downloading Tool,下载工具").Split(',')[MainForm.Languages_type];
            if (server == 0)
            {
                server_url = "http://updates-hk.example/" + MainForm.strToolVol.ToLower() + "/";
            }
            else
            {
                server_url = "http://updates-sz.example/upgrade/aptools/" + MainForm.strToolVol.ToLower() + "/";
            }
            textBox_CurrentVersion.Text = MainForm.strVol;
            // An empty reply is the only failure signal here. Any other text, for example "1.2",
            // is used verbatim as the version folder and file suffix.
            textBox_LatestVersion.Text = DownloadingFirmware.GetURlHTML(server_url + "version");
            if (textBox_LatestVersion.Text != "")
            {
                // With strToolVol "Tool" and version "1.2", this gives server_url +
                // "1.2/tool_1.2.zip" and the file name "tool_1.2.zip".
                newToolfile_url = server_url + textBox_LatestVersion.Text + "/" + MainForm.strToolVol.ToLower() + "_" + textBox_LatestVersion.Text + ".zip";
                newToolfile = MainForm.strToolVol.ToLower() + "_" + textBox_LatestVersion.Text + ".zip";
                textBox_ToolFile.Text = newToolfile;

                //检查文件是否存在
                button_Download_server.Enabled = true;
                // Download was just enabled, so it stays on only when checkUrlFileExist returns
                // true.
                if (!DownloadingFirmware.checkUrlFileExist(newToolfile_url))
                {
                    button_Download_server.Enabled = false;
                    textBox_ToolFile.Text = ("Server tool files do not exist,服务器工具文件不存在").Split(',')[MainForm.Languages_type];
                }
            }
            else
            {
                button_Download_server.Enabled = false;
                textBox_ToolFile.Text = ("Version acquisition failure,版本获取失败").Split(',')[MainForm.Languages_type];
            }

            //如果文件已经下载 就跳转到安装 
            if (File.Exists(newToolfile))
            {
                button_Download_server.Enabled = false;
                button_Download_server.Text = "Download OK";
            }
            else
            {
                // Also reached after a failed version lookup, because newToolfile is then still
                // empty and File.Exists returns false for it.
                button_Install.Enabled = false;
            }
        }
        private void DownloadingTool_Activated(object sender, EventArgs e)
        {
            button_Download_server.Focus();
        }
        private void button_Download_server_Click(object sender, EventArgs e)
        {
            if (!File.Exists(newToolfile))
            {
                // On a false result the buttons are left as they were, so Download can be pressed
                // again.
                if (DownloadingFirmware.DownloadFile(newToolfile_url, newToolfile, progressBar1, label_perc))
                {
                    button_Install.Enabled = true;
                    button_Download_server.Enabled = false;
                    button_Download_server.Text = "Download OK";
                }
            }
            else
            {
                button_Install.Enabled = true;
                button_Download_server.Enabled = false;
                button_Download_server.Text = "Download OK";
            }
        }
        private void button_Install_Click(object sender, EventArgs e)
        {
            // Looked up relative to the working directory, before anything is closed.
            if (!File.Exists("ACzip.exe"))
            {
                MainForm.open_PromptBox("", "The ACzip.exe file does not exist, the operation fails!{ACzip.exe文件不存在，操作失败！".Split('{')[MainForm.Languages_type], "", "", 0);
                return;
            }

            if (File.Exists(newToolfile))
            {
                // Installation goes ahead only when the prompt returns 1. Any other answer leaves
                // the form open and unchanged.
                if (MainForm.open_PromptBox("", "Before installing the software, it automatically closes the tool. Is it necessary to install it now?{安装软件之前，它会自动关闭工具。现在安装吗？".Split('{')[MainForm.Languages_type], "", "", 1) == 1)
                {
                    // ExitThread ends this thread's message loop and closes its windows but does
                    // not stop execution, so the next call still starts the extractor.
                    Application.ExitThread();
                    // The folder is quoted, so a path with spaces stays one argument, and its
                    // trailing separator is left off, as one before the closing quote would escape
                    // it.
                    MainForm.StartProcess_Hidden(MainForm.toolDir + "ACzip.exe", MainForm.toolDir, ("UPZip \"" + newToolfile + "\" \"" + MainForm.toolDir.TrimEnd(Path.DirectorySeparatorChar) + "\" --r:ACtool.exe"));
                }
            }
            else
            {
                MainForm.open_PromptBox("", "The tool file does not exist!{工具文件不存在！".Split('{')[MainForm.Languages_type], "", "", 0);
                // Reached when the zip was removed after Install became enabled. The form closes
                // after the message.
                this.Close();
            }
        }

        private void textBox_ToolFile_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Copies the URL even when the box shows an error message instead of the file name.
            Clipboard.SetDataObject(newToolfile_url); //剪贴板
        }

        private System.ComponentModel.IContainer components = null;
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
        /// Download starts disabled here, and only Load enables it.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_perc = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox_ToolFile = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_LatestVersion = new System.Windows.Forms.TextBox();
            this.textBox_CurrentVersion = new System.Windows.Forms.TextBox();
            this.button_Download_server = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.button_Install = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_perc
            // 
            this.label_perc.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_perc.Location = new System.Drawing.Point(157, 125);
            this.label_perc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_perc.Name = "label_perc";
            this.label_perc.Size = new System.Drawing.Size(172, 15);
            this.label_perc.TabIndex = 23;
            this.label_perc.Text = "0 %";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(9, 125);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(140, 15);
            this.label4.TabIndex = 22;
            this.label4.Text = "Download progress: ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox_ToolFile);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBox_LatestVersion);
            this.groupBox1.Controls.Add(this.textBox_CurrentVersion);
            this.groupBox1.Controls.Add(this.button_Download_server);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(530, 80);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "server";
            // 
            // textBox_ToolFile
            // 
            this.textBox_ToolFile.Location = new System.Drawing.Point(127, 50);
            this.textBox_ToolFile.Name = "textBox_ToolFile";
            this.textBox_ToolFile.ReadOnly = true;
            this.textBox_ToolFile.Size = new System.Drawing.Size(276, 22);
            this.textBox_ToolFile.TabIndex = 27;
            this.textBox_ToolFile.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBox_ToolFile_MouseDoubleClick);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(15, 53);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 19);
            this.label2.TabIndex = 24;
            this.label2.Text = "Tool file:";
            // 
            // textBox_LatestVersion
            // 
            this.textBox_LatestVersion.Location = new System.Drawing.Point(381, 22);
            this.textBox_LatestVersion.Name = "textBox_LatestVersion";
            this.textBox_LatestVersion.ReadOnly = true;
            this.textBox_LatestVersion.Size = new System.Drawing.Size(137, 22);
            this.textBox_LatestVersion.TabIndex = 22;
            // 
            // textBox_CurrentVersion
            // 
            this.textBox_CurrentVersion.Location = new System.Drawing.Point(127, 22);
            this.textBox_CurrentVersion.Name = "textBox_CurrentVersion";
            this.textBox_CurrentVersion.ReadOnly = true;
            this.textBox_CurrentVersion.Size = new System.Drawing.Size(137, 22);
            this.textBox_CurrentVersion.TabIndex = 21;
            // 
            // button_Download_server
            // 
            this.button_Download_server.Enabled = false;
            this.button_Download_server.Location = new System.Drawing.Point(409, 50);
            this.button_Download_server.Name = "button_Download_server";
            this.button_Download_server.Size = new System.Drawing.Size(109, 23);
            this.button_Download_server.TabIndex = 19;
            this.button_Download_server.Text = "Download";
            this.button_Download_server.UseVisualStyleBackColor = true;
            this.button_Download_server.Click += new System.EventHandler(this.button_Download_server_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(15, 25);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(375, 19);
            this.label1.TabIndex = 20;
            this.label1.Text = "Current version:                                       Latest version:";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 94);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(530, 23);
            this.progressBar1.TabIndex = 14;
            // 
            // button_Install
            // 
            this.button_Install.Location = new System.Drawing.Point(421, 122);
            this.button_Install.Name = "button_Install";
            this.button_Install.Size = new System.Drawing.Size(109, 23);
            this.button_Install.TabIndex = 25;
            this.button_Install.Text = "Install";
            this.button_Install.UseVisualStyleBackColor = true;
            this.button_Install.Click += new System.EventHandler(this.button_Install_Click);
            // 
            // DownloadingTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(550, 148);
            this.Controls.Add(this.button_Install);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label_perc);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.progressBar1);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadingTool";
            this.Text = "Downloading Tool";
            this.Activated += new System.EventHandler(this.DownloadingTool_Activated);
            this.Load += new System.EventHandler(this.DownloadingTool_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
