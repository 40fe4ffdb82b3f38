/*
 * Asks for the password of a given user, whose name can't be edited, and signs in at the Baidu
 * passport. On success the user gets the cookie header for hi.baidu.com, the password and IsLogin,
 * and the dialog returns OK. On failure the reply or the exception message is shown in red and the
 * dialog stays open.
 */
using System;
using System.Drawing;
using System.Text;
using System.Web;
using System.Windows.Forms;
using MivaZa;

namespace NetStore2
{
    /// <summary>
    /// 用户登录；密码错误时留在对话框中显示原因
    /// </summary>
    public class Form_Login : Form
    {
        private Label label1;
        private Label label2;
        private Label label_message;
        private TextBox textBox_username;
        private TextBox textBox_password;
        private Button button_ok;
        private Button button_cancel;

        private User user;

        public Form_Login(User user)
        {
            this.user = user;
            InitializeComponent();
            this.textBox_username.Text = user.Username;
            this.textBox_password.Text = user.Password;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label_message = new Label();
            this.textBox_username = new TextBox();
            this.textBox_password = new TextBox();
            this.button_ok = new Button();
            this.button_cancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "用户名";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Text = "密  码";
            // 
            // label_message
            // 
            this.label_message.ForeColor = Color.Red;
            this.label_message.Location = new Point(12, 70);
            this.label_message.Name = "label_message";
            this.label_message.Size = new Size(262, 18);
            // 
            // textBox_username
            // 
            this.textBox_username.Location = new Point(62, 12);
            this.textBox_username.Name = "textBox_username";
            this.textBox_username.ReadOnly = true;
            this.textBox_username.Size = new Size(212, 21);
            this.textBox_username.TabIndex = 3;
            // 
            // textBox_password
            // 
            this.textBox_password.Location = new Point(62, 42);
            this.textBox_password.Name = "textBox_password";
            this.textBox_password.PasswordChar = '*';
            this.textBox_password.Size = new Size(212, 21);
            this.textBox_password.TabIndex = 0;
            // 
            // button_ok
            // 
            this.button_ok.Location = new Point(118, 94);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new Size(75, 23);
            this.button_ok.TabIndex = 1;
            this.button_ok.Text = "登录(&L)";
            this.button_ok.Click += new EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.DialogResult = DialogResult.Cancel;
            this.button_cancel.Location = new Point(199, 94);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new Size(75, 23);
            this.button_cancel.TabIndex = 2;
            this.button_cancel.Text = "取消(&C)";
            // 
            // Form_Login
            // 
            this.AcceptButton = this.button_ok;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new Size(288, 129);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label_message);
            this.Controls.Add(this.textBox_username);
            this.Controls.Add(this.textBox_password);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Login";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "登录";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Signs in with a fresh cookie container; the sign-in counts when the passport sets the
        /// session cookie BDUSS, which is then kept as the user's Cookie.
        /// </summary>
        private void button_ok_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Cleared before GetWebClient is called, so the client is built from an empty
                // Cookie and not from the earlier session.
                user.Cookie = "";
                HttpProc.WebClient client = user.GetWebClient();
                client.Post("http://passport.baidu.com/?login", string.Format("username={0}&password={1}",
                    HttpUtility.UrlEncode(user.Username, Encoding.UTF8), HttpUtility.UrlEncode(textBox_password.Text, Encoding.UTF8)));
                // Reads the cookies the container would send to hi.baidu.com, the host that the
                // album requests use.
                string cookie = client.CookieContainer.GetCookieHeader(new Uri("http://hi.baidu.com/"));
                if (cookie.IndexOf("BDUSS=") < 0)
                {
                    // The raw reply text is shown as the reason, and the dialog stays open for
                    // another try.
                    label_message.Text = client.RespHtml;
                    return;
                }
                user.Cookie = cookie;
                user.Password = textBox_password.Text;
                user.IsLogin = true;
                // button_ok has no DialogResult of its own, so only this line closes the dialog,
                // and only after a successful sign-in.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                label_message.Text = ex.Message;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
    }
}
