/*
 * Drives a serial receipt printer. The constructor checks and stores the printer profile, port
 * name and baud rate. Connect builds a SerialPort from the profile's settings, opens it, checks
 * readiness, sends the init and code page commands, and runs a status check if the profile
 * supports one. The formatting methods only build strings that hold command bytes decoded through
 * windows-1251, so callers can join them with text and send the result through PrintLine.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Threading;

namespace LanlaTra
{
    class POS_Printer_Class
    {
        private const string EncodingName = "windows-1251";

		private string ComPortName = "";

        private int BaudRate = 9200;

        public Encoding classEncoding = null;

        private SerialPort ComPort = null;

        public POS_PRINTER PrinterObject = null;

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="printerObject">Printer class</param>
        /// <param name="comPortName">Name of the port</param>
        /// <param name="baudRate">Baud rate of port</param>
        public POS_Printer_Class(POS_PRINTER printerObject, string comPortName, int baudRate)
        {
            try
            {
                if (printerObject == null)
                    throw new Exception("Не е зададен принтер.");

                if (comPortName == "")
                    throw new Exception("Не е зададен COM порт.");

                if (baudRate <= 0)
                    throw new Exception("Зададената скорост не е валидна.");

                PrinterObject = printerObject;
                ComPortName = comPortName;
                BaudRate = baudRate;

                classEncoding = Encoding.GetEncoding(EncodingName);
            }
            catch (Exception ex)
            {
                throw new Exception("POS_Printer_Class.Create: " + ex.Message);
            }
        }

        #endregion

        #region Open/Close Port

        /// <summary>
        /// Closes COM Port
        /// </summary>
        public void Disconnect()
        {
            // Only closes a port that is open; the field is then cleared, so Connect must be
            // called again before printing.
            if (ComPort.IsOpen)
                ComPort.Close();

            ComPort = null;
        }

        /// <summary>
        /// Connects to initialize COM port
        /// </summary>
        public void Connect()
        {
            try
            {
                // All settings are copied from the profile before Open, because they must be in
                // place when the port opens.
                ComPort = new SerialPort();

                ComPort.PortName = ComPortName;
                ComPort.BaudRate = BaudRate;
                ComPort.DataBits = (int)PrinterObject.GetDataBits();
                ComPort.WriteBufferSize = PrinterObject.GetWriteBufferSize();
                ComPort.ReadBufferSize = PrinterObject.GetReadBufferSize();
                ComPort.Parity = PrinterObject.GetParity();
                ComPort.StopBits = PrinterObject.GetStopBits();
                ComPort.ReadTimeout = PrinterObject.GetReadTimeOut();
                ComPort.WriteTimeout = PrinterObject.GetWriteTimeOut();
                ComPort.Handshake = PrinterObject.GetHandShake();

                if(!ComPort.IsOpen)
                    ComPort.Open();

                // Runs only after the port is open, since it writes to and reads from it.
                InitPrinter();

				// The status check runs only for profiles that also implement IPOS_Status.
				if (PrinterObject is IPOS_Status)
					((IPOS_Status)PrinterObject).CheckPrinterStatus(ComPort);
            }
            catch (Exception ex)
            {
                // On any failure an opened port is closed, and the error is rethrown with a
                // "Connect" prefix.
                if (ComPort != null && ComPort.IsOpen)
                    ComPort.Close();
                throw new Exception("POS_Printer_Class.Connect: " + ex.Message);
            }
        }

        /// <summary>
        /// Initialize Printer
        /// </summary>
        private void InitPrinter()
        {
            // Throws when the readiness check fails, so the init and code page commands are never
            // sent to a printer that is not ready.
            if( !IsPrinterReady())
                throw new Exception("Принтерът не е готов за печат.");

            ComPort.Write(new byte[] { 0x1B, 0x40 }, 0, 2);

            Thread.Sleep(0);

            SetCodePage();
        }

        /// <summary>
        /// Check if Printer is ready for print
        /// </summary>
        /// <returns>Is online and has no errors</returns>
        private bool IsPrinterReady()
        {
            // Sends a two-byte query, then reads reply bytes, skipping any equal to 10. It returns
            // false only when the first other byte is 1. ReadByte blocks up to ReadTimeout and
            // throws on timeout, which Connect wraps.
            ComPort.Write(new byte[] { 0x1B, 0x76 }, 0, 2);

            Thread.Sleep(0);
            byte printerStatus = 10;
            do
            {
                printerStatus = Convert.ToByte(ComPort.ReadByte());
            }
            while (printerStatus == 10);

            return printerStatus != 1;
        }

        /// <summary>
        /// Set printer codepage
        /// </summary>
        private void SetCodePage()
        {
            // The third byte is the code page number from the profile, so each printer class
            // decides which table is used.
            ComPort.Write(new byte[] { 0x1B, 0x74, PrinterObject.GetCodePage() }, 0, 3);
            Thread.Sleep(0);
        }

        #endregion

        #region Print Functions

        /// <summary>
        /// Send command to Printer
        /// </summary>
        /// <param name="command">Command</param>
        public void PrintLine(string command)
        {
            // An empty command writes the port's NewLine; anything else is encoded and written
            // using the string's length as the byte count.
            if(command == "")
                ComPort.WriteLine("");
            else
                ComPort.Write(classEncoding.GetBytes(command), 0, command.Length);

            Thread.Sleep(0);
        }

        /// <summary>
        /// Set text position on the line
        /// </summary>
        /// <param name="position">Position</param>
        /// <returns>Command</returns>
        public string SetPrintPosition(TextPosition position)
        {
            // The three command bytes become a string so they can be joined with text before
            // PrintLine encodes them again.
            return classEncoding.GetString( new byte [] { 0x1B, 0x61, (byte)position }, 0, 3);
        }

        /// <summary>
        /// Print text
        /// </summary>
        /// <param name="text">Text</param>
        /// <returns>Command</returns>
        public string PrintText(string text)
        {
            // Encoding and decoding through windows-1251 replaces characters that this code page
            // cannot represent.
            Encoding encoding = Encoding.GetEncoding(EncodingName);
            byte[] s = encoding.GetBytes(text);
            return classEncoding.GetString(s, 0, s.Length);
        }

        /// <summary>
        /// Print document
        /// </summary>
        /// <returns>Command</returns>
        public string PrintDocument()
        { 
            return classEncoding.GetString(new byte[]{0x1B, 0x64, 0x02}, 0, 3);
        }

        /// <summary>
        /// Print text underline
        /// </summary>
        /// <param name="status">Status</param>
        /// <returns>Command</returns>
        public string TextUnderline(OptionStatus status)
        { 
            return classEncoding.GetString(new byte[] { 0x1B, 0x2D, (byte)status }, 0, 3);
        }

        /// <summary>
        /// Print in DoubleStrike mode
        /// </summary>
        /// <param name="status">Status</param>
        /// <returns>Command</returns>
        public string TextDoubleStrike(OptionStatus status)
        {
            return classEncoding.GetString(new byte[] { 0x1B, 0x47, (byte)status }, 0, 3);
        }

        /// <summary>
        /// Print Emphasized text
        /// </summary>
        /// <param name="status">Status</param>
        /// <returns>Command</returns>
        public string TextEmphasized(OptionStatus status)
        {
            return classEncoding.GetString(new byte[] { 0x1B, 0x45, (byte)status }, 0, 3);
        }

        /// <summary>
        /// Print Invert text
        /// </summary>
        /// <param name="status">Status</param>
        /// <returns>Command</returns>
        public string TextInvert(OptionStatus status)
        {
            return classEncoding.GetString(new byte[] { 0x1D, 0x42, (byte)status }, 0, 3);
        }

        /// <summary>
        /// Set spacing
        /// </summary>
        /// <param name="space">Spacing</param>
        /// <returns>Command</returns>
        public string TextSpacing(byte space)
        {
            return classEncoding.GetString(new byte[] { 0x1B, 0x20, space }, 0, 3);
        }

        /// <summary>
        /// Print double width / height
        /// </summary>
        /// <param name="doubleHeight">Double height</param>
        /// <param name="doubleWidth">Double width</param>
        /// <returns></returns>
        public string SetTextSize(bool doubleHeight, bool doubleWidth)
        {
            byte result = 0x00;
            // Example: double height and double width together give 0x01 | 0x10 = 0x11.
            result |= (byte)(doubleHeight ? 0x01 : 0);
            result |= (byte)(doubleWidth ? 0x10 : 0);
            return classEncoding.GetString(new byte[] { 0x1D, 0x21, result }, 0, 3);
        }

        /// <summary>
        /// Print barcode
        /// </summary>
        /// <param name="text">Barcode text</param>
        /// <param name="tip">Barcode format</param>
        /// <returns>Command</returns>
        public string PrintBarcode(string text, BarcodeType tip)
        {
            // Empty text gives an empty string, so no barcode setup is sent.
            if (text == "") return "";

            string tmp = "";

			tmp += classEncoding.GetString(new byte[] { 0x1D, 0x68, 0x24 }, 0, 3);
            tmp += classEncoding.GetString(new byte[] { 0x1D, 0x77, 0x02 }, 0, 3);
            tmp += classEncoding.GetString(new byte[] { 0x1D, 0x48, 0x02 }, 0, 3);
            tmp += classEncoding.GetString(new byte[] { 0x1D, 0x66, 0x00}, 0, 3);

			tmp += classEncoding.GetString(new byte[] { 0x1D, 0x6b, (byte)tip }, 0, 3);

			// Only CODE128 gets the two extra bytes written before the data.
			if (tip == BarcodeType.CODE128)
			{
				tmp += classEncoding.GetString(new byte[] { 0x7B, 0x42 }, 0, 2);
			}

			// The data is upper-cased, and a single 0x00 byte is appended after it.
			byte[] s = classEncoding.GetBytes(text.ToUpper());
			tmp += classEncoding.GetString(s, 0, s.Length);

            tmp += classEncoding.GetString(new byte[] { 0x00 }, 0, 1);

            return tmp;
        }

        /// <summary>
        /// New line - disabled, returns an empty command
        /// </summary>
        /// <returns></returns>
        public string AddNewLine()
        {
            // Returns an empty string, which PrintLine turns into a line break if it is sent on
            // its own.
            return "";
        }
        #endregion
    }
}
