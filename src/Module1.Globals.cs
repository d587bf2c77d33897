using System;
using System.Diagnostics;
using System.Windows.Forms;

internal partial class Module1
{
    /// <summary>Set to 1 at logout.</summary>
    internal static byte g_bExitAbnormal;

    /// <summary>1 while the main window is hidden after a logout.</summary>
    internal static byte g_bHide;

    /// <summary>The main window's handle, published by Form1.HandleCreatedHandler.</summary>
    internal static unsafe HWND__* g_mainHWND;

    /// <summary>The running data service, or null.</summary>
    internal static DataService g_pSVR;

    /// <summary>The running viewlog server, or null.</summary>
    internal static Process g_VlsProcess;

    /// <summary>The language made at start and shared by every window.</summary>
    internal static CMultiLanguage g_pLang;

    /// <summary>The ID that logged in last.</summary>
    internal static String g_loginUser;

    /// <summary>Releases native memory handed over by the server or allocated for a record.</summary>
    internal static unsafe void delete(void* p)
    {
        free(p);
    }

    internal static void ShowTransErrorMsgBox(String textId, String titleId)
    {
        MessageBox.Show(g_pLang.GetStringFromXML(textId), g_pLang.GetStringFromXML(titleId), MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }
}
