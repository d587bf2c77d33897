// Stand-in for Win32 PostMessage, which the native core used to hand its callbacks to the main
// window. Mono has no user32: the message is queued with BeginInvoke and reaches the window's
// DefWndProc on its own thread.
using System;
using System.Reflection;
using System.Windows.Forms;

internal partial class Module1
{
	/// <summary>Returns the queued call, or null when no window has that handle.</summary>
	internal static unsafe IAsyncResult PostMessage(HWND__* hWnd, uint msg, IntPtr wParam, IntPtr lParam)
	{
		IntPtr handle = (IntPtr)hWnd;
		Control target = Control.FromHandle(handle);
		if (target == null)
			return null;
		MethodInfo defWndProc = typeof(Control).GetMethod("DefWndProc", BindingFlags.NonPublic | BindingFlags.Instance);
		return target.BeginInvoke((MethodInvoker)delegate
		{
			defWndProc.Invoke(target, new object[] { Message.Create(handle, (int)msg, wParam, lParam) });
		});
	}
}
