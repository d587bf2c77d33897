using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DalmeLia
{
    public partial class AccountUpdatePwd
    {
        private unsafe void AccountUpdatePwd_Load(object sender, EventArgs e)
        {
            tbUserName.Text = m_username;
            INorrarixACL* pACL = INorrarixACL.Create();
            BufferState* pAccount = INorrarixACL.NewAccount();
            if (pACL->ReadAccount(m_username, pAccount))
                tbHint.Text = new String(pAccount->Hint);
            Module1.delete(pAccount);
            INorrarixACL.Release(pACL);
        }

        private void tbPwd_Validating(object sender, CancelEventArgs e)
        {
            if (tbPwd.Text == "")
            {
                errorProvider1.SetError(tbPwd, Module1.g_pLang.GetStringFromXML("IDS_PASSWORD_EMPTY"));
                bnOK.Enabled = false;
            }
            else
            {
                errorProvider1.SetError(tbPwd, "");
            }
        }

        /// <summary>Writes the new password and hint through the account record and the ACL.</summary>
        private unsafe void bnOK_Click(object sender, EventArgs e)
        {
            if (tbPwd.Text == "")
                return;
            INorrarixACL* pACL = INorrarixACL.Create();
            m_account = INorrarixACL.NewAccount();
            INorrarixACL.FillAccount(m_account, m_username, tbPwd.Text, tbHint.Text);
            pACL->WriteAccount(m_account);
            INorrarixACL.Release(pACL);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
