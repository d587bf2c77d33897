using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using DalmeLia;
using Xunit;

namespace BackupCenter.Tests
{
    /// <summary>
    /// Every test gets its own data and web ports, written to the settings before the main window
    /// is built, so a test starting the services never binds a port in use or one left over from an
    /// earlier test.
    /// </summary>
    public class ServicesTests : ProgramTest
    {
        private readonly Form1 m_main;
        private readonly int m_dataPort = FreePort();
        private readonly int m_webPort = FreePort();

        public ServicesTests()
        {
            SetSetting("File Transfer", "DataPort", m_dataPort.ToString());
            SetSetting("General", "WebPort", m_webPort.ToString());
            m_main = new Form1();
            m_main.Show();
        }

        /// <summary>
        /// The status column is only refreshed by the timer, so the tick runs first. The row is
        /// keyed by service name, and sub-item 1 holds the status text.
        /// </summary>
        private String Status(String key)
        {
            Call(m_main, "timer1_Tick", null, EventArgs.Empty);
            return Field<ListView>(m_main, "lvSvrProperty").Items[key].SubItems[1].Text;
        }

        [Fact]
        public void TheWebPageListsEventsAndTheServicesStartAndStop()
        {
            Click(m_main, "allStartToolStripMenuItem_Click");
            Assert.Equal(String.Format("Running (port {0})", m_webPort), Status("Web Server"));
            Assert.Equal("Running", Status("Viewlog Server"));
            Assert.False(Module1.g_VlsProcess.HasExited);
            String page = new WebClient().DownloadString(String.Format("http://127.0.0.1:{0}/", m_webPort));
            Assert.Contains("<td>Web Service</td><td></td><td>Start</td><td>OK</td>", page);
            int pid = Module1.g_VlsProcess.Id;
            Click(m_main, "allStopToolStripMenuItem_Click");
            // Stopping must both clear the process reference and end the process. GetProcessById
            // throws ArgumentException once no process has that id.
            Assert.Null(Module1.g_VlsProcess);
            Assert.Throws<ArgumentException>(() => Process.GetProcessById(pid));
            Assert.Equal("Stopped", Status("Web Server"));
            Assert.Equal("Stopped", Status("Viewlog Server"));
            Assert.Throws<WebException>(() => new WebClient().DownloadString(String.Format("http://127.0.0.1:{0}/", m_webPort)));
        }

        [Fact]
        public void APortSettingThatIsNotAPortFailsOnlyItsService()
        {
            // One value is not a number and the other is above the TCP maximum of 65535. The
            // Viewlog server must still start.
            SetSetting("File Transfer", "DataPort", "50x3");
            SetSetting("General", "WebPort", "70000");
            Click(m_main, "allStartToolStripMenuItem_Click");
            ListView events = Field<ListView>(m_main, "eventListView");
            // Event rows are read by position, so this depends on the order in which the services
            // log their start attempts.
            Assert.Equal("Data Service", events.Items[2].SubItems[1].Text);
            Assert.NotEqual("OK", events.Items[2].SubItems[4].Text);
            Assert.Equal("Web Service", events.Items[1].SubItems[1].Text);
            Assert.NotEqual("OK", events.Items[1].SubItems[4].Text);
            Assert.False(Field<ToolStripMenuItem>(m_main, "backupCenterToolStripMenuItem").Checked);
            Assert.False(Field<ToolStripMenuItem>(m_main, "webServerToolStripMenuItem").Checked);
            Assert.Equal("Running", Status("Viewlog Server"));
            // Port mapping still runs with the bad settings, but it must not map the out-of-range
            // web port.
            ClosingMessageBoxes(() => Click(m_main, "uPnPPortMappingToolStripMenuItem_Click"));
            Assert.DoesNotContain(new UPnPNat().GetMappings(), m => m.StartsWith("TCP 70000 "));
        }

