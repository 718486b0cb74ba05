/*
 * Shows a single-line text prompt: the caller fills the Receive_ fields before the form loads, and
 * reads return_string after the form closes with DialogResult.OK. Load first sets the
 * language-indexed default texts, then replaces each with any non-empty caller value. Pressing
 * Enter in the text box or clicking Confirm copies the text into return_string and closes with OK.
 * Cancel closes without writing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ACtool
{
    public class CustomInputBox : Form
    {
        private System.Windows.Forms.Button button_confirm;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.TextBox textBox_Content;
        private System.Windows.Forms.Label label_Prompt;

        /// <summary>
        /// Written only on confirm, so after a cancel it still holds whatever it held before, which
        /// is null for a new instance.
        /// </summary>
        public string return_string { get; set; }
        
        /// <summary>
        /// Load compares each of these against "", so only an empty value keeps the built-in text.
        /// </summary>
        public string Receive_DefaultValue = "";
        public string Receive_Title = "";
        public string Receive_Prompt = "";
        public string Receive_OK = "";
        public string Receive_NO = "";

        private System.ComponentModel.IContainer components = null;

        public CustomInputBox()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// This runs on the first activation only, so switching away and back keeps what was
        /// typed.
        /// </summary>
        private void CustomInputBox_Activated(object sender, EventArgs e)
        {
            // Unsubscribing first makes the handler run once. It puts Receive_DefaultValue into
            // the box again after Load has already done so.
            this.Activated -= CustomInputBox_Activated;
            this.textBox_Content.Focus();
            this.textBox_Content.Text = Receive_DefaultValue;
        }

        private void CustomInputBox_Load(object sender, EventArgs e)
        {
            // Languages_type indexes the comma-split pair: 0 gives "Confirm" and 1 gives "确认".
            button_confirm.Text = "Confirm,确认".Split(',')[MainForm.Languages_type];
            button_cancel.Text = "Cancel,取消".Split(',')[MainForm.Languages_type];
            this.Text = "Input Box,输入框".Split(',')[MainForm.Languages_type];

            if (Receive_Title != "")
                this.Text = Receive_Title;
            if(Receive_Prompt != "")
                label_Prompt.Text = Receive_Prompt;
            if (Receive_OK != "")
                button_confirm.Text = Receive_OK;
            if (Receive_NO != "")
                button_cancel.Text = Receive_NO;
            this.textBox_Content.Text = Receive_DefaultValue;
        }

        private void textBox_Content_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter takes the same path as Confirm.
            if (e.KeyCode == Keys.Enter)
            {
                this.return_string = this.textBox_Content.Text;

                // Setting DialogResult closes a form shown with ShowDialog; Close also ends a form
                // shown without it.
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void button_confirm_Click(object sender, EventArgs e)
        {
            this.return_string = this.textBox_Content.Text;

            DialogResult = DialogResult.OK;
            this.Close();
        }
        private void button_cancel_Click(object sender, EventArgs e)
        {            
            // return_string is not touched here, so callers must check DialogResult before reading
            // it.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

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
            this.button_confirm = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.textBox_Content = new System.Windows.Forms.TextBox();
            this.label_Prompt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_confirm
            // 
            this.button_confirm.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_confirm.Location = new System.Drawing.Point(60, 220);
            this.button_confirm.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.button_confirm.Name = "button_confirm";
            this.button_confirm.Size = new System.Drawing.Size(112, 27);
            this.button_confirm.TabIndex = 0;
            this.button_confirm.Text = "Confirm";
            this.button_confirm.UseVisualStyleBackColor = true;
            this.button_confirm.Click += new System.EventHandler(this.button_confirm_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_cancel.Location = new System.Drawing.Point(205, 220);
            this.button_cancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(112, 27);
            this.button_cancel.TabIndex = 1;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // textBox_Content
            // 
            this.textBox_Content.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_Content.Location = new System.Drawing.Point(15, 190);
            this.textBox_Content.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_Content.Name = "textBox_Content";
            this.textBox_Content.Size = new System.Drawing.Size(350, 22);
            this.textBox_Content.TabIndex = 0;
            this.textBox_Content.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_Content_KeyDown);
            // 
            // label_Prompt
            // 
            this.label_Prompt.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Prompt.Location = new System.Drawing.Point(10, 10);
            this.label_Prompt.Name = "label_Prompt";
            this.label_Prompt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label_Prompt.Size = new System.Drawing.Size(355, 175);
            this.label_Prompt.TabIndex = 8;
            this.label_Prompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CustomInputBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 258);
            this.Controls.Add(this.label_Prompt);
            this.Controls.Add(this.textBox_Content);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_confirm);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomInputBox";
            this.Text = "Input Box";
            this.Activated += new System.EventHandler(this.CustomInputBox_Activated);
            this.Load += new System.EventHandler(this.CustomInputBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
