/*
 * Each test drives the demo form through FormHost as a user would. It opens a page from its menu
 * item, changes controls inside host.Do, clicks buttons, and then waits for the form's status
 * messages or reads controls back through host.Read. A ReaderProcess serves each test on its own
 * port. The nested using blocks dispose the FormHost before that reader. The shared "frmMain"
 * collection makes xUnit run these tests one after another rather than in parallel.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RfidTests
{
    /// <summary>
    /// The demo program's pages used by clicking their buttons, against the reader stand-in.
    /// </summary>
    [Collection("frmMain")]
    public class PageTests
    {
        /// <summary>
        /// Two distinct tag numbers for the reader process to report, so a working read fills
        /// exactly two grid rows.
        /// </summary>
        const string Tag1 = "E20000000000000000000001", Tag2 = "E20000000000000000000002";

        /// <summary>
        /// True once the grid holds exactly two rows and the fifth cell of every row holds an int
        /// of 2 or more, so a single report per tag is not enough.
        /// </summary>
        static bool TwoRowsSeenTwice(FormHost host)
        {
            DataGridView grid = host.Get<DataGridView>("dgvShow");
            return grid.Rows.Count == 2 && grid.Rows.Cast<DataGridViewRow>().All(r => (int)r.Cells[4].Value >= 2);
        }

        [Fact]
        public void ParametersSetComeBackWithGet()
        {
            using (ReaderProcess reader = new ReaderProcess("passive"))
            using (FormHost host = FormHost.Connected(reader, false))
            {
                host.Click("tsmiParaBasic");
                host.Do(() =>
                {
                    host.Get<ComboBox>("cmbWorkMode").SelectedIndex = 2;
                    host.Get<NumericUpDown>("nudReadInterval").Value = 33;
                    host.Get<RadioButton>("rdbCard6CMult").Checked = true;
                    host.Get<ComboBox>("cmbHopping6").SelectedIndex = 40;
                });
                host.Click("btnSetPara");
                Assert.True(host.WaitForMessage("Set Parameters success!"));
                // Defaults drop the read interval to 10, which the next assertion proves. The
                // values checked after Get must therefore come from the reader and not from the
                // form's earlier state.
                host.Click("btnDefault");
                Assert.Equal(10, host.Read(() => (int)host.Get<NumericUpDown>("nudReadInterval").Value));
                host.Click("btnGetPara");
                Assert.True(host.WaitForMessage("Get Parameters success!"));
                // Expected order is work mode index, read interval, 1 if the 6C multi radio button
                // is checked or 0 otherwise, and hopping index, matching the values set above.
                Assert.Equal(new[] { 2, 33, 1, 40 }, host.Read(() => new[] { host.Get<ComboBox>("cmbWorkMode").SelectedIndex,
                    (int)host.Get<NumericUpDown>("nudReadInterval").Value, host.Get<RadioButton>("rdbCard6CMult").Checked ? 1 : 0,
                    host.Get<ComboBox>("cmbHopping6").SelectedIndex }));
                // tmrClock puts the time in the status bar.
                Assert.True(host.WaitFor(() => host.Get<ToolStripStatusLabel>("tsslRealTime").Text.Length > 0));
            }
        }

        [Fact]
        public void InformationShowsTheVersionAndANewAddressIsUsedNext()
        {
            using (ReaderProcess reader = new ReaderProcess("passive"))
            using (FormHost host = FormHost.Connected(reader, true))
            {
                host.Click("tsmiInforReader");
                host.Click("btnGetInfor");
                // The information fetch comes before any address change, so its success message
                // and version text show the connection works at the starting address.
                Assert.True(host.WaitForMessage("Reader Connect success!"));
                Assert.Contains("stand-in", host.Text("txtVersion"));
                host.Do(() => host.Get<TextBox>("txtSetAddr").Text = "5");
                // Set Address must succeed and show the new value in txtAddress before parameters
                // are fetched again below.
                host.Click("btnSetAddr");
                Assert.True(host.WaitForMessage("Set Address success!"));
                Assert.Equal("5", host.Text("txtAddress"));
                // The reader answers only its own address now, and intReadAddress is it.
                host.Click("tsmiParaBasic");
                host.Click("btnGetPara");
                Assert.True(host.WaitForMessage("Get Parameters success!"));
            }
        }

        [Fact]
        public void AnEmptyAddressShowsTheErrorAndSendsNothing()
        {
            using (ReaderProcess reader = new ReaderProcess("passive"))
            using (FormHost host = FormHost.Connected(reader, false))
            {
                host.Click("tsmiInforReader");
                // With txtSetAddr left empty, the click must report a message containing
                // FormatException.
                host.Click("btnSetAddr");
                Assert.True(host.WaitFor(() => host.Messages.Any(m => m.Contains("FormatException"))));
                // This is a negative wait: no message starting with "Set Address" may appear for
                // 1.5 s, so no reply came back. intReadAddress keeps its starting value 0xFFFF.
                Assert.False(host.WaitFor(() => host.Messages.Any(m => m.StartsWith("Set Address")), 1500));
                Assert.Equal(0xFFFF, host.Read(() => host.Get<int>("intReadAddress")));
            }
        }

        [Fact]
        public void PassiveReadingFillsARowPerTagFor6CAnd6B()
        {
            using (ReaderProcess reader = new ReaderProcess("passive", Tag1, Tag2))
            using (FormHost host = FormHost.Connected(reader, false))
            {
                host.Click("tsmiCardDemo");
                host.Click("btnPassive");
                Assert.True(host.WaitFor(() => TwoRowsSeenTwice(host)));
                // The second click stops reading and the caption returns to "Passive(&P)".
                // Clearing then empties the grid, so the 6B run below must fill its own two rows.
                host.Click("btnPassive");
                Assert.Equal("Passive(&P)", host.Text("btnPassive"));
                host.Click("btnClear");
                Assert.Equal(0, host.Read(() => host.Get<DataGridView>("dgvShow").Rows.Count));
                host.Do(() => host.Get<RadioButton>("rdbReadType6B").Checked = true);
                host.Click("btnPassive");
                Assert.True(host.WaitFor(() => TwoRowsSeenTwice(host)));
                host.Click("btnPassive");
            }
        }

        [Fact]
        public void ActiveListeningFillsRowsFromTheReadersOwnReports()
        {
            using (ReaderProcess reader = new ReaderProcess("passive", Tag1, Tag2))
            using (FormHost host = FormHost.Connected(reader, true))
            {
                host.Click("tsmiParaBasic");
                // The work mode is set to index 1 on the reader first. The rows filled after
                // btnActive must then come from reports the reader sends while the form listens.
                host.Do(() => host.Get<ComboBox>("cmbWorkMode").SelectedIndex = 1);
                host.Click("btnSetPara");
                Assert.True(host.WaitForMessage("Set Parameters success!"));
                host.Click("tsmiCardDemo");
                host.Click("btnActive");
                Assert.True(host.WaitFor(() => TwoRowsSeenTwice(host)));
                host.Click("btnActive");
            }
        }

        [Fact]
        public void ConverterSetComesBackWithGetAndGetStandbyEndsWithTheReply()
        {
            using (ReaderProcess reader = new ReaderProcess("passive"))
            using (FormHost host = FormHost.Connected(reader, true))
            {
                host.Click("tsmiParaConverter");
                host.Do(() =>
                {
                    host.Get<ComboBox>("cmbCvntMode").SelectedIndex = 2;
                    host.Get<TextBox>("txtCvntTCPPort").Text = "4001";
                    host.Get<TextBox>("txtCvntTCPMac").Text = "00 11 22 33 44 55";
                });
                host.Click("btnCvntSet");
                Assert.True(host.WaitForMessage("Set Parameters success!"));
                // Defaults are applied between Set and Get, so the port checked below was refilled
                // by Get.
                host.Click("btnCvntDefault");
                host.Click("btnCvntGet");
                Assert.True(host.WaitForMessage("Get Parameters success!"));
                Assert.Equal("4001", host.Text("txtCvntTCPPort"));
                host.Click("btnCvntDefault");
                // Right after the click, before any reply, the button panel is disabled and
                // lblInformation shows text. The wait passes 2, since one "Get Parameters
                // success!" already came from btnCvntGet. Afterwards the panel is enabled again,
                // tmrConverter is stopped, the label is empty and the three values set earlier are
                // back.
                host.Click("btnGetStandby");
                Assert.False(host.Read(() => host.Get<Panel>("pnlCvntButton").Enabled));
                Assert.NotEqual("", host.Text("lblInformation"));
                Assert.True(host.WaitForMessage("Get Parameters success!", 2));
                Assert.True(host.Read(() => host.Get<Panel>("pnlCvntButton").Enabled && !host.Get<Timer>("tmrConverter").Enabled));
                Assert.Equal("", host.Text("lblInformation"));
                Assert.Equal(new[] { "2", "4001", "00 11 22 33 44 55" }, host.Read(() => new[] { host.Get<ComboBox>("cmbCvntMode").SelectedIndex.ToString(),
                    host.Get<TextBox>("txtCvntTCPPort").Text, host.Get<TextBox>("txtCvntTCPMac").Text }));
            }
        }
    }
}
