using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DalmeLia
{
    public partial class FirstExecuteForm : Form, IMultiLanguage
    {
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private TextBox textBox1;
        private unsafe INorrarixACL* m_pACL;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox1;
        private Label lbDesc;
        private Label lbPassword;
        private Label lbPassword2;
        private Label lbHint;
        private TextBox tbPassword;
        private TextBox tbPassword2;
        private TextBox tbHint;
        private TableLayoutPanel tableLayoutPanel3;
        private Button bnCancel;
        private Button bnOK;
        private Label lbAccount;
        private Container components;

        /// <summary>
        /// Input is capped at 32 characters per password field and 64 for the hint; the account
        /// name is read-only.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FirstExecuteForm));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.groupBox1 = new GroupBox();
            this.pictureBox1 = new PictureBox();
            this.lbDesc = new Label();
            this.lbPassword = new Label();
            this.lbPassword2 = new Label();
            this.lbHint = new Label();
            this.tbPassword = new TextBox();
            this.tbPassword2 = new TextBox();
            this.tbHint = new TextBox();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.bnCancel = new Button();
            this.bnOK = new Button();
            this.lbAccount = new Label();
            this.pictureBox2 = new PictureBox();
            this.textBox1 = new TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((ISupportInitialize)this.pictureBox2).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbPassword, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbPassword2, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lbHint, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.tbPassword, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.tbPassword2, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.tbHint, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lbAccount, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBox1, 1, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(352, 294);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox1, 2);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.lbDesc);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(3, 45);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(346, 73);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(3, 18);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(48, 48);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // lbDesc
            // 
            this.lbDesc.Location = new Point(69, 21);
            this.lbDesc.Name = "lbDesc";
            this.lbDesc.Size = new Size(268, 45);
            this.lbDesc.TabIndex = 0;
            this.lbDesc.Text = "This is the first time execution. Please setup the admin password.";
            // 
            // lbPassword
            // 
            this.lbPassword.Anchor = AnchorStyles.Left;
            this.lbPassword.AutoSize = true;
            this.lbPassword.Location = new Point(3, 160);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new Size(64, 15);
            this.lbPassword.TabIndex = 1;
            this.lbPassword.Text = "Password:";
            // 
            // lbPassword2
            // 
            this.lbPassword2.Anchor = AnchorStyles.Left;
            this.lbPassword2.AutoSize = true;
            this.lbPassword2.Location = new Point(3, 191);
            this.lbPassword2.Name = "lbPassword2";
            this.lbPassword2.Size = new Size(144, 15);
            this.lbPassword2.TabIndex = 2;
            this.lbPassword2.Text = "Password Confirmation:";
            // 
            // lbHint
            // 
            this.lbHint.Anchor = AnchorStyles.Left;
            this.lbHint.AutoSize = true;
            this.lbHint.Location = new Point(3, 222);
            this.lbHint.Name = "lbHint";
            this.lbHint.Size = new Size(93, 15);
            this.lbHint.TabIndex = 3;
            this.lbHint.Text = "Password Hint:";
            // 
            // tbPassword
            // 
            this.tbPassword.Anchor = AnchorStyles.Left;
            this.tbPassword.Location = new Point(153, 155);
            this.tbPassword.MaxLength = 32;
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new Size(175, 25);
            this.tbPassword.TabIndex = 0;
            // 
            // tbPassword2
            // 
            this.tbPassword2.Anchor = AnchorStyles.Left;
            this.tbPassword2.Location = new Point(153, 186);
            this.tbPassword2.MaxLength = 32;
            this.tbPassword2.Name = "tbPassword2";
            this.tbPassword2.PasswordChar = '*';
            this.tbPassword2.Size = new Size(175, 25);
            this.tbPassword2.TabIndex = 1;
            // 
            // tbHint
            // 
            this.tbHint.Anchor = AnchorStyles.Left;
            this.tbHint.Location = new Point(153, 217);
            this.tbHint.MaxLength = 64;
            this.tbHint.Name = "tbHint";
            this.tbHint.Size = new Size(175, 25);
            this.tbHint.TabIndex = 2;
            this.tbHint.KeyUp += new KeyEventHandler(this.tbHint_KeyUp);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel3, 2);
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.bnCancel, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.bnOK, 1, 0);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(3, 248);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new Size(346, 43);
            this.tableLayoutPanel3.TabIndex = 8;
            // 
            // bnCancel
            // 
            this.bnCancel.Anchor = AnchorStyles.None;
            this.bnCancel.AutoSize = true;
            this.bnCancel.Location = new Point(49, 9);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new Size(75, 25);
            this.bnCancel.TabIndex = 4;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            this.bnCancel.Click += new EventHandler(this.bnCancel_Click);
            // 
            // bnOK
            // 
            this.bnOK.Anchor = AnchorStyles.None;
            this.bnOK.AutoSize = true;
            this.bnOK.Location = new Point(222, 9);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new Size(75, 25);
            this.bnOK.TabIndex = 3;
            this.bnOK.Text = "OK";
            this.bnOK.UseVisualStyleBackColor = true;
            this.bnOK.Click += new EventHandler(this.bnOK_Click);
            // 
            // lbAccount
            // 
            this.lbAccount.Anchor = AnchorStyles.Left;
            this.lbAccount.AutoSize = true;
            this.lbAccount.Location = new Point(3, 129);
            this.lbAccount.Name = "lbAccount";
            this.lbAccount.Size = new Size(58, 15);
            this.lbAccount.TabIndex = 9;
            this.lbAccount.Text = "Account:";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = AnchorStyles.None;
            this.pictureBox2.BackColor = Color.WhiteSmoke;
            this.tableLayoutPanel1.SetColumnSpan(this.pictureBox2, 2);
            this.pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
            this.pictureBox2.Location = new Point(112, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(127, 36);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 11;
            this.pictureBox2.TabStop = false;
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(153, 124);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new Size(100, 25);
            this.textBox1.TabIndex = 12;
            this.textBox1.Text = "admin";
            // 
            // FirstExecuteForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(352, 294);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirstExecuteForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "First Execution...";
            this.TopMost = true;
            this.Load += new EventHandler(this.FirstExecuteForm_Load);
            this.FormClosing += new FormClosingEventHandler(this.FirstExecuteForm_FormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((ISupportInitialize)this.pictureBox2).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void tbHint_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the last field submits as OK does.
            if (e.KeyCode == Keys.Return)
                bnOK_Click(sender, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // base.Dispose still runs if ReleaseResources throws; the finalizer path skips
                // ReleaseResources.
                try
                {
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
