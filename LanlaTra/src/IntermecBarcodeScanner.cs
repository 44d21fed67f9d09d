/*
 * Adapts the Intermec BarcodeReader to the BarcodeScanner base. Initialize creates the reader and
 * routes each read to OnBarcodeScan, Start and SoftTrigger ask for threaded reads, and Stop and
 * Terminate cancel reading and release the reader. Until Initialize runs, and after Terminate,
 * Start, Stop, SoftTrigger and Terminate do nothing.
 */
using System.Windows.Forms;
using Intermec.DataCollection;

namespace LanlaTra
{
    /// <summary>
    /// Intermec scanners: once started, the reader reads on the device's own scan key, so there is
    /// no soft-trigger key; SoftTrigger asks for one read.
    /// </summary>
    internal class IntermecBarcodeScanner : BarcodeScanner
    {
        private BarcodeReader reader = null;

        public override bool Initialize()
        {
            // A second call returns false and keeps the existing reader, so the handler is never
            // attached twice.
            if (reader != null)
                return false;
            reader = new BarcodeReader();
            reader.BarcodeRead += new BarcodeReadEventHandler(reader_BarcodeRead);
            return true;
        }

        private void reader_BarcodeRead(object sender, BarcodeReadEventArgs bre)
        {
            // The first argument is always 0 here, and only the data buffer is passed on.
            OnBarcodeScan(new BarcodeScannerEventArgs(0, bre.strDataBuffer));
        }

        public override void SoftTrigger()
        {
            if (reader != null) reader.ThreadedRead(false);
        }

        protected override Keys GetSoftKey()
        {
            return Keys.None;
        }

        public override void Start()
        {
            if (reader != null) reader.ThreadedRead(true);
        }

        public override void Stop()
        {
            if (reader != null) reader.CancelRead(true);
        }

        public override void Terminate()
        {
            if (reader == null) return;
            // Reads are cancelled before disposal, and clearing the field lets a later Initialize
            // create a new reader.
            Stop();
            reader.Dispose();
            reader = null;
        }
    }
}
