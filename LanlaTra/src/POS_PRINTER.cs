using System.IO.Ports;


namespace LanlaTra
{
    /// <summary>
    /// Base class for POS printer port settings
    /// </summary>
    /// 

    abstract class POS_PRINTER
    {
        /// <summary>
        /// ReadTimeout for PosPrinter port: initial - 500 ms, only ms
        /// </summary>
        /// <returns></returns>
        public virtual int GetReadTimeOut() 
        { 
            // POS_Printer_Class.Connect reads every getter here each time it opens the port, so a
            // derived printer overrides only what differs. IsPrinterReady waits on ReadByte, so
            // this is how long Connect waits for a status byte before SerialPort throws a
            // TimeoutException.
            return 500; 
        }
        /// <summary>
        /// WriteTimeout for PosPrinter port: initial - 300 ms
        /// </summary>
        /// <returns></returns>
        public virtual int GetWriteTimeOut() 
        {
            // A write still blocked after this many milliseconds throws a TimeoutException from
            // SerialPort.
            return 300;
        }

        /// <summary>
        /// Initial size of receive buffer : 2048
        /// </summary>
        /// <returns>Receive buffer size</returns>
        public virtual int GetReadBufferSize() 
        { 
            return 2048; 
        }

        /// <summary>
        /// Initial size of transmit buffer : 2048
        /// </summary>
        /// <returns>Transmit buffer</returns>
        public virtual int GetWriteBufferSize() 
        { 
            return 2048; 
        }

        /// <summary>
        /// Check parity. For POSPrinter, Parity = None;
        /// </summary>
        /// <returns>Parity</returns>
        public virtual Parity GetParity() 
        {  
            return Parity.None; 
        }

        /// <summary>
        /// StopBits. Initial - 1
        /// </summary>
        /// <returns></returns>
        public virtual StopBits GetStopBits() 
        {  
            return StopBits.One; 
        }

        /// <summary>
        /// Handshake mode. Initial - None
        /// </summary>
        /// <returns></returns>
        public virtual Handshake GetHandShake() 
        {  
            return Handshake.None; 
        }

        /// <summary>
        /// DataBits on serial line. POS printer - 8
        /// </summary>
        /// <returns>Databits</returns>
        public virtual byte GetDataBits() 
        {
            // The value is cast to int when it is assigned to SerialPort.DataBits in Connect.
            return 8; 
        }

        /// <summary>
        /// Get characters per line
        /// </summary>
        /// <returns>Symbols</returns>
        public abstract byte GetSymbolsPerLine();

        /// <summary>
        /// Get codepage number, must be defined by derived class.
        /// </summary>
        /// <returns></returns>
        public abstract byte GetCodePage();

        /// <summary>
        /// Set Chars/line for derived printer class
        /// </summary>
        /// <param name="symbols"></param>
        public abstract void SetSymbolPerLine(byte symbols);
    }
}
