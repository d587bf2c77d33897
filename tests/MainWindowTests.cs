using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using DalmeLia;
using Xunit;

namespace BackupCenter.Tests
{
    public class MainWindowTests : ProgramTest
    {
        private readonly Form1 m_main;
        private readonly int m_port;

        public MainWindowTests()
        {
            m_port = FreePort();
            // Set before Form1 is created, so the form picks up this free port, which Connect then
            // dials.
            SetSetting("File Transfer", "DataPort", m_port.ToString());
            m_main = new Form1();
            m_main.Show();
        }

        private TreeNode Group(String name)
        {
            return Field<TreeView>(m_main, "treeView1").Nodes[0].Nodes[name];
        }

        private String Status(String key)
        {
            return Field<ListView>(m_main, "lvSvrProperty").Items[key].SubItems[1].Text;
        }

        private long EventRows(String action)
        {
            using (SQLiteCommand cmd = new SQLiteCommand("select count(*) from Event where Action=@a", Field<SQLiteConnection>(m_main, "m_dataDBConn")))
            {
                cmd.Parameters.AddWithValue("@a", action);
                return (long)cmd.ExecuteScalar();
            }
        }

        private TcpClient Connect(String lines)
        {
            TcpClient c = new TcpClient("127.0.0.1", m_port);
            byte[] b = Encoding.ASCII.GetBytes(lines);
            c.GetStream().Write(b, 0, b.Length);
            return c;
        }

        [Fact]
        public void ADeviceLogsInUnderOnlineAndMovesToOfflineWhenItDisconnects()
        {
            Click(m_main, "allStartToolStripMenuItem_Click");
            Assert.True(Field<ToolStripMenuItem>(m_main, "backupCenterToolStripMenuItem").Checked);
            // LOGIN takes the device ID and then the rest of the line as the display name, as "Old
            // Name" in a later test shows.
            TcpClient c = Connect("LOGIN DVR-01 FrontDoor\n");
            WaitFor(() => Group("onlineNode").Nodes.ContainsKey("DVR-01"));
            TreeNode node = Group("onlineNode").Nodes["DVR-01"];
            Assert.Equal("FrontDoor", node.Text);
            Assert.Equal(1u, ((ClientData)node.Tag).loginCount);
            Assert.Equal("Online(1)", Group("onlineNode").Text);
            Assert.Equal("Login", Field<ListView>(m_main, "eventListView").Items[0].SubItems[3].Text);
            Assert.Equal(1, EventRows("Login"));
            c.Close();
            WaitFor(() => Group("offlineNode").Nodes.ContainsKey("DVR-01"));
            Assert.Empty(Group("onlineNode").Nodes);
            Assert.Equal(1, EventRows("Logout"));
        }

        [Fact]
        public void AFileIsStoredAndListedAndTheStatusRowsShowTheCounters()
        {
            m_main.SetBackupServer(true);
            // The "../" prefix is dropped, so the file lands as Storage/DVR-02/clip.bin; the 5 is
            // the byte count of "hello".
            TcpClient c = Connect("LOGIN DVR-02 Yard\nFILE ../clip.bin 5\nhello");
            ListView transfers = Field<ListView>(m_main, "lvTransfer");
            WaitFor(() => transfers.Items.Count == 1);
            Assert.Equal("hello", File.ReadAllText(Path.Combine(WorkDir, "Storage", "DVR-02", "clip.bin")));
            Assert.Equal("clip.bin", transfers.Items[0].SubItems[2].Text);
            Assert.Equal("5.00 Bytes", transfers.Items[0].SubItems[3].Text);
            Assert.Equal("Yard", transfers.Items[0].ToolTipText);
            Call(m_main, "timer1_Tick", null, EventArgs.Empty);
            Assert.Equal("1", Status("Socket Count"));
            // This counts all the bytes the client sent: 18 for the LOGIN line, 19 for the FILE
            // line and 5 of data make 42.
            Assert.Equal("42.00 Bytes", Status("Socket Recv"));
            Assert.Equal("6.00 Bytes", Status("Socket Sent"));
            Assert.Equal("Stopped", Status("Web Server"));
            c.Close();
            m_main.SetBackupServer(false);
            Assert.False(Field<ToolStripMenuItem>(m_main, "backupCenterToolStripMenuItem").Checked);
            Call(m_main, "timer1_Tick", null, EventArgs.Empty);
            Assert.Equal("0", Status("Socket Count"));
        }

        [Fact]
        public void RecycleDeletesOnlyRowsOlderThanKeepDayAndOnlyWhenOn()
        {
            SQLiteConnection conn = Field<SQLiteConnection>(m_main, "m_dataDBConn");
            // One row lies past the default KeepDay and one inside it; the checks below show that
            // the default lies between 10 and 40 days.
            foreach (int age in new[] { 40, 10 })
            {
                using (SQLiteCommand cmd = new SQLiteCommand("insert into Event(Time, Action) values(@t, 'Old')", conn))
                {
                    cmd.Parameters.AddWithValue("@t", DateTime.Now.AddDays(-age).ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.ExecuteNonQuery();
                }
            }
            m_main.DataRecycle();
            // A fixed sleep is used rather than WaitFor, because the expected result is that
            // nothing changes.
            System.Threading.Thread.Sleep(500);
            Assert.Equal(2, EventRows("Old"));
            SetSetting("Database", "Recycle", "1");
            m_main.DataRecycle();
            WaitFor(() => EventRows("Old") == 1);
            // With KeepDay 0 nothing is deleted, so the 10-day row must survive.
            SetSetting("Database", "KeepDay", "0");
            SetSetting("Database", "Recycle", "1");
            m_main.DataRecycle();
            System.Threading.Thread.Sleep(500);
            Assert.Equal(1, EventRows("Old"));
        }

        [Fact]
        public unsafe void UpdateTreeNodeNameRenamesKnownDevicesAndSkipsUnknownOnes()
        {
            m_main.SetBackupServer(true);
            TcpClient c = Connect("LOGIN DVR-03 Old Name\n");
            WaitFor(() => Group("onlineNode").Nodes.ContainsKey("DVR-03"));
            _DEVICE_NAME_ENTRY* list = (_DEVICE_NAME_ENTRY*)Module1.calloc(2, (uint)sizeof(_DEVICE_NAME_ENTRY));
            INorrarixACL.CopyString("DVR-03", list[0].deviceID, 40);
            INorrarixACL.CopyString("New Name", list[0].deviceName, 50);
            list[0].systemID = 1;
            // The unknown ID must be skipped without adding a node, which Assert.Single checks.
            INorrarixACL.CopyString("NOT-THERE", list[1].deviceID, 40);
            INorrarixACL.CopyString("Ghost", list[1].deviceName, 50);
            // The call runs on a worker thread and the rename is awaited afterwards, since it may
            // reach the tree only after the call returns.
            System.Threading.Thread t = new System.Threading.Thread(() => m_main.UpdateTreeNodeName(list, 2));
            t.Start();
            t.Join();
            TreeNode node = Group("onlineNode").Nodes["DVR-03"];
            WaitFor(() => node.Text == "New Name");
            Assert.Equal(9, node.ImageIndex);
            Assert.Equal(1u, ((ClientData)node.Tag).deviceSystemID);
            Assert.Single(Group("onlineNode").Nodes);
            c.Close();
        }
    }
}
