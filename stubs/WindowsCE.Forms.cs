// Stands in for Microsoft.WindowsCE.Forms (.NET Compact Framework): InputPanel is the handheld's on-screen
// keyboard (SIP). This machine has none, so Enabled only keeps the state the program sets.
// MessageWindow is a hidden window whose WndProc gets the messages sent to its Hwnd, on the thread that created
// it; Message is such a message. Here the window is a hidden control, and SendMessage runs WndProc on that
// control's thread and waits.
using System;
using System.Collections.Generic;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
        public bool Enabled { get; set; }
    }

    public struct Message
    {
        public IntPtr HWnd;
        public int Msg;
        public IntPtr WParam;
        public IntPtr LParam;
        public IntPtr Result;

        public static Message Create(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam)
        {
            Message m = new Message();
            m.HWnd = hWnd;
            m.Msg = msg;
            m.WParam = wparam;
            m.LParam = lparam;
            return m;
        }
    }

    public class MessageWindow : IDisposable
    {
        static readonly Dictionary<IntPtr, MessageWindow> windows = new Dictionary<IntPtr, MessageWindow>();
        readonly System.Windows.Forms.Control window = new System.Windows.Forms.Control();

        public MessageWindow()
        {
            lock (windows) windows[Hwnd] = this;
        }

        public IntPtr Hwnd { get { return window.Handle; } }

        protected virtual void WndProc(ref Message m) { }

        public static void SendMessage(ref Message m)
        {
            MessageWindow target;
            lock (windows) if (!windows.TryGetValue(m.HWnd, out target)) return;
            Message sent = m;
            target.window.Invoke((System.Windows.Forms.MethodInvoker)delegate { target.WndProc(ref sent); });
            m = sent;
        }

        public void Dispose()
        {
            lock (windows) windows.Remove(Hwnd);
            window.Dispose();
        }
    }
}
