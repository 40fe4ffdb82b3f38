/*
 * Shows download tasks in a list view, one row per Task, and keeps at most MaxRunningTaskCount of
 * them downloading at once. Each row stores its Task in Tag and uses the task ID as its key. The
 * control subscribes to each task's progress and status events and rewrites that row's cells from
 * them. Whenever a task pauses, fails or finishes, rows are deleted or the limit changes,
 * ExecuteNext walks the rows in order and starts waiting tasks while slots remain. The context
 * menu, double-click and keys all select rows and then call the same selected-task methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;

namespace Obnevex.com.Downloader {
    public class Downloader : UserControl {
        /// <summary>
        /// Holds the context menu and image list built in InitializeComponent, so Dispose releases
        /// them with the control.
        /// </summary>
        private IContainer components;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ImageList imageList1;
        private ContextMenuStrip contextMenuStrip1;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private ToolStripMenuItem pauseToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        /// <summary>
        /// Each row's Tag is its Task; every member below casts Tag back to Task.
        /// </summary>
        private DoubleBufferListView listView1;
        private ColumnHeader columnHeader9;
        private ColumnHeader columnHeader10;
        private ToolStripMenuItem 全部开始ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem 全部暂停ToolStripMenuItem;
        private ToolStripMenuItem 全部删除ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem 打开文件夹ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// The Text of each dropdown item under this menu ("1" to "5") is parsed as an int by
        /// MaxRunningTaskCount and 设置线程数_Click, so it must stay numeric.
        /// </summary>
        private ToolStripMenuItem 下载线程数ToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem 开始ToolStripMenuItem;
        private ToolStripMenuItem startToolStripMenuItem;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column order set here fixes the SubItems indices used elsewhere: 0 name, 1 size, 2
        /// status, 3 progress, 4 speed, 5 time, 6 retry, 7 error, 8 local file, 9 URL.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Downloader));
            contextMenuStrip1 = new ContextMenuStrip(components);
            打开文件夹ToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            开始ToolStripMenuItem = new ToolStripMenuItem();
            pauseToolStripMenuItem = new ToolStripMenuItem();
            deleteToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            全部开始ToolStripMenuItem = new ToolStripMenuItem();
            全部暂停ToolStripMenuItem = new ToolStripMenuItem();
            全部删除ToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator4 = new ToolStripSeparator();
            下载线程数ToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripMenuItem();
            toolStripMenuItem3 = new ToolStripMenuItem();
            toolStripMenuItem4 = new ToolStripMenuItem();
            toolStripMenuItem5 = new ToolStripMenuItem();
            toolStripMenuItem6 = new ToolStripMenuItem();
            imageList1 = new ImageList(components);
            listView1 = new DoubleBufferListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            columnHeader4 = new ColumnHeader();
            columnHeader5 = new ColumnHeader();
            columnHeader6 = new ColumnHeader();
            columnHeader7 = new ColumnHeader();
            columnHeader8 = new ColumnHeader();
            columnHeader9 = new ColumnHeader();
            columnHeader10 = new ColumnHeader();
            startToolStripMenuItem = new ToolStripMenuItem();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();

            contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                打开文件夹ToolStripMenuItem,
                toolStripSeparator3,
                开始ToolStripMenuItem,
                pauseToolStripMenuItem,
                deleteToolStripMenuItem,
                toolStripSeparator1,
                全部开始ToolStripMenuItem,
                全部暂停ToolStripMenuItem,
                全部删除ToolStripMenuItem,
                toolStripSeparator4,
                下载线程数ToolStripMenuItem
            });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(137, 198);
            contextMenuStrip1.Opening += contextMenuStrip1_Opening;

            打开文件夹ToolStripMenuItem.Name = "打开文件夹ToolStripMenuItem";
            打开文件夹ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            打开文件夹ToolStripMenuItem.Text = "打开文件夹";
            打开文件夹ToolStripMenuItem.Click += 打开文件夹ToolStripMenuItem_Click;

            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(133, 6);

            开始ToolStripMenuItem.Name = "开始ToolStripMenuItem";
            开始ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            开始ToolStripMenuItem.Text = "开始所选";
            开始ToolStripMenuItem.Click += 开始ToolStripMenuItem_Click;

            pauseToolStripMenuItem.Name = "pauseToolStripMenuItem";
            pauseToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            pauseToolStripMenuItem.Text = "暂停所选";
            pauseToolStripMenuItem.Click += pauseToolStripMenuItem_Click;

            deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            deleteToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            deleteToolStripMenuItem.Text = "删除所选";
            deleteToolStripMenuItem.Click += deleteToolStripMenuItem_Click;

            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(133, 6);

            全部开始ToolStripMenuItem.Name = "全部开始ToolStripMenuItem";
            全部开始ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            全部开始ToolStripMenuItem.Text = "全部开始";
            全部开始ToolStripMenuItem.Click += 全部开始ToolStripMenuItem_Click;

            全部暂停ToolStripMenuItem.Name = "全部暂停ToolStripMenuItem";
            全部暂停ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            全部暂停ToolStripMenuItem.Text = "全部暂停";
            全部暂停ToolStripMenuItem.Click += 全部暂停ToolStripMenuItem_Click;

            全部删除ToolStripMenuItem.Name = "全部删除ToolStripMenuItem";
            全部删除ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            全部删除ToolStripMenuItem.Text = "全部删除";
            全部删除ToolStripMenuItem.Click += 全部删除ToolStripMenuItem_Click;

            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(133, 6);

            下载线程数ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                toolStripMenuItem2,
                toolStripMenuItem3,
                toolStripMenuItem4,
                toolStripMenuItem5,
                toolStripMenuItem6
            });
            下载线程数ToolStripMenuItem.Name = "下载线程数ToolStripMenuItem";
            下载线程数ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            下载线程数ToolStripMenuItem.Text = "下载线程数";

            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new System.Drawing.Size(83, 22);
            toolStripMenuItem2.Text = "1";
            toolStripMenuItem2.Click += 设置线程数_Click;

            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new System.Drawing.Size(83, 22);
            toolStripMenuItem3.Text = "2";
            toolStripMenuItem3.Click += 设置线程数_Click;

            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Size = new System.Drawing.Size(83, 22);
            toolStripMenuItem4.Text = "3";
            toolStripMenuItem4.Click += 设置线程数_Click;

            toolStripMenuItem5.Name = "toolStripMenuItem5";
            toolStripMenuItem5.Size = new System.Drawing.Size(83, 22);
            toolStripMenuItem5.Text = "4";
            toolStripMenuItem5.Click += 设置线程数_Click;

            toolStripMenuItem6.Name = "toolStripMenuItem6";
            toolStripMenuItem6.Size = new System.Drawing.Size(83, 22);
            toolStripMenuItem6.Text = "5";
            toolStripMenuItem6.Click += 设置线程数_Click;

            imageList1.ImageStream = ((ImageListStreamer)resources.GetObject("imageList1.ImageStream"));
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "下载中");
            imageList1.Images.SetKeyName(1, "出错");
            imageList1.Images.SetKeyName(2, "已完成");
            imageList1.Images.SetKeyName(3, "已暂停");
            imageList1.Images.SetKeyName(4, "等待中");

            listView1.AllowDrop = true;
            listView1.Columns.AddRange(new ColumnHeader[] {
                columnHeader1,
                columnHeader2,
                columnHeader3,
                columnHeader4,
                columnHeader5,
                columnHeader6,
                columnHeader7,
                columnHeader8,
                columnHeader9,
                columnHeader10
            });
            listView1.ContextMenuStrip = contextMenuStrip1;
            listView1.Dock = DockStyle.Fill;
            listView1.HideSelection = false;
            listView1.Location = new Point(0, 0);
            listView1.Name = "listView1";
            listView1.OwnerDraw = true;
            listView1.Size = new Size(773, 223);
            listView1.SmallImageList = imageList1;
            listView1.TabIndex = 1;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = View.Details;
			listView1.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(listView1_DrawColumnHeader);
			listView1.ItemActivate += new EventHandler(listView1_ItemActivate);
			listView1.DragDrop += new DragEventHandler(listView1_DragDrop);
			listView1.KeyDown += new KeyEventHandler(listView1_KeyDown);
			listView1.DragOver += new DragEventHandler(listView1_DragOver);
			listView1.DrawSubItem += new DrawListViewSubItemEventHandler(listView1_DrawSubItem);

            columnHeader1.Text = "名称";
            columnHeader1.Width = 179;
            columnHeader2.Text = "大小";
            columnHeader2.Width = 89;
            columnHeader3.Text = "状态";
            columnHeader3.Width = 93;
            columnHeader4.Text = "进度";
            columnHeader4.Width = 105;
            columnHeader5.Text = "速度";
            columnHeader5.Width = 74;
            columnHeader6.Text = "用时";
            columnHeader6.Width = 113;
            columnHeader7.Text = "重试";
            columnHeader8.Text = "错误";
            columnHeader8.Width = 135;
            columnHeader9.Text = "本地";
            columnHeader9.Width = 140;
            columnHeader10.Text = "URL";
            columnHeader10.Width = 153;

            startToolStripMenuItem.Name = "startToolStripMenuItem";
            startToolStripMenuItem.Size = new Size(152, 22);
            startToolStripMenuItem.Text = "开始所选";

            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(listView1);
            Name = "Downloader";
            Size = new Size(773, 223);
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Backing field for MaxRunningTaskCount, which its setter keeps in the range 1 to 5.
        /// </summary>
        private int maxRunningTaskCount = 1;
        /// <summary>
        /// Raised only from the status handler, after a task finishes and no remaining row is
        /// unfinished.
        /// </summary>
        public event EventHandler FinishedAll;
        public event EventHandler TaskCountChanged;
        /// <summary>
        /// When true, a finished task's row is removed as soon as its status changes to 已完成.
        /// </summary>
        private bool autoDeleteFinishedTask = true;

        public bool AutoDeleteFinishedTask {
            get { return autoDeleteFinishedTask; }
            set { autoDeleteFinishedTask = value; }
        }

        public Downloader() {
            InitializeComponent();
            // Assigned through the property rather than the field so the "1" thread-count menu
            // item gets ticked; ExecuteNext finds no rows at this point.
            MaxRunningTaskCount = 1;
            WorkDir = Application.StartupPath;
        }

        /// <summary>
        /// Starts as the startup path and is replaced by the folder of each added task's FileName;
        /// the open-folder menu item opens it.
        /// </summary>
        public string WorkDir { get; set; }

        public void AddTask(Task task) {
            // Tasks are keyed by ID, so adding a task whose ID is already listed does nothing.
            if (!listView1.Items.ContainsKey(task.ID)) {
                // The most recently added task decides which folder the open-folder command shows.
                WorkDir = Path.GetDirectoryName(task.FileName);
                // The status string is used as the image key, so DownloadStatus names must match
                // the image list keys 下载中, 出错, 已完成, 已暂停 and 等待中.
                ListViewItem item = listView1.Items.Add(task.ID, task.Name, task.Status.ToString());
                item.SubItems.Add("");
                item.SubItems.Add(task.Status.ToString());
                // The progress cell needs an "N%" text from the start, because
                // listView1_DrawSubItem strips the % sign and parses the rest as an int.
                item.SubItems.Add("0%");
                item.SubItems.Add("");
                item.SubItems.Add("");
                item.SubItems.Add("");
                item.SubItems.Add("");
                item.SubItems.Add(task.FileName);
                item.SubItems.Add(task.URL);
                item.Tag = task;
                task.DownloadProgressChanged += task_DownloadProgressChanged;
                task.TaskStatusChanged += task_TaskStatusChanged;
                // If a slot is free the task starts now; otherwise Wait is called, and ExecuteNext
                // later starts tasks whose status is 等待中.
                if (RunningCount < MaxRunningTaskCount) {
                    task.Execute();
                } else {
                    task.Wait();
                }
                if (TaskCountChanged != null) TaskCountChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Copies status, retry count as "current/max", error text and icon into the task's row,
        /// then refills slots.
        /// </summary>
        private void task_TaskStatusChanged(object sender, EventArgs e) {
            Task task = sender as Task;
            // The string indexer looks the row up by key and returns null when it has been
            // removed, so events from deleted tasks are ignored.
            ListViewItem item = listView1.Items[task.ID];
            if (item == null) return;
            item.SubItems[2].Text = task.Status.ToString();
            item.SubItems[6].Text = string.Format("{0}/{1}", task.RetryCount, Task.MaxRetryCount);
            item.SubItems[7].Text = task.ErrorDescription;
            item.ImageKey = task.Status.ToString();
            // A paused, failed or finished task frees a running slot, so the next waiting task is
            // started right away.
            if (task.Status == DownloadStatus.已暂停 || task.Status == DownloadStatus.出错) {
                ExecuteNext();
            } else if (task.Status == DownloadStatus.已完成) {
                // The row is removed before IsFinishedAll runs; if it was the last row, the empty
                // list counts as all finished.
                if (autoDeleteFinishedTask) item.Remove();
                ExecuteNext();
                if (IsFinishedAll() && FinishedAll != null) FinishedAll(this, new EventArgs());
                if (TaskCountChanged != null) TaskCountChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// True when every row's task is 已完成, and also when there are no rows.
        /// </summary>
        private bool IsFinishedAll() {
            foreach (ListViewItem item in listView1.Items) {
                Task task = item.Tag as Task;
                if (task.Status != DownloadStatus.已完成) return false;
            }
            return true;
        }

        private void task_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e) {
            Task task = sender as Task;
            ListViewItem item = listView1.Items[task.ID];
            if (item == null) return;
            // Bytes are shown in KB with two decimals, e.g. 2048000 bytes becomes "2000.00KB".
            item.SubItems[1].Text = string.Format("{0:0.00}KB", e.TotalBytesToReceive / 1024.0);
            item.SubItems[3].Text = string.Format("{0}%", e.ProgressPercentage);
            // Bytes per millisecond is shown as KB/S, e.g. 512000 bytes in 4000 ms gives
            // "128.0KB/S".
            item.SubItems[4].Text = string.Format("{0:0.0}KB/S", e.BytesReceived / e.TakeTime.TotalMilliseconds);
            item.SubItems[5].Text = string.Format("{0}时{1}分{2}秒", e.TakeTime.Hours, e.TakeTime.Minutes, e.TakeTime.Seconds);
        }

        /// <summary>
        /// Recounted by scanning every row on each read, and ExecuteNext reads it once for each
        /// waiting task it checks.
        /// </summary>
        public int RunningCount {
            get {
                int count = 0;
                foreach (ListViewItem item in listView1.Items) {
                    Task task = item.Tag as Task;
                    if (task.Status == DownloadStatus.下载中) {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// Counts every row whose task is not finished, so paused, failed and waiting tasks are
        /// included.
        /// </summary>
        public int TaskCount {
            get {
                int count = 0;
                foreach (ListViewItem item in listView1.Items) {
                    Task task = item.Tag as Task;
                    if (task.Status != DownloadStatus.已完成) {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// The value is clamped, e.g. 0 becomes 1 and 7 becomes 5. The matching menu item is
        /// ticked, and ExecuteNext runs so that raising the limit starts waiting tasks at once.
        /// Lowering it starts nothing and leaves running tasks alone.
        /// </summary>
        public int MaxRunningTaskCount {
            get {
                return maxRunningTaskCount;
            }
            set {
                if (value <= 0) value = 1;
                if (value >= 5) value = 5;
                foreach (ToolStripMenuItem item in 下载线程数ToolStripMenuItem.DropDownItems) {
                    item.Checked = false;
                    if (int.Parse(item.Text) == value) {
                        item.Checked = true;
                    }
                }
                maxRunningTaskCount = value;
                ExecuteNext();
            }
        }

        /// <summary>
        /// Walks the rows top to bottom and rechecks RunningCount before starting each waiting
        /// task. It stops at the first waiting task that finds no free slot, so earlier rows get
        /// slots first.
        /// </summary>
        private void ExecuteNext() {
            lock (listView1) {
                foreach (ListViewItem item in listView1.Items) {
                    Task task = item.Tag as Task;
                    if (task.Status == DownloadStatus.等待中) {
                        if (RunningCount < MaxRunningTaskCount) {
                            listView1.EnsureVisible(item.Index);
                            task.Execute();
                        } else {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pauses running tasks and removes every row without confirmation, then reports the count
        /// change.
        /// </summary>
        public void ClearTasks() {
            foreach (ListViewItem item in listView1.Items) {
                Task task = item.Tag as Task;
                if (task.Status == DownloadStatus.下载中) task.Pause();
                item.Remove();
            }
            if (TaskCountChanged != null) TaskCountChanged(this, new EventArgs());
        }

        /// <summary>
        /// Shows a prompt if nothing is selected, asks for confirmation, and pauses running tasks
        /// before removing their rows. ExecuteNext then fills the slots that were freed.
        /// </summary>
        public void DeleteSelectedTasks() {
            if (listView1.SelectedItems.Count == 0) {
                MessageBox.Show("请选择任务。");
                return;
            }
            if (MessageBox.Show("确认要删除选择的任务吗？", "确认", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel) return;
            foreach (ListViewItem item in listView1.SelectedItems) {
                Task task = item.Tag as Task;
                if (task.Status == DownloadStatus.下载中) task.Pause();
                item.Remove();
            }
            ExecuteNext();
            if (TaskCountChanged != null) TaskCountChanged(this, new EventArgs());
        }

        /// <summary>
        /// Only waiting, paused or failed tasks are touched: each is started if a slot is free,
        /// otherwise queued with Wait. Running and finished tasks are skipped.
        /// </summary>
        public void ExecuteSelectedTasks() {
            if (listView1.SelectedItems.Count == 0) {
                MessageBox.Show("请选择任务。");
                return;
            }
            foreach (ListViewItem item in listView1.SelectedItems) {
                Task task = item.Tag as Task;
                if (task.Status == DownloadStatus.等待中 || task.Status == DownloadStatus.已暂停 || task.Status == DownloadStatus.出错) {
                    if (RunningCount < MaxRunningTaskCount) {
                        listView1.EnsureVisible(item.Index);
                        task.Execute();
                    } else {
                        task.Wait();
                    }
                }
            }
        }

        /// <summary>
        /// Pauses both downloading and queued tasks, so a paused waiting task is no longer picked
        /// up by ExecuteNext.
        /// </summary>
        public void PauseSelectedTasks() {
            if (listView1.SelectedItems.Count == 0) {
                MessageBox.Show("请选择任务。");
                return;
            }
            foreach (ListViewItem item in listView1.SelectedItems) {
                Task task = item.Tag as Task;
                if (task.Status == DownloadStatus.下载中 || task.Status == DownloadStatus.等待中) {
                    task.Pause();
                }
            }
        }

        /// <summary>
        /// Selects every row and then starts them like a selection; the rows stay selected
        /// afterwards.
        /// </summary>
        public void ExecuteAllTasks() {
            foreach (ListViewItem item in listView1.Items) {
                item.Selected = true;
            }
            if (TaskCountChanged != null) TaskCountChanged(this, new EventArgs());
            ExecuteSelectedTasks();
        }

        /// <summary>
        /// Every cell is drawn by default except the progress column, which becomes a bar. For a
        /// 200 px cell at 40%, the frame is 194 px wide and the fill is 194*40/100-1 = 76 px.
        /// </summary>
        private void listView1_DrawSubItem(object sender, DrawListViewSubItemEventArgs e) {
            e.DrawDefault = true;
            if (e.ColumnIndex == 3) {
                e.DrawDefault = false;
                int pg = int.Parse(e.SubItem.Text.Replace("%", ""));
                Rectangle rectBackground = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Width - 6, e.Bounds.Height - 6);
                Rectangle rectProgress = new Rectangle(rectBackground.X + 1, rectBackground.Y + 1, rectBackground.Width * pg / 100 - 1, rectBackground.Height - 1);
                e.Graphics.DrawRectangle(Pens.Black, rectBackground);
                e.Graphics.FillRectangle(Brushes.GreenYellow, rectProgress);
                e.Graphics.DrawString(e.SubItem.Text, Font, Brushes.Black, new PointF(rectBackground.X + (rectBackground.Width / 2) - 7, rectProgress.Y - 1));
            }
        }

        /// <summary>
        /// Because OwnerDraw is on, headers are drawn only when this handler sets DrawDefault.
        /// </summary>
        private void listView1_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e) {
            e.DrawDefault = true;
        }

        /// <summary>
        /// The first selected task's status decides the action, which then applies to the whole
        /// selection: running or waiting pauses, paused or failed starts.
        /// </summary>
        private void listView1_ItemActivate(object sender, EventArgs e) {
            if (listView1.SelectedItems.Count == 0) return;
            ListViewItem item = listView1.SelectedItems[0];
            Task task = item.Tag as Task;
            if (task.Status == DownloadStatus.下载中 || task.Status == DownloadStatus.等待中) {
                PauseSelectedTasks();
            } else if (task.Status == DownloadStatus.已暂停 || task.Status == DownloadStatus.出错) {
                ExecuteSelectedTasks();
            }
        }

        private void listView1_DragOver(object sender, DragEventArgs e) {
        }

        private void listView1_DragDrop(object sender, DragEventArgs e) {
        }

        /// <summary>
        /// Ctrl+A selects all rows. Delete with no selection returns quietly instead of showing the
        /// prompt that DeleteSelectedTasks would show.
        /// </summary>
        private void listView1_KeyDown(object sender, KeyEventArgs e) {
            if (e.Control && e.KeyCode == Keys.A) {
                foreach (ListViewItem item in listView1.Items) {
                    item.Selected = true;
                }
            } else if (e.KeyCode == Keys.Delete) {
                if (listView1.SelectedItems.Count == 0) return;
                DeleteSelectedTasks();
            }
        }

        /// <summary>
        /// Single-task items need a selection and the "all" items need at least one row; each is
        /// recomputed every time the menu opens.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e) {
            bool selected = listView1.SelectedItems.Count != 0;
            pauseToolStripMenuItem.Enabled = selected;
            开始ToolStripMenuItem.Enabled = selected;
            deleteToolStripMenuItem.Enabled = selected;
            bool hasItems = listView1.Items.Count != 0;
            全部开始ToolStripMenuItem.Enabled = hasItems;
            全部暂停ToolStripMenuItem.Enabled = hasItems;
            全部删除ToolStripMenuItem.Enabled = hasItems;
        }

        private void pauseToolStripMenuItem_Click(object sender, EventArgs e) {
            PauseSelectedTasks();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e) {
            DeleteSelectedTasks();
        }

        private void 开始ToolStripMenuItem_Click(object sender, EventArgs e) {
            ExecuteSelectedTasks();
        }

        /// <summary>
        /// These "all" handlers select every row first and reuse the selected-task methods, so
        /// delete-all still asks for confirmation.
        /// </summary>
        public void 全部开始ToolStripMenuItem_Click(object sender, EventArgs e) {
            foreach (ListViewItem item in listView1.Items) {
                item.Selected = true;
            }
            ExecuteSelectedTasks();
        }

        public void 全部暂停ToolStripMenuItem_Click(object sender, EventArgs e) {
            foreach (ListViewItem item in listView1.Items) {
                item.Selected = true;
            }
            PauseSelectedTasks();
        }

        public void 全部删除ToolStripMenuItem_Click(object sender, EventArgs e) {
            foreach (ListViewItem item in listView1.Items) {
                item.Selected = true;
            }
            DeleteSelectedTasks();
        }

        /// <summary>
        /// Shared by all five thread-count items, which each pass their own number through the
        /// clamping setter.
        /// </summary>
        private void 设置线程数_Click(object sender, EventArgs e) {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            int count = int.Parse(item.Text);
            MaxRunningTaskCount = count;
        }

        private void 打开文件夹ToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                // Passing a folder path opens it in the shell; any failure, such as a missing
                // folder, is shown in a message box.
                Process.Start(WorkDir);
            } catch (Exception exc) {
                MessageBox.Show(exc.Message);
            }
        }
    }

    /// <summary>
    /// Turns on double buffering so the frequent cell repaints from progress updates are drawn
    /// off-screen first.
    /// </summary>
    public class DoubleBufferListView : ListView {
        public DoubleBufferListView() {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
        }
    }
}
