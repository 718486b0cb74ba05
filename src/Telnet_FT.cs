/*
 * Shows the IP held in strIP, which the caller sets before the form loads. The button runs the
 * telnet program with that IP as its argument. A start failure, such as no telnet program on the
 * path, is shown in a prompt box, and the window closes either way.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ACtool
{
    /// <summary>
    /// Telnet FT窗口：its button hands the selected device to the system's telnet client, as
    /// FT_SSH hands its work to RewritingFT.exe.
    /// </summary>
    public class Telnet_FT : Form
    {
        private MainForm parent;
        public string strIP = "";   //telnet远程登录的IP地址
        private Label label_IP;
        private Button button_Telnet;

        public Telnet_FT(MainForm parent)
        {
            InitializeComponent();
            this.parent = parent;
        }

        private void Telnet_FT_Load(object sender, EventArgs e)
        {
            this.Text = "Telnet FT";
            label_IP.Text = "IP: " + strIP;
        }

        private void button_Telnet_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("telnet", strIP);
            }
            catch (Exception ex)
            {
                MainForm.open_PromptBox("", "telnet: " + ex.Message, "", "", 0);
            }
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label_IP = new System.Windows.Forms.Label();
            this.button_Telnet = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_IP
            // 
            this.label_IP.Location = new System.Drawing.Point(15, 15);
            this.label_IP.Name = "label_IP";
            this.label_IP.Size = new System.Drawing.Size(260, 20);
            // 
            // button_Telnet
            // 
            this.button_Telnet.Location = new System.Drawing.Point(90, 45);
            this.button_Telnet.Name = "button_Telnet";
            this.button_Telnet.Size = new System.Drawing.Size(110, 27);
            this.button_Telnet.Text = "Telnet";
            this.button_Telnet.Click += new System.EventHandler(this.button_Telnet_Click);
            // 
            // Telnet_FT
            // 
            this.AcceptButton = this.button_Telnet;
            this.ClientSize = new System.Drawing.Size(290, 85);
            this.Controls.Add(this.label_IP);
            this.Controls.Add(this.button_Telnet);
            this.Font = new System.Drawing.Font("Verdana", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Telnet_FT";
            this.Load += new System.EventHandler(this.Telnet_FT_Load);
            this.ResumeLayout(false);
        }
    }
}
