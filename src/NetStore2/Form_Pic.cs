/*
 * Shows a picture's name, size and both URLs. OK trims the name, refuses an empty one and writes
 * it into the Picture object only; no request is sent from this form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MivaZa;

namespace NetStore2
{
    /// <summary>
    /// 图片属性；确定时把新的名称写回图片
    /// </summary>
    public class Form_Pic : Form
    {
        private Label label1;
        private Label label_info;
        private TextBox textBox_name;
        private Button button_ok;
        private Button button_cancel;

        private Picture pic;

        public Form_Pic(Picture pic)
        {
            this.pic = pic;
            InitializeComponent();
            this.textBox_name.Text = pic.Name;
            this.label_info.Text = string.Format("大小：{0}\r\n大图：{1}\r\n小图：{2}", pic.Size, pic.LUrl, pic.SUrl);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label_info = new Label();
            this.textBox_name = new TextBox();
            this.button_ok = new Button();
            this.button_cancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "名称";
            // 
            // label_info
            // 
            this.label_info.Location = new Point(12, 42);
            this.label_info.Name = "label_info";
            this.label_info.Size = new Size(420, 56);
            // 
            // textBox_name
            // 
            this.textBox_name.Location = new Point(50, 12);
            this.textBox_name.Name = "textBox_name";
            this.textBox_name.Size = new Size(382, 21);
            this.textBox_name.TabIndex = 0;
            // 
            // button_ok
            // 
            this.button_ok.Location = new Point(276, 104);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new Size(75, 23);
            this.button_ok.TabIndex = 1;
            this.button_ok.Text = "确定(&Y)";
            this.button_ok.Click += new EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.DialogResult = DialogResult.Cancel;
            this.button_cancel.Location = new Point(357, 104);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new Size(75, 23);
            this.button_cancel.TabIndex = 2;
            this.button_cancel.Text = "取消(&C)";
            // 
            // Form_Pic
            // 
            this.AcceptButton = this.button_ok;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new Size(444, 139);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label_info);
            this.Controls.Add(this.textBox_name);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Pic";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "图片属性";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            // A name made only of spaces counts as empty.
            if (textBox_name.Text.Trim() == "")
            {
                MessageBox.Show("图片名不能为空！");
                textBox_name.Focus();
                return;
            }
            pic.Name = textBox_name.Text.Trim();
            // button_ok has no DialogResult of its own, so a refused name keeps the dialog open.
            this.DialogResult = DialogResult.OK;
        }
    }
}
