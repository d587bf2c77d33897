using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Windows.Forms;
using DalmeLia;
using Xunit;

namespace BackupCenter.Tests
{
    public class SettingsTests : ProgramTest
    {
        private readonly Form1 m_main;

        public SettingsTests()
        {
            AddAccount("admin", "old", "hint");
            Module1.g_loginUser = "admin";
            m_main = new Form1();
            m_main.Show();
        }

        /// <summary>Clicks a Tools > Setting item and returns the window it opened.</summary>
        private Form Open(String item)
        {
            // One handler serves every Setting item, and the sender picks the page. The open
            // window is held only through a WeakReference.
            Call(m_main, "ConfigToolStripMenuItem_Click", Field<ToolStripMenuItem>(m_main, item), EventArgs.Empty);
            return (Form)Field<WeakReference>(m_main, "m_pConfigForm").Target;
        }

        private static String Setting(String group, String name)
        {
            using (DatabaseConnection db = new DatabaseConnection())
                return db.GetSetting(group, name);
        }

        [Fact]
        public void TheAccountItemChangesThePasswordAndRefusesAnEmptyOne()
        {
            Form dlg = Open("accountToolStripMenuItem");
            Assert.IsType<AccountUpdatePwd>(dlg);
            // While a settings window is open, choosing another item returns that same window
            // instead of opening a second one.
            Assert.Same(dlg, Open("generalToolStripMenuItem"));
            Assert.Equal("admin", Field<TextBox>(dlg, "tbUserName").Text);
            Assert.Equal("hint", Field<TextBox>(dlg, "tbHint").Text);
            // An empty password disables OK and sets an error. Clicking OK anyway must leave the
            // old password in place.
            Call(dlg, "tbPwd_Validating", dlg, new CancelEventArgs());
            Assert.False(Field<Button>(dlg, "bnOK").Enabled);
            Assert.NotEqual("", Field<ErrorProvider>(dlg, "errorProvider1").GetError(Field<TextBox>(dlg, "tbPwd")));
            Click(dlg, "bnOK_Click");
            Assert.True(CheckAccount("admin", "old"));
            Field<TextBox>(dlg, "tbPwd").Text = "new";
            Call(dlg, "tbPwd_Validating", dlg, new CancelEventArgs());
            // OK is enabled again only after both the Validating and the Validated handlers have
            // run on a good value.
            Call(dlg, "tbPwd_Validated", dlg, EventArgs.Empty);
            Assert.True(Field<Button>(dlg, "bnOK").Enabled);
            Click(dlg, "bnOK_Click");
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.True(CheckAccount("admin", "new"));
            Assert.False(CheckAccount("admin", "old"));
        }

        [Fact]
        public void TheDatabaseItemSavesKeepDaysAndFoldersAndRefusesANonNumber()
        {
            Form dlg = Open("databaseToolStripMenuItem");
            // With no stored value, keep days defaults to 30.
            Assert.Equal("30", Field<TextBox>(dlg, "tbkeepDay").Text);
            Field<TextBox>(dlg, "tbkeepDay").Text = "1x";
            CancelEventArgs check = new CancelEventArgs();
            Call(dlg, "tbkeepDay_Validating", dlg, check);
            Assert.True(check.Cancel);
            Assert.NotEqual("", Field<ErrorProvider>(dlg, "errorProvider1").GetError(Field<TextBox>(dlg, "tbkeepDay")));
            // The value is range-checked, not just parsed, so a large number is refused too.
            Field<TextBox>(dlg, "tbkeepDay").Text = "100000";
            check = new CancelEventArgs();
            Call(dlg, "tbkeepDay_Validating", dlg, check);
            Assert.True(check.Cancel);
            Field<TextBox>(dlg, "tbkeepDay").Text = "7";
            Field<TextBox>(dlg, "tbPath").Text = "Db2";
            Field<TextBox>(dlg, "tbSnapShotPath").Text = "Shots";
            Field<CheckBox>(dlg, "cbEnableRecycle").Checked = true;
            // Accept shows a message box, which must be closed for the click to return. It then
            // disposes the dialog.
            ClosingMessageBoxes(() => Click(dlg, "bnAccept_Click"));
            Assert.Equal("7", Setting("Database", "KeepDay"));
            Assert.Equal("Db2", Setting("Database", "DatabasePath"));
            Assert.Equal("Shots", Setting("Database", "SnapshotPath"));
            // The recycle check box is stored as "1".
            Assert.Equal("1", Setting("Database", "Recycle"));
            Assert.True(dlg.IsDisposed);
        }

        [Fact]
        public void RemoteAccessAddsASmartBoxAndABadPortAddsNone()
        {
            Form dlg = Open("remoteAccessToolStripMenuItem");
            Field<TextBox>(dlg, "tbIPAddress").Text = "127.0.0.1";
            // A port above 65535 must add no row at all.
            Field<TextBox>(dlg, "tbPort").Text = "70000";
            Click(dlg, "bnAdd_Click");
            Assert.Equal(0L, SmartBoxCount());
            Field<TextBox>(dlg, "tbPort").Text = "8000";
            Click(dlg, "bnAdd_Click");
            Assert.Equal(1L, SmartBoxCount());
            dlg.Close();
            Assert.Equal("SmartBox 127.0.0.1", Field<ListView>(m_main, "eventListView").Items[0].SubItems[1].Text);
        }

        private static long SmartBoxCount()
        {
            using (DatabaseConnection db = new DatabaseConnection())
            using (SQLiteCommand cmd = new SQLiteCommand("select count(*) from SmartBoxSetting where Port=8000", db.Connection))
                return (long)cmd.ExecuteScalar();
        }

        [Fact]
        public void AGeneralValueSavedInConfigFormIsReadBack()
        {
            Form dlg = Open("generalToolStripMenuItem");
            // The general page's controls are not fields, so the web port box is found by
            // position. Moving controls on that page breaks this.
            TextBox webPort = (TextBox)dlg.Controls[0].Controls[5];
            Assert.Equal("8080", webPort.Text);
            webPort.Text = "8181";
            Click(dlg, "bnOK_Click");
            Assert.Equal("8181", Setting("General", "WebPort"));
            Form again = Open("generalToolStripMenuItem");
            // Pressing OK closed the first window, so the next click opens a new one.
            Assert.NotSame(dlg, again);
            Assert.Equal("8181", again.Controls[0].Controls[5].Text);
        }
    }
}
