/*
 * Confirm compares the typed text with MainForm.password exactly, case-sensitive and untrimmed.
 * Only a match sets DialogResult.OK, which FormClosed checks before deciding whether to end the
 * process.
 */
using System;
using System.Windows.Forms;

namespace ACtool
{
    /// <summary>
    /// 登录窗口：asks for the management password before the main window shows. A wrong password
    /// is refused and asked again; cancelling or closing ends the program.
    /// </summary>
    public class Form_login : Form
    {
        private MainForm parent;
        private Label label_Prompt;
        private TextBox textBox_Content;
        private Button button_confirm;
        private Button button_cancel;

        public Form_login(MainForm parent)
        {
            InitializeComponent();
            this.parent = parent;
        }

        private void Form_login_Load(object sender, EventArgs e)
        {
            this.Text = "Login,登录".Split(',')[MainForm.Languages_type];
            label_Prompt.Text = "Please enter the management password{请输入管理密码".Split('{')[MainForm.Languages_type];
            button_confirm.Text = "Confirm,确认".Split(',')[MainForm.Languages_type];
            button_cancel.Text = "Cancel,取消".Split(',')[MainForm.Languages_type];
        }

        private void button_confirm_Click(object sender, EventArgs e)
        {
            if (textBox_Content.Text == MainForm.password)
            {
                // DialogResult must be set before Close, because FormClosed runs during Close and
                // would otherwise exit the process.
                DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            MainForm.open_PromptBox("", "Admin password input error{管理密码输入错误".Split('{')[MainForm.Languages_type], "", "", 0);
            // Clearing and refocusing lets the user type again at once while the dialog stays
            // open.
            textBox_Content.Text = "";
            textBox_Content.Focus();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Form_login_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                // Environment.Exit stops the process with code 0 at once, without returning to the
                // code that showed this dialog.
                Environment.Exit(0);
            }
        }

        private void InitializeComponent()
        {
            this.label_Prompt = new System.Windows.Forms.Label();
            this.textBox_Content = new System.Windows.Forms.TextBox();
            this.button_confirm = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_Prompt
            // 
            this.label_Prompt.Location = new System.Drawing.Point(15, 15);
            this.label_Prompt.Name = "label_Prompt";
            this.label_Prompt.Size = new System.Drawing.Size(300, 20);
            // 
            // textBox_Content
            // 
            this.textBox_Content.Location = new System.Drawing.Point(15, 45);
            this.textBox_Content.Name = "textBox_Content";
            this.textBox_Content.PasswordChar = '*';
            this.textBox_Content.Size = new System.Drawing.Size(300, 22);
            this.textBox_Content.TabIndex = 0;
            // 
            // button_confirm
            // 
            this.button_confirm.Location = new System.Drawing.Point(60, 85);
            this.button_confirm.Name = "button_confirm";
            this.button_confirm.Size = new System.Drawing.Size(100, 27);
            this.button_confirm.TabIndex = 1;
            this.button_confirm.Click += new System.EventHandler(this.button_confirm_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(175, 85);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(100, 27);
            this.button_cancel.TabIndex = 2;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // Form_login
            // 
            this.AcceptButton = this.button_confirm;
            this.ClientSize = new System.Drawing.Size(330, 125);
            this.Controls.Add(this.label_Prompt);
            this.Controls.Add(this.textBox_Content);
            this.Controls.Add(this.button_confirm);
            this.Controls.Add(this.button_cancel);
            this.Font = new System.Drawing.Font("Verdana", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_login";
            this.Load += new System.EventHandler(this.Form_login_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_login_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
