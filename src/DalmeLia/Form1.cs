using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Net;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Xml;
using System.Net.Mail;
using System.Data.SQLite;
using System.Drawing.Imaging;
using System.Net.NetworkInformation;


namespace DalmeLia
{
    public partial class Form1 : System.Windows.Forms.Form, IMultiLanguage
    {
        #region DLG_SEND_MSG
        public delegate void DLG_SEND_MSG(uint msg, uint w, int l);
        #endregion
        #region Private Member Variables
        private byte m_bSVRStarted;
        private byte m_bFirstWndActivated;
        private Hashtable pTransMaptable;
        private SQLiteConnection m_dataDBConn;
        private readonly DatabaseConnection m_svrDB;
        private long m_preSentBytes;
        private long m_preRecvBytes;
        private WeakReference m_pConfigForm;
        private CWebServer m_pWebServer;
        private ArrayList sentEmailList;
        private PerformanceCounter cpuPerformaceCounter;
        private PerformanceCounter ioWritePerformaceCounter;
        private String[,] statusKeys;
        private Thread m_queryNodeNameThread;
        private Thread m_dataRecycleThread;
        private ulong m_timerTickCount;
        #endregion
        #region Public Variabls Memeber

        public ManualResetEvent m_appExitEvent;
        public ManualResetEvent m_dataRecycleNodeEvent;
        public FormWindowState m_preWndState;
        public Hashtable m_treeNodeMap;
        public unsafe void* hAppStopEvent;
        public Hashtable m_fail_files;
        public MsgDialogForm m_usbDialogForm;
        public CMultiLanguage pLang;
        #endregion
        #region Controls
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem serviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem settingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolStripMenuItem settingToolStripMenuItem1;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ToolStripMenuItem browseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eventDataToolStripMenuItem;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ToolStripMenuItem uPnPPortMappingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backupCenterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewlogServiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem qCounterDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem webServerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip notifyIconMenu;
        private System.Windows.Forms.ToolStripMenuItem restoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ServiceToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem allStartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem allStopToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startAllServiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem logoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem logoutToolStripMenuItem1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.GroupBox gbStroage;
        private CustomControl.DoubleBufferListView storageStatusView;
        private System.Windows.Forms.ColumnHeader columnNull;
        private System.Windows.Forms.ColumnHeader columnPath;
        private System.Windows.Forms.ColumnHeader columnUsedSpace;
        private System.Windows.Forms.ColumnHeader columnFreeSpace;
        private System.Windows.Forms.GroupBox gbFileTransfer;
        private CustomControl.DoubleBufferListView lvTransfer;
        private System.Windows.Forms.ColumnHeader columnTime;
        private System.Windows.Forms.ColumnHeader columnIP;
        private System.Windows.Forms.ColumnHeader columnFile;
        private System.Windows.Forms.ColumnHeader columnSize;
        private System.Windows.Forms.ColumnHeader columnComplete;
        private System.Windows.Forms.GroupBox gbServer;
        private CustomControl.DoubleBufferListView lvSvrProperty;
        private System.Windows.Forms.ColumnHeader columnStatus;
        private System.Windows.Forms.ColumnHeader columnValue;
        private System.Windows.Forms.TabPage tabPage2;
        private CustomControl.DoubleBufferListView eventListView;
        private System.Windows.Forms.ColumnHeader colEventTime;
        private System.Windows.Forms.ColumnHeader colEventDevice;
        private System.Windows.Forms.ColumnHeader colEventIP;
        private System.Windows.Forms.ColumnHeader colEventAction;
        private System.Windows.Forms.ColumnHeader colStatus;
        private System.Windows.Forms.ColumnHeader colUserName;
        private System.Windows.Forms.ToolStripMenuItem generalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accountToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem storageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem remoteAccessToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem databaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.Timer exitCountDown;
        private System.Windows.Forms.ToolStripMenuItem allStartToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem allStopToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem hostSettingStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip mnuTree;
        private System.Windows.Forms.ToolStripMenuItem eMailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transToolStripMenuItem;
        private System.Windows.Forms.Timer weather_timer;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem fileTransferToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem enableCustomFileTransToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        #endregion

        public unsafe delegate void DLG_UPDATE_TREENODE_NAME(_DEVICE_NAME_ENTRY* pList, uint count);
        /// <summary>
        /// Renames the tree nodes of known devices from a native array of `count` entries. Devices
        /// whose ID is not in m_treeNodeMap are skipped. Only the UI-thread branch hands the array
        /// to Module1.delete.
        /// </summary>
        public unsafe void UpdateTreeNodeName(_DEVICE_NAME_ENTRY* pList, uint count)
        {
            DLG_UPDATE_TREENODE_NAME newList = null;
            object[] param = null;
            string devName = null;
            string deviceID = null;
            TreeNode pNode = null;
            ClientData pInfo = null;
            int i;
            // From a non-UI thread the pointer is wrapped in an IntPtr and the call is re-queued
            // with BeginInvoke. That branch does not pass the list to Module1.delete, so the buffer
            // must stay valid until the UI-thread call runs.
            if (InvokeRequired)
            {
                newList = new DLG_UPDATE_TREENODE_NAME(this.UpdateTreeNodeName);
                IntPtr ptr = new IntPtr(pList);
                param = new object[] { ptr, count };
                BeginInvoke(newList, param);
            }
            else
            {
                for (i = 0; i < count; i++)
                {
                    // Each entry is a fixed 184-byte record: the device ID starts at byte 0, the
                    // name at byte 80, and an int at byte 180. For example, entry i = 2 starts at
                    // byte 368, its name at 448 and its int at 548. Both strings are read as
                    // null-terminated UTF-16.
                    byte* pEntry = (byte*)pList + i * 184;
                    deviceID = new String((char*)pEntry);
                    devName = new String((char*)(pEntry + 80));
                    pNode = GetTreeNodeByDeviceID(deviceID);
                    if (pNode == null)
                        continue;

                    // The system ID and icon are updated only when the name changed. An entry
                    // whose name already matches leaves its ClientData untouched.
                    if (pNode.Text != devName)
                    {
                        pInfo = (ClientData)pNode.Tag;
                        pInfo.deviceSystemID = (UInt32)(*(int*)(pEntry + 180));
                        pNode.Text = devName;
                        // A value of 1 at byte 180 switches the node to image 9 for both the
                        // normal and the selected state.
                        if (*(int*)(pEntry + 180) == 1)
                            pNode.SelectedImageIndex = pNode.ImageIndex = 9;
                    }

                }

                Module1.delete(pList);
            }
        }

        public void UpdateSvrNodeName(String name)
        {
            treeView1.Nodes[0].Text = name;
        }

