using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PassiveRfid;
using Xunit;

namespace RfidTests
{
    /// <summary>
    /// The demo program's window on a thread of its own, started from a UserSet.ini the test
    /// writes. A Windows Forms timer closes every message box and keeps its text.
    /// </summary>
    sealed class FormHost : IDisposable
    {
        public static readonly string IniPath = Application.StartupPath + "\\UserSet.ini";
        public readonly frmMain Form;
        readonly Thread ui;
        readonly List<string> messages = new List<string>();

        public FormHost(string ini)
        {
            File.WriteAllText(IniPath, ini);
            ManualResetEvent shown = new ManualResetEvent(false);
            frmMain form = null;
            ui = new Thread(() =>
            {
                form = new frmMain();
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
                closer.Tick += (sender, e) => CloseMessageBoxes(form);
                closer.Start();
                form.Shown += (sender, e) => shown.Set();
                Application.Run(form);
                closer.Dispose();
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.WaitOne(30000), "The window did not show.");
            Form = form;
        }

        void CloseMessageBoxes(frmMain form)
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
            {
                FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                lock (messages) messages.Add(text != null ? (string)text.GetValue(box) : box.Text);
                box.Close();
            }
        }

        /// <summary>
        /// The texts of the message boxes shown so far.
        /// </summary>
        public string[] Messages
        {
            get { lock (messages) return messages.ToArray(); }
        }

        /// <summary>
        /// Waits until a message box with this text has been shown the given number of times.
        /// </summary>
        public bool WaitForMessage(string text, int times = 1)
        {
            return WaitFor(() => Messages.Count(m => m == text) >= times);
        }

        /// <summary>
        /// A window connected to the reader stand-in over serial or the network, in English.
        /// </summary>
        public static FormHost Connected(ReaderProcess reader, bool serial)
        {
            FormHost host = new FormHost(Ini(1, serial ? 0 : 1, serial ? reader.SerialPortName() : "COM1", reader.Port));
            host.Click(serial ? "btnSerialConnect" : "btnNetConnect");
            Assert.True(host.WaitFor(() => host.Get<ToolStripMenuItem>("tsmiPara").Enabled));
            return host;
        }

        /// <summary>
        /// A control (or other member) of the window by its field name.
        /// </summary>
        public T Get<T>(string name)
        {
            return (T)typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(Form);
        }

        /// <summary>
        /// Runs on the window's thread.
        /// </summary>
        public T Read<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        public void Do(Action action)
        {
            Form.Invoke(action);
        }

        public string Text(string name)
        {
            return Read(() => Get<object>(name) is ToolStripItem ? Get<ToolStripItem>(name).Text : Get<Control>(name).Text);
        }

        public void Click(string name)
        {
            Do(() =>
            {
                object item = Get<object>(name);
                if (item is ToolStripItem) ((ToolStripItem)item).PerformClick();
                else ((Button)item).PerformClick();
            });
        }

        /// <summary>
        /// Waits up to the time for the condition, read on the window's thread.
        /// </summary>
        public bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!Read(condition))
            {
                if (DateTime.Now > end) return false;
                Thread.Sleep(100);
            }
            return true;
        }

        /// <summary>
        /// Closes the window as the user would, which saves UserSet.ini.
        /// </summary>
        public void Dispose()
        {
            Do(() => Form.Close());
            ui.Join(10000);
        }

        public static string Ini(int language, int communication, string portName, int port)
        {
            return "[System]\nLanguage=" + language + "\nCommunication=" + communication +
                "\n[Serial Port]\nPortName=" + portName + "\nBaudRate=9600\n[Network]\nIP Address=127.0.0.1\nIP Port=" + port + "\n";
        }
    }
}
