/*
 * Gives the app one way to drive any of the scanner brands. A factory subclass builds the brand's
 * scanner, and the caller then runs Initialize. Each read that the brand's SDK reports is
 * forwarded through OnBarcodeScan, as a BarcodeScannerEventArgs, to the BarcodeScan subscribers.
 * SoftTreggerKey tells the caller which key should call SoftTrigger.
 */
using System.Windows.Forms;
using Intermec.DataCollection;

namespace LanlaTra
{
    /// <summary>
    /// A scanner brand behind one interface: a read comes to the subscribers of BarcodeScan, and
    /// SoftTrigger starts a read when the brand's trigger key (SoftTreggerKey) is pressed.
    /// </summary>
    public abstract class BarcodeScanner
    {
        public delegate void BarcodeScanEventHandler(object sender, BarcodeScannerEventArgs e);

        public event BarcodeScanEventHandler BarcodeScan;

        public abstract bool Initialize();
        public abstract void SoftTrigger();
        protected abstract Keys GetSoftKey();
        public abstract void Terminate();
        public abstract void Start();
        public abstract void Stop();

        public Keys SoftTreggerKey
        {
            // Asked of the subclass on every get and never cached, so a brand whose key depends on
            // state set in Initialize can report a different key before and after it.
            get { return GetSoftKey(); }
        }

        protected void OnBarcodeScan(BarcodeScannerEventArgs e)
        {
            // With no subscribers the read is dropped without error.
            if (BarcodeScan != null) BarcodeScan(this, e);
        }
    }

    public class BarcodeScannerEventArgs : System.EventArgs
    {
        public int ScanType;
        public string Data;

        public BarcodeScannerEventArgs(int scanType, string data)
        {
            ScanType = scanType;
            Data = data;
        }
    }

    public abstract class BarcodeScannerFactory
    {
        /// <summary>
        /// Each factory returns a new scanner that is not yet initialized, and the caller still has
        /// to call Initialize before reads arrive.
        /// </summary>
        public abstract BarcodeScanner GetBarcodeScanner();
    }

    public class SymbolBarcodeScannerFactory : BarcodeScannerFactory
    {
        public override BarcodeScanner GetBarcodeScanner()
        {
            return new SymbolBarcodeScanner();
        }
    }

    public class IntermecBarcodeScannerFactory : BarcodeScannerFactory
    {
        public override BarcodeScanner GetBarcodeScanner()
        {
            return new IntermecBarcodeScanner();
        }
    }

    public class DotelBarcodeScannerFactory : BarcodeScannerFactory
    {
        public override BarcodeScanner GetBarcodeScanner()
        {
            return new DotelBarcodeScanner();
        }

    }
}
