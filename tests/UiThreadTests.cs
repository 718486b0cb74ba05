/*
 * Tests the main form's device list and group chart from the UI thread. Each fact writes a device
 * list file with Write and opens the form with Open. It then feeds data through Ui.Run, a socket
 * or a toolbar click. Finally it reads list cells, labels or chart series back, using Ui.WaitFor
 * for results that arrive asynchronously.
 */
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace ACtool.Tests
{
    public class UiThreadTests : ToolTest
    {
        /// <summary>
        /// These are the helper's report fields, sent joined by "|" with ",,,," appended; the "7
        /// min" field is expected to appear as "0:7" in the list.
        /// </summary>
        private static readonly string[] record =
            { "127.0.0.9", "Success", "W312E00009B009", "AP", "88:12:4E:00:00:09", "w312-v1r3", "B1711D02", "7 min", "FITAP",
              "net9", "password9", "psk2", "off", "admin", "6", "20", "pingOK" };

        // A helper's report that arrives on a socket thread shows in the list while the UI
        // thread runs, in the row of its own address, not in one whose address begins with it;
        // the reset that ends the batch sets the status.
        [Fact]
        public void Report_on_a_socket_reaches_the_list_through_the_UI_thread()
        {
            Write(MainForm.sn_list, "[W312E00008B008]", "IP=127.0.0.90");
            Open();
            // Row 1, for the scanned address, is where the asserts below expect the report to
            // land.
            Ui.Run(() => form.scanIP_data("127.0.0.9|AP"));
            using (Socket helper = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                helper.Connect("127.0.0.1", MainForm.server_port_list[1]);
                // A zero linger timeout makes disposal reset the connection at once instead of
                // closing it gracefully.
                helper.LingerState = new LingerOption(true, 0);
                helper.Send(Encoding.UTF8.GetBytes(string.Join("|", record) + ",,,,"));
                // The wait stays inside the using block, so the socket is still open until the
                // serial number shows in column 3.
                Assert.True(Ui.WaitFor(() => form.listView_DeviceList.Items.Cast<ListViewItem>().Any(i => i.SubItems[3].Text == "W312E00009B009")));
            }
            Assert.Equal(new[] { "127.0.0.90", "W312E00008B008" }, new[] { Cell(0, 0), Cell(0, 3) });
            Assert.Equal("127.0.0.9", Cell(1, 0));
            Assert.Equal("w312-v1r3", Cell(1, 5));
            Assert.Equal("0:7", Cell(1, 9));
            Assert.Equal("net9", Cell(1, 11));
            // The status is awaited separately, since it is set by the reset that ends the batch.
            Assert.True(Ui.WaitFor(() => Label("Status_title") == "Device data read completion"));
        }

        // Group state: one bar group per group, plus "No group" and "Total".
        [Fact]
        public void Group_state_counts_devices_per_group()
        {
            // Two devices are in A, one is in B, and the empty group counts as "No group".
            Write(MainForm.sn_list,
                "[W312E00001B001]", "IP=127.0.0.11", "group=A",
                "[W312E00002B002]", "IP=127.0.0.12", "group=A",
                "[W312E00003B003]", "IP=127.0.0.13", "group=B",
                "[W312E00004B004]", "IP=127.0.0.14", "group=");
            Open();
            Ui.Run(() =>
            {
                // Rows 0 (A) and 3 (No group) go online, so online totals are A=1, B=0, No
                // group=1, Total=2.
                form.listView_DeviceList.Items[0].SubItems[1].Text = "On";
                form.listView_DeviceList.Items[3].SubItems[1].Text = "On";
            });
            string[] bars = null;
            // The dialog's private chart is read by reflection, and each series is flattened to
            // "name:x=y,..." before the dialog is closed.
            Ui.Answer((System.Action<Form>)(state =>
            {
                Chart chart = (Chart)typeof(Group_State).GetField("chart_group", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(state);
                bars = chart.Series.Select(s => s.Name + ":" + string.Join(",", s.Points.Select(p => p.XValue + "=" + p.YValue))).ToArray();
                state.Close();
            }));
            Ui.Click(form, "toolStripButton_Group_state_Click");
            Assert.Equal(new[]
            {
                "Group Total:No group=1,A=2,B=1,Total=4",
                "Online:No group=1,A=1,B=0,Total=2",
                "Not online:No group=0,A=1,B=1,Total=2",
            }, bars);
        }
    }
}
