using System;
using System.Windows.Forms;


namespace DalmeLia
{
    /// <summary>
    /// MCC/MCD 旧DB格納延べ日数と格納パス設定機能
    /// </summary>
    public partial class DatabaseConfig : Form, IMultiLanguage
    {
        #region フィールド

        private string m_oldPath;       

        private string m_tipString;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// MCC/MCD 旧DB格納延べ日数と格納パス設定機能
        /// </summary>
        public DatabaseConfig()
        {
            InitializeComponent();
            m_oldPath = "";
            m_tipString = "";
        }
#endregion

        #region メソッド

        private void bnSelectFolder_Click(object sender, EventArgs e)
        {
            // Both folder buttons share this one dialog, so it opens at whichever folder was
            // chosen last.
            DialogResult result = folderBrowserDialog1.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                tbPath.Text = folderBrowserDialog1.SelectedPath;
                // The path box is narrow and read-only, so the tooltip shows the full path.
                toolTip1.SetToolTip(this.tbPath, this.tbPath.Text);
            } 
        }

        private void tbkeepDay_Validated(object sender, EventArgs e)
        {
            // Validated runs only when Validating did not cancel, so an error mark from an earlier
            // failed entry is dropped here.
            errorProvider1.SetError((Control)sender, "");
        }

        private void bnSelectFolder2_Click(object sender, EventArgs e)
        {
            DialogResult result = folderBrowserDialog1.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                tbSnapShotPath.Text = folderBrowserDialog1.SelectedPath;
                toolTip1.SetToolTip(this.tbSnapShotPath, this.tbSnapShotPath.Text);
            }
        }

        /// <summary>
        /// 画像上にマウスが載った時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picRecycleTip_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// 画像からマウスが離れた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picRecycleTip_MouseLeave(object sender, EventArgs e)
        {
            this.toolTip2.SetToolTip(this.picRecycleTip, "");
            // The hand cursor was set on the whole form, so it must be put back here.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 画像上でマウスをクリックした時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void picRecycleTip_MouseClick(object sender, MouseEventArgs e)
        {
            // The tip shows only after a click; MouseLeave empties it again.
            this.toolTip2.SetToolTip(this.picRecycleTip, this.m_tipString);
        }

        #endregion
    }
}
