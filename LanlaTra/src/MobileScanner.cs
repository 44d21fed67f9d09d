/*
 * Puts two handheld scanner libraries behind one interface and picks one on every call by
 * DataModule.MobileType: 1 uses MCSSLibNet, 2 uses KScanbarNet, and any other value makes the
 * calls do nothing. ScanInit must come first, because only it creates the library control that
 * ScanClose, ScanRead, ScanReadCancel and the type-1 setup calls use. MobileType must not change
 * between ScanInit and those calls.
 */
using System;
using System.Windows.Forms;
using MCSSLibNet;
using LanlaTra;
using KScanbarNet;


namespace LanlaTra
{
    public class MobileScanner
    {
        public Global DataModule=null;
        public MCSSLibNet.ScannerControl scanner_m3=null;
        public KScanbarNet.ScannerControl scanner_m3Mobile = null;



        public MobileScanner(Global DataMod)
        {
            DataModule = DataMod;
        }

        /// <summary>
        /// Creates the control for the current type and returns a status code. Type 1 passes the
        /// library's ScanInit result through, type 2 turns ScanOpen's true or false into 0 or -1,
        /// and other types return 0 without creating anything.
        /// </summary>
        public int ScanInit()
        {
            switch (DataModule.MobileType)
            {

                case 1:
                    scanner_m3 = new MCSSLibNet.ScannerControl();
                    return scanner_m3.ScanInit();
                case 2:
                    scanner_m3Mobile = new KScanbarNet.ScannerControl();
                    Boolean sst = scanner_m3Mobile.ScanOpen();
                    if (sst==true) return 0; else return -1;
                default:
                    return 0;
            }




        }
        public void ScanClose()
        {
            switch (DataModule.MobileType)
            {

                case 1:
                    scanner_m3.ScanClose();
                    break;
                case 2:
                    scanner_m3Mobile.ScanClose();
                    break;
                
                
            }




        }

        public void ScanRead()
        {
            switch (DataModule.MobileType)
            {

                case 1:
                    scanner_m3.ScanRead();
                    break;
                case 2:
                    scanner_m3Mobile.ScanRead();
                    break;


            }




        }
        public void ScanReadCancel()
        {
            switch (DataModule.MobileType)
            {

                case 1:
                    scanner_m3.ScanReadCancel();
                    break;
                case 2:
                    scanner_m3Mobile.ScanReadCancel();
                    break;


            }




        }

        /// <summary>
        /// Gives the hardware key that starts a scan on each device: F22 for type 1, F17 for type
        /// 2, and Keys.None when no type matches. Callers can compare it with a KeyDown key code.
        /// </summary>
        public Keys KeyActivateScanner()
        {
            switch (DataModule.MobileType)
            {

                case 1:
                    return Keys.F22;
                case 2:
                    return Keys.F17;

                default:
                    return Keys.None;
            }
        }

        /// <summary>
        /// Type 2 has no counterpart here, so this call and the sound and resume settings below
        /// only reach the type-1 library.
        /// </summary>
        public void RegisterRecieveForm()
        {
            switch (DataModule.MobileType)
            {

                case 1:
                    scanner_m3.RegisterRecieveForm();
                    break;
                case 2:
                    break;


            }

        }

        public void UseDefaultSound(Boolean bSound, String sndPath)
        {
            switch (DataModule.MobileType)
            {

                case 1:
                    scanner_m3.UseDefaultSound(bSound, sndPath);
                    break;
                case 2:
                    break;


            }
        }
    
        public void  UseResumeMsg(Boolean bResume)
        {
            switch (DataModule.MobileType)
            {

                case 1:
                    scanner_m3.UseResumeMsg(bResume);
                    break;
                case 2:
                    break;


            }
        
       }

        /// <summary>
        /// These expose the raw library controls; each stays null until ScanInit has run for its
        /// type.
        /// </summary>
        public MCSSLibNet.ScannerControl GetM3()
        {
            return this.scanner_m3;
        }
        public KScanbarNet.ScannerControl GetM3Mobile()
        {
            return scanner_m3Mobile;
        }
    }

}
