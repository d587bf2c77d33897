using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DalmeLia
{
    public partial class LoginForm : Form, IMultiLanguage
    {
        private Label label1;
        private PictureBox pictureBox1;
        private unsafe INorrarixACL* m_pACL;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label lbPassword;
        private TextBox tbPassword;
        private Label lbID;
        private TextBox tbID;
        private GroupBox groupBox1;
        private FlowLayoutPanel flowLayoutPanel2;
        private Button bnShowHint;
        private Button bnLogin;
        private Button bnCancel;
        private Container components;

        /// <summary>
        /// ID and password are capped at 32 characters, with the input method editor disabled on
        /// both.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LoginForm));
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.groupBox1 = new GroupBox();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.lbID = new Label();
            this.tbID = new TextBox();
            this.lbPassword = new Label();
            this.tbPassword = new TextBox();
            this.bnShowHint = new Button();
            this.bnLogin = new Button();
            this.bnCancel = new Button();
            this.label1 = new Label();
            this.pictureBox1 = new PictureBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.BackColor = Color.WhiteSmoke;
            this.flowLayoutPanel1.Controls.Add(this.pictureBox1);
            this.flowLayoutPanel1.Controls.Add(this.groupBox1);
            this.flowLayoutPanel1.Controls.Add(this.bnLogin);
            this.flowLayoutPanel1.Controls.Add(this.bnCancel);
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(293, 218);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top;
            this.groupBox1.AutoSize = true;
            this.groupBox1.Controls.Add(this.flowLayoutPanel2);
            this.groupBox1.Location = new Point(3, 45);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(292, 147);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.Controls.Add(this.lbID);
            this.flowLayoutPanel2.Controls.Add(this.tbID);
            this.flowLayoutPanel2.Controls.Add(this.lbPassword);
            this.flowLayoutPanel2.Controls.Add(this.tbPassword);
            this.flowLayoutPanel2.Controls.Add(this.bnShowHint);
            this.flowLayoutPanel2.Dock = DockStyle.Fill;
            this.flowLayoutPanel2.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new Point(3, 21);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new Size(286, 123);
            this.flowLayoutPanel2.TabIndex = 6;
            // 
            // lbID
            // 
            this.lbID.AutoSize = true;
            this.lbID.Location = new Point(3, 0);
            this.lbID.Name = "lbID";
            this.lbID.Size = new Size(26, 15);
            this.lbID.TabIndex = 0;
            this.lbID.Text = "ID:";
            // 
            // tbID
            // 
            this.tbID.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tbID.ImeMode = ImeMode.Disable;
            this.tbID.Location = new Point(3, 18);
            this.tbID.MaxLength = 32;
            this.tbID.Name = "tbID";
            this.tbID.Size = new Size(280, 25);
            this.tbID.TabIndex = 1;
            // 
            // lbPassword
            // 
            this.lbPassword.AutoSize = true;
            this.lbPassword.Location = new Point(3, 46);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new Size(64, 15);
            this.lbPassword.TabIndex = 3;
            this.lbPassword.Text = "Password:";
            // 
            // tbPassword
            // 
            this.tbPassword.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.tbPassword.ImeMode = ImeMode.Disable;
            this.tbPassword.Location = new Point(3, 64);
            this.tbPassword.MaxLength = 32;
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new Size(280, 25);
            this.tbPassword.TabIndex = 2;
            this.tbPassword.KeyUp += new KeyEventHandler(this.tbPassword_KeyUp);
            // 
            // bnShowHint
            // 
            this.bnShowHint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.bnShowHint.AutoSize = true;
            this.bnShowHint.Location = new Point(205, 95);
            this.bnShowHint.Name = "bnShowHint";
            this.bnShowHint.Size = new Size(78, 25);
            this.bnShowHint.TabIndex = 3;
            this.bnShowHint.Text = "Show Hint";
            this.bnShowHint.UseVisualStyleBackColor = true;
            this.bnShowHint.Click += new EventHandler(this.bnShowHint_Click);
            // 
            // bnLogin
            // 
            this.bnLogin.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.bnLogin.AutoSize = true;
            this.bnLogin.Location = new Point(301, 3);
            this.bnLogin.Name = "bnLogin";
            this.bnLogin.Size = new Size(75, 25);
            this.bnLogin.TabIndex = 6;
            this.bnLogin.Text = "Login";
            this.bnLogin.UseVisualStyleBackColor = true;
            this.bnLogin.Click += new EventHandler(this.bnLogin_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.bnCancel.AutoSize = true;
            this.bnCancel.Location = new Point(301, 34);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new Size(75, 25);
            this.bnCancel.TabIndex = 7;
            this.bnCancel.Text = "Exit";
            this.bnCancel.UseVisualStyleBackColor = true;
            this.bnCancel.Click += new EventHandler(this.bnCancel_Click);
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 8F, FontStyle.Regular, GraphicsUnit.Point, 136);
            this.label1.Location = new Point(301, 62);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0, 11);
            this.label1.TabIndex = 8;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.None;
            this.pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(85, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(127, 36);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // LoginForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(293, 218);
            this.ControlBox = false;
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.Load += new EventHandler(this.LoginForm_Load);
            this.Activated += new EventHandler(this.LoginForm_Activated);
            this.FormClosing += new FormClosingEventHandler(this.LoginForm_FormClosing);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void tbPassword_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter in the password box submits as Login does.
            if (e.KeyCode == Keys.Return)
                bnLogin_Click(sender, e);
        }

        private void LoginForm_Activated(object sender, EventArgs e)
        {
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
