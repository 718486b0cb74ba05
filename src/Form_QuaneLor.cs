/*
 * Shows an About dialog with a brand name, the tool version from MainForm and a web site link. The
 * public constructor supplies the default brand and site, and a subclass passes its own pair
 * through the protected constructor.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ACtool
{
    /// <summary>
    /// 关于我们：the About dialog of the default brand: brand, tool version and web site.
    /// </summary>
    public class Form_QuaneLor : Form
    {
        private Label label_Brand;
        private Label label_Version;
        private LinkLabel linkLabel_Site;
        private Button button_OK;

        public Form_QuaneLor() : this("QuaneLor", "http://www.vendor-one.example")
        {
        }

        protected Form_QuaneLor(string brand, string site)
        {
            InitializeComponent();
            label_Brand.Text = brand;
            linkLabel_Site.Text = site;
        }

        private void Form_About_Load(object sender, EventArgs e)
        {
            // The title and the version prefix come from two-part texts indexed by Languages_type,
            // which must be 0 or 1, or the index throws.
            this.Text = "About US,关于我们".Split(',')[MainForm.Languages_type];
            label_Version.Text = "Version: {版本：".Split('{')[MainForm.Languages_type] + MainForm.strVol;
        }

        private void linkLabel_Site_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //启动网页
            Process.Start(linkLabel_Site.Text);
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label_Brand = new System.Windows.Forms.Label();
            this.label_Version = new System.Windows.Forms.Label();
            this.linkLabel_Site = new System.Windows.Forms.LinkLabel();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Brand
            // 
            this.label_Brand.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold);
            this.label_Brand.Location = new System.Drawing.Point(15, 15);
            this.label_Brand.Name = "label_Brand";
            this.label_Brand.Size = new System.Drawing.Size(300, 30);
            // 
            // label_Version
            // 
            this.label_Version.Location = new System.Drawing.Point(15, 55);
            this.label_Version.Name = "label_Version";
            this.label_Version.Size = new System.Drawing.Size(300, 20);
            // 
            // linkLabel_Site
            // 
            this.linkLabel_Site.Location = new System.Drawing.Point(15, 80);
            this.linkLabel_Site.Name = "linkLabel_Site";
            this.linkLabel_Site.Size = new System.Drawing.Size(300, 20);
            this.linkLabel_Site.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Site_LinkClicked);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(115, 110);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(100, 27);
            this.button_OK.Text = "OK";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // Form_About
            // 
            this.AcceptButton = this.button_OK;
            this.ClientSize = new System.Drawing.Size(330, 150);
            this.Controls.Add(this.label_Brand);
            this.Controls.Add(this.label_Version);
            this.Controls.Add(this.linkLabel_Site);
            this.Controls.Add(this.button_OK);
            this.Font = new System.Drawing.Font("Verdana", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Load += new System.EventHandler(this.Form_About_Load);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// 关于我们：the About dialog of the IXRONOR brand.
    /// </summary>
    public class Form_IXRONOR : Form_QuaneLor
    {
        public Form_IXRONOR() : base("IXRONOR", "http://www.vendor-two.example")
        {
        }
    }
}
