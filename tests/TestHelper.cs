using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BackupCenter.Tests
{
    /// <summary>A fresh working directory with the English language loaded, as the program starts.</summary>
    public abstract class ProgramTest : IDisposable
    {
        private readonly String m_oldDir;
        protected readonly String WorkDir;

        protected ProgramTest()
        {
            // Tests change the process-wide current directory and static Module1 fields, which is
            // why parallel test runs are disabled for this assembly.
            m_oldDir = Environment.CurrentDirectory;
            // A unique folder per test becomes the current directory, so relative paths such as
            // Storage resolve inside it.
            WorkDir = Path.Combine(Path.GetTempPath(), "bc-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(WorkDir);
            Environment.CurrentDirectory = WorkDir;
            Module1.g_pLang = CMultiLanguage.LoadDefault();
            Module1.g_bHide = 0;
        }

        public virtual void Dispose()
        {
            // OpenForms is copied first because disposing a form changes the collection while it
            // is being walked. The main window is stopped first so its ports and child process are
            // released before the next test.
            foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
            {
                if (f is DalmeLia.Form1)
                    Click(f, "allStopToolStripMenuItem_Click");
                f.Dispose();
            }
            Environment.CurrentDirectory = m_oldDir;
        }

        protected static T Field<T>(object o, String name)
        {
            // This reads instance fields only, public or not. An unknown name gives null from
            // GetField and so throws here.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        protected static object Call(object o, String name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        protected static void Click(object form, String handler)
        {
            // The form itself is passed as the sender, as a real click on its control would not
            // do.
            Call(form, handler, form, EventArgs.Empty);
        }

        /// <summary>Runs the action and closes each message box it shows; returns their texts.</summary>
        protected static String ClosingMessageBoxes(Action action)
        {
            String texts = "";
            // A Windows Forms timer ticks on the UI thread through the modal box's own message
            // loop, so it can close boxes while the action is still waiting on them.
            Timer t = new Timer();
            t.Interval = 200;
            t.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (f.GetType().Name.Contains("MessageBox"))
                    {
                        foreach (Control c in f.Controls)
                            texts += c.Text;
                        texts += f.Text;
                        f.Close();
                    }
                }
            };
            t.Start();
            try
            {
                action();
            }
            finally
            {
                t.Dispose();
            }
            return texts;
        }

        /// <summary>Pumps the window messages until the condition holds, at most ten seconds.</summary>
        protected static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            // DoEvents lets UI-thread work such as timers and invoked calls run while waiting. The
            // final assertion fails after ten seconds.
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        protected static int FreePort()
        {
            // Port 0 makes the OS choose a free port. It is released again, so another process
            // could take it before the test binds it.
            System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        protected static void SetSetting(String group, String name, String value)
        {
            using (DalmeLia.DatabaseConnection db = new DalmeLia.DatabaseConnection())
                db.SetSetting(group, name, value);
        }

        protected static unsafe void AddAccount(String id, String password, String hint)
        {
            DalmeLia.INorrarixACL* pACL = DalmeLia.INorrarixACL.Create();
            BufferState* pAccount = DalmeLia.INorrarixACL.NewAccount();
            DalmeLia.INorrarixACL.FillAccount(pAccount, id, password, hint);
            pACL->WriteAccount(pAccount);
            // The account buffer is deleted and the ACL released only after the write.
            Module1.delete(pAccount);
            DalmeLia.INorrarixACL.Release(pACL);
        }

        protected static unsafe bool CheckAccount(String id, String password)
        {
            DalmeLia.INorrarixACL* pACL = DalmeLia.INorrarixACL.Create();
            bool ok = pACL->CheckAccount(id, password);
            DalmeLia.INorrarixACL.Release(pACL);
            return ok;
        }
    }
}
