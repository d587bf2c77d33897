using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Windows.Forms;
using DalmeLia;

namespace DalmeLia
{
    public class AddSmartBox : Form
    {
        /// <summary>
        /// Filled by bnAdd_Click; bSuccess tells whether the other fields came from a stored row.
        /// </summary>
        public class ADDED_INFO
        {
            public string ip;

            public ushort port;

            public string username;

            public string password;

            public bool bSuccess;
        }

        private ADDED_INFO m_addInfo;

        private Label lbIPAddress;

        private TextBox tbIPAddress;

        private FlowLayoutPanel flowLayoutPanel1;

        private Label lbPort;

        private TextBox tbPort;

        private Label label1;

        private TextBox tbUserName;

        private Label label2;

        private TextBox tbPassword;

        private Button bnAdd;

        private Container components;

        public AddSmartBox()
        {
            InitializeComponent();
            m_addInfo = new ADDED_INFO();
        }

        /// <summary>
        /// Returns the same instance every time. Before any Add click, bSuccess is false, the
        /// strings are null and port is 0.
        /// </summary>
        public ADDED_INFO GetAddedInfo()
        {
            return m_addInfo;
        }

        private void InitializeComponent()
        {
            lbIPAddress = new Label();
            tbIPAddress = new TextBox();
            flowLayoutPanel1 = new FlowLayoutPanel();
            lbPort = new Label();
            tbPort = new TextBox();
            label1 = new Label();
            tbUserName = new TextBox();
            label2 = new Label();
            tbPassword = new TextBox();
            bnAdd = new Button();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            lbIPAddress.AutoSize = true;
            lbIPAddress.Location = new System.Drawing.Point(3, 0);
            lbIPAddress.Name = "lbIPAddress";
            lbIPAddress.Size = new System.Drawing.Size(73, 15);
            lbIPAddress.TabIndex = 0;
            lbIPAddress.Text = "IP Address:";
            tbIPAddress.Location = new System.Drawing.Point(3, 18);
            tbIPAddress.MaxLength = 16;
            tbIPAddress.Name = "tbIPAddress";
            tbIPAddress.Size = new System.Drawing.Size(100, 25);
            tbIPAddress.TabIndex = 1;
            flowLayoutPanel1.Controls.Add(lbIPAddress);
            flowLayoutPanel1.Controls.Add(tbIPAddress);
            flowLayoutPanel1.Controls.Add(lbPort);
            flowLayoutPanel1.Controls.Add(tbPort);
            flowLayoutPanel1.Controls.Add(label1);
            flowLayoutPanel1.Controls.Add(tbUserName);
            flowLayoutPanel1.Controls.Add(label2);
            flowLayoutPanel1.Controls.Add(tbPassword);
            flowLayoutPanel1.Controls.Add(bnAdd);
            flowLayoutPanel1.Dock = DockStyle.Fill;
            flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(361, 227);
            flowLayoutPanel1.TabIndex = 2;
            lbPort.AutoSize = true;
            lbPort.Location = new System.Drawing.Point(3, 46);
            lbPort.Name = "lbPort";
            lbPort.Size = new System.Drawing.Size(35, 15);
            lbPort.TabIndex = 2;
            lbPort.Text = "Port:";
            tbPort.Location = new System.Drawing.Point(3, 64);
            tbPort.MaxLength = 5;
            tbPort.Name = "tbPort";
            tbPort.Size = new System.Drawing.Size(100, 25);
            tbPort.TabIndex = 3;
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(3, 92);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(67, 15);
            label1.TabIndex = 4;
            label1.Text = "Username:";
            tbUserName.Location = new System.Drawing.Point(3, 110);
            tbUserName.Name = "tbUserName";
            tbUserName.Size = new System.Drawing.Size(100, 25);
            tbUserName.TabIndex = 5;
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(3, 138);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(64, 15);
            label2.TabIndex = 6;
            label2.Text = "Password:";
            tbPassword.Location = new System.Drawing.Point(3, 156);
            tbPassword.Name = "tbPassword";
            tbPassword.Size = new System.Drawing.Size(100, 25);
            tbPassword.TabIndex = 7;
            bnAdd.Location = new System.Drawing.Point(3, 187);
            bnAdd.Name = "bnAdd";
            bnAdd.Size = new System.Drawing.Size(75, 23);
            bnAdd.TabIndex = 8;
            bnAdd.Text = "Add";
            bnAdd.UseVisualStyleBackColor = true;
            bnAdd.Click += new EventHandler(bnAdd_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(361, 227);
            base.Controls.Add(flowLayoutPanel1);
            base.Name = "AddSmartBox";
            Text = "AddSmartBox";
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        private void bnAdd_Click(object sender, EventArgs e)
        {
            SQLiteConnection sQLiteConnection = null;
            SQLiteCommand sQLiteCommand = null;
            // FailIfMissing makes Open throw when SVR.db3 is absent instead of creating an empty
            // file. The relative path resolves against the working directory.
            sQLiteConnection = new SQLiteConnection("Data Source=SVR.db3;FailIfMissing=True");
            try
            {
                sQLiteConnection.Open();
            }
            catch (SQLiteException)
            {
                if (sQLiteConnection != null)
                {
                    sQLiteConnection.Dispose();
                }
                m_addInfo.bSuccess = false;
                return;
            }
            sQLiteCommand = null;
            try
            {
                // Parsed before the insert so a bad port stores nothing. MaxLength 5 still allows
                // "70000", which throws OverflowException, as do empty or non-numeric text.
                ushort port = ushort.Parse(tbPort.Text);
                string cmdText = "insert into SmartBoxSetting(IP,Port,User,PW) values(@ip, @port, @user, @pw)";
                sQLiteCommand = new SQLiteCommand(cmdText, sQLiteConnection);
                sQLiteCommand.Parameters.AddWithValue("@ip", tbIPAddress.Text);
                sQLiteCommand.Parameters.AddWithValue("@port", port);
                sQLiteCommand.Parameters.AddWithValue("@user", tbUserName.Text);
                sQLiteCommand.Parameters.AddWithValue("@pw", tbPassword.Text);
                sQLiteCommand.ExecuteNonQuery();
                // Set only after ExecuteNonQuery succeeds, so the info matches a stored row.
                m_addInfo.ip = tbIPAddress.Text;
                m_addInfo.port = port;
                m_addInfo.username = tbUserName.Text;
                m_addInfo.password = tbPassword.Text;
                m_addInfo.bSuccess = true;
            }
            catch (Exception)
            {
                // Only bSuccess is cleared; values from an earlier successful add remain.
                m_addInfo.bSuccess = false;
            }
            if (sQLiteCommand != null)
            {
                sQLiteCommand.Dispose();
            }
            sQLiteConnection.Close();
            if (sQLiteConnection != null)
            {
                sQLiteConnection.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
