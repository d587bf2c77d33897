using System;
using System.ComponentModel;
using System.Windows.Forms;
using DalmeLia;

namespace DalmeLia
{
    public partial class AccountUpdatePwd : Form
    {
        private TableLayoutPanel tableLayoutPanel1;

        private Label lbUserName;

        private TextBox tbHint;

        private TextBox tbUserName;

        private Label lbHint;

        private Label lbPwd;

        private TextBox tbPwd;

        private FlowLayoutPanel flowLayoutPanel1;

        private Button bnOK;

        private Button bnCancel;

        private string m_username;

        /// <summary>
        /// Native pointer; FormClosing passes it to Module1.delete whenever it is not null.
        /// </summary>
        private unsafe BufferState* m_account;

        private ErrorProvider errorProvider1;

        private IContainer components;

        public unsafe AccountUpdatePwd(string username)
        {
            InitializeComponent();
            m_username = username;
            // Starts null, so closing the form calls Module1.delete only if a pointer was assigned
            // later.
            m_account = null;
        }

        private void InitializeComponent()
        {
            components = new Container();
            tableLayoutPanel1 = new TableLayoutPanel();
            lbUserName = new Label();
            tbHint = new TextBox();
            tbUserName = new TextBox();
            lbHint = new Label();
            lbPwd = new Label();
            tbPwd = new TextBox();
            flowLayoutPanel1 = new FlowLayoutPanel();
            bnOK = new Button();
            bnCancel = new Button();
            errorProvider1 = new ErrorProvider(components);
            tableLayoutPanel1.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)errorProvider1).BeginInit();
            SuspendLayout();
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(lbUserName, 0, 0);
            tableLayoutPanel1.Controls.Add(tbHint, 1, 2);
            tableLayoutPanel1.Controls.Add(tbUserName, 1, 0);
            tableLayoutPanel1.Controls.Add(lbHint, 0, 2);
            tableLayoutPanel1.Controls.Add(lbPwd, 0, 1);
            tableLayoutPanel1.Controls.Add(tbPwd, 1, 1);
            tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 1, 3);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tableLayoutPanel1.Size = new System.Drawing.Size(411, 144);
            tableLayoutPanel1.TabIndex = 8;
            lbUserName.Anchor = AnchorStyles.Left;
            lbUserName.AutoSize = true;
            lbUserName.Location = new System.Drawing.Point(3, 8);
            lbUserName.Name = "lbUserName";
            lbUserName.Size = new System.Drawing.Size(70, 15);
            lbUserName.TabIndex = 0;
            lbUserName.Text = "UserName:";
            tbHint.Anchor = AnchorStyles.Left;
            tbHint.Location = new System.Drawing.Point(79, 65);
            tbHint.Name = "tbHint";
            tbHint.Size = new System.Drawing.Size(191, 25);
            tbHint.TabIndex = 3;
            tbUserName.Anchor = AnchorStyles.Left;
            tbUserName.ImeMode = ImeMode.Disable;
            tbUserName.Location = new System.Drawing.Point(79, 3);
            tbUserName.MaxLength = 32;
            tbUserName.Name = "tbUserName";
            tbUserName.ReadOnly = true;
            tbUserName.Size = new System.Drawing.Size(191, 25);
            tbUserName.TabIndex = 1;
            lbHint.Anchor = AnchorStyles.Left;
            lbHint.AutoSize = true;
            lbHint.Location = new System.Drawing.Point(3, 70);
            lbHint.Name = "lbHint";
            lbHint.Size = new System.Drawing.Size(36, 15);
            lbHint.TabIndex = 6;
            lbHint.Text = "Hint:";
            lbPwd.Anchor = AnchorStyles.Left;
            lbPwd.AutoSize = true;
            lbPwd.Location = new System.Drawing.Point(3, 39);
            lbPwd.Name = "lbPwd";
            lbPwd.Size = new System.Drawing.Size(64, 15);
            lbPwd.TabIndex = 4;
            lbPwd.Text = "Password:";
            tbPwd.Anchor = AnchorStyles.Left;
            tbPwd.ImeMode = ImeMode.Disable;
            tbPwd.Location = new System.Drawing.Point(79, 34);
            tbPwd.MaxLength = 32;
            tbPwd.Name = "tbPwd";
            tbPwd.PasswordChar = '*';
            tbPwd.Size = new System.Drawing.Size(191, 25);
            tbPwd.TabIndex = 2;
            tbPwd.Validating += new CancelEventHandler(tbPwd_Validating);
            tbPwd.Validated += new EventHandler(tbPwd_Validated);
            flowLayoutPanel1.Anchor = AnchorStyles.Right;
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.Controls.Add(bnOK);
            flowLayoutPanel1.Controls.Add(bnCancel);
            flowLayoutPanel1.Location = new System.Drawing.Point(246, 103);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(162, 31);
            flowLayoutPanel1.TabIndex = 7;
            bnOK.AutoSize = true;
            bnOK.Location = new System.Drawing.Point(3, 3);
            bnOK.Name = "bnOK";
            bnOK.Size = new System.Drawing.Size(75, 25);
            bnOK.TabIndex = 4;
            bnOK.Text = "OK";
            bnOK.UseVisualStyleBackColor = true;
            bnOK.Click += new EventHandler(bnOK_Click);
            bnCancel.AutoSize = true;
            bnCancel.Location = new System.Drawing.Point(84, 3);
            bnCancel.Name = "bnCancel";
            bnCancel.Size = new System.Drawing.Size(75, 25);
            bnCancel.TabIndex = 5;
            bnCancel.Text = "Cancel";
            bnCancel.UseVisualStyleBackColor = true;
            bnCancel.Click += new EventHandler(bnCancel_Click);
            errorProvider1.ContainerControl = this;
            base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 15f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(411, 144);
            base.Controls.Add(tableLayoutPanel1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "AccountUpdatePwd";
            base.StartPosition = FormStartPosition.CenterParent;
            Text = "Update Password";
            base.Load += new EventHandler(AccountUpdatePwd_Load);
            base.FormClosing += new FormClosingEventHandler(AccountUpdatePwd_FormClosing);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ((ISupportInitialize)errorProvider1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void bnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets a ShowDialog caller see Cancel.
            base.DialogResult = DialogResult.Cancel;
            Close();
        }

        private unsafe void AccountUpdatePwd_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_account != null)
            {
                Module1.delete(m_account);
            }
        }

        private void tbPwd_Validated(object sender, EventArgs e)
        {
            if (errorProvider1.GetError(tbPwd) == "")
            {
                bnOK.Enabled = true;
            }
        }

        protected override unsafe void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
