/*
 * Shows a read-only summary of one user (name, space ID, login state and album count), closed by a
 * single OK button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MivaZa;

namespace NetStore2
{
    /// <summary>
    /// 用户属性
    /// </summary>
    public class Form_User : Form
    {
        private Label label_info;
        private Button button_ok;

        public Form_User(User user)
        {
            InitializeComponent();
            string domain;
            try
            {
                domain = user.UserDomain2;
            }
            catch (Exception ex)
            {
                // If reading the space ID throws, its message is shown in that field so the dialog
                // still opens.
                domain = ex.Message;
            }
            this.Text = string.Format("“{0}”的属性", user.Username);
            this.label_info.Text = string.Format("用户名：{0}\r\n空间ID：{1}\r\n状  态：{2}\r\n相册数：{3}",
                user.Username, domain, user.IsLogin ? "已登录" : "未登录", user.AlbumsCount);
        }

        private void InitializeComponent()
        {
            this.label_info = new Label();
            this.button_ok = new Button();
            this.SuspendLayout();
            // 
            // label_info
            // 
            this.label_info.Location = new Point(12, 12);
            this.label_info.Name = "label_info";
            this.label_info.Size = new Size(264, 72);
            // 
            // button_ok
            // 
            this.button_ok.DialogResult = DialogResult.OK;
            this.button_ok.Location = new Point(201, 92);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new Size(75, 23);
            this.button_ok.TabIndex = 0;
            this.button_ok.Text = "确定(&Y)";
            // 
            // Form_User
            // 
            this.AcceptButton = this.button_ok;
            this.CancelButton = this.button_ok;
            this.ClientSize = new Size(288, 127);
            this.Controls.Add(this.label_info);
            this.Controls.Add(this.button_ok);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_User";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
