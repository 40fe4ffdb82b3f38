/*
 * Shows the product name, version and Program.Date in a fixed dialog. Its one button is both
 * accept and cancel button, so Enter and Esc each close it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NetStore2
{
    /// <summary>
    /// 关于
    /// </summary>
    public class AboutBox1 : Form
    {
        private Label label_info;
        private Button button_ok;

        public AboutBox1()
        {
            InitializeComponent();
            this.Text = "关于 " + Application.ProductName;
            this.label_info.Text = string.Format("{0}\r\n版本：{1}\r\n发布日期：{2}",
                Application.ProductName, Application.ProductVersion, Program.Date);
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
            this.label_info.Size = new Size(264, 60);
            // 
            // button_ok
            // 
            this.button_ok.DialogResult = DialogResult.OK;
            this.button_ok.Location = new Point(201, 80);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new Size(75, 23);
            this.button_ok.TabIndex = 0;
            this.button_ok.Text = "确定(&Y)";
            // 
            // AboutBox1
            // 
            this.AcceptButton = this.button_ok;
            this.CancelButton = this.button_ok;
            this.ClientSize = new Size(288, 115);
            this.Controls.Add(this.label_info);
            this.Controls.Add(this.button_ok);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox1";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
