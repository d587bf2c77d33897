using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalmeLia;
using Xunit;

namespace BackupCenter.Tests
{
    public class StartTests : ProgramTest
    {
        [Fact]
        public void FirstRunSavesTheAdminAccount()
        {
            // The first-run form creates the admin account from the password and its confirmation.
            FirstExecuteForm form = new FirstExecuteForm();
            form.Show();
            Field<TextBox>(form, "tbPassword").Text = "pw1";
            Field<TextBox>(form, "tbPassword2").Text = "pw1";
            Field<TextBox>(form, "tbHint").Text = "the hint";
            Click(form, "bnOK_Click");
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.True(CheckAccount("admin", "pw1"));
        }

        [Fact]
        public void FirstRunWithAMismatchedConfirmationSavesNothing()
        {
            FirstExecuteForm form = new FirstExecuteForm();
            form.Show();
            Field<TextBox>(form, "tbPassword").Text = "pw1";
            Field<TextBox>(form, "tbPassword2").Text = "pw2";
            // The mismatch shows a modal warning, which would block the click if it were not
            // closed.
            String shown = ClosingMessageBoxes(() => Click(form, "bnOK_Click"));
            Assert.Contains("Warning", shown);
            Assert.False(CheckAccount("admin", "pw1"));
            Assert.False(CheckAccount("admin", "pw2"));
        }

        [Fact]
        public void LoginWithTheRightPairOpensTheMainWindow()
        {
            AddAccount("admin", "pw1", "");
            LoginForm form = new LoginForm();
            form.Show();
            Field<TextBox>(form, "tbID").Text = "admin";
            Field<TextBox>(form, "tbPassword").Text = "pw1";
            Click(form, "bnLogin_Click");
            // A good login opens exactly one main window.
            Form1 main = Application.OpenForms.OfType<Form1>().Single();
            Assert.Equal("Service", main.MainMenuStrip.Items[0].Text);
            // The tree's root node is named after this machine.
            Assert.Equal(Environment.MachineName, main.Controls.Find("treeView1", true).OfType<TreeView>().Single().Nodes[0].Text);
            Assert.Equal("admin", Module1.g_loginUser);
        }

        [Fact]
        public void LoginWithAWrongPairKeepsTheMainWindowClosed()
        {
            AddAccount("admin", "pw1", "");
            LoginForm form = new LoginForm();
            form.Show();
            Field<TextBox>(form, "tbID").Text = "admin";
            Field<TextBox>(form, "tbPassword").Text = "wrong";
            String shown = ClosingMessageBoxes(() => Click(form, "bnLogin_Click"));
            Assert.Contains("Warning", shown);
            Assert.Empty(Application.OpenForms.OfType<Form1>());
            // A failed login clears the password box.
            Assert.Equal("", Field<TextBox>(form, "tbPassword").Text);
        }

        [Fact]
        public void ShowHintShowsTheStoredHint()
        {
            AddAccount("admin", "pw1", "my pet");
            LoginForm form = new LoginForm();
            form.Show();
            Field<TextBox>(form, "tbID").Text = "admin";
            // The hint is looked up by ID alone, with no password.
            Click(form, "bnShowHint_Click");
            Assert.Equal("my pet", Field<Label>(form, "label1").Text);
        }

        [Fact]
        public void AnIdTheLanguageFileLacksKeepsTheControlText()
        {
            String xml = Path.Combine(WorkDir, "Lang.xml");
            // The language file defines only IDS_OK, so the second control's id is missing from
            // it.
            File.WriteAllText(xml, "<Language font=\"Arial\" size=\"9\"><String id=\"IDS_OK\">Fine</String></Language>");
            CMultiLanguage lang = new CMultiLanguage(xml);
            Label known = new Label { Text = "OK" };
            Label unknown = new Label { Text = "Keep me" };
            Module1.ApplyLanguageToFormControls(lang, new[] { new LANG_CONTROL_MAP(known, "IDS_OK"), new LANG_CONTROL_MAP(unknown, "IDS_NOT_THERE") });
            Assert.Equal("Fine", known.Text);
            // A missing id keeps the control's existing text instead of blanking it.
            Assert.Equal("Keep me", unknown.Text);
        }
    }
}
