/*
 * Shows a prompt with a message, a confirm button and an optional cancel button, and reports the
 * user's choice through DialogResult. The caller sets the public Receive_ fields before the form
 * loads. The Load handler then applies localized default captions and replaces each one with any
 * non-empty field. Confirm or Enter gives OK, cancel gives Cancel, and each closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ACtool
{
	public class CustomPromptBox : System.Windows.Forms.Form
	{
        private TextBox textBox_Prompt;
        private Button button_cancel;
        private Button button_confirm;
        private Label label_Prompt;

        /// <summary>
        /// Zero shows only the confirm button; any other value also shows cancel.
        /// </summary>
        public int Receive_Button=0;//按钮数量
        public string Receive_Title="";//标题
        public string Receive_Prompt="";//提示内容
        public string Receive_OK="";//确认按钮文字
        public string Receive_NO="";//取消按钮文字

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public CustomPromptBox()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
        private void CustomPromptBox_Load(object sender, EventArgs e)
        {
            // Splits the pair on the comma and indexes it by MainForm.Languages_type: 0 picks the
            // English caption, 1 the Chinese one, and any other index throws.
            button_confirm.Text = "Confirm,确认".Split(',')[MainForm.Languages_type];
            button_cancel.Text = "Cancel,取消".Split(',')[MainForm.Languages_type];
            this.Text = "Prompt Box,信息框".Split(',')[MainForm.Languages_type];
            // An empty field keeps the localized default, so a caller sets only the texts it
            // needs.
            if (Receive_Title != "")
            {
                this.Text = Receive_Title;
            }
            if (Receive_Prompt != "")
            {
                label_Prompt.Text = Receive_Prompt;
            }
            if (Receive_OK != "")
            {
                button_confirm.Text = Receive_OK;
            }
            if (Receive_NO != "")
            {
                button_cancel.Text = Receive_NO;
            }
            //按钮数量
            if (Receive_Button == 0)
            {
                button_cancel.Visible = false;
                // With cancel hidden, the lone confirm button moves from 61 to 140, so its centre
                // of 196 sits near the middle of the 384-wide client area.
                button_confirm.Left = 140;
            }
            else
            {
                button_cancel.Visible = true;
            }
        }
            /// <summary>
            /// 清理所有正在使用的资源。
            /// </summary>
            protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox_Prompt = new System.Windows.Forms.TextBox();
            this.button_cancel = new System.Windows.Forms.Button();
            this.button_confirm = new System.Windows.Forms.Button();
            this.label_Prompt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBox_Prompt
            // 
            this.textBox_Prompt.BackColor = System.Drawing.SystemColors.Control;
            this.textBox_Prompt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_Prompt.Font = new System.Drawing.Font("Verdana", 9F);
            this.textBox_Prompt.Location = new System.Drawing.Point(15, 10);
            this.textBox_Prompt.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textBox_Prompt.Multiline = true;
            this.textBox_Prompt.Name = "textBox_Prompt";
            this.textBox_Prompt.ReadOnly = true;
            this.textBox_Prompt.Size = new System.Drawing.Size(355, 130);
            this.textBox_Prompt.TabIndex = 4;
            this.textBox_Prompt.Text = "Confirm the execution of the current operation";
            // 
            // button_cancel
            // 
            this.button_cancel.Font = new System.Drawing.Font("Verdana", 9F);
            this.button_cancel.Location = new System.Drawing.Point(206, 178);
            this.button_cancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(112, 27);
            this.button_cancel.TabIndex = 6;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // button_confirm
            // 
            this.button_confirm.Font = new System.Drawing.Font("Verdana", 9F);
            this.button_confirm.Location = new System.Drawing.Point(61, 178);
            this.button_confirm.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.button_confirm.Name = "button_confirm";
            this.button_confirm.Size = new System.Drawing.Size(112, 27);
            this.button_confirm.TabIndex = 0;
            this.button_confirm.Text = "Confirm";
            this.button_confirm.UseVisualStyleBackColor = true;
            this.button_confirm.Click += new System.EventHandler(this.button_confirm_Click);
            this.button_confirm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button_confirm_KeyDown);
            // 
            // label_Prompt
            // 
            this.label_Prompt.Font = new System.Drawing.Font("Verdana", 9F);
            this.label_Prompt.Location = new System.Drawing.Point(10, 10);
            this.label_Prompt.Name = "label_Prompt";
            this.label_Prompt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label_Prompt.Size = new System.Drawing.Size(355, 160);
            this.label_Prompt.TabIndex = 7;
            this.label_Prompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CustomPromptBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 212);
            this.Controls.Add(this.label_Prompt);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_confirm);
            this.Controls.Add(this.textBox_Prompt);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomPromptBox";
            this.Text = "Prompt Box";
            this.Activated += new System.EventHandler(this.CustomPromptBox_Activated);
            this.Load += new System.EventHandler(this.CustomPromptBox_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CustomPromptBox_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void button_confirm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }            
        }
        private void CustomPromptBox_Activated(object sender, EventArgs e)
        {
            // Focusing confirm on each activation lets Enter reach button_confirm_KeyDown.
            button_confirm.Focus();
        }
        private void CustomPromptBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void button_confirm_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }
        private void button_cancel_Click(object sender, EventArgs e)
        {
            // Cancel lets the caller tell a dismissal apart from OK.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }               
    }

}
