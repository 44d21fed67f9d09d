using System;
using System.Windows.Forms;
using Symbol.Barcode;

namespace LanlaTra
{
    /// <summary>
    /// Symbol scanners: once started, a read stays pending and is asked again after every code, so
    /// the device's own scan key reads and there is no soft-trigger key.
    /// </summary>
    internal class SymbolBarcodeScanner : BarcodeScanner
    {
        private Reader reader = null;

        public override bool Initialize()
        {
            if (reader != null)
                return false;
            reader = new Reader();
            reader.Enable();
            reader.ReadNotify += new EventHandler(reader_ReadNotify);
            return true;
        }

        private void reader_ReadNotify(object sender, EventArgs e)
        {
            ReaderData data = reader.GetNextReaderData();
            reader.Read();
            if (data != null) OnBarcodeScan(new BarcodeScannerEventArgs(0, data.Text));
        }

        public override void SoftTrigger()
        {
            if (reader != null) reader.Read();
        }

        protected override Keys GetSoftKey()
        {
            return Keys.None;
        }

        public override void Start()
        {
            if (reader != null) reader.Read();
        }

        public override void Stop()
        {
            if (reader != null) reader.Flush();
        }

        public override void Terminate()
        {
            if (reader == null) return;
            reader.Disable();
            reader.Dispose();
            reader = null;
        }
    }
}
