// Stand-in for Symbol.Barcode, the Symbol handheld's barcode scanner SDK (Windows CE). No laser here: codes
// are fed with Reader.Feed(code). A pending Read takes the next fed code and raises ReadNotify on the thread
// that created the reader; GetNextReaderData then hands the code over, the way the device reports a read.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Symbol.Barcode
{
    public class ReaderData
    {
        public string Text = "";
    }

    public class Reader : IDisposable
    {
        static readonly List<Reader> readers = new List<Reader>();
        readonly SynchronizationContext context = SynchronizationContext.Current;
        readonly Queue<ReaderData> done = new Queue<ReaderData>();
        bool enabled, pending;
        public event EventHandler ReadNotify;

        public Reader() { lock (readers) readers.Add(this); }

        public static void Feed(string code)
        {
            lock (readers)
                foreach (Reader reader in readers.ToArray())
                    if (reader.enabled && reader.pending) reader.Deliver(code);
        }

        void Deliver(string code)
        {
            pending = false;
            lock (done) done.Enqueue(new ReaderData { Text = code });
            SendOrPostCallback raise = delegate { if (ReadNotify != null) ReadNotify(this, EventArgs.Empty); };
            if (context == null) raise(null); else context.Post(raise, null);
        }

        public void Enable() { enabled = true; }
        public void Disable() { enabled = false; pending = false; }
        public void Read() { pending = true; }
        public void Flush() { pending = false; }

        public ReaderData GetNextReaderData()
        {
            lock (done) return done.Count > 0 ? done.Dequeue() : null;
        }

        public void Dispose() { lock (readers) readers.Remove(this); }
    }
}