        [Fact]
        public void UPnPMapsTheDataAndWebPorts()
        {
            ClosingMessageBoxes(() => Click(m_main, "uPnPPortMappingToolStripMenuItem_Click"));
            String mappings = String.Join("\n", new UPnPNat().GetMappings());
            // A mapping line reads "TCP <external port> -> ...", so these match on the port at the
            // start of the line.
            Assert.Contains(String.Format("TCP {0} -> ", m_dataPort), mappings);
            Assert.Contains(String.Format("TCP {0} -> ", m_webPort), mappings);
        }

        [Fact]
        public void TheWeatherShowsOnTheStatusBarAndAFailedReadKeepsIt()
        {
            int port = FreePort();
            HttpListener server = new HttpListener();
            server.Prefixes.Add(String.Format("http://127.0.0.1:{0}/", port));
            server.Start();
            // The listener answers exactly one request. After the server is closed, the second
            // tick's read fails and the status bar must keep the last good text.
            new Thread(() =>
            {
                HttpListenerContext ctx = server.GetContext();
                byte[] xml = Encoding.UTF8.GetBytes("<xml_api_reply><weather><current_conditions><condition data=\"Sunny\"/><temp_c data=\"21\"/></current_conditions></weather></xml_api_reply>");
                ctx.Response.OutputStream.Write(xml, 0, xml.Length);
                ctx.Response.Close();
            }).Start();
            SetSetting("General", "WeatherUrl", String.Format("http://127.0.0.1:{0}/weather.xml", port));
            Call(m_main, "weather_timer_Tick", null, EventArgs.Empty);
            StatusStrip strip = Field<StatusStrip>(m_main, "statusStrip1");
            // The text is built from the condition and temp_c data attributes: "Sunny" and "21"
            // give "Sunny 21°C".
            Assert.Equal("Sunny 21°C", strip.Items[0].Text);
            server.Close();
            Call(m_main, "weather_timer_Tick", null, EventArgs.Empty);
            Assert.Equal("Sunny 21°C", strip.Items[0].Text);
        }

        [Fact]
        public void ADeviceWithCustomFileTransferGetsItsFileInItsOwnFolder()
        {
            m_main.SetBackupServer(true);
            TcpClient c = new TcpClient("127.0.0.1", m_dataPort);
            // The count 17 is the exact byte length of "LOGIN CAM-7 Gate\n" and must change with
            // the text.
            c.GetStream().Write(Encoding.ASCII.GetBytes("LOGIN CAM-7 Gate\n"), 0, 17);
            TreeView tree = Field<TreeView>(m_main, "treeView1");
            // The login is handled off this call, so the window messages are pumped until the
            // device shows under the online node.
            WaitFor(() => tree.Nodes[0].Nodes["onlineNode"].Nodes.ContainsKey("CAM-7"));
            tree.SelectedNode = tree.Nodes[0].Nodes["onlineNode"].Nodes["CAM-7"];
            String own = Path.Combine(WorkDir, "own");
            HostSettingForm dlg = new HostSettingForm("CAM-7");
            Field<TextBox>(dlg, "tbPath").Text = own;
            Click(dlg, "bnOK_Click");
            // Opening the context menu sets the check from the selected device's setting, which
            // starts off.
            Call(m_main, "mnuTree_Opening", m_main, new System.ComponentModel.CancelEventArgs());
            ToolStripMenuItem enable = Field<ToolStripMenuItem>(m_main, "enableCustomFileTransToolStripMenuItem");
            Assert.False(enable.Checked);
            Click(m_main, "fileTransferToolStripMenuItem_CheckStateChanged");
            Assert.True(enable.Checked);
            // The header gives the file name and a length of 3, followed by exactly those 3 bytes.
            byte[] file = Encoding.ASCII.GetBytes("FILE a.txt 3\nabc");
            c.GetStream().Write(file, 0, file.Length);
            WaitFor(() => File.Exists(Path.Combine(own, "a.txt")));
            // With custom transfer on, the default Storage folder for the device is never created.
            Assert.False(Directory.Exists(Path.Combine(WorkDir, "Storage", "CAM-7")));
            c.Close();
        }
    }
}
