using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ACtool;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ACtool.Tests
{
    /// <summary>
    /// One UI thread for every test, and a timer on it that answers the modal dialogs the code
    /// opens, in the order the test queued the answers.
    /// </summary>
    public static class Ui
    {
        private static Control host;
        private static readonly Queue<object> answers = new Queue<object>();
        private static readonly HashSet<Form> handled = new HashSet<Form>();
        /// <summary>Each dialog seen: its type and prompt; "!" marks one nobody answered.</summary>
        public static readonly List<string> Seen = new List<string>();

        private static readonly object gate = new object();

        // Started on first use rather than in a static constructor: the UI thread reads this
        // class's fields, which would wait for a static constructor that waits for it.
        private static void Start()
        {
            lock (gate)
            {
                if (host != null)
                {
                    return;
                }
                Control created = null;
                ManualResetEvent ready = new ManualResetEvent(false);
                Thread thread = new Thread(() =>
                {
                    created = new Control();
                    created.CreateControl();
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                    timer.Tick += Tick;
                    timer.Start();
                    ready.Set();
                    Application.Run();
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                ready.WaitOne();
                host = created;
            }
        }

        public static void Run(Action action)
        {
            Start();
            Exception error = null;
            host.Invoke((MethodInvoker)(() =>
            {
                try { action(); } catch (Exception e) { error = e; }
            }));
            if (error != null)
            {
                throw new Exception("on the UI thread: " + error.Message, error);
            }
        }

        /// <summary>
        /// Runs steps that open a window which takes the first free ports of a fixed range
        /// (the main window from 60000, a traffic window from 65000) while no test run in another
        /// clone does the same: the window checks a port and binds it in two steps, so two runs
        /// at once could both pick it. Listening on 127.0.0.1:59999 is the lock.
        /// </summary>
        public static void HoldingPorts(Action steps)
        {
            while (true)
            {
                Socket portLock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    portLock.Bind(new IPEndPoint(IPAddress.Loopback, 59999));
                    portLock.Listen(1);
                }
                catch (SocketException)
                {
                    portLock.Close();
                    Thread.Sleep(20);
                    continue;
                }
                using (portLock)
                {
                    steps();
                    return;
                }
            }
        }

        public static T Get<T>(Func<T> read)
        {
            T result = default(T);
            Run(() => result = read());
            return result;
        }

        /// <summary>
        /// Queues answers: a string is typed into an input box and confirmed (a prompt is just
        /// confirmed), null cancels, an Action&lt;Form&gt; handles any other dialog.
        /// </summary>
        public static void Answer(params object[] steps)
        {
            lock (answers)
            {
                Seen.Clear();
                answers.Clear();
                foreach (object step in steps)
                {
                    answers.Enqueue(step);
                }
            }
        }

        public static int Pending
        {
            get { lock (answers) return answers.Count; }
        }

        /// <summary>Waits until the condition, read on the UI thread, holds.</summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (Get(condition))
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return false;
        }

        public static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).FirstOrDefault();
        }

        private static void Tick(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Modal || !form.Visible || handled.Contains(form))
                {
                    continue;
                }
                handled.Add(form);
                object step;
                lock (answers)
                {
                    step = answers.Count > 0 ? answers.Dequeue() : "!";
                    Control prompt = Find(form, "label_Prompt");
                    Seen.Add((step as string == "!" ? "!" : "") + form.GetType().Name + ": " + (prompt != null ? prompt.Text : form.Text));
                }
                form.BeginInvoke((MethodInvoker)(() =>
                {
                    Handle(form, step);
                    // A dialog that refused the answer and stays open takes the next one.
                    if (!form.IsDisposed && form.Visible)
                    {
                        handled.Remove(form);
                    }
                }));
            }
        }

        private static void Handle(Form form, object step)
        {
            if (step is Action<Form>)
            {
                ((Action<Form>)step)(form);
                return;
            }
            string text = step as string;
            if (text == null || text == "!")
            {
                form.Close();
                return;
            }
            Control box = Find(form, "textBox_Content");
            if (box != null)
            {
                box.Text = text;
            }
            ((Button)Find(form, "button_confirm")).PerformClick();
        }

        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            object result = null;
            Run(() => result = info.Invoke(target, args));
            return result;
        }

        /// <summary>Runs an event handler of the form as a click does.</summary>
        public static void Click(object target, string handler)
        {
            Call(target, handler, null, EventArgs.Empty);
        }

        public static T Field<T>(object target, string name)
        {
            FieldInfo info = target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return Get(() => (T)info.GetValue(target));
        }
    }

    /// <summary>
    /// A MainForm set up as MainForm_Load sets it up, on its own configuration folder.
    /// </summary>
    public abstract class ToolTest : IDisposable
    {
        protected string dir;
        protected MainForm form;

        protected ToolTest()
        {
            dir = Path.Combine(Path.GetTempPath(), "actool-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            MainForm.config_file = Path.Combine(dir, "ACtool.ini");
            MainForm.config_Dir = Path.Combine(dir, "config") + Path.DirectorySeparatorChar;
            MainForm.config_group = MainForm.config_Dir + "group.ini";
            MainForm.config_sn = MainForm.config_Dir + "sn.ini";
            MainForm.sn_list = MainForm.config_Dir + "sn_list.ini";
            MainForm.group_config = Path.Combine(dir, "group_config.ini");
            MainForm.sn_config = Path.Combine(dir, "sn_config.ini");
            MainForm.username = "";
            MainForm.password = "";
            MainForm.ManagingIP = "";
            MainForm.strLanguage = "";
            MainForm.Firmware_version = "";
            MainForm.Languages_type = 0;
            MainForm.Window_display = 0;
            MainForm.open_RT_snlist = "";
            MainForm.strToolVol = "QuaneLor";
            Directory.CreateDirectory(MainForm.config_Dir);
        }

        /// <summary>Writes lines into a file of the configuration folder.</summary>
        protected void Write(string file, params string[] lines)
        {
            File.WriteAllLines(file, lines);
        }

        /// <summary>
        /// The answers that MainForm_Load needs: a confirmation for each helper file that is
        /// missing from the working folder, then the login.
        /// </summary>
        protected static object[] StartAnswers(params object[] login)
        {
            string[] helpers = { "ACzeroconf.exe", "ACsshcom.exe", "ACrxtx.exe", "ACzip.exe", "ICSharpCode.SharpZipLib.dll" };
            return helpers.Where(f => !File.Exists(f)).Select(f => (object)"").Concat(login).ToArray();
        }

        /// <summary>Opens the main window, answering the login dialog with the password.</summary>
        protected MainForm Open(string password = "")
        {
            Ui.Answer(StartAnswers(password));
            Ui.HoldingPorts(() => Ui.Run(() =>
            {
                form = new MainForm();
                form.Show();
            }));
            return form;
        }

        protected string Cell(int row, int column)
        {
            return Ui.Get(() => form.listView_DeviceList.Items[row].SubItems[column].Text);
        }

        protected void Select(params int[] rows)
        {
            Ui.Run(() =>
            {
                foreach (ListViewItem item in form.listView_DeviceList.Items)
                {
                    item.Selected = rows.Contains(item.Index);
                }
            });
        }

        protected string Label(string name)
        {
            return Ui.Get(() => ((ToolStripItem)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Text);
        }

        public void Dispose()
        {
            if (form == null)
            {
                return;
            }
            Ui.Run(() =>
            {
                foreach (FieldInfo field in typeof(MainForm).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                {
                    if (field.FieldType == typeof(System.Windows.Forms.Timer))
                    {
                        ((System.Windows.Forms.Timer)field.GetValue(form)).Enabled = false;
                    }
                }
                form.Hide();
            });
        }
    }
}
