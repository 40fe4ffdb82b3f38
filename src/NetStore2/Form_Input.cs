/*
 * A modal prompt. The static ShowDialog fills in the label and text box, shows the form and
 * returns the typed text on OK, or null on cancel or close, then disposes the form.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NetStore2
{
    /// <summary>
    /// 输入框
    /// </summary>
    public class Form_Input : Form
    {
        private Label label1;
        private TextBox textBox1;
        private Button button_ok;
        private Button button_cancel;

        public Form_Input()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.button_ok = new Button();
            this.button_cancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.TabIndex = 2;
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(14, 32);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(260, 21);
            this.textBox1.TabIndex = 0;
            // 
            // button_ok
            // 
            this.button_ok.DialogResult = DialogResult.OK;
            this.button_ok.Location = new Point(118, 64);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new Size(75, 23);
            this.button_ok.TabIndex = 1;
            this.button_ok.Text = "确定(&Y)";
            // 
            // button_cancel
            // 
            this.button_cancel.DialogResult = DialogResult.Cancel;
            this.button_cancel.Location = new Point(199, 64);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new Size(75, 23);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = "取消(&C)";
            // 
            // Form_Input
            // 
            this.AcceptButton = this.button_ok;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new Size(288, 99);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Input";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "输入";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 显示输入框，返回输入的文字；取消时返回null
        /// </summary>
        public static string ShowDialog(string prompt, string text)
        {
            using (Form_Input frm = new Form_Input())
            {
                frm.label1.Text = prompt;
                frm.textBox1.Text = text;
                // The text is read before the using block disposes the form.
                return frm.ShowDialog() == DialogResult.OK ? frm.textBox1.Text : null;
            }
        }
    }
}
