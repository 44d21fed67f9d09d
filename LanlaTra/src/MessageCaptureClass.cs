using System;
using Microsoft.WindowsCE.Forms;

namespace LanlaTra
{
    #region MessageCaptureClass

    /// <summary>
    /// Forwards the two private messages posted by the monitor thread. WndProc runs on the thread
    /// that created this window, so msgform is called there and not on the monitor thread.
    /// </summary>
    class MessageCaptureClass : MessageWindow
    {
        /// <summary>
        /// 1024 is WM_USER, the first ID free for application-defined messages; the connection
        /// message is the next one.
        /// </summary>
        public const int WM_SIGNALMSG = 1024;           //Съобщение за сила сигнала
        public const int WM_CONNECTIONLOST_MSG = 1025;  //Съобщение за връзка/загуба
        private IMessageCapture msgform;

        public MessageCaptureClass(IMessageCapture msgform)
        {
            this.msgform = msgform;
        }

        protected override void WndProc(ref Message msg)
        {
            switch (msg.Msg)
            {
                case MessageCaptureClass.WM_SIGNALMSG:          //Обновя силата на сигнала
                    msgform.ReportSignalStrength((int)msg.WParam);
                    break;
                case MessageCaptureClass.WM_CONNECTIONLOST_MSG:// Обновя състоянието за свръзка
                    // A WParam of exactly 1 means connected; any other value is reported as lost.
                    msgform.ConnectionStatus(((int)msg.WParam == 1) ? false : true);
                    break;
            }
            // Every message, handled or not, still goes to the base window procedure.
            base.WndProc(ref msg);
        }
    }
    #endregion


    class Monitor
    {
        public System.Threading.Thread MonitorThread;//Нишка за проверка на състоянието
        public MessageCaptureClass MsgWin;

        // Конструктор
        public Monitor(IMessageCapture msgform)
        {
            MsgWin = new MessageCaptureClass(msgform);
        }

        // Стартира проверка
        public void StartMonitor()
        {
            // Създава нишката
            MonitorThread = new System.Threading.Thread(new System.Threading.ThreadStart(SignalMotitor));
            // Задава я като фонова
            MonitorThread.IsBackground = true;
            // Приоритет
            MonitorThread.Priority = System.Threading.ThreadPriority.Lowest;

            // Пуска я
            MonitorThread.Start();
        }

        // Спира проверка
        public void StopMonitor()
        {
            // StartMonitor must have run first, because MonitorThread is null until then.
            MonitorThread.Abort();
        }

        // Тази функция проверява състоянието
        private void SignalMotitor()
        {
            // интеремаден резултат
            UInt32 err = 0;
            int sig = 0;   // сигнал
            int isAssociated = 0; // връзка
            // Runs until the thread is aborted. As a background thread it does not keep the
            // process alive on exit.
            while (true)
            {
                // nulify
                sig = 0;
                err = Intermec.Communication.WLAN.WLAN80211API_v3.GetAssociationStatus(out isAssociated);
                // Нулиран -  не е свързан
                if (err != 0)
                    isAssociated = 0;

                int isconnect = isAssociated == 0 ? 0 : 1;

                Message theMessage2 = Message.Create(MsgWin.Hwnd, MessageCaptureClass.WM_CONNECTIONLOST_MSG, (IntPtr)isconnect, IntPtr.Zero);
                // SendMessage blocks until WndProc has handled the status, so the status always
                // reaches the form before the RSSI of the same round.
                MessageWindow.SendMessage(ref theMessage2);


                // get signal strength , negative between -1 and -90
                err = Intermec.Communication.WLAN.WLAN80211API_v3.GetRSSI(out sig);

                // no error, send the signal strength
                if (err == 0)
                {
                    // Sent only when GetRSSI succeeded, so a failed read leaves the last shown
                    // strength unchanged. A negative value survives the IntPtr round trip, e.g.
                    // -60 arrives as -60.
                    Message theMessage1 = Message.Create(MsgWin.Hwnd, MessageCaptureClass.WM_SIGNALMSG, (IntPtr)sig, IntPtr.Zero);
                    MessageWindow.SendMessage(ref theMessage1);
                }

                // Почива си за 3 сек.
                System.Threading.Thread.Sleep(3 * 1000);
            }
        }
    }
}
