namespace LanlaTra
{
    /// <summary>
    /// The program's barcode scanner, shared by the screens that subscribe to its BarcodeScan.
    /// </summary>
    public static class GlobalData
    {
        public static BarcodeScanner Scanner = null;

        /// <summary>
        /// Creates the scanner that fits the device: the M3 devices (MobileType 1 and 2) read
        /// through the Dotel SDKs; on others the Intermec and then the Symbol SDK is tried. The
        /// first that initializes is started; with none, Scanner stays null.
        /// </summary>
        public static void CreateScanner(int mobileType)
        {
            BarcodeScannerFactory[] factories;
            if (mobileType == 1 || mobileType == 2)
                factories = new BarcodeScannerFactory[] { new DotelBarcodeScannerFactory() };
            else
                factories = new BarcodeScannerFactory[] { new IntermecBarcodeScannerFactory(), new SymbolBarcodeScannerFactory() };
            foreach (BarcodeScannerFactory factory in factories)
            {
                try
                {
                    BarcodeScanner scanner = factory.GetBarcodeScanner();
                    if (!scanner.Initialize()) continue;
                    scanner.Start();
                    Scanner = scanner;
                    return;
                }
                catch
                {
                    // The device has no such SDK; the next one is tried.
                }
            }
        }
    }
}
