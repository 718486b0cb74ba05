/*
 * Checks the update server's firmware folder for this tool, shows the latest version beside the
 * current one, and downloads that image plus its .md5 into MainForm.toolDir. Load reads the
 * version text, builds the image name from it, and enables Download only when the image is found
 * on the server. The click fetches the image, then the checksum, and records the new version only
 * when both arrive whole. The static helpers report failure as "" or false instead of throwing,
 * and that is what Load and the click test for.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using HotelSystemORM.Unitl;

namespace ACtool
{
    /// <summary>
    /// 固件下载：shows the current and the latest firmware version and downloads the latest image
    /// and its .md5 into the tool folder. Also holds the download helpers that DownloadingTool and
    /// MainForm use.
    /// </summary>
    public class DownloadingFirmware : Form
    {
        public string server_url = "";
        /// <summary>
        /// Built from the latest version; it stays "" when no version could be read, and Download
        /// then stays disabled, so the click never uses an empty name.
        /// </summary>
        public string newFirmwarefile = "";
        private System.Windows.Forms.Label label_perc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_LatestVersion;
        private System.Windows.Forms.TextBox textBox_CurrentVersion;
        private System.Windows.Forms.Button button_Download;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_FirmwareFile;
        private System.Windows.Forms.ProgressBar progressBar1;

        public DownloadingFirmware()
        {
            InitializeComponent();
        }

        private void DownloadingFirmware_Load(object sender, EventArgs e)
        {
            this.Text = ("Downloading Firmware,下载固件").Split(',')[MainForm.Languages_type];
            server_url = "http://updates-hk.example/" + MainForm.strToolVol.ToLower() + "/firmware/";
            textBox_CurrentVersion.Text = MainForm.Firmware_version;
            // An empty result covers a failed request, an empty page or a page of only white
            // space; each of these takes the else branch below.
            textBox_LatestVersion.Text = GetURlHTML(server_url + "version");
            if (textBox_LatestVersion.Text != "")
            {
                // For version "1.4" the name is w312-v1r3-1.4-upgrade.img, looked up in the same
                // folder as the version file.
                newFirmwarefile = "w312-v1r3-" + textBox_LatestVersion.Text + "-upgrade.img";
                textBox_FirmwareFile.Text = newFirmwarefile;
                // Enabled only when a HEAD request for the image answers 200 OK, so a listed
                // version without its image cannot be downloaded.
                button_Download.Enabled = checkUrlFileExist(server_url + newFirmwarefile);
                if (!button_Download.Enabled)
                {
                    textBox_FirmwareFile.Text = ("Server firmware files do not exist,服务器固件文件不存在").Split(',')[MainForm.Languages_type];
                }
            }
            else
            {
                button_Download.Enabled = false;
                textBox_FirmwareFile.Text = ("Version acquisition failure,版本获取失败").Split(',')[MainForm.Languages_type];
            }
        }

        private void button_Download_Click(object sender, EventArgs e)
        {
            // The && starts the checksum download only after the image arrived whole; if the
            // checksum then fails, the image stays on disk but the version is not recorded.
            if (DownloadFile(server_url + newFirmwarefile, MainForm.toolDir + newFirmwarefile, progressBar1, label_perc) &&
                DownloadFile(server_url + newFirmwarefile + ".md5", MainForm.toolDir + newFirmwarefile + ".md5", progressBar1, label_perc))
            {
                // Saving to the config file's setup section keeps the new version across restarts,
                // and disabling the button stops the same image being fetched twice.
                MainForm.Firmware_version = textBox_LatestVersion.Text;
                IniFiles ini = new IniFiles(MainForm.config_file);
                ini.IniWriteValue("setup", "Firmware_version", MainForm.Firmware_version);
                textBox_CurrentVersion.Text = MainForm.Firmware_version;
                button_Download.Enabled = false;
                button_Download.Text = "Download OK";
            }
        }

        /// <summary>
        /// 读取网页：the page's text, trimmed; "" when it cannot be read.
        /// </summary>
        public static string GetURlHTML(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = 10000;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    // Trim strips surrounding white space such as a trailing line break, so
                    // "1.4\r\n" becomes "1.4" and can be spliced into the file name.
                    return reader.ReadToEnd().Trim();
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 检查服务器文件是否存在
        /// </summary>
        public static bool checkUrlFileExist(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "HEAD";
                request.Timeout = 10000;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    // GetResponse throws on 4xx and 5xx answers, which the catch turns into false;
                    // a success code other than 200 also gives false.
                    return response.StatusCode == HttpStatusCode.OK;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 下载文件：shows the percentage while the window stays responsive. True only when the
        /// whole file is there; a failed download leaves no partial file behind.
        /// </summary>
        public static bool DownloadFile(string url, string filename, ProgressBar prog, Label label)
        {
            // Data is written to a .part file and renamed to the final name only after a complete
            // read, so an existing file of that name is replaced only by a whole one.
            string partfile = filename + ".part";
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = 10000;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream download = response.GetResponseStream())
                using (Stream file = new FileStream(partfile, FileMode.Create))
                {
                    // ContentLength is -1 when the server sends no length; the percentage then
                    // never updates and the completeness check below is skipped.
                    long totalBytes = response.ContentLength;
                    long totalDownloadedByte = 0;
                    prog.Maximum = 100;
                    prog.Value = 0;
                    byte[] buffer = new byte[8192];
                    int read = download.Read(buffer, 0, buffer.Length);
                    while (read > 0)
                    {
                        totalDownloadedByte += read;
                        file.Write(buffer, 0, read);
                        if (totalBytes > 0)
                        {
                            // Multiplying as long before dividing avoids overflow: 1,024,000 of
                            // 4,096,000 bytes gives 102,400,000 / 4,096,000 = 25.
                            prog.Value = (int)(totalDownloadedByte * 100 / totalBytes);
                            label.Text = prog.Value + "%";
                        }
                        // Pumps pending window messages between reads so the form repaints and
                        // shows progress while this synchronous download runs on the UI thread.
                        Application.DoEvents();
                        read = download.Read(buffer, 0, buffer.Length);
                    }
                    // A stream that ends early without an error, e.g. 3,000,000 of 4,096,000
                    // bytes, is treated here like any other failure.
                    if (totalBytes > 0 && totalDownloadedByte != totalBytes)
                    {
                        throw new IOException("Incomplete download");
                    }
                }
                // File.Move throws when the target exists, so an older copy with the same name is
                // removed first.
                if (File.Exists(filename))
                {
                    File.Delete(filename);
                }
                File.Move(partfile, filename);
                prog.Value = 100;
                label.Text = "100%";
                return true;
            }
            catch (Exception)
            {
                if (File.Exists(partfile))
                {
                    File.Delete(partfile);
                }
                return false;
            }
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

        private void InitializeComponent()
        {
            this.label_perc = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox_FirmwareFile = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_LatestVersion = new System.Windows.Forms.TextBox();
            this.textBox_CurrentVersion = new System.Windows.Forms.TextBox();
            this.button_Download = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_perc
            // 
            this.label_perc.Location = new System.Drawing.Point(157, 125);
            this.label_perc.Name = "label_perc";
            this.label_perc.Size = new System.Drawing.Size(172, 15);
            this.label_perc.Text = "0 %";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(9, 125);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(140, 15);
            this.label4.Text = "Download progress: ";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox_FirmwareFile);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBox_LatestVersion);
            this.groupBox1.Controls.Add(this.textBox_CurrentVersion);
            this.groupBox1.Controls.Add(this.button_Download);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(530, 80);
            this.groupBox1.Text = "server";
            // 
            // textBox_FirmwareFile
            // 
            this.textBox_FirmwareFile.Location = new System.Drawing.Point(127, 50);
            this.textBox_FirmwareFile.Name = "textBox_FirmwareFile";
            this.textBox_FirmwareFile.ReadOnly = true;
            this.textBox_FirmwareFile.Size = new System.Drawing.Size(276, 22);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(15, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 19);
            this.label2.Text = "Firmware file:";
            // 
            // textBox_LatestVersion
            // 
            this.textBox_LatestVersion.Location = new System.Drawing.Point(381, 22);
            this.textBox_LatestVersion.Name = "textBox_LatestVersion";
            this.textBox_LatestVersion.ReadOnly = true;
            this.textBox_LatestVersion.Size = new System.Drawing.Size(137, 22);
            // 
            // textBox_CurrentVersion
            // 
            this.textBox_CurrentVersion.Location = new System.Drawing.Point(127, 22);
            this.textBox_CurrentVersion.Name = "textBox_CurrentVersion";
            this.textBox_CurrentVersion.ReadOnly = true;
            this.textBox_CurrentVersion.Size = new System.Drawing.Size(137, 22);
            // 
            // button_Download
            // 
            this.button_Download.Enabled = false;
            this.button_Download.Location = new System.Drawing.Point(409, 50);
            this.button_Download.Name = "button_Download";
            this.button_Download.Size = new System.Drawing.Size(109, 23);
            this.button_Download.Text = "Download";
            this.button_Download.Click += new System.EventHandler(this.button_Download_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(375, 19);
            this.label1.Text = "Current version:                                       Latest version:";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 94);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(530, 23);
            // 
            // DownloadingFirmware
            // 
            this.ClientSize = new System.Drawing.Size(550, 148);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label_perc);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.progressBar1);
            this.Font = new System.Drawing.Font("Verdana", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadingFirmware";
            this.Text = "Downloading Firmware";
            this.Load += new System.EventHandler(this.DownloadingFirmware_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
