using System;
using System.Windows.Forms;

namespace DalmeLia
{
    internal static class Program
    {
        /// <summary>
        /// Loads the language and opens the server database; with no account yet the first-run
        /// window sets one up (Cancel ends the program). Then the login window opens the main
        /// window, and closing the main window ends the program.
        /// </summary>
        [STAThread]
        private static unsafe void Main()
        {
            Application.EnableVisualStyles();
            Module1.g_pLang = CMultiLanguage.LoadDefault();
            INorrarixACL* pACL = INorrarixACL.Create();
            int count = pACL->GetAccountCount();
            INorrarixACL.Release(pACL);
            if (count == 0)
            {
                using (FirstExecuteForm first = new FirstExecuteForm())
                {
                    if (first.ShowDialog() != DialogResult.OK)
                        return;
                }
            }
            new LoginForm().Show();
            Application.Run();
        }
    }
}