        private void ReleaseResources()
        {
            if (components != null)
            {
                try
                {
                    components.Dispose();
                }
                finally
                {
                }

            }
            // COM is uninitialized only after the components have been disposed.
            Module1.CoUninitialize();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Online", 0, 0);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Offline", 1, 1);
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("BacupCenter", 104, 17, new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.serviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allStartToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.allStopToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.backupCenterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewlogServiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.browseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eventDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.qCounterDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.generalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.storageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.remoteAccessToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.databaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eMailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uPnPPortMappingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyIconMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.restoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ServiceToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.allStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allStopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logoutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.gbStroage = new System.Windows.Forms.GroupBox();
            this.storageStatusView = new CustomControl.DoubleBufferListView();
            this.columnNull = new System.Windows.Forms.ColumnHeader();
            this.columnPath = new System.Windows.Forms.ColumnHeader();
            this.columnUsedSpace = new System.Windows.Forms.ColumnHeader();
            this.columnFreeSpace = new System.Windows.Forms.ColumnHeader();
            this.gbFileTransfer = new System.Windows.Forms.GroupBox();
            this.lvTransfer = new CustomControl.DoubleBufferListView();
            this.columnTime = new System.Windows.Forms.ColumnHeader();
            this.columnIP = new System.Windows.Forms.ColumnHeader();
            this.columnFile = new System.Windows.Forms.ColumnHeader();
            this.columnSize = new System.Windows.Forms.ColumnHeader();
            this.columnComplete = new System.Windows.Forms.ColumnHeader();
            this.gbServer = new System.Windows.Forms.GroupBox();
            this.lvSvrProperty = new CustomControl.DoubleBufferListView();
            this.columnStatus = new System.Windows.Forms.ColumnHeader();
            this.columnValue = new System.Windows.Forms.ColumnHeader();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.eventListView = new CustomControl.DoubleBufferListView();
            this.colEventTime = new System.Windows.Forms.ColumnHeader();
            this.colEventDevice = new System.Windows.Forms.ColumnHeader();
            this.colEventIP = new System.Windows.Forms.ColumnHeader();
            this.colEventAction = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colUserName = new System.Windows.Forms.ColumnHeader();
            this.exitCountDown = new System.Windows.Forms.Timer(this.components);
            this.mnuTree = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.hostSettingStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fileTransferToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.weather_timer = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.enableCustomFileTransToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.notifyIconMenu.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.gbStroage.SuspendLayout();
            this.gbFileTransfer.SuspendLayout();
            this.gbServer.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.mnuTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.serviceToolStripMenuItem,
            this.browseToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(792, 27);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // serviceToolStripMenuItem
            // 
            this.serviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allStartToolStripMenuItem1,
            this.allStopToolStripMenuItem1,
            this.toolStripSeparator2,
            this.backupCenterToolStripMenuItem,
            this.webServerToolStripMenuItem,
            this.viewlogServiceToolStripMenuItem,
            this.toolStripSeparator1,
            this.logoutToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.serviceToolStripMenuItem.Name = "serviceToolStripMenuItem";
            this.serviceToolStripMenuItem.Size = new System.Drawing.Size(71, 23);
            this.serviceToolStripMenuItem.Text = "Service";
            // 
            // allStartToolStripMenuItem1
            // 
            this.allStartToolStripMenuItem1.Name = "allStartToolStripMenuItem1";
            this.allStartToolStripMenuItem1.Size = new System.Drawing.Size(189, 24);
            this.allStartToolStripMenuItem1.Text = "All Start";
            this.allStartToolStripMenuItem1.Click += new System.EventHandler(this.allStartToolStripMenuItem_Click);
            // 
            // allStopToolStripMenuItem1
            // 
            this.allStopToolStripMenuItem1.Name = "allStopToolStripMenuItem1";
            this.allStopToolStripMenuItem1.Size = new System.Drawing.Size(189, 24);
            this.allStopToolStripMenuItem1.Text = "All Stop";
            this.allStopToolStripMenuItem1.Click += new System.EventHandler(this.allStopToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(186, 6);
            // 
            // backupCenterToolStripMenuItem
            // 
            this.backupCenterToolStripMenuItem.CheckOnClick = true;
            this.backupCenterToolStripMenuItem.Name = "backupCenterToolStripMenuItem";
            this.backupCenterToolStripMenuItem.Size = new System.Drawing.Size(189, 24);
            this.backupCenterToolStripMenuItem.Text = "Data Service";
            this.backupCenterToolStripMenuItem.CheckedChanged += new System.EventHandler(this.backupCenterToolStripMenuItem_CheckedChanged);
            // 
            // webServerToolStripMenuItem
            // 
            this.webServerToolStripMenuItem.CheckOnClick = true;
            this.webServerToolStripMenuItem.Name = "webServerToolStripMenuItem";
            this.webServerToolStripMenuItem.Size = new System.Drawing.Size(189, 24);
            this.webServerToolStripMenuItem.Text = "Web Service";
            this.webServerToolStripMenuItem.CheckedChanged += new System.EventHandler(this.webServerToolStripMenuItem_CheckedChanged);
            this.webServerToolStripMenuItem.Click += new System.EventHandler(this.webServerToolStripMenuItem_Click);
            // 
            // viewlogServiceToolStripMenuItem
            // 
            this.viewlogServiceToolStripMenuItem.CheckOnClick = true;
            this.viewlogServiceToolStripMenuItem.Name = "viewlogServiceToolStripMenuItem";
            this.viewlogServiceToolStripMenuItem.Size = new System.Drawing.Size(189, 24);
            this.viewlogServiceToolStripMenuItem.Text = "Viewlog Service";
            this.viewlogServiceToolStripMenuItem.CheckedChanged += new System.EventHandler(this.viewlogServiceToolStripMenuItem_CheckedChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(186, 6);
            // 
            // logoutToolStripMenuItem
            // 
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            this.logoutToolStripMenuItem.Size = new System.Drawing.Size(189, 24);
            this.logoutToolStripMenuItem.Text = "Logout";
            this.logoutToolStripMenuItem.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(189, 24);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // browseToolStripMenuItem
            // 
            this.browseToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.eventDataToolStripMenuItem,
            this.qCounterDataToolStripMenuItem});
            this.browseToolStripMenuItem.Name = "browseToolStripMenuItem";
            this.browseToolStripMenuItem.Size = new System.Drawing.Size(72, 23);
            this.browseToolStripMenuItem.Text = "Browse";
            // 
            // eventDataToolStripMenuItem
            // 
            this.eventDataToolStripMenuItem.Name = "eventDataToolStripMenuItem";
            this.eventDataToolStripMenuItem.Size = new System.Drawing.Size(224, 24);
            this.eventDataToolStripMenuItem.Text = "Event Data";
            this.eventDataToolStripMenuItem.Click += new System.EventHandler(this.eventDataToolStripMenuItem_Click);
            // 
            // qCounterDataToolStripMenuItem
            // 
            this.qCounterDataToolStripMenuItem.Name = "qCounterDataToolStripMenuItem";
            this.qCounterDataToolStripMenuItem.Size = new System.Drawing.Size(224, 24);
            this.qCounterDataToolStripMenuItem.Text = "CYLAREX-Web Report Data";
            this.qCounterDataToolStripMenuItem.Click += new System.EventHandler(this.qCounterDataToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingToolStripMenuItem1,
            this.uPnPPortMappingToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(58, 23);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // settingToolStripMenuItem1
            // 
            this.settingToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.generalToolStripMenuItem,
            this.accountToolStripMenuItem,
            this.storageToolStripMenuItem,
            this.remoteAccessToolStripMenuItem,
            this.databaseToolStripMenuItem,
            this.eMailToolStripMenuItem,
            this.transToolStripMenuItem});
            this.settingToolStripMenuItem1.Name = "settingToolStripMenuItem1";
            this.settingToolStripMenuItem1.Size = new System.Drawing.Size(216, 24);
            this.settingToolStripMenuItem1.Text = "Setting";
            // 
            // generalToolStripMenuItem
            // 
            this.generalToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("generalToolStripMenuItem.Image")));
            this.generalToolStripMenuItem.Name = "generalToolStripMenuItem";
            this.generalToolStripMenuItem.Size = new System.Drawing.Size(182, 24);
            this.generalToolStripMenuItem.Text = "General";
            this.generalToolStripMenuItem.Click += new System.EventHandler(this.ConfigToolStripMenuItem_Click);
            // 
            // accountToolStripMenuItem
            // 
            this.accountToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("accountToolStripMenuItem.Image")));
            this.accountToolStripMenuItem.Name = "accountToolStripMenuItem";
            this.accountToolStripMenuItem.Size = new System.Drawing.Size(182, 24);
            this.accountToolStripMenuItem.Text = "Account";
            this.accountToolStripMenuItem.Click += new System.EventHandler(this.ConfigToolStripMenuItem_Click);
            // 
            // storageToolStripMenuItem
            // 
            this.storageToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("storageToolStripMenuItem.Image")));
            this.storageToolStripMenuItem.Name = "storageToolStripMenuItem";
            this.storageToolStripMenuItem.Size = new System.Drawing.Size(182, 24);
            this.storageToolStripMenuItem.Text = "Storage";
            this.storageToolStripMenuItem.Click += new System.EventHandler(this.ConfigToolStripMenuItem_Click);
            // 
            // remoteAccessToolStripMenuItem
            // 
            this.remoteAccessToolStripMenuItem.Name = "remoteAccessToolStripMenuItem";
            this.remoteAccessToolStripMenuItem.Size = new System.Drawing.Size(182, 24);
            this.remoteAccessToolStripMenuItem.Text = "Remote Access";
            this.remoteAccessToolStripMenuItem.Click += new System.EventHandler(this.ConfigToolStripMenuItem_Click);
            // 
            // databaseToolStripMenuItem
            // 
            this.databaseToolStripMenuItem.Name = "databaseToolStripMenuItem";
            this.databaseToolStripMenuItem.Size = new System.Drawing.Size(182, 24);
            this.databaseToolStripMenuItem.Text = "Database";
            this.databaseToolStripMenuItem.Click += new System.EventHandler(this.ConfigToolStripMenuItem_Click);
            // 
            // eMailToolStripMenuItem
            // 
            this.eMailToolStripMenuItem.Name = "eMailToolStripMenuItem";
            this.eMailToolStripMenuItem.Size = new System.Drawing.Size(182, 24);
            this.eMailToolStripMenuItem.Text = "E-Mail";
            this.eMailToolStripMenuItem.Click += new System.EventHandler(this.ConfigToolStripMenuItem_Click);
            // 
            // transToolStripMenuItem
            // 
            this.transToolStripMenuItem.Name = "transToolStripMenuItem";
            this.transToolStripMenuItem.Size = new System.Drawing.Size(182, 24);
            this.transToolStripMenuItem.Text = "File Transfer";
            this.transToolStripMenuItem.Click += new System.EventHandler(this.ConfigToolStripMenuItem_Click);
            // 
            // uPnPPortMappingToolStripMenuItem
            // 
            this.uPnPPortMappingToolStripMenuItem.Name = "uPnPPortMappingToolStripMenuItem";
            this.uPnPPortMappingToolStripMenuItem.Size = new System.Drawing.Size(216, 24);
            this.uPnPPortMappingToolStripMenuItem.Text = "UPnP Port Mapping";
            this.uPnPPortMappingToolStripMenuItem.Click += new System.EventHandler(this.uPnPPortMappingToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(53, 23);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(129, 24);
            this.aboutToolStripMenuItem.Text = "About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 548);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(792, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "VideoServer_connect.png");
            this.imageList2.Images.SetKeyName(1, "VideoServer_disconnect.ico");
            this.imageList2.Images.SetKeyName(2, "BackupServer1.ico");
            this.imageList2.Images.SetKeyName(3, "BackupServer_play.ico");
            this.imageList2.Images.SetKeyName(4, "BackupServer_stop.ico");
            this.imageList2.Images.SetKeyName(5, "CompactDVR.ico");
            this.imageList2.Images.SetKeyName(6, "CompactDVR_disconnect.ico");
            this.imageList2.Images.SetKeyName(7, "Event.ico");
            this.imageList2.Images.SetKeyName(8, "VideoServer.ico");
            this.imageList2.Images.SetKeyName(9, "NVR_CONNECT");
            this.imageList2.Images.SetKeyName(10, "NVR_disconnect.ico");
            this.imageList2.Images.SetKeyName(11, "Schedule.ico");
            this.imageList2.Images.SetKeyName(12, "setup.ico");
            this.imageList2.Images.SetKeyName(13, "status.ico");
            this.imageList2.Images.SetKeyName(14, "storage.ico");
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipText = "BackupCenter";
            this.notifyIcon1.ContextMenuStrip = this.notifyIconMenu;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "BackupCenter";
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // notifyIconMenu
            // 
            this.notifyIconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restoreToolStripMenuItem,
            this.ServiceToolStripMenuItem2,
            this.logoutToolStripMenuItem1,
            this.exitToolStripMenuItem1});
            this.notifyIconMenu.Name = "notifyIconMenu";
            this.notifyIconMenu.Size = new System.Drawing.Size(136, 100);
            // 
            // restoreToolStripMenuItem
            // 
            this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
            this.restoreToolStripMenuItem.Size = new System.Drawing.Size(135, 24);
            this.restoreToolStripMenuItem.Text = "Restore";
            this.restoreToolStripMenuItem.Click += new System.EventHandler(this.restoreToolStripMenuItem_Click);
            // 
            // ServiceToolStripMenuItem2
            // 
            this.ServiceToolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allStartToolStripMenuItem,
            this.allStopToolStripMenuItem});
            this.ServiceToolStripMenuItem2.Name = "ServiceToolStripMenuItem2";
            this.ServiceToolStripMenuItem2.Size = new System.Drawing.Size(135, 24);
            this.ServiceToolStripMenuItem2.Text = "Services";
            // 
            // allStartToolStripMenuItem
            // 
            this.allStartToolStripMenuItem.Name = "allStartToolStripMenuItem";
            this.allStartToolStripMenuItem.Size = new System.Drawing.Size(133, 24);
            this.allStartToolStripMenuItem.Text = "All Start";
            this.allStartToolStripMenuItem.Click += new System.EventHandler(this.allStartToolStripMenuItem_Click);
            // 
            // allStopToolStripMenuItem
            // 
            this.allStopToolStripMenuItem.Name = "allStopToolStripMenuItem";
            this.allStopToolStripMenuItem.Size = new System.Drawing.Size(133, 24);
            this.allStopToolStripMenuItem.Text = "All Stop";
            this.allStopToolStripMenuItem.Click += new System.EventHandler(this.allStopToolStripMenuItem_Click);
            // 
            // logoutToolStripMenuItem1
            // 
            this.logoutToolStripMenuItem1.Name = "logoutToolStripMenuItem1";
            this.logoutToolStripMenuItem1.Size = new System.Drawing.Size(135, 24);
            this.logoutToolStripMenuItem1.Text = "Logout";
            this.logoutToolStripMenuItem1.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            this.exitToolStripMenuItem1.Size = new System.Drawing.Size(135, 24);
            this.exitToolStripMenuItem1.Text = "Exit";
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem1_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Location = new System.Drawing.Point(0, 27);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(792, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 27);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControl1);
            this.splitContainer1.Size = new System.Drawing.Size(792, 521);
            this.splitContainer1.SplitterDistance = 194;
            this.splitContainer1.TabIndex = 4;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.treeView1.FullRowSelect = true;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = 4;
            this.treeView1.ImageList = this.imageList2;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            treeNode1.ImageIndex = 0;
            treeNode1.Name = "onlineNode";
            treeNode1.SelectedImageIndex = 0;
            treeNode1.Text = "Online";
            treeNode2.ImageIndex = 1;
            treeNode2.Name = "offlineNode";
            treeNode2.SelectedImageIndex = 1;
            treeNode2.Text = "Offline";
            treeNode3.ImageIndex = 104;
            treeNode3.Name = "Node0";
            treeNode3.SelectedImageIndex = 17;
            treeNode3.Text = "BacupCenter";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode3});
            this.treeView1.SelectedImageIndex = 8;
            this.treeView1.ShowNodeToolTips = true;
            this.treeView1.Size = new System.Drawing.Size(194, 521);
            this.treeView1.TabIndex = 1;
            this.treeView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseUp);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tabControl1.ImageList = this.imageList2;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(594, 521);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.splitContainer2);
            this.tabPage3.ImageIndex = 13;
            this.tabPage3.Location = new System.Drawing.Point(4, 31);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(586, 486);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Server Status";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.gbServer);
            this.splitContainer2.Size = new System.Drawing.Size(586, 486);
            this.splitContainer2.SplitterDistance = 241;
            this.splitContainer2.TabIndex = 2;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.gbStroage);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.gbFileTransfer);
            this.splitContainer3.Size = new System.Drawing.Size(586, 241);
            this.splitContainer3.SplitterDistance = 118;
            this.splitContainer3.SplitterWidth = 3;
            this.splitContainer3.TabIndex = 3;
            // 
            // gbStroage
            // 
            this.gbStroage.Controls.Add(this.storageStatusView);
            this.gbStroage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbStroage.Location = new System.Drawing.Point(0, 0);
            this.gbStroage.Name = "gbStroage";
            this.gbStroage.Size = new System.Drawing.Size(586, 118);
            this.gbStroage.TabIndex = 0;
            this.gbStroage.TabStop = false;
            this.gbStroage.Text = "Storage";
            // 
            // storageStatusView
            // 
            this.storageStatusView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnNull,
            this.columnPath,
            this.columnUsedSpace,
            this.columnFreeSpace});
            this.storageStatusView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.storageStatusView.GridLines = true;
            this.storageStatusView.Location = new System.Drawing.Point(3, 21);
            this.storageStatusView.Name = "storageStatusView";
            this.storageStatusView.Size = new System.Drawing.Size(580, 94);
            this.storageStatusView.TabIndex = 0;
            this.storageStatusView.UseCompatibleStateImageBehavior = false;
            this.storageStatusView.View = System.Windows.Forms.View.Details;
            // 
            // columnNull
            // 
            this.columnNull.Text = "";
            this.columnNull.Width = 39;
            // 
            // columnPath
            // 
            this.columnPath.Text = "Path";
            this.columnPath.Width = 259;
            // 
            // columnUsedSpace
            // 
            this.columnUsedSpace.Text = "Used Space.";
            this.columnUsedSpace.Width = 108;
            // 
            // columnFreeSpace
            // 
            this.columnFreeSpace.Text = "Free Spaced.";
            this.columnFreeSpace.Width = 111;
            // 
            // gbFileTransfer
            // 
            this.gbFileTransfer.Controls.Add(this.lvTransfer);
            this.gbFileTransfer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbFileTransfer.Location = new System.Drawing.Point(0, 0);
            this.gbFileTransfer.Name = "gbFileTransfer";
            this.gbFileTransfer.Size = new System.Drawing.Size(586, 120);
            this.gbFileTransfer.TabIndex = 2;
            this.gbFileTransfer.TabStop = false;
            this.gbFileTransfer.Text = "File Transfer";
            // 
            // lvTransfer
            // 
            this.lvTransfer.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnTime,
            this.columnIP,
            this.columnFile,
            this.columnSize,
            this.columnComplete});
            this.lvTransfer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTransfer.FullRowSelect = true;
            this.lvTransfer.HideSelection = false;
            this.lvTransfer.Location = new System.Drawing.Point(3, 21);
            this.lvTransfer.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lvTransfer.Name = "lvTransfer";
            this.lvTransfer.Size = new System.Drawing.Size(580, 96);
            this.lvTransfer.TabIndex = 2;
            this.lvTransfer.UseCompatibleStateImageBehavior = false;
            this.lvTransfer.View = System.Windows.Forms.View.Details;
            this.lvTransfer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvTransfer_MouseMove);
            // 
            // columnTime
            // 
            this.columnTime.Text = "Time";
            this.columnTime.Width = 120;
            // 
            // columnIP
            // 
            this.columnIP.Text = "IP";
            this.columnIP.Width = 80;
            // 
            // columnFile
            // 
            this.columnFile.Text = "File Name";
            this.columnFile.Width = 200;
            // 
            // columnSize
            // 
            this.columnSize.Text = "Size";
            this.columnSize.Width = 100;
            // 
            // columnComplete
            // 
            this.columnComplete.Text = "Completed";
            this.columnComplete.Width = 80;
            // 
            // gbServer
            // 
            this.gbServer.Controls.Add(this.lvSvrProperty);
            this.gbServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbServer.Location = new System.Drawing.Point(0, 0);
            this.gbServer.Name = "gbServer";
            this.gbServer.Size = new System.Drawing.Size(586, 241);
            this.gbServer.TabIndex = 1;
            this.gbServer.TabStop = false;
            this.gbServer.Text = "Server";
            // 
            // lvSvrProperty
            // 
            this.lvSvrProperty.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnStatus,
            this.columnValue});
            this.lvSvrProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSvrProperty.Location = new System.Drawing.Point(3, 21);
            this.lvSvrProperty.Name = "lvSvrProperty";
            this.lvSvrProperty.Size = new System.Drawing.Size(580, 217);
            this.lvSvrProperty.TabIndex = 2;
            this.lvSvrProperty.UseCompatibleStateImageBehavior = false;
            this.lvSvrProperty.View = System.Windows.Forms.View.Details;
            // 
            // columnStatus
            // 
            this.columnStatus.Text = "Status";
            this.columnStatus.Width = 156;
            // 
            // columnValue
            // 
            this.columnValue.Text = "Value";
            this.columnValue.Width = 150;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.eventListView);
            this.tabPage2.ImageIndex = 7;
            this.tabPage2.Location = new System.Drawing.Point(4, 31);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(586, 486);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Events";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // eventListView
            // 
            this.eventListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colEventTime,
            this.colEventDevice,
            this.colEventIP,
            this.colEventAction,
            this.colStatus,
            this.colUserName});
            this.eventListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eventListView.FullRowSelect = true;
            this.eventListView.Location = new System.Drawing.Point(0, 0);
            this.eventListView.Name = "eventListView";
            this.eventListView.Size = new System.Drawing.Size(586, 486);
            this.eventListView.TabIndex = 0;
            this.eventListView.UseCompatibleStateImageBehavior = false;
            this.eventListView.View = System.Windows.Forms.View.Details;
            // 
            // colEventTime
            // 
            this.colEventTime.Text = "Time";
            // 
            // colEventDevice
            // 
            this.colEventDevice.DisplayIndex = 2;
            this.colEventDevice.Text = "Device";
            // 
            // colEventIP
            // 
            this.colEventIP.DisplayIndex = 3;
            this.colEventIP.Text = "IP Address";
            this.colEventIP.Width = 82;
            // 
            // colEventAction
            // 
            this.colEventAction.DisplayIndex = 4;
            this.colEventAction.Text = "Action";
            this.colEventAction.Width = 64;
            // 
            // colStatus
            // 
            this.colStatus.DisplayIndex = 5;
            this.colStatus.Text = "Status";
            this.colStatus.Width = 66;
            // 
            // colUserName
            // 
            this.colUserName.DisplayIndex = 1;
            this.colUserName.Text = "UserName";
            this.colUserName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colUserName.Width = 66;
            // 
            // exitCountDown
            // 
            this.exitCountDown.Interval = 1000;
            // 
            // mnuTree
            // 
            this.mnuTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hostSettingStripMenuItem,
            this.fileTransferToolStripMenuItem});
            this.mnuTree.Name = "mnuTree";
            this.mnuTree.Size = new System.Drawing.Size(165, 74);
            this.mnuTree.Text = "Custom Host Setting";
            this.mnuTree.Opening += new System.ComponentModel.CancelEventHandler(this.mnuTree_Opening);
            // 
            // hostSettingStripMenuItem
            // 
            this.hostSettingStripMenuItem.Name = "hostSettingStripMenuItem";
            this.hostSettingStripMenuItem.Size = new System.Drawing.Size(164, 24);
            this.hostSettingStripMenuItem.Text = "Host Setting";
            this.hostSettingStripMenuItem.Click += new System.EventHandler(this.hostSettingStripMenuItem_Click);
            // 
            // fileTransferToolStripMenuItem
            // 
            this.fileTransferToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enableCustomFileTransToolStripMenuItem,
            this.toolStripMenuItem4});
            this.fileTransferToolStripMenuItem.Name = "fileTransferToolStripMenuItem";
            this.fileTransferToolStripMenuItem.Size = new System.Drawing.Size(164, 24);
            this.fileTransferToolStripMenuItem.Text = "File Transfer";
            // 
            // weather_timer
            // 
            this.weather_timer.Interval = 60000;
            this.weather_timer.Tick += new System.EventHandler(this.weather_timer_Tick);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(152, 24);
            this.toolStripMenuItem4.Text = "Setting";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.fileTransferToolStripMenuItem_Click);
            // 
            // enableCustomFileTransToolStripMenuItem
            // 
            this.enableCustomFileTransToolStripMenuItem.Name = "enableCustomFileTransToolStripMenuItem";
            this.enableCustomFileTransToolStripMenuItem.Size = new System.Drawing.Size(152, 24);
            this.enableCustomFileTransToolStripMenuItem.Text = "Enable";
            this.enableCustomFileTransToolStripMenuItem.Click += new System.EventHandler(this.fileTransferToolStripMenuItem_CheckStateChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 570);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Backup Center";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.SizeChanged += new System.EventHandler(this.Form1_SizeChanged);
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.Move += new System.EventHandler(this.Form1_Move);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.notifyIconMenu.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            this.gbStroage.ResumeLayout(false);
            this.gbFileTransfer.ResumeLayout(false);
            this.gbServer.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.mnuTree.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region WebServer API


        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool IsWebStarted()
        {
            return m_pWebServer.IsStarted();
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool IsBackupServerStarted()
        {
            // Any non-zero value of m_bSVRStarted counts as started.
            return m_bSVRStarted != 0;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool IsVLServerStarted()
        {
            // The viewlog service counts as running as long as Module1.g_VlsProcess is set.
            return Module1.g_VlsProcess != null;
        }

        #endregion
        #region Public, Virtual Member Functions

        public virtual void SetUILanguage()
        {
            LANG_CONTROL_MAP[] Controls_Map = null;
            Controls_Map = new LANG_CONTROL_MAP[]
			{
				new LANG_CONTROL_MAP(this.serviceToolStripMenuItem, "IDS_MENU_SERVICE"),
				new LANG_CONTROL_MAP(this.toolsToolStripMenuItem, "IDS_MENU_TOOLS"),
				new LANG_CONTROL_MAP(this.settingToolStripMenuItem1, "IDS_MENU_SETTING"),
				new LANG_CONTROL_MAP(this.helpToolStripMenuItem, "IDS_MENU_HELP"),
				new LANG_CONTROL_MAP(this.aboutToolStripMenuItem, "IDS_MENU_ABOUT"),
				new LANG_CONTROL_MAP(this.tabPage3, "IDS_TABPAGE_STATUS"),
				new LANG_CONTROL_MAP(this.tabPage2, "IDS_TABPAGE_EVENTS"),
				new LANG_CONTROL_MAP(this.gbStroage, "IDS_STORAGE"),
				new LANG_CONTROL_MAP(this.gbFileTransfer, "IDS_GROUPBOX_FILE_TRANS"),
				new LANG_CONTROL_MAP(this.gbServer, "IDS_GROUPBOX_SERVER"),
                new LANG_CONTROL_MAP(this.columnPath, "IDS_COLUMN_PATH"),
				new LANG_CONTROL_MAP(this.columnFreeSpace, "IDS_COLUMN_FREE_SPACE"),
				new LANG_CONTROL_MAP(this.columnUsedSpace, "IDS_COLUMN_USED_SPACE"),
				new LANG_CONTROL_MAP(this.columnStatus, "IDS_TABPAGE_STATUS"),
				new LANG_CONTROL_MAP(this.columnValue, "IDS_COLUMN_VALUE"),
				new LANG_CONTROL_MAP(this.columnTime, "IDS_TIME"),
				new LANG_CONTROL_MAP(this.columnIP, "IDS_IP"),
				new LANG_CONTROL_MAP(this.columnFile, "IDS_FILE_NAME"),
				new LANG_CONTROL_MAP(this.columnSize, "IDS_FILE_SIZE"),
				new LANG_CONTROL_MAP(this.columnComplete, "IDS_FILE_COMPLETED"),
				new LANG_CONTROL_MAP(this.browseToolStripMenuItem, "IDS_BROWSE"),
				new LANG_CONTROL_MAP(this.eventDataToolStripMenuItem, "IDS_EVENT_DATA"),
				new LANG_CONTROL_MAP(this.colEventTime, "IDS_TIME"),
				new LANG_CONTROL_MAP(this.colEventIP, "IDS_IP"),
				new LANG_CONTROL_MAP(this.colEventDevice, "IDS_DEVICE"),
				new LANG_CONTROL_MAP(this.colEventAction, "IDS_ACTION"),
				new LANG_CONTROL_MAP(this.colStatus, "IDS_RESULT"),
				new LANG_CONTROL_MAP(this.uPnPPortMappingToolStripMenuItem, "IDS_UPNP_PORT_MAPPING"),
				new LANG_CONTROL_MAP(this.exitToolStripMenuItem, "IDS_MENU_EXIT"),
				new LANG_CONTROL_MAP(this.exitToolStripMenuItem1, "IDS_MENU_EXIT"),
				new LANG_CONTROL_MAP(this.restoreToolStripMenuItem, "IDS_RESTORE_WINDOW"),
				new LANG_CONTROL_MAP(this.ServiceToolStripMenuItem2, "IDS_MENU_SERVICE"),
				new LANG_CONTROL_MAP(this.allStartToolStripMenuItem, "IDS_SERVICE_ALL_START"),
				new LANG_CONTROL_MAP(this.allStopToolStripMenuItem, "IDS_SERVICE_ALL_STOP"),
				new LANG_CONTROL_MAP(this.colUserName, "IDS_USERS"),
				new LANG_CONTROL_MAP(this.logoutToolStripMenuItem, "IDS_LOGOUT"),
				new LANG_CONTROL_MAP(this.logoutToolStripMenuItem1, "IDS_LOGOUT"),
				new LANG_CONTROL_MAP(this.generalToolStripMenuItem, "IDS_GENERAL"),
				new LANG_CONTROL_MAP(this.accountToolStripMenuItem, "IDS_ACCOUNT"),
				new LANG_CONTROL_MAP(this.storageToolStripMenuItem, "IDS_STORAGE"),
				new LANG_CONTROL_MAP(this.remoteAccessToolStripMenuItem, "IDS_REMOTE_ACCESS"),
				new LANG_CONTROL_MAP(this.databaseToolStripMenuItem, "IDS_DATABASE"),
				new LANG_CONTROL_MAP(this.allStartToolStripMenuItem1,"IDS_SERVICE_ALL_START"),
				new LANG_CONTROL_MAP(this.allStopToolStripMenuItem1,"IDS_SERVICE_ALL_STOP"),
				new LANG_CONTROL_MAP(this.hostSettingStripMenuItem, "IDS_HOST_SETTING"),
				new LANG_CONTROL_MAP(this.eMailToolStripMenuItem, "IDS_EMAIL"),
				new LANG_CONTROL_MAP(this, "IDS_BACKUP_CENTER"),
				new LANG_CONTROL_MAP(this.backupCenterToolStripMenuItem,"IDS_DATA_SERVICE"),
				new LANG_CONTROL_MAP(this.viewlogServiceToolStripMenuItem,"IDS_VIEWLOG_SERVICE"),
				new LANG_CONTROL_MAP(this.webServerToolStripMenuItem,"IDS_WEB_SERVICE"),
				new LANG_CONTROL_MAP(this.transToolStripMenuItem,"IDS_GROUPBOX_FILE_TRANS"),
				new LANG_CONTROL_MAP(this.fileTransferToolStripMenuItem,"IDS_GROUPBOX_FILE_TRANS"),
				new LANG_CONTROL_MAP(this.enableCustomFileTransToolStripMenuItem,"IDS_ENABLE"),
				new LANG_CONTROL_MAP(this.toolStripMenuItem4,"IDS_MENU_SETTING"),
			};
            this.SuspendLayout();
            Module1.ApplyLanguageToFormControls(this.pLang, Controls_Map);
            // The tray icon's text is set separately because it is not part of the control map
            // handed to Module1.ApplyLanguageToFormControls.
            this.notifyIcon1.BalloonTipText = pLang.GetStringFromXML("IDS_BACKUP_CENTER");
            this.notifyIcon1.Text = pLang.GetStringFromXML("IDS_BACKUP_CENTER");
            this.ResumeLayout();
        }



        /// <summary>
        /// Only signals m_dataRecycleNodeEvent. The recycling itself is done by whatever waits on
        /// that event.
        /// </summary>
        public void DataRecycle()
        {
            m_dataRecycleNodeEvent.Set();
        }
        #endregion
        #region Protected, Virtual Member Functions

        /// <summary>
        /// Native callbacks arrive as window messages carrying a pointer in WParam. The message
        /// branches below own that pointer and must release it.
        /// </summary>
        protected override unsafe void DefWndProc(ref Message m)
        {
            char* name;
            _DATA_CALLBACK_EVENT* p;
            String filename = null;
            switch (m.Msg)
            {
                case (int)CALLBACK_MSG.MSG_LOGIN:
                case (int)CALLBACK_MSG.MSG_LOGIN_EX:
                    {
                        p = (_DATA_CALLBACK_EVENT*)m.WParam.ToPointer();
                        // The login event is passed on only while Module1.g_pSVR exists. The event
                        // memory goes to Module1.delete either way, so it must not be used after
                        // this branch.
                        if (Module1.g_pSVR != null)
                            SvrCallbackHandle(p);
                        Module1.delete(p);
                        break;
                    }
                case (int)CALLBACK_MSG.MSG_MAIL_SENDCOMPLETED:
                    {
                        name = (char*)m.WParam.ToPointer();
                        // The file name is copied into a managed string before the native buffer
                        // goes to Module1.delete. Reversing these two steps would read released
                        // memory.
                        filename = new string(name);
                        Module1.delete(name);
                        // Removal is by value, so a name that is not in sentEmailList is simply
                        // ignored.
                        sentEmailList.Remove(filename);
                        base.DefWndProc(ref m);
                        break;
                    }
                default:
                    base.DefWndProc(ref m);
                    break;
            }
        }
        #endregion
        #region Private Functions
        /// <summary>
        /// Keeps at most 100 rows, newest first. When the list is full, the oldest row (index 99)
        /// is taken out, refilled and reinserted at the top instead of creating a new one.
        /// Sub-items 1 to 4 hold device, IP, action and status. In both branches all four must
        /// exist before their Text is set below.
        /// </summary>
        private void InsertEvent(String deviceName, String ip, String action, String status)
        {
            ListViewItem pNewItem = null;
            ListViewItem.ListViewSubItem pDeviceName, pIP, pAcion, pStatus;
            pDeviceName = null;
            pAcion = null;
            pStatus = null;
            if (eventListView.Items.Count >= 100)
            {
                pNewItem = eventListView.Items[99];
                eventListView.Items.RemoveAt(99);
                pNewItem.Text = DateTime.Now.ToLongTimeString();
                pDeviceName = pNewItem.SubItems[1];
                pIP = pNewItem.SubItems[2];
                pAcion = pNewItem.SubItems[3];
                pStatus = pNewItem.SubItems[4];
                eventListView.Items.Insert(0, pNewItem);
            }
            else
            {
                pNewItem = new ListViewItem();
                pNewItem.Text = DateTime.Now.ToLongTimeString();
                eventListView.Items.Insert(0, pNewItem);
                pDeviceName = new ListViewItem.ListViewSubItem();
                pIP = new ListViewItem.ListViewSubItem();
                pAcion = new ListViewItem.ListViewSubItem();
                pStatus = new ListViewItem.ListViewSubItem();
                pNewItem.SubItems.Add(pDeviceName);
                pNewItem.SubItems.Add(pIP);
                pNewItem.SubItems.Add(pAcion);
                pNewItem.SubItems.Add(pStatus);
            }
            pDeviceName.Text = deviceName;
            pIP.Text = ip;
            pAcion.Text = action;
            pStatus.Text = status;
        }

        private TreeNode GetTreeNodeByDeviceID(String deviceID)
        {
            return (TreeNode)m_treeNodeMap[deviceID];
        }

        private void InitializeStatus()
        {
            // Column 0 is the English label and becomes the item Name. UpdateServerStatus looks
            // rows up by that Name, so callers must pass these exact strings.
            statusKeys = new String[,]{
				{"Socket Count",			"IDS_SOCKET_COUNT"},
				{"Socket Sent",				"IDS_SOCKET_TOTAL_SENT"},
				{"Socket Recv",				"IDS_SOCKET_TOTAL_RECV"},
				{"Socket Send Speed",		"IDS_SOCKET_SEND_SPEED"},
				{"Socket Recv Speed",		"IDS_SOCKET_RECV_SPEED"},
				{"Memory Used",				"IDS_MEM_USED"},
				{"CPU Usage(%)",			"IDS_CPU_USAGE"},
				{"IO Write Speed",			"IDS_IO_WRITE_SPEED"},
				{"Web Server",				"IDS_WEB_SERVER"},
				{"Viewlog Server",			"IDS_VIEWLOG_SERVER"},
				{"Queued Event Count",		"IDS_QUEUED_EVENT_COUNT"}};
            int i;
            for (i = 0; i < statusKeys.GetLength(0); i++)
            {
                // Falls back to the English label when the language file has no text for the ID,
                // that is when an empty string comes back.
                String name = pLang.GetStringFromXML(statusKeys[i, 1]) == "" ? statusKeys[i, 0] : pLang.GetStringFromXML(statusKeys[i, 1]);
                ListViewItem pNewItem = new ListViewItem(name);
                pNewItem.Name = statusKeys[i, 0];
                // Every row starts with the value "0" until the first status update.
                pNewItem.SubItems.Add("0");
                lvSvrProperty.Items.Add(pNewItem);
            }
        }

        private void UpdateServerStatus(String key, String value)
        {
            // The key must match one of the Names set in InitializeStatus. An unknown key makes
            // the indexer return null and this line throws.
            lvSvrProperty.Items[key].SubItems[1].Text = value;
        }
        #endregion
        #region Form1_Event Handlers

        private void treeView1_AfterSelect(Object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            TreeNode selectNode = null;
            ClientData pClient = null;
            selectNode = treeView1.SelectedNode;
            // Group and root nodes have no Tag and are ignored.
            if (selectNode.Tag == null)
                return;
            else
                pClient = (ClientData)selectNode.Tag;
            try
            {
            }
            catch (SQLiteException)
            {
            }
        }

        private void aboutToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            About pAboutDlg = new About();
            bool b_Disposing = false;
            try
            {
                pAboutDlg.ShowDialog(this);
                b_Disposing = true;
            }
            finally
            {
                if (!b_Disposing)
                    pAboutDlg.Dispose();
            }
            pAboutDlg.Dispose();
        }

        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Show();
                // The window returns to the state saved in m_preWndState rather than always to
                // Normal, and the tray icon is hidden again.
                WindowState = m_preWndState;
                Activate();
                notifyIcon1.Visible = false;
            }
        }

        private void eventDataToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {
            String url = null;
            if (!m_pWebServer.IsStarted())
            {
                Module1.ShowTransErrorMsgBox("IDS_WEB_SERVER_NOT_RUNNING", "IDS_WARNING");
                return;
            }
            ushort listenPort = m_pWebServer.GetListenPort();
            url = String.Format("http://127.0.0.1:{0}/", listenPort.ToString());
            try
            {
                Process.Start(url);
                return;
            }
            catch (Exception ex1)
            {
                try
                {
                    Process.Start("IExplore.exe", url);
                    return;
                }
                catch (Exception ex2)
                {
                    MessageBox.Show("We can't startup your web browser.\n You can open your browser to " + url, "Warning", MessageBoxButtons.OK);
                    return;
                }
            }
        }

        private void backupCenterToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            SetBackupServer(backupCenterToolStripMenuItem.Checked);
        }

        private void viewlogServiceToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            SetVLServer(viewlogServiceToolStripMenuItem.Checked);
        }

        private void webServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void webServerToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            SetWebService(webServerToolStripMenuItem.Checked);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void qCounterDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String url = null;
            if (!m_pWebServer.IsStarted())
            {
                Module1.ShowTransErrorMsgBox("IDS_WEB_SERVER_NOT_RUNNING", "IDS_WARNING");
                return;
            }
            // Same flow as the event-data item: the loopback URL on the listening port, then
            // IExplore.exe, then a message box.
            ushort listenPort = m_pWebServer.GetListenPort();
            url = String.Format("http://127.0.0.1:{0}/", listenPort.ToString());
            try
            {
                Process.Start(url);
                return;
            }
            catch (Exception ex1)
            {
                try
                {
                    Process.Start("IExplore.exe", url);
                    return;
                }
                catch (Exception ex2)
                {
                    MessageBox.Show("We can't startup your web browser.\n You can open your browser to " + url, "Warning", MessageBoxButtons.OK);
                    return;
                }
            }
        }

        private void qCounterDataToolStripMenuItem_Click_1(object sender, EventArgs e)
        {

        }

        private void restoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same restore sequence as a double-click on the tray icon.
            Show();
            WindowState = m_preWndState;
            Activate();
            notifyIcon1.Visible = false;
        }

        private void exitToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            exitToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Starts the data, web and viewlog services in that order. Each call also runs on its own
        /// from the matching menu item's CheckedChanged handler.
        /// </summary>
        private void allStartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetBackupServer(true);
            SetWebService(true);
            SetVLServer(true);
        }

        private void allStopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetBackupServer(false);
            SetWebService(false);
            SetVLServer(false);
        }

        private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LoginForm l = null;
            l = new LoginForm();
            // Both Module1 flags are set before the window hides and the login form opens.
            Module1.g_bExitAbnormal = 1;
            Module1.g_bHide = 1;
            this.Hide();
            notifyIcon1.Visible = false;
            l.Show();
        }

        unsafe private void HandleCreatedHandler(object sender, EventArgs e)
        {
            IntPtr hWnd = this.Handle;
            // Publishes this window's handle through Module1.g_mainHWND. It has to be refreshed
            // whenever the handle is recreated.
            Module1.g_mainHWND = (HWND__*)hWnd.ToPointer();
        }

        private void hostSettingStripMenuItem_Click(object sender, EventArgs e)
        {
            ClientData pClient;
            TreeNode pNode = null;
            pClient = null;
            HostSettingForm hostSettingDlg = null;
            pNode = treeView1.SelectedNode;
            if (pNode == null)
                return;
            // Only device nodes carry a ClientData Tag. The root and group nodes return here.
            pClient = (ClientData)pNode.Tag;
            if (pClient == null)
                return;
            hostSettingDlg = new DalmeLia.HostSettingForm(pClient.deviceID);
            hostSettingDlg.ShowDialog(this);
            hostSettingDlg.Dispose();
        }

        private void treeView1_MouseUp(object sender, MouseEventArgs e)
        {
            TreeNode pNode = null;
            // A right-click selects the node under the cursor before opening mnuTree, because
            // hostSettingStripMenuItem_Click reads SelectedNode. Nodes without a Tag, such as the
            // group nodes, get no menu.
            if (e.Button == MouseButtons.Right)
            {
                Point pnt = new Point(e.X, e.Y);
                pNode = treeView1.GetNodeAt(pnt);
                if (pNode == null || pNode.Tag == null)
                    return;
                treeView1.SelectedNode = pNode;
                mnuTree.Show(treeView1, pnt);
            }
        }

        private void MailSendCompletedHandler(Object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
        }

        private void UpdateOnlineOfflineCount()
        {
            // Shows the label followed by the child count, for example "Online(3)". This depends
            // on the nodes named onlineNode and offlineNode under the first root node.
            treeView1.Nodes[0].Nodes["onlineNode"].Text = String.Format("{1}({0})", treeView1.Nodes[0].Nodes["onlineNode"].Nodes.Count, pLang.GetStringFromXML("IDS_ONLINE"));
            treeView1.Nodes[0].Nodes["offlineNode"].Text = String.Format("{1}({0})", treeView1.Nodes[0].Nodes["offlineNode"].Nodes.Count, pLang.GetStringFromXML("IDS_OFFLINE"));
        }

        static private System.Xml.XmlDocument GoogleWeatherAPI_Parser(String baseUrl)
        {
            HttpWebResponse responseObject;
            System.Xml.XmlDocument xml;
            HttpWebRequest request = null;
            responseObject = null;
            xml = null;
            try
            {
                // Returns null when the request or the XML parse fails, so callers must check for
                // null.
                request = (HttpWebRequest)WebRequest.Create(String.Format(baseUrl));
                request.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 6.0; en-US; rv:1.8.1.4) Gecko/20070515 Firefox/2.0.0.4";
                responseObject = (HttpWebResponse)request.GetResponse();
                xml = new System.Xml.XmlDocument();
                // With no resolver, the downloaded document cannot pull in external entities or
                // DTDs.
                xml.XmlResolver = null;
                xml.Load(responseObject.GetResponseStream());
            }
            catch (Exception ex)
            {
            }

            // The response is closed whether or not parsing succeeded.
            if (responseObject != null)
                responseObject.Close();
            return xml;

        }

        private void weather_timer_Tick(object sender, EventArgs e)
        {
            DateTime d = DateTime.Now;
            // The timer fires every 60000 ms, so the 12:00 test is true on at most one tick per
            // day. A null sender forces an immediate update, for use outside the timer.
            if ((d.Hour == 12 && d.Minute == 0) || sender == null)
                UpdateWeatherData();
        }
        #endregion

        private void lvTransfer_MouseMove(object sender, MouseEventArgs e)
        {
            ListViewItem item = null;
            ListViewHitTestInfo hit = null;
            item = lvTransfer.GetItemAt(e.X, e.Y);
            hit = lvTransfer.HitTest(e.X, e.Y);
            // The tooltip is shown only while the pointer is over sub-item 1 (the IP column) of a
            // row.
            if (item != null && hit.SubItem != null && hit.SubItem == item.SubItems[1])
            {
                // SetToolTip is called only when the text differs. Setting it on every mouse move
                // would keep resetting the tooltip.
                if (toolTip1.GetToolTip(lvTransfer) != item.ToolTipText)
                {
                    toolTip1.SetToolTip(lvTransfer, item.ToolTipText);
                }
            }
            else if (toolTip1.GetToolTip(lvTransfer) != "")
            {
                toolTip1.SetToolTip(lvTransfer, "");
            }
        }

        /// <summary>
        /// Disposal runs in a fixed order: ReleaseResources, then the base form, then m_svrDB. The
        /// nested finally blocks make sure m_svrDB is disposed even if an earlier step throws.
        /// </summary>
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        m_svrDB.Dispose();
                    }
                }
            }
            else
                base.Dispose(false);
        }
    }
}
