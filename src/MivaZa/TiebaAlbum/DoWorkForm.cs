/*
 * Runs a list of reflected method calls one after another on a background thread while a small
 * dialog shows the current step and overall progress. Each Task resolves its method when built and
 * records success, result or error when run. The form's worker thread runs the tasks in order and
 * posts status, progress, error and completion back through an AsyncOperation, so the label and
 * bar change on the form's thread. The first failure stops the run and closes the form with
 * LastError set; finishing every task sets Success before closing, and closing the form any other
 * way aborts the worker.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace MivaZa.TiebaAlbum
{
    public class DoWorkForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// A method call prepared by reflection: instance is the target, or null for a static
        /// method, and args are passed to it as given.
        /// </summary>
        public class Task
        {
            private object instance;
            private object[] args;
            private string taskName;

            private MethodInfo mInfo;
            private bool success;
            private System.Exception error;
            private object result;

            public bool Success { get { return success; } }
            public Exception Error { get { return error; } }
            public object Result { get { return result; } }
            public string TaskName { get { return taskName; } }

            /// <summary>
            /// The method is looked up once here from the runtime types of args, so every element
            /// of args must be non-null; a null or empty args array selects the parameterless
            /// overload. If no public method matches, mInfo stays null and Execute reports that as
            /// an error instead of throwing.
            /// </summary>
            public Task(Type type, object instance, string methodName, object[] args, string taskName)
            {
                this.instance = instance;
                this.args = args;
                this.taskName = taskName;
                Type[] ms;
                if (args == null || args.Length == 0)
                {
                    ms = Type.EmptyTypes;
                }
                else
                {
                    ms = new Type[args.Length];
                    for (int i = 0; i < args.Length; i++)
                    {
                        ms[i] = args[i].GetType();
                    }
                }
                mInfo = type.GetMethod(methodName, ms);
            }

            /// <summary>
            /// Failures inside the call are recorded rather than thrown. Reflection wraps the
            /// called method's exception, so the inner one is stored as Error and Success stays
            /// false. A ThreadAbortException from closing the form is swallowed here, though the
            /// runtime still ends the thread after the catch.
            /// </summary>
            public void Execute()
            {
                try
                {
                    if (mInfo == null)
                    {
                        error = new Exception("找不到调用的函数。");
                        return;
                    }
                    result = mInfo.Invoke(instance, args);
                    success = true;
                }
                catch (System.Threading.ThreadAbortException)
                {
                }
                catch (System.Exception ex)
                {
                    error = ex.InnerException;
                }

            }

        }

        private	System.Threading.Thread workThread;
        /// <summary>
        /// Captures the synchronization context that is current when the form is constructed; every
        /// Post from the worker runs its callback there, not on the worker thread.
        /// </summary>
        private System.ComponentModel.AsyncOperation asyncOper;

        private Task[] tasks;
        private Exception lastError;
        private bool success = false;
        public bool Success { get { return success; } }
        public Exception LastError { get { return lastError; } }
        public string Status { set { this.label1.Text = value; } }
        /// <summary>
        /// The worker starts as soon as the form is built, before it is shown. It is a background
        /// thread, so it does not keep the process alive.
        /// </summary>
        public DoWorkForm(Task[] tasks)
        {
            InitializeComponent();
            this.tasks = tasks;
            this.FormClosing += new FormClosingEventHandler(DoWorkForm_FormClosing);
            asyncOper = AsyncOperationManager.CreateOperation(null);
            workThread = new Thread(new ParameterizedThreadStart(DoWorkThreadProc));
            workThread.IsBackground = true;
            workThread.Start();
        }

        private void DoWorkThreadProc(object e)
        {
            for (int i = 0; i < tasks.Length; i++)
            {
                Task task = tasks[i];
                // Status text is posted before each task runs and again with its outcome.
                asyncOper.Post(new System.Threading.SendOrPostCallback(DoWorkStatusChanged), string.Format("正在{0}...", task.TaskName));
                task.Execute();
                if (task.Success)
                {
                    asyncOper.Post(new System.Threading.SendOrPostCallback(DoWorkStatusChanged), string.Format("{0}成功.", task.TaskName));
                }
                else
                {
                    asyncOper.Post(new System.Threading.SendOrPostCallback(DoWorkStatusChanged), string.Format("{0}失败.",task.TaskName));
                    // The pause leaves the failure message on screen before the form closes.
                    // lastError is set before the error callback is posted, so the handler can
                    // read it.
                    System.Threading.Thread.Sleep(1200);
                    this.lastError = task.Error;
                    asyncOper.Post(new System.Threading.SendOrPostCallback(DoWorkError), null);
                    return ;
                }
                // Percent done after this task, by integer division: with 3 tasks the posts are
                // 33, 66 and 100.
                int progress = (i + 1) * 100 / tasks.Length;
                asyncOper.Post(new System.Threading.SendOrPostCallback(DoWorkProgressChanged), progress);
            }
            // Reached only when every task succeeded, including an empty task list, which
            // completes right after this pause.
            System.Threading.Thread.Sleep(1200);
            asyncOper.Post(new System.Threading.SendOrPostCallback(DoWorkCompleted), null);
        }

        private void DoWorkError(Object e)
        {
            this.Close();
        }
        private void DoWorkStatusChanged(Object e)
        {
            this.Status = e.ToString();
        }

        private void DoWorkProgressChanged(Object e)
        {
            // Scales the percent to the bar's Maximum; with the default Maximum of 100 the value
            // is the percent itself.
            this.progressBar1.Value = progressBar1.Maximum * Convert.ToInt32(e) / 100;
        }

        private void DoWorkCompleted(Object e)
        {
            // Success is set only here, so a form closed by Cancel or by an error leaves it false.
            this.success = true;
            this.Close();
        }
        private void button_cancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void DoWorkForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close path passes through here, including the closes posted by the worker;
            // aborting stops a task that is still running when the user cancels.
            if (workThread != null)
            {
                this.workThread.Abort();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.button_cancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 64);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(388, 16);
            this.progressBar1.TabIndex = 0;
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(325, 96);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.TabIndex = 2;
            this.button_cancel.Text = "取消";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "进度:";
            // 
            // DoWorkForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 131);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.progressBar1);
            this.Name = "DoWorkForm";
            this.Text = "DoWorkForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

       
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.Label label1;

    }
}
