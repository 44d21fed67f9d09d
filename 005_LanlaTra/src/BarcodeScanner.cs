using System.Windows.Forms;
using Intermec.DataCollection;

namespace LanlaTra
{
    /// <summary>
    /// Abstract factory: each subclass creates one scanner brand, so callers pick the brand without
    /// using its SDK.
    /// </summary>
    public abstract class BarcodeScannerFactory
    {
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
