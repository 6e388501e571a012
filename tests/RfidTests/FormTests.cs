using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace RfidTests
{
    /// <summary>
    /// The demo program's window: settings, language, communication and the connections.
    /// </summary>
    [Collection("frmMain")]
    public class FormTests
    {
        /// <summary>
        /// The ini sets every value to something other than the defaults that FormHost.Ini writes,
        /// so each field the window shows can only have come from this file.
        /// </summary>
        [Fact]
        public void StartReadsUserSetAndClosingWritesItBack()
        {
            // The [Other] section is one the window does not use; the test expects it to survive
            // the save on close.
            using (FormHost host = new FormHost("[System]\nLanguage=1\nCommunication=1\n[Serial Port]\nPortName=/tmp/ttyTEST\nBaudRate=19200\n[Network]\nIP Address=127.0.0.2\nIP Port=47123\n[Other]\nKey=kept\n"))
            {
                // Language=1 is expected to check the English menu item, and Communication=1 to
                // show the network panel.
                Assert.True(host.Read(() => host.Get<ToolStripMenuItem>("tsmiLngEnglish").Checked));
                Assert.True(host.Read(() => host.Get<Panel>("pnlNetWork").Visible));
                // The port name need not look like a Windows COM name; the combo box is expected
                // to show whatever text the file holds.
                Assert.Equal("/tmp/ttyTEST", host.Text("cmbSerialName"));
                Assert.Equal("19200", host.Text("cmbSerialBaud"));
                Assert.Equal("127.0.0.2", host.Text("txtNetIPAddr"));
                Assert.Equal("47123", host.Text("txtNetIPPort"));
                // These two clicks should turn into Language=0 and Communication=0 in the saved
                // file.
                host.Click("tsmiLngChinese");
                host.Click("tsmiComSerial");
                host.Do(() => host.Get<TextBox>("txtNetIPAddr").Text = "127.0.0.3");
                // While the port field is not a number the last port is kept.
                host.Do(() => host.Get<TextBox>("txtNetIPPort").Text = "47124");
                // After this line the field is empty, so the saved port has to be the 47124 typed
                // just before.
                host.Do(() => host.Get<TextBox>("txtNetIPPort").Text = "");
            }
            // The file is read only after the using block, because disposing the host closes the
            // window, and closing is what writes the file.
            string ini = File.ReadAllText(FormHost.IniPath);
            foreach (string line in new[] { "Language=0", "Communication=0", "PortName=/tmp/ttyTEST", "BaudRate=19200", "IP Address=127.0.0.3", "IP Port=47124", "Key=kept" })
                Assert.Contains(line, ini);
        }

        [Fact]
        public void SwitchingLanguageChangesTheCaptions()
        {
            // Language=0 starts the window in Chinese, so the first caption is checked before any
            // switch.
            using (FormHost host = new FormHost(FormHost.Ini(0, 1, "COM1", 47000)))
            {
                Assert.Equal("连接(&C)", host.Text("btnNetConnect"));
                // The click runs synchronously on the window's thread through Invoke, so the new
                // captions can be read straight afterwards without WaitFor.
                host.Click("tsmiLngEnglish");
                Assert.Equal("Connect(&C)", host.Text("btnNetConnect"));
                Assert.Equal("中文", host.Text("tsmiLngChinese"));
                Assert.Equal("&Parameters", host.Text("tsmiPara"));
                // The status label shows the disconnected state in English while nothing is
                // connected.
                Assert.Equal("DisConnect", host.Text("tsslNetState"));
            }
        }

        [Fact]
        public void SwitchingCommunicationShowsTheOtherPanel()
        {
            using (FormHost host = new FormHost(FormHost.Ini(1, 0, "COM1", 47000)))
            {
                // Communication=0 shows only the serial panel at start.
                Assert.True(host.Read(() => host.Get<Panel>("pnlSerial").Visible && !host.Get<Panel>("pnlNetWork").Visible));
                host.Click("tsmiComNetwork");
                Assert.True(host.Read(() => !host.Get<Panel>("pnlSerial").Visible && host.Get<Panel>("pnlNetWork").Visible));
            }
        }

        [Fact]
        public void SerialOpenAndCloseShowInTheStatusBarAndMenus()
        {
            using (ReaderProcess reader = new ReaderProcess("passive"))
            using (FormHost host = new FormHost(FormHost.Ini(1, 0, reader.SerialPortName(), reader.Port)))
            {
                host.Click("btnSerialConnect");
                // This is checked straight after the click, with no WaitFor, so opening the serial
                // port is expected to finish inside the click handler.
                Assert.Equal("Open", host.Text("tsslPortState"));
                // The converter menu item is expected to be available on a serial connection only;
                // the network test below expects the opposite.
                Assert.True(host.Read(() => host.Get<ToolStripMenuItem>("tsmiPara").Enabled && host.Get<ToolStripMenuItem>("tsmiParaConverter").Available));
                // While the port is open, switching to network communication is disabled.
                Assert.False(host.Read(() => host.Get<ToolStripMenuItem>("tsmiComNetwork").Enabled));
                host.Click("btnSerialDisConnect");
                Assert.Equal("Close", host.Text("tsslPortState"));
                Assert.False(host.Read(() => host.Get<ToolStripMenuItem>("tsmiPara").Enabled));
            }
        }

        [Fact]
        public void NetworkConnectAndDisconnectShowInTheStatusBarAndMenus()
        {
            using (ReaderProcess reader = new ReaderProcess("passive"))
            using (FormHost host = new FormHost(FormHost.Ini(1, 1, "COM1", 1)))
            {
                // The port typed over UserSet.ini's is the one connected to.
                host.Do(() => host.Get<TextBox>("txtNetIPPort").Text = reader.Port.ToString());
                // The network label shows the address and port from the text boxes, including the
                // port just typed, before any connection.
                Assert.Equal("127.0.0.1:" + reader.Port, host.Text("tsslNetName"));
                host.Click("btnNetConnect");
                // Unlike the serial open, the network connect finishes later, so the state is
                // polled for up to the default ten seconds.
                Assert.True(host.WaitFor(() => host.Get<ToolStripStatusLabel>("tsslNetState").Text == "Connect"));
                Assert.True(host.Read(() => host.Get<ToolStripMenuItem>("tsmiCard").Enabled && !host.Get<ToolStripMenuItem>("tsmiParaConverter").Available));
                host.Click("btnNetDisConnect");
                Assert.Equal("DisConnect", host.Text("tsslNetState"));
                Assert.False(host.Read(() => host.Get<ToolStripMenuItem>("tsmiCard").Enabled));
                // After disconnecting, the Connect button is usable again.
                Assert.True(host.Read(() => host.Get<Button>("btnNetConnect").Enabled));
            }
        }

        [Fact]
        public void ANetworkConnectThatFailsCanBeStoppedAndTriedAgain()
        {
            using (FormHost host = new FormHost(FormHost.Ini(1, 1, "COM1", 1)))
            {
                // Nothing listens on port 1, so each attempt fails and the next starts until
                // Disconnect stops them.
                host.Click("btnNetConnect");
                // Disconnect becoming enabled together with a growing disconnect count shows that
                // the failed attempts keep retrying. The count label's prefix is expected even
                // with English selected.
                Assert.True(host.WaitFor(() => host.Get<Button>("btnNetDisConnect").Enabled && host.Get<ToolStripStatusLabel>("tsslDisCount").Text.StartsWith("断线 ")));
                host.Click("btnNetDisConnect");
                // If the count is the same 500 ms after Disconnect, no retry is still running.
                string count = host.Text("tsslDisCount");
                Thread.Sleep(500);
                Assert.Equal(count, host.Text("tsslDisCount"));
                Assert.True(host.Read(() => host.Get<Button>("btnNetConnect").Enabled));
                // An address that is none fails at once and leaves Connect to try again.
                host.Do(() => host.Get<TextBox>("txtNetIPAddr").Text = "no address");
                host.Click("btnNetConnect");
                // The Connect button is read right after the click, so the failed connect to the
                // bad address must already be over when the click returns.
                Assert.True(host.Read(() => host.Get<Button>("btnNetConnect").Enabled));
            }
        }

        [Fact]
        public void AConnectionDroppedByTheReaderIsCountedAndMadeAgain()
        {
            using (ReaderProcess reader = new ReaderProcess("passive"))
            using (FormHost host = new FormHost(FormHost.Ini(1, 1, "COM1", reader.Port)))
            {
                host.Click("btnNetConnect");
                Assert.True(host.WaitFor(() => host.Get<ToolStripStatusLabel>("tsslNetState").Text == "Connect"));
                reader.Stop();
                Assert.True(host.WaitFor(() => host.Get<ToolStripStatusLabel>("tsslDisCount").Text.StartsWith("断线 ")));
                reader.Start();
                Assert.True(host.WaitFor(() => host.Get<ToolStripStatusLabel>("tsslNetState").Text == "Connect"));
                // Disconnecting here means the window closes with no connection or retry running.
                host.Click("btnNetDisConnect");
            }
        }
    }
}
