using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DalmeLia
{
    public partial class DatabaseConfig
    {
        private void DatabaseConfig_Load(object sender, EventArgs e)
        {
            SetUILanguage();
            using (DatabaseConnection db = new DatabaseConnection())
            {
                tbkeepDay.Text = db.GetSetting("Database", "KeepDay");
                tbPath.Text = db.GetSetting("Database", "DatabasePath");
                tbSnapShotPath.Text = db.GetSetting("Database", "SnapshotPath");
                cbEnableCompress.Checked = db.GetSetting("Database", "Compress") == "1";
                cbEnableRecycle.Checked = db.GetSetting("Database", "Recycle") == "1";
            }
            m_oldPath = tbPath.Text;
            m_tipString = Module1.g_pLang.GetStringFromXML("IDS_RECYCLE_TIP");
        }

        private void DatabaseConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing without Accept must not be held back by a rejected keep day.
            e.Cancel = false;
        }

        private void tbkeepDay_Validating(object sender, CancelEventArgs e)
        {
            int days;
            if (!int.TryParse(tbkeepDay.Text, out days) || days < 0 || days > 99999)
            {
                errorProvider1.SetError(tbkeepDay, Module1.g_pLang.GetStringFromXML("IDS_KEEP_DAY_INVALID"));
                e.Cancel = true;
            }
        }

        /// <summary>Saves the Database group; a changed folder takes effect at the next start.</summary>
        private void bnAccept_Click(object sender, EventArgs e)
        {
            if (!ValidateChildren())
                return;
            using (DatabaseConnection db = new DatabaseConnection())
            {
                db.SetSetting("Database", "KeepDay", int.Parse(tbkeepDay.Text).ToString());
                db.SetSetting("Database", "DatabasePath", tbPath.Text);
                db.SetSetting("Database", "SnapshotPath", tbSnapShotPath.Text);
                db.SetSetting("Database", "Compress", cbEnableCompress.Checked ? "1" : "0");
                db.SetSetting("Database", "Recycle", cbEnableRecycle.Checked ? "1" : "0");
            }
            if (tbPath.Text != m_oldPath)
                Module1.ShowTransErrorMsgBox("IDS_DATABASE_PATH_NEXT_START", "IDS_DATABASE");
            DialogResult = DialogResult.OK;
            Close();
        }

        public void SetUILanguage()
        {
            Module1.ApplyLanguageToFormControls(Module1.g_pLang, new LANG_CONTROL_MAP[]
            {
                new LANG_CONTROL_MAP(this, "IDS_DATABASE"),
                new LANG_CONTROL_MAP(this.gbData, "IDS_MENU_SETTING"),
                new LANG_CONTROL_MAP(this.lbKeepDay, "IDS_KEEP_DAY"),
                new LANG_CONTROL_MAP(this.lbKeepDayDesc, "IDS_KEEP_DAY_DESC"),
                new LANG_CONTROL_MAP(this.lbPath, "IDS_DATABASE_FOLDER"),
                new LANG_CONTROL_MAP(this.lbSnapshotPath, "IDS_SNAPSHOT_FOLDER"),
                new LANG_CONTROL_MAP(this.cbEnableCompress, "IDS_COMPRESS"),
                new LANG_CONTROL_MAP(this.cbEnableRecycle, "IDS_RECYCLE"),
                new LANG_CONTROL_MAP(this.bnAccept, "IDS_ACCEPT"),
            });
        }
    }
}
