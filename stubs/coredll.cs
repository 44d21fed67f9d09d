// Stands for coredll.dll, the Windows CE system library: SendMessage hands a window message (the screens'
// keypads send WM_CHAR) straight to the window procedure of the control that owns the handle, and returns
// its result, as CE does for a window of the calling thread.
using System;
using System.Reflection;
using System.Windows.Forms;

public static class coredll
{
    public static int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam)
    {
        Control control = Control.FromHandle(hWnd);
        if (control == null) return 0;
        object[] args = { Message.Create(hWnd, (int)Msg, (IntPtr)wParam, (IntPtr)lParam) };
        typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, args);
        return (int)((Message)args[0]).Result;
    }
}
