using System;
using System.Windows.Forms;

namespace DalmeLia
{
    public partial class FirstExecuteForm
    {
        public FirstExecuteForm()
        {
            InitializeComponent();
        }

        private unsafe void FirstExecuteForm_Load(object sender, EventArgs e)
        {
            m_pACL = INorrarixACL.Create();
            SetUILanguage();
        }

        private void FirstExecuteForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>Saves the admin account when the password is set and confirmed.</summary>
        private unsafe void bnOK_Click(object sender, EventArgs e)
        {
            if (tbPassword.Text == "" || tbPassword.Text != tbPassword2.Text)
            {
                Module1.ShowTransErrorMsgBox("IDS_PASSWORD_MISMATCH", "IDS_WARNING");
                return;
            }
            BufferState* pAccount = INorrarixACL.NewAccount();
            INorrarixACL.FillAccount(pAccount, textBox1.Text, tbPassword.Text, tbHint.Text);
            m_pACL->WriteAccount(pAccount);
            Module1.delete(pAccount);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void bnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private unsafe void ReleaseResources()
        {
            if (m_pACL != null)
                INorrarixACL.Release(m_pACL);
            m_pACL = null;
        }

        public void SetUILanguage()
        {
            Module1.ApplyLanguageToFormControls(Module1.g_pLang, new LANG_CONTROL_MAP[]
            {
                new LANG_CONTROL_MAP(this, "IDS_FIRST_EXECUTION"),
                new LANG_CONTROL_MAP(this.lbDesc, "IDS_FIRST_EXECUTION_DESC"),
                new LANG_CONTROL_MAP(this.lbAccount, "IDS_ACCOUNT_LABEL"),
                new LANG_CONTROL_MAP(this.lbPassword, "IDS_PASSWORD"),
                new LANG_CONTROL_MAP(this.lbPassword2, "IDS_PASSWORD_CONFIRM"),
                new LANG_CONTROL_MAP(this.lbHint, "IDS_PASSWORD_HINT"),
                new LANG_CONTROL_MAP(this.bnOK, "IDS_OK"),
                new LANG_CONTROL_MAP(this.bnCancel, "IDS_CANCEL"),
            });
        }
    }
}
