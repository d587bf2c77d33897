/*
 * Runs the login window. On load it opens the account list and applies the current language, and
 * each button then works through that list and the globals in Module1. Login checks the ID and
 * password, records the user and hands control to a main window; Show Hint copies the stored
 * record into a native buffer; Cancel ends the program.
 */
using System;
using System.Windows.Forms;

namespace DalmeLia
{
    public partial class LoginForm
    {
        public LoginForm()
        {
            InitializeComponent();
            // Mono's GroupBox grows around a Dock=Fill child on every layout pass.
            flowLayoutPanel2.Dock = DockStyle.None;
        }

        private unsafe void LoginForm_Load(object sender, EventArgs e)
        {
            // Every button handler dereferences m_pACL, so it has to be created here, before any
            // of them can run.
            m_pACL = INorrarixACL.Create();
            SetUILanguage();
        }

        private void LoginForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// A good pair brings back the main window hidden at logout, or opens a new one. A wrong
        /// pair gives a message and clears the password.
        /// </summary>
        private unsafe void bnLogin_Click(object sender, EventArgs e)
        {
            if (!m_pACL->CheckAccount(tbID.Text, tbPassword.Text))
            {
                Module1.ShowTransErrorMsgBox("IDS_LOGIN_FAILED", "IDS_WARNING");
                tbPassword.Text = "";
                return;
            }
            Module1.g_loginUser = tbID.Text;
            if (Module1.g_bHide == 1)
            {
                Module1.g_bHide = 0;
                Module1.g_bExitAbnormal = 0;
                Control.FromHandle((IntPtr)Module1.g_mainHWND).Show();
            }
            else
            {
                new Form1().Show();
            }
            Close();
        }

        private unsafe void bnShowHint_Click(object sender, EventArgs e)
        {
            BufferState* pAccount = INorrarixACL.NewAccount();
            if (m_pACL->ReadAccount(tbID.Text, pAccount))
                label1.Text = new String(pAccount->Hint);
            // The record is native memory from NewAccount, so it is deleted whether or not the ID
            // was found; an unknown ID leaves the label unchanged.
            Module1.delete(pAccount);
        }

        /// <summary>Ends the program; a main window hidden at logout is closed properly first.</summary>
        private unsafe void bnCancel_Click(object sender, EventArgs e)
        {
            if (Module1.g_bHide == 1)
                ((Form)Control.FromHandle((IntPtr)Module1.g_mainHWND)).Close();
            Close();
            Application.Exit();
        }

        private unsafe void ReleaseResources()
        {
            if (m_pACL != null)
                INorrarixACL.Release(m_pACL);
            // Nulling the pointer makes a second call do nothing instead of releasing the same
            // block twice.
            m_pACL = null;
        }

        public void SetUILanguage()
        {
            // The window title and the login button share IDS_LOGIN; an id missing from the file
            // leaves that control's existing text.
            Module1.ApplyLanguageToFormControls(Module1.g_pLang, new LANG_CONTROL_MAP[]
            {
                new LANG_CONTROL_MAP(this, "IDS_LOGIN"),
                new LANG_CONTROL_MAP(this.lbID, "IDS_ID"),
                new LANG_CONTROL_MAP(this.lbPassword, "IDS_PASSWORD"),
                new LANG_CONTROL_MAP(this.bnShowHint, "IDS_SHOW_HINT"),
                new LANG_CONTROL_MAP(this.bnLogin, "IDS_LOGIN"),
                new LANG_CONTROL_MAP(this.bnCancel, "IDS_MENU_EXIT"),
            });
        }
    }
}
