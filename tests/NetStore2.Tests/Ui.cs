using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using MivaZa;
using MivaZa.TiebaAlbum;

namespace NetStore2.Tests
{
    /// <summary>
    /// Runs a test on a UI thread of its own and answers the program's modal dialogs in the order
    /// they open, as a user would; progress dialogs are left to finish by themselves.
    /// </summary>
    public class Ui
    {
        /// <summary>Texts of the message boxes shown, in order.</summary>
        public readonly List<string> Messages = new List<string>();
        private readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        private readonly Dictionary<Form, DateTime> seen = new Dictionary<Form, DateTime>();

        /// <summary>
        /// The one thread that all tests' UI runs on: Mono marshals every posted callback to the
        /// thread that made the first control, so a UI thread must outlive the test.
        /// </summary>
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action<Ui> body)
        {
            Exception failure = null;
            Ui current = null;
            ManualResetEvent done = new ManualResetEvent(false);
            work.Add(() =>
            {
                Ui ui = current = new Ui();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 100;
                timer.Tick += (s, e) => ui.AnswerDialogs();
                timer.Start();
                try
                {
                    body(ui);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                timer.Dispose();
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    f.Dispose();
                done.Set();
            });
            if (!done.WaitOne(TimeSpan.FromMinutes(3)))
                throw new TimeoutException("the test's UI did not end; messages: " + string.Join(" | ", current.Messages));
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        /// <summary>The answer to the next dialog; a dialog with none left gets OK for a
        /// message box and Cancel otherwise.</summary>
        public void Then(Action<Form> answer)
        {
            answers.Enqueue(answer);
        }

        public string LastMessage
        {
            get { return Messages.Count == 0 ? null : Messages[Messages.Count - 1]; }
        }

        /// <summary>
        /// Answers each dialog once it has been open a moment, from the message loop rather than
        /// from the timer's tick, so that a dialog the answer opens in turn is answered as well.
        /// </summary>
        private void AnswerDialogs()
        {
            Form[] open = Application.OpenForms.Cast<Form>().ToArray();
            foreach (Form gone in seen.Keys.Except(open).ToArray())
                seen.Remove(gone);
            foreach (Form f in open)
            {
                if (!f.Modal || !f.Visible || f is DoWorkForm || f is Form_Upload)
                    continue;
                if (!seen.ContainsKey(f))
                    seen[f] = DateTime.Now;
                if (seen[f] == DateTime.MaxValue || DateTime.Now - seen[f] < TimeSpan.FromMilliseconds(200))
                    continue;
                seen[f] = DateTime.MaxValue;
                // Forgotten as it hides, not at a later tick: a dialog kept for reuse, such as
                // Form_Main's one folder dialog, may close and show again between two ticks and
                // would then pass for answered.
                f.VisibleChanged += Forget;
                bool isMessage = f.GetType().Name == "MessageBoxForm";
                if (isMessage)
                    Messages.Add(Field<string>(f, "msgbox_text"));
                Action<Form> answer = answers.Count > 0 ? answers.Dequeue() : isMessage ? Ok : Cancel;
                f.BeginInvoke((MethodInvoker)(() => answer(f)));
            }
        }

        private void Forget(object sender, EventArgs e)
        {
            Form f = (Form)sender;
            if (f.Visible)
                return;
            f.VisibleChanged -= Forget;
            seen.Remove(f);
        }

        /// <summary>Pumps the UI thread until the condition holds.</summary>
        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("waited in vain");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static readonly Action<Form> Ok = f => f.DialogResult = DialogResult.OK;
        public static readonly Action<Form> Cancel = f => f.DialogResult = DialogResult.Cancel;

        public static Action<Form> On<T>(Action<T> action) where T : Form
        {
            return f => action((T)f);
        }

        /// <summary>Types the text into Form_Input and presses OK.</summary>
        public static Action<Form> Input(string text)
        {
            return On<Form_Input>(f =>
            {
                Field<TextBox>(f, "textBox1").Text = text;
                Field<Button>(f, "button_ok").PerformClick();
            });
        }

        /// <summary>Types the password into Form_Login and signs in.</summary>
        public static Action<Form> Login(string password)
        {
            return On<Form_Login>(f =>
            {
                Field<TextBox>(f, "textBox_password").Text = password;
                Field<Button>(f, "button_ok").PerformClick();
            });
        }

        /// <summary>Fills Form_Album once its OK button is enabled and presses OK.</summary>
        public static Action<Form> AlbumForm(string name, string description, int power)
        {
            return On<Form_Album>(f =>
            {
                WaitFor(() => Field<Button>(f, "button_ok").Enabled);
                Field<TextBox>(f, "textBox_name").Text = name;
                Field<TextBox>(f, "textBox_desc").Text = description;
                Field<ComboBox>(f, "comboBox_power").SelectedIndex = power;
                Field<Button>(f, "button_ok").PerformClick();
            });
        }

        /// <summary>Types the path into an open or save file dialog and confirms it.</summary>
        public static Action<Form> File(string path)
        {
            return f =>
            {
                ComboBox name = All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                name.Text = path;
                All(f).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
        }

        /// <summary>Chooses the folder in a folder dialog and confirms it.</summary>
        public static Action<Form> Folder(string path)
        {
            return f =>
            {
                Field<FolderBrowserDialog>(f, "owner").SelectedPath = path;
                All(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
            };
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in All(c))
                    yield return child;
            }
        }

        /// <summary>A private field of the object or of its base classes.</summary>
        public static T Field<T>(object obj, string name)
        {
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null)
                    return (T)f.GetValue(obj);
            }
            throw new MissingFieldException(obj.GetType().Name, name);
        }

        /// <summary>Calls a private method, such as an event handler the test can't raise.</summary>
        public static object Call(object obj, string name, params object[] args)
        {
            return obj.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(obj, args);
        }
    }
}
