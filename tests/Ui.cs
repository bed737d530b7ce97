using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeviceStub;
using PelvaTec;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Drives the program as a user would: its menu items, tabs, rows and dialogs, on one UI thread
    static class Ui
    {
        // Opens the main window as Program does, in a fresh working folder, runs the body and closes it
        public static void Run(Action<frmMain> body, string folder = null)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try
                {
                    Directory.SetCurrentDirectory(folder ?? NewFolder());
                    using (frmMain form = new frmMain())
                    {
                        form.Show();
                        Pump(() => Rows(form, "lstMain").Count == 5, 5000);
                        try
                        {
                            body(form);
                        }
                        finally
                        {
                            // no poll may outlive its test and its line
                            frmMain.bRun = frmMain.bMenuRun = false;
                            WaitForPoll(form);
                            if (form.Visible)
                                form.Close();
                        }
                    }
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            if (!thread.Join(60000))
                throw new TimeoutException("UI: still waiting after a minute, on a dialog that no step answers");
            if (error != null)
                throw new Exception("UI: " + error.Message, error);
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static bool Pump(Func<bool> until, int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return until();
        }

        // Until the main window's poll thread, if one runs, has let go of the port
        public static bool WaitForPoll(frmMain form)
        {
            FieldInfo polling = typeof(frmMain).GetField("bPort", BindingFlags.Instance | BindingFlags.NonPublic);
            return Pump(() => !(bool)polling.GetValue(form), 3000);
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        public static ListView.ListViewItemCollection Rows(Form form, string list)
        {
            return Find<ListView>(form, list).Items;
        }

        public static string Value(Form form, string list, int row)
        {
            return Rows(form, list)[row].SubItems[1].Text;
        }

        public static void Menu(frmMain form, string text)
        {
            ToolStripMenuItem item = form.MainMenuStrip.Items.Cast<ToolStripMenuItem>()
                .SelectMany(top => top.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Text == text);
            item.PerformClick();
        }

        public static void Tab(frmMain form, int index)
        {
            Find<TabControl>(form, "tbcMain").SelectedIndex = index;
        }

        public static void DoubleClick(frmMain form, string list, int row)
        {
            ListView view = Find<ListView>(form, list);
            view.Items[row].Selected = true;
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { EventArgs.Empty });
        }

        public static void Click(Form form, string button)
        {
            Find<Button>(form, button).PerformClick();
        }

        // Runs each step on the next dialog that the program opens, in order, while the caller's own call waits in it
        public static void OnDialogs(params Action<Form>[] steps)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !seen.Contains(f));
                if (dialog == null)
                    return;
                seen.Add(dialog);
                Action<Form> step = queue.Dequeue();
                if (queue.Count == 0)
                    timer.Dispose();
                dialog.BeginInvoke(new Action(() => step(dialog)));
            };
            timer.Start();
        }

        // A message box: notes its caption and closes it
        public static Action<Form> Message(List<string> captions)
        {
            return box => { captions.Add(box.Text); box.Close(); };
        }
    }

    // A socat pty pair with the device stand-in on one end; Port is the end for the program.
    // Given a reply, a shell command answers each 8-byte request with what it prints instead.
    sealed class Line : IDisposable
    {
        private readonly Process socat;
        public readonly ModbusDevice Device;
        public readonly string Port;

        public Line(string reply = null)
        {
            string folder = Ui.NewFolder();
            Port = Path.Combine(folder, "port");
            string device = reply == null ? "pty,raw,echo=0,link=" + folder + "/device" : "\"SYSTEM:while test $(head -c 8 | wc -c) = 8; do " + reply + "; done\"";
            socat = Process.Start("socat", device + " pty,raw,echo=0,link=" + Port);
            Assert.True(Ui.Pump(() => File.Exists(Port) && (reply != null || File.Exists(folder + "/device")), 5000), "socat gave no pty pair");
            frmMain.devName = Port;
            if (reply != null)
                return;
            Device = new ModbusDevice(folder + "/device");
            new Thread(() => { try { Device.Run(); } catch (Exception) { } }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            socat.Kill();
        }
    }
}
