/*
 * Slideshow control. The caller sets Pictures and calls LoadPictures; SetSelectedIndex or the
 * toolbar buttons then show one picture at a time, wrapping at both ends. Auto play drives the
 * same method from a timer. The full-screen button only raises FullScreen, leaving the resizing to
 * whoever handles the event.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using MivaZa;

namespace NetStore2
{
    /// <summary>
    /// 幻灯片：逐张查看图片，可自动播放（每 Settings.AutoPlayDelay 秒一张）和全屏
    /// </summary>
    public class PictureViewBox : UserControl
    {
        public delegate void FullScreenEventHandler(bool IsFullScreen);
        /// <summary>
        /// 进入或退出全屏时发生
        /// </summary>
        public event FullScreenEventHandler FullScreen;

        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_previous;
        private ToolStripButton toolStripButton_next;
        private ToolStripButton toolStripButton_autoPlay;
        private ToolStripButton toolStripButton_fullScreen;
        private ToolStripLabel toolStripLabel_index;
        private Timer timer1;

        /// <summary>
        /// 要查看的图片
        /// </summary>
        public Picture[] Pictures;
        /// <summary>
        /// -1 means nothing is shown, so the first "next" after LoadPictures shows picture 0.
        /// </summary>
        private int selectedIndex = -1;

        public PictureViewBox()
        {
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
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new PictureBox();
            this.toolStrip1 = new ToolStrip();
            this.toolStripButton_previous = new ToolStripButton();
            this.toolStripButton_next = new ToolStripButton();
            this.toolStripButton_autoPlay = new ToolStripButton();
            this.toolStripButton_fullScreen = new ToolStripButton();
            this.toolStripLabel_index = new ToolStripLabel();
            this.timer1 = new Timer(this.components);
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.Black;
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = DockStyle.Bottom;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripButton_previous,
            this.toolStripButton_next,
            this.toolStripButton_autoPlay,
            this.toolStripButton_fullScreen,
            this.toolStripLabel_index});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButton_previous
            // 
            this.toolStripButton_previous.Name = "toolStripButton_previous";
            this.toolStripButton_previous.Text = "上一张";
            this.toolStripButton_previous.Click += new EventHandler(this.toolStripButton_previous_Click);
            // 
            // toolStripButton_next
            // 
            this.toolStripButton_next.Name = "toolStripButton_next";
            this.toolStripButton_next.Text = "下一张";
            this.toolStripButton_next.Click += new EventHandler(this.toolStripButton_next_Click);
            // 
            // toolStripButton_autoPlay
            // 
            this.toolStripButton_autoPlay.CheckOnClick = true;
            this.toolStripButton_autoPlay.Name = "toolStripButton_autoPlay";
            this.toolStripButton_autoPlay.Text = "自动播放";
            this.toolStripButton_autoPlay.CheckedChanged += new EventHandler(this.toolStripButton_autoPlay_CheckedChanged);
            // 
            // toolStripButton_fullScreen
            // 
            this.toolStripButton_fullScreen.CheckOnClick = true;
            this.toolStripButton_fullScreen.Name = "toolStripButton_fullScreen";
            this.toolStripButton_fullScreen.Text = "全屏";
            this.toolStripButton_fullScreen.CheckedChanged += new EventHandler(this.toolStripButton_fullScreen_CheckedChanged);
            // 
            // toolStripLabel_index
            // 
            this.toolStripLabel_index.Name = "toolStripLabel_index";
            // 
            // timer1
            // 
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // PictureViewBox
            // 
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "PictureViewBox";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 重新载入 Pictures，清除当前显示的图片
        /// </summary>
        public void LoadPictures()
        {
            selectedIndex = -1;
            pictureBox1.Image = null;
            toolStripLabel_index.Text = string.Format("0/{0}", Pictures == null ? 0 : Pictures.Length);
        }

        /// <summary>
        /// 显示第index张图片；超出范围时从另一端开始
        /// </summary>
        public void SetSelectedIndex(int index)
        {
            if (Pictures == null || Pictures.Length == 0) return;
            // The double modulo keeps negative indices in range: with 5 pictures, -1 gives (-1 % 5
            // + 5) % 5 = 4, and 5 gives 0.
            selectedIndex = (index % Pictures.Length + Pictures.Length) % Pictures.Length;
            Picture pic = Pictures[selectedIndex];
            toolStripLabel_index.Text = string.Format("{0}/{1} {2}", selectedIndex + 1, Pictures.Length, pic.Name);
            try
            {
                // A picture whose data fails to load or decode leaves an empty box and a log entry
                // rather than an error.
                pictureBox1.Image = Image.FromStream(new MemoryStream(pic.GetLargeImageData()));
            }
            catch (Exception ex)
            {
                pictureBox1.Image = null;
                PublicMethods.WriteLog(ex.Message);
            }
        }

        private void toolStripButton_previous_Click(object sender, EventArgs e)
        {
            SetSelectedIndex(selectedIndex - 1);
        }

        private void toolStripButton_next_Click(object sender, EventArgs e)
        {
            SetSelectedIndex(selectedIndex + 1);
        }

        private void toolStripButton_autoPlay_CheckedChanged(object sender, EventArgs e)
        {
            // The delay setting is in seconds and is read each time the button is toggled, so a
            // changed setting applies at the next toggle.
            timer1.Interval = Settings.Default.AutoPlayDelay * 1000;
            timer1.Enabled = toolStripButton_autoPlay.Checked;
        }

        /// <summary>
        /// 只在幻灯片可见时播放下一张
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer keeps running while the control is hidden and those ticks are ignored, so
            // the slideshow resumes from the same picture.
            if (this.Visible) SetSelectedIndex(selectedIndex + 1);
        }

        private void toolStripButton_fullScreen_CheckedChanged(object sender, EventArgs e)
        {
            if (FullScreen != null) FullScreen(toolStripButton_fullScreen.Checked);
        }
    }
}
