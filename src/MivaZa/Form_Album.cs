/*
 * Dialog that edits an album's name, description and access level, writing the changes into the
 * Album it was given. On load it fills the fields from that album. When the title is "相册属性" it
 * also fetches the description on a pool thread and posts the result back through asyncOper, with
 * OK disabled until the text arrives. OK copies the fields back, and an empty name keeps the
 * dialog open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace MivaZa
{
    public class Form_Album : Form
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Button button_ok;
        private Button button_cancel;
        private TextBox textBox_name;
        private TextBox textBox_desc;
        private ComboBox comboBox_power;

        /// <summary>
        /// Edited in place: button_ok_Click writes into this same instance, so the caller reads the
        /// results from it.
        /// </summary>
        private Album album;
        /// <summary>
        /// Created in the constructor, so it captures the synchronization context current at that
        /// point; Post from the pool thread then runs the callback there, where the controls may be
        /// touched.
        /// </summary>
        private AsyncOperation asyncOper;
        public Form_Album(Album album)
        {
            this.album = album;
            this.asyncOper = AsyncOperationManager.CreateOperation(null);
            InitializeComponent();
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
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.button_ok = new Button();
            this.button_cancel = new Button();
            this.textBox_name = new TextBox();
            this.textBox_desc = new TextBox();
            this.comboBox_power = new ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 11);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "相册名";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 48);
            this.label2.Name = "label2";
            this.label2.Size = new Size(41, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "描  述";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 119);
            this.label3.Name = "label3";
            this.label3.Size = new Size(41, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "权  限";
            // 
            // button_ok
            // 
            this.button_ok.DialogResult = DialogResult.OK;
            this.button_ok.Location = new Point(83, 155);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new Size(75, 23);
            this.button_ok.TabIndex = 3;
            this.button_ok.Text = "确定(&Y)";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.DialogResult = DialogResult.Cancel;
            this.button_cancel.Location = new Point(193, 155);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new Size(75, 23);
            this.button_cancel.TabIndex = 4;
            this.button_cancel.Text = "取消(&C)";
            this.button_cancel.UseVisualStyleBackColor = true;
            // 
            // textBox_name
            // 
            this.textBox_name.Location = new Point(59, 11);
            this.textBox_name.MaxLength = 255;
            this.textBox_name.Name = "textBox_name";
            this.textBox_name.Size = new Size(302, 21);
            this.textBox_name.TabIndex = 0;
            // 
            // textBox_desc
            // 
            this.textBox_desc.AcceptsReturn = true;
            this.textBox_desc.Location = new Point(59, 38);
            this.textBox_desc.MaxLength = 255;
            this.textBox_desc.Multiline = true;
            this.textBox_desc.Name = "textBox_desc";
            this.textBox_desc.ScrollBars = ScrollBars.Both;
            this.textBox_desc.Size = new Size(302, 72);
            this.textBox_desc.TabIndex = 1;
            // 
            // comboBox_power
            // 
            this.comboBox_power.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_power.FormattingEnabled = true;
            this.comboBox_power.Items.AddRange(new object[] {
            "公开",
            "仅向好友公开",
            "私密"});
            this.comboBox_power.Location = new Point(59, 116);
            this.comboBox_power.Name = "comboBox_power";
            this.comboBox_power.Size = new Size(121, 20);
            this.comboBox_power.TabIndex = 2;
            // 
            // Form_Album
            // 
            this.AcceptButton = this.button_ok;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new Size(374, 193);
            this.Controls.Add(this.comboBox_power);
            this.Controls.Add(this.textBox_desc);
            this.Controls.Add(this.textBox_name);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ImeMode = ImeMode.Hangul;
            this.MaximizeBox = false;
            this.Name = "Form_Album";
            this.Text = "Form_Album";
            this.Load += new EventHandler(this.Form_Album_Load);
            this.FormClosing += new FormClosingEventHandler(this.Form_Album_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void Form_Album_Load(object sender, EventArgs e)
        {
            comboBox_power.SelectedIndex = 0;

            if (album != null)
            {
                textBox_name.Text = album.Name;
                // album.Power is used directly as an index into the three combo items, so a value
                // outside 0 to 2 throws here.
                comboBox_power.SelectedIndex = album.Power;
            }
            // The title, set by the caller, chooses the mode; a logged-out base user gets a
            // read-only view with no OK button.
            if (this.Text == "相册属性" && !album.BaseUser.IsLogin)
            {
                button_ok.Visible = false;
                textBox_name.ReadOnly = true;
                textBox_desc.ReadOnly = true;
                comboBox_power.Enabled = false;
            }
            if (this.Text == "相册属性")
            {
                // OK waits for the real description, so the placeholder or the failure message is
                // never saved over it.
                button_ok.Enabled = false;
                textBox_desc.Text = "正在获取...";
                ThreadPool.QueueUserWorkItem(new WaitCallback(LoadDescriptionThreadProc));
            }
        }

        private void LoadDescriptionThreadProc(object e)
        {
            try
            {
                // Runs on a pool thread; a null description and a thrown exception both arrive as
                // null and show the failure text.
                this.asyncOper.Post(new SendOrPostCallback(LoadDescriptionCompleted), album.GetDescription());
            }
            catch
            {
                this.asyncOper.Post(new SendOrPostCallback(LoadDescriptionCompleted), null);
            }
        }

        private void LoadDescriptionCompleted(object e)
        {
            // Errors here are swallowed, and after a failed fetch OK stays disabled, so the dialog
            // can only be cancelled.
            try
            {
                if (e != null)
                {
                    textBox_desc.Text = e.ToString();
                    button_ok.Enabled = true;
                }
                else
                {
                    textBox_desc.Text = "获取相册描述失败！";
                }
            }
            catch { }
        }

        private void Form_Album_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK with an empty name does not close the dialog; button_ok_Click says why.
            if (this.DialogResult == DialogResult.OK && textBox_name.Text == "")
                e.Cancel = true;
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty name stops here, and Form_Album_FormClosing keeps the dialog open; Text[0]
                // below relies on this check.
                if (textBox_name.Text == "")
                {
                    MessageBox.Show("相册名不能为空！");
                    textBox_name.Focus();
                    return;
                }

                // Only the first character is uppercased, so "trip" is saved as "Trip" and the
                // rest stays as typed.
                string firstLetter = textBox_name.Text[0].ToString().ToUpper(), otherLetter = "";
                if (textBox_name.Text.Length > 1)
                {
                    otherLetter = textBox_name.Text.Substring(1);
                }
                album.Name = firstLetter + otherLetter;
                album.Description = textBox_desc.Text;
                album.Power = comboBox_power.SelectedIndex;
                album.EncodeName = album.Name;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
