// Stand-in for MCSSLibNet, the M3 handheld's barcode scanner SDK (Windows CE). No laser here: codes are
// fed with ScannerControl.Feed(code); each ScanRead takes the next fed code and raises ScannerDataEvent,
// the way the device reports a read to the screen that subscribed to it.
using System;
using System.Collections.Generic;

namespace MCSSLibNet
{
    public delegate void ScannerDataDelegate(object sender, ScannerDataArgs e);

    public class ScannerDataArgs : EventArgs
    {
        public int ScanType;
        public string ScanData;
    }

    public class ScannerControl
    {
        static readonly Queue<string> fed = new Queue<string>();
        public event ScannerDataDelegate ScannerDataEvent;

        public static void Feed(string code) { lock (fed) fed.Enqueue(code); }

        public int ScanInit() { return 0; }
        public void ScanClose() { }
        public void ScanReadCancel() { }
        public void RegisterRecieveForm() { }
        public void UseDefaultSound(bool bSound, string sndPath) { }
        public void UseResumeMsg(bool bResume) { }

        public void ScanRead()
        {
            string code;
            lock (fed) { if (fed.Count == 0) return; code = fed.Dequeue(); }
            if (ScannerDataEvent != null) ScannerDataEvent(this, new ScannerDataArgs { ScanData = code });
        }
    }
}
