/*
 * Drives the Dotel scanner through one of two SDKs, chosen once in Initialize by asking the OS its
 * platform type: MCSSLibNet on Windows CE, KScanbarNet on Pocket PC. The isWinCE flag set there
 * sends every later call (SoftTrigger, Stop, Terminate, GetSoftKey) to the matching reader field.
 * Both SDK data events are turned into the base class's BarcodeScan event. Initialize must run
 * before SoftTrigger, and Terminate clears the reader so that Initialize can open it again.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using MCSSLibNet;
using KScanbarNet;

namespace LanlaTra
{
    internal class DotelBarcodeScanner : BarcodeScanner
    {
        private MCSSLibNet.ScannerControl dotelReaderCE = null;
        private KScanbarNet.ScannerControl dotelReaderM = null;
        /// <summary>
        /// Starts true, so before Initialize the class behaves as the CE variant; for example
        /// GetSoftKey returns F22.
        /// </summary>
        private bool isWinCE = true;

        [DllImport("coredll.dll")]
        private static extern bool SystemParametersInfo(uint uiAction, uint uiParam, StringBuilder pvParam, uint fWinIni);

        private static uint SPI_GETPLATFORMTYPE = 0x0101;

        public override bool Initialize()
        {
            isWinCE = IsWinCE();
            if(isWinCE) return InitCE();
            else return InitM();
        }

        private bool IsWinCE()
        {
            StringBuilder sbPlatformType = new StringBuilder(200);
            SystemParametersInfo(SPI_GETPLATFORMTYPE, 200, sbPlatformType, 0);
            string platformType = sbPlatformType.ToString();
            // Only the name POCKETPC, compared case-insensitively, selects the KScanbarNet path;
            // any other answer selects the CE path.
            if (platformType.ToUpper() == "POCKETPC")
                return false;
            else
                return true;
        }

        private bool InitCE()
        {

            try
            {
                
                // A second Initialize without Terminate returns false. The reader is assigned
                // before ScanInit runs, so it also stays set when ScanInit returns a non-zero
                // failure code.
                if (dotelReaderCE != null)
                    return false;

                dotelReaderCE = new MCSSLibNet.ScannerControl();
                dotelReaderCE.ScannerDataEvent += new MCSSLibNet.ScannerDataDelegate(dotelReader_BarcodeReadCE);

                if (dotelReaderCE.ScanInit() != 0)
                    return false;
                dotelReaderCE.RegisterRecieveForm();
                dotelReaderCE.UseResumeMsg(true);
            }
            catch (Exception ex)
            {
                // Any SDK exception is wrapped again with only its message, so the caller sees the
                // text but not the original exception type.
                throw new Exception("Exception 1: " + ex.Message);
            }

            return true;
        }

        public override void SoftTrigger()
        {
            if (isWinCE)
            {
                if (dotelReaderCE == null)
                    return;

                // Cancels any read still pending on the CE reader before starting a new one; the
                // Pocket PC branch starts its read without this step.
                Stop();
                dotelReaderCE.ScanRead();
            }
            else
            {
                if (dotelReaderM == null)
                    return;

                dotelReaderM.ScanRead();
            }
        }

        protected override Keys GetSoftKey()
        {
            if (isWinCE)
                return Keys.F22;
            else
                return Keys.F17;
        }

        private bool InitM()
        {
            if (dotelReaderM != null)
                return false;

            dotelReaderM = new KScanbarNet.ScannerControl();
            // The data handler is attached only after ScanOpen succeeds. On failure the reader
            // stays assigned, so Initialize keeps returning false until Terminate runs.
            if (!dotelReaderM.ScanOpen()) 
                return false;

            dotelReaderM.ScannerDataEvent += new KScanbarNet.ScannerDataDelegate(dotelReader_BarcodeReadM);
            return true;
        }

        /// <summary>
        /// Cancels any read, detaches the handler, closes the SDK object and drops the reader, so a
        /// later Initialize opens the scanner anew.
        /// </summary>
        public override void Terminate()
        {
            if (isWinCE)
            {
                if (dotelReaderCE != null)
                {
                    Stop();
                    // Removing with a freshly created delegate works because delegates compare
                    // equal by their target and method.
                    dotelReaderCE.ScannerDataEvent -= new MCSSLibNet.ScannerDataDelegate(dotelReader_BarcodeReadCE);
                    dotelReaderCE.ScanClose();
                    dotelReaderCE = null;
                }
            }
            else
            {
                if (dotelReaderM != null)
                {
                    Stop();
                    dotelReaderM.ScannerDataEvent -= new KScanbarNet.ScannerDataDelegate(dotelReader_BarcodeReadM);
                    dotelReaderM.ScanClose();
                    dotelReaderM = null;
                }
            }
        }

        private void dotelReader_BarcodeReadCE(object sender, MCSSLibNet.ScannerDataArgs bre)
        {
            OnBarcodeScan(new BarcodeScannerEventArgs(bre.ScanType, bre.ScanData));
        }

        private void dotelReader_BarcodeReadM(object sender, KScanbarNet.ScannerDataArgs bre)
        {
            OnBarcodeScan(new BarcodeScannerEventArgs(bre.ScanType, bre.ScanData));
        }

        /// <summary>
        /// Nothing to do here; reads are started by SoftTrigger.
        /// </summary>
        public override void Start()
        {
        }

        public override void Stop()
        {
            // Does nothing when the reader for the selected platform has not been created.
            if (isWinCE)
            {
                if (dotelReaderCE == null)
                    return;

                dotelReaderCE.ScanReadCancel();
            }
            else
            {
                if (dotelReaderM == null)
                    return;

                dotelReaderM.ScanReadCancel();

            }

        }

    }
}
