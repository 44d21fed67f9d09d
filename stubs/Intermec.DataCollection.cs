// Stand-in for Intermec.DataCollection, the Intermec handheld's barcode scanner SDK (Windows CE). No laser
// here: codes are fed with BarcodeReader.Feed(code). While a read is on (ThreadedRead), each fed code is
// raised as BarcodeRead on the thread that created the reader, the way the device reports a read.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Intermec.DataCollection
{
    public delegate void BarcodeReadEventHandler(object sender, BarcodeReadEventArgs bre);

    public class BarcodeReadEventArgs : EventArgs
    {
        public string strDataBuffer;
    }

    public class BarcodeReader : IDisposable
    {
        static readonly List<BarcodeReader> readers = new List<BarcodeReader>();
        readonly SynchronizationContext context = SynchronizationContext.Current;
        bool reading, continuous;
        public event BarcodeReadEventHandler BarcodeRead;

        public BarcodeReader() { lock (readers) readers.Add(this); }

        public static void Feed(string code)
        {
            lock (readers)
                foreach (BarcodeReader reader in readers.ToArray())
                    if (reader.reading) reader.Deliver(code);
        }

        void Deliver(string code)
        {
            reading = continuous;
            SendOrPostCallback raise = delegate
            {
                if (BarcodeRead != null) BarcodeRead(this, new BarcodeReadEventArgs { strDataBuffer = code });
            };
            if (context == null) raise(null); else context.Post(raise, null);
        }

        /// <summary>Reads the next code, or every code when continuous.</summary>
        public void ThreadedRead(bool continuous) { this.continuous = continuous; reading = true; }
        public void CancelRead(bool flush) { reading = false; }
        public void Dispose() { lock (readers) readers.Remove(this); }
    }
}
