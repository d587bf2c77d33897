using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalmeLia
{
    /// <summary>One device's HostSetting row: custom file transfer on or off, and its folder.</summary>
    public class HostSettingForm : Form
    {
        private readonly String m_deviceID;
        private readonly CheckBox cbCustom = new CheckBox();
        private readonly TextBox tbPath = new TextBox();
        private readonly Button bnSelectFolder = new Button();
        private readonly Button bnOK = new Button();
        private readonly Button bnCancel = new Button();

        public HostSettingForm(String deviceID)
        {
            m_deviceID = deviceID;
            cbCustom.AutoSize = true;
            cbCustom.Location = new Point(12, 12);
            tbPath.Location = new Point(12, 40);
            tbPath.Width = 260;
            bnSelectFolder.Location = new Point(278, 38);
            bnSelectFolder.Width = 30;
            bnSelectFolder.Text = "...";
            bnSelectFolder.Click += new EventHandler(bnSelectFolder_Click);
            // OK has no DialogResult of its own: its handler saves first, so if SetHostSetting
            // throws, the dialog stays open.
            bnOK.Location = new Point(152, 72);
            bnOK.Click += new EventHandler(bnOK_Click);
            bnCancel.Location = new Point(233, 72);
            bnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { cbCustom, tbPath, bnSelectFolder, bnOK, bnCancel });
            ClientSize = new Size(320, 108);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Module1.ApplyLanguageToFormControls(Module1.g_pLang, new LANG_CONTROL_MAP[]
            {
                new LANG_CONTROL_MAP(this, "IDS_HOST_SETTING"),
                new LANG_CONTROL_MAP(cbCustom, "IDS_CUSTOM_FILE_TRANSFER"),
                new LANG_CONTROL_MAP(bnOK, "IDS_OK"),
                new LANG_CONTROL_MAP(bnCancel, "IDS_CANCEL"),
            });
            // Appended after the language pass, which maps this form to IDS_HOST_SETTING, so the
            // device ID follows the localized title.
            Text += " - " + deviceID;
            using (DatabaseConnection db = new DatabaseConnection())
            {
                String path;
                cbCustom.Checked = db.GetHostSetting(deviceID, out path);
                tbPath.Text = path;
            }
        }

        private void bnSelectFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                // Browsing starts at the current text, and cancelling leaves the typed path as it
                // was.
                dlg.SelectedPath = tbPath.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    tbPath.Text = dlg.SelectedPath;
            }
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            using (DatabaseConnection db = new DatabaseConnection())
                db.SetHostSetting(m_deviceID, cbCustom.Checked, tbPath.Text);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
