/*
 * Drives a fiscal printer over a serial port using two framings, and builds bill and invoice
 * files. The constructor only loads settings. Connect opens the port and stores the device number
 * parsed from a GET_FP_INFO reply, which session frames then embed. Every send pings first, then
 * frames the command (Normal: STX, length, counter, command, data, XOR checksum, ETX; Session:
 * MARK, FP_Number, command, checksum, LF), then writes and reads until a terminator.
 * PrintFile_Session compares document numbers before and after a session to detect a failed print.
 * CreateInvoice and CreateFiscalBill fill a BillInfo for Faktura_FP07, whose output SaveDocument
 * writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ysutils;

namespace LanlaTra
{
    public class ZekaFP
    {
        /// <summary>
        /// Protocol only chooses the reply terminator in SendCommand. LF and ETX are both 0x0A
        /// here, so both values currently read up to the same byte.
        /// </summary>
        private enum Protocol : byte
        {
            Standard = 0x01,
            Session = 0x02
        }

        #region Private members and constants
        /// <summary>
        /// Windows-1251 is single-byte, so every character maps to one byte and back.
        /// PrepareCommand relies on this to turn a command byte into a one-character string.
        /// </summary>
        private const string CommunicationEncoding = "WINDOWS-1251";

        private Encoding myEncoding;

        private SerialPort serialPort = null;


        private PrintMode ZekaPrintMode;

        private string ZekaFPDirPath;    // Път до директорията за файлове при печатане по BlueTooth

        #region Permanent and constant data

        private bool IsFiscal = true;

        private byte MARK = 0xaa;
        private byte LF = 0x0a;
        private byte SESSION_START = 0x61;
        private byte SESSION_CLOSE = 0x7a;
        private byte FREE_TEXT_SESSION = 0x54;
        private byte END_PAYMENT = 0x71;
        private byte SELL_SESSION = 0x70;

        private byte STX = 0x02;
        private byte ETX = 0x0a;
        private byte PING = 5;
        private byte WAIT_PRINTER = 4;
        private byte DOC_NUMBER = 0x71;
        private byte GET_FP_INFO = 0x60;
        private byte PRINT_COPY = 0x3a;

        /// <summary>
        /// Read only through NextNBL. The first frame gets 33, because GetCommandCounter increments
        /// before returning.
        /// </summary>
        private byte commandCounter = 32;
        /// <summary>
        /// Each read advances the counter as a side effect, so it must be read exactly once per
        /// frame.
        /// </summary>
        private byte NextNBL
        {
            get
            {
                return GetCommandCounter();
            }
        }



        #endregion

        /// <summary>
        /// Empty until Connect succeeds. Session frames sent before then carry no device number.
        /// </summary>
        private string FP_Number = "";
        #endregion

        /// <summary>
        /// The port is not opened here. serialPort stays null until Connect, so every send method
        /// fails if called before it.
        /// </summary>
        public ZekaFP(string optionsPath, bool isFiscal)
        {
            myEncoding = Encoding.GetEncoding(CommunicationEncoding);
            LoadZekaSettings(optionsPath);
            IsFiscal = isFiscal;
        }

        /// <summary>
        /// The finalizer closes a port the caller never disconnected, at whatever time the garbage
        /// collector runs it.
        /// </summary>
        ~ZekaFP()
        {
            Disconnect();
        }

        /// <summary>
        /// Свързва се към посочения порт.
        /// </summary>
        /// <param name="comPort">Име на COM порт.</param>
        /// <param name="speed">Скорост на комуникациите.</param>      
        public void Connect(string comPort, int speed)
        {
            try
            {
                // Closes any port this instance already opened before replacing it, so a reconnect
                // does not leave the old handle open.
                Disconnect();
                serialPort = new SerialPort(comPort, speed, Parity.None, 8, StopBits.One);
                serialPort.Encoding = myEncoding;
                serialPort.ReadBufferSize = 2048;
                serialPort.WriteBufferSize = 2048;
                serialPort.ReadTimeout = 4500;
                serialPort.WriteTimeout = 4500;

                if (!serialPort.IsOpen)
                    serialPort.Open();

                // The GET_FP_INFO reply comes back with its header and trailer stripped. Any
                // failure here closes the port and rethrows a plain Exception carrying only the
                // original message, as the other wrappers in this class do.
                FP_Number = GetFpNumber(SendCommand_Normal(PrepareCommand(GET_FP_INFO), "", false));
            }
            catch (Exception ex)
            {
                Disconnect();
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Прекратява комуникацията с устройството.
        /// </summary>
        public void Disconnect()
        {
            if (serialPort != null && serialPort.IsOpen)
                serialPort.Close();
        }


        /// <summary>
        /// Takes the text from index 2 up to, but not including, the last ';'. For example,
        /// "ab12345;x" yields "12345". An empty reply yields an empty number.
        /// </summary>
        private string GetFpNumber(string s)
        {
            if (s == "")
                return "";
            else
                return s.Substring(2, s.LastIndexOf(";") - 2);
        }

        /// <summary>
        /// Makes up to 10 attempts to write PING and read one byte, stopping early when the echo
        /// equals PING. Timeouts and read errors are swallowed and count as attempts. After 10
        /// misses the method returns normally, so the caller sends its command anyway.
        /// </summary>
        private void SendPing()
        {
            try
            {
                int i = 0;
                while (i < 10)
                {
                    try
                    {
                        serialPort.Write(PrepareCommand(PING));
                        Thread.Sleep(0);
                        byte b = 0;
                        b = Convert.ToByte(serialPort.ReadByte());
                        if (b == PING)
                        {
                            break;
                        }
                    }
                    catch
                    {
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }


        private string PrepareCommand(byte command)
        {
            byte[] bytes = new byte[] { command };
            return myEncoding.GetString(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Round-trips the text through the code page, so characters Windows-1251 cannot represent
        /// become '?'. The checksum is therefore computed over the bytes actually sent.
        /// </summary>
        private string PrepareText(string s)
        {
            Encoding e = Encoding.GetEncoding(CommunicationEncoding);
            byte[] bytes = e.GetBytes(s);
            return e.GetString(bytes, 0, bytes.Length);
        }


        /// <summary>
        /// XORs all bytes, then emits each nibble plus 0x30 as one character. For example, 0x5A
        /// gives 0x35 and 0x3A, so nibble 10 becomes ':' and not 'A'.
        /// </summary>
        private string CalcCheckSum(string command)
        {
            byte chk = 0;
            byte[] bytes = myEncoding.GetBytes(command);
            foreach (byte b in bytes)
                chk ^= b;
            byte res1 = (byte)(0x30 + (byte)(chk >> 4));
            byte res2 = (byte)(0x30 + (byte)(chk & 0x0F));
            return PrepareCommand(res1) + PrepareCommand(res2);
        }

        /// <summary>
        /// Подава команда към устройството да върне номера на текущия документ.
        /// </summary>
        private double GetDocumentNumber()
        {
            double res = 0;
            try
            {
                res = Convert.ToDouble(SendCommand_Normal(PrepareCommand(DOC_NUMBER), "", false));
                return res;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }


        public void PrintCopy()
        {
            // The reply is read but discarded.
            SendCommand_Normal(PrepareCommand(PRINT_COPY), "", false);
        }

        private double ExtractDocNumber(string s)
        {
            byte[] bytes = myEncoding.GetBytes(s);
            // Takes the 5 bytes after the first 'c', or from index 0 if there is none. For
            // example, "xc00123..." gives "00123", which parses to 123. Fewer than 5 bytes
            // available makes GetString throw.
            string temp = myEncoding.GetString(bytes, s.IndexOf('c') + 1, 5);
            if (temp == "")
                temp = "0";
            return Convert.ToDouble(temp);
        }


        /// <summary>
        /// Изчаква принтера да приключи с печата.
        /// </summary>
        private void WaitPrinter()
        {
            int sleepTimeOut = 500;
            try
            {
                byte b = 0;
                int tries = 0;
                // Polls with WAIT_PRINTER until any non-zero byte arrives, sleeping 500 ms after
                // each failed read. The tenth failed read or write in a row is thrown, so a
                // silent printer or a closed port does not block here forever.
                while (b == 0)
                {
                    try
                    {
                        serialPort.Write(PrepareCommand(WAIT_PRINTER));
                        Thread.Sleep(0);
                        // A zero reply keeps the loop polling immediately with no sleep, and it
                        // resets the failure count.
                        b = Convert.ToByte(serialPort.ReadByte());
                        tries = 0;
                    }
                    catch
                    {
                        if (++tries == 10) throw;
                        Thread.Sleep(sleepTimeOut);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            Thread.Sleep(100);
        }


        /// <summary>
        /// Изпраща команда "Потвърждение" към печалката.
        /// </summary>
        public void SendAck()
        {
            try
            {
                serialPort.Write(PrepareCommand(0x06));
                Thread.Sleep(0);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Печата подаден служебен файл.
        /// </summary>
        /// <param name="fileName">Пълен път до файла.</param>
        /// <param name="sum">Сумата за приключване на продажбата.</param>
        public void PrintFile_Session(string fileName, double sum)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException(string.Format("Файлът не е намерен.\n{0},  !", fileName));

            // Read before the session starts, so that the check after the close can tell whether
            // the printer issued a new document.
            double startNumber = GetDocumentNumber();
            double docNumber = startNumber;

            StreamReader reader = new StreamReader(fileName, myEncoding);

            string line = "";
            try
            {
                // Formats the sum with the current culture, then removes either separator, leaving
                // whole digits. For example, 12.5 becomes "000012.50" and then "00001250". Sums of
                // 1,000,000 or more give more than 8 digits.
                string sSum = sum.ToString("000000.00");
                sSum = sSum.Replace(".", "");
                sSum = sSum.Replace(",", "");

                SendCommand_Session(PrepareCommand(SESSION_START), false);

                // Each file line goes out as its own session frame, with its own ping and reply.
                while (!reader.EndOfStream)
                {
                    line = reader.ReadLine();
                    SendCommand_Session(line, false);
                }
                // Only fiscal devices get the payment frame. It is 11 zeros, the sum digits and
                // "20".
                if (IsFiscal)
                    SendCommand_Session(PrepareCommand(END_PAYMENT) + string.Format("00000000000{0}20", sSum), false);

                // delay is true here, so the reply is two raw, unstripped reads. ExtractDocNumber
                // searches that raw text for 'c'.
                string res = SendCommand_Session(PrepareCommand(SESSION_CLOSE), true);
                SendAck();

                docNumber = ExtractDocNumber(res);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Грешка при отпечатване на файла.\n{0}", ex.Message));
            }
            finally
            {
                reader.Close();
            }

            if (startNumber == docNumber || docNumber == 0)
                throw new ZekaDocumentException();


            //Възможно е да не дава грешка при проблем с печалката, като отпечата лоша сметка.
            //Ако номерата са еднакви се връща грешка.

            WaitPrinter();
        }




       //************************************************************************************



        /// <summary>
        /// Изпраща команда от "специална сесия".
        /// </summary>
        /// <param name="command">Команда.</param>
        /// <param name="delay">Дали да дава закъснение при комуникацията за извеждане на QR код.</param>
        private string SendCommand_Session(string command, bool delay)
        {
            if (!serialPort.IsOpen)
                throw new Exception("Комуникационничт порт не е отворен.");

            SendPing();

            try
            {
                // The checksum covers MARK and FP_Number as well as the command. Only the trailing
                // LF is outside it.
                string s = "";
                s += PrepareCommand(MARK);
                s += FP_Number;
                s += command;
                s += CalcCheckSum(PrepareText(s));
                s += PrepareCommand(LF);

                byte[] bytes = myEncoding.GetBytes(s);
                string data = myEncoding.GetString(bytes, 0, bytes.Length);

                return SendCommand(data, Protocol.Session, delay);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Изпраща команда от "обикновена сесия".
        /// </summary>
        /// <param name="command">Команда.</param>
        /// <param name="data">Данни.</param>
        /// <param name="delay">Дали да дава закъснение при комуникацията за извеждане на QR код.</param>
        private string SendCommand_Normal(string command, string data, bool delay)
        {
            if (!serialPort.IsOpen)
                throw new Exception("Комуникационничт порт не е отворен.");

            SendPing();

            try
            {
                string s = "";

                // The length character is 34 plus the command and data lengths. A one-character
                // command with no data gives code 35.
                s += ((char)(34 + command.Length + data.Length)).ToString();
                s += ((char)NextNBL).ToString();

                s = s + command + data;
                s += CalcCheckSum(PrepareText(s));
                // STX and ETX are added after the checksum, so they are not included in it.
                s = PrepareCommand(STX) + s + PrepareCommand(ETX);

                byte[] bytes = myEncoding.GetBytes(s);
                string data1 = myEncoding.GetString(bytes, 0, bytes.Length);

                string res = SendCommand(data1, Protocol.Standard, delay);

                return res;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        private byte GetCommandCounter()
        {
            commandCounter++;
            if (commandCounter < 32 || commandCounter > 159)
                commandCounter = 32;
            return commandCounter;
        }


        /// <summary>
        /// Изпраща командата към печалката.
        /// </summary>
        /// <param name="command">Команда.</param>
        /// <param name="pp">Протокол.</param>
        /// <param name="delay">Дали да дава закъснение при комуникацията за извеждане на QR код.</param>
        private string SendCommand(string command, Protocol pp, bool delay)
        {
            // A write failure shows a message box and returns an empty string instead of throwing,
            // so callers receive "" as the reply.
            try
            {
                serialPort.Write(command);
                Thread.Sleep(0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Грешка при изпращане на командата към принтера.\n{0}", ex.Message));
                return "";
            }

            List<byte> lb = new List<byte>();

            byte eot = 0;

            if (pp == Protocol.Session)
                eot = LF;
            else
                eot = ETX;


            int count = 1;

            // A delayed read uses a 5-second timeout and collects two terminated blocks. A normal
            // read uses 1 second and collects one block.
            if (delay)
            {
                serialPort.ReadTimeout = 5000;
                count = 2;
            }
            else
            {
                serialPort.ReadTimeout = 1000;
            }


            for (int i = 0; i < count; i++)
                lb.AddRange(ReadCommand(eot));


            string res = "";

            if (lb.Count > 0)
            {
                // Only undelayed replies lose their first 4 and last 3 bytes. A reply shorter than
                // 7 bytes makes RemoveRange throw.
                if (!delay)
                {
                    lb.RemoveRange(0, 4); // remove STX, NEXT, NBK and LOG
                    lb.RemoveRange(lb.Count - 3, 3); // remove LRC and ETX
                }

                // Each byte is cast straight to a char rather than decoded with myEncoding, so
                // bytes above 0x7F become U+0080 through U+00FF.
                foreach (byte b in lb)
                    res += ((char)b).ToString();
            }

            return res;
        }

        /// <summary>
        /// Collects bytes up to and including the terminator. A timeout discards the partial bytes
        /// and is rethrown as a plain Exception.
        /// </summary>
        private List<byte> ReadCommand(byte endOfTransmision)
        {
            List<byte> res = new List<byte>();

            try
            {
                byte i = 0;
                do
                {
                    i = Convert.ToByte(serialPort.ReadByte());
                    res.Add(i);
                }
                while (i != endOfTransmision);

                return res;
            }
            catch (TimeoutException ex)
            {
                throw new Exception(ex.Message);
            }
        }


        #region Invoice


        /// <summary>
        /// Печата фактура.
        /// </summary>
        /// <param name="aList">Списък стоки.</param>
        /// <param name="ExtraData">Информация за бележката</param>
        /// <param name="printPayedSum">признак да се печата платената сума</param>
        public ZekaFPResult CreateInvoice(TStockList aList, TExtraKasaData ExtraData, bool isFiscal, bool isFiscalPrinter, bool sessionMode, bool printPayedSum)
        {

            // Copies the invoice number and client fields from ExtraData. Stock lines that are
            // null or have an empty name are skipped. Each line's Sum becomes its unit price, and
            // the line price is quantity × Sum rounded to 2 places (3 × 1.2 gives 3.6).
            BillInfo bl = new BillInfo();

            bl.InvoiceNumber = ExtraData.InvoiceNumb; 

            bl.Client_Name = ExtraData.FirmName;
            bl.Client_IdNumber = ExtraData.FirmDanNumber;
            bl.Client_Bulstat = ExtraData.DanNumb;
            bl.Client_Address = ExtraData.ClientAddress;

            bl.StocksList = new List<StkInfo>();
            for (int i = 0; i < aList.Count; i++)
            {
                if (aList[i] != null && aList[i].StkName != "")
                {
                    bl.StocksList.Add(new StkInfo(aList[i].StkName, aList[i].Quantity, aList[i].Sum, Math.Round(aList[i].Quantity * aList[i].Sum, 2)));
                }
            }
            //с данъчна група "Б"
            bl.DDS_Percent = Global.DataSource.GetDdsPercent("Б");
            //Мястото на съставяне
            bl.Deal_Place = "";
            //датата
            bl.Deal_Date = DateTime.Now.ToString("dd.MM.yyyy г.");

            // Получил
            bl.Poluchil = ExtraData.Mol;

            // Съставил
            bl.Systavil = ExtraData.UserName;

            // PaySumNoResto is used when the paid sum should be printed, otherwise CashSum.
            bl.Payed = printPayedSum ? ExtraData.PaySumNoResto : ExtraData.CashSum;

            Faktura_FP07 currentBill = new Faktura_FP07(isFiscal, isFiscalPrinter, ref bl, sessionMode);
            double totalSum;
            try
            {
                totalSum = currentBill.CreateFaktura();
                return SaveDocument(ref currentBill, totalSum);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        #endregion


        #region Fiscal Bill

        public ZekaFPResult CreateFiscalBill(TStockList aList, TExtraKasaData ExtraData, bool isFiscal, bool isFiscalPrinter, bool sessionMode, bool printPayedSum)
        {
            // Checks the IsFiscal given to the constructor, not the isFiscal argument, which is
            // only passed on to Faktura_FP07.
            if (!IsFiscal)
                throw new Exception("Печата, който сте избрали не е фискален");

            // A fiscal bill carries only the stock lines, the issuer name and the paid sum. No
            // client, date or place fields are filled.
            BillInfo bl = new BillInfo();
            bl.StocksList = new List<StkInfo>();
            for (int i = 0; i < aList.Count; i++)
            {
                if (aList[i] != null && aList[i].StkName != "")
                {
                    bl.StocksList.Add(new StkInfo(aList[i].StkName, aList[i].Quantity, aList[i].Sum, Math.Round(aList[i].Quantity * aList[i].Sum, 2)));
                }
            }
            bl.Systavil = ExtraData.UserName;
            bl.Payed = printPayedSum ? ExtraData.PaySumNoResto : ExtraData.CashSum;

            Faktura_FP07 currentBill = new Faktura_FP07(isFiscal, isFiscalPrinter, ref bl, sessionMode);
       
            try
            {
                double totalSum = currentBill.CreateBillOnly();
                return SaveDocument(ref currentBill, totalSum);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        #endregion

        #region Save document methods


        /// <summary>
        /// Запазва документа във файл за печат.
        /// </summary>
        /// <param name="currentBill">Документ.</param>
        /// <param name="totalSum">Обща сума.</param>
        private ZekaFPResult SaveDocument(ref Faktura_FP07 currentBill, double totalSum)
        {

            // The Invoice flag stays false for both invoices and bills.
            ZekaFPResult res = new ZekaFPResult("", 0, false, false);
            try
            {

                string newFileName = "";
                // Only Bluetooth mode gets a file name, built with GetNextFreeFileName from
                // YSCashZeka.inp in ZekaFPDirPath. In any other mode SaveToFile receives "" and
                // the result's FileName stays "".
                if (ZekaPrintMode == PrintMode.pmBluetooth)
                    // Път до директорията за файлове при печатане по BlueTooth
                    newFileName = GlobalFunctions.GetNextFreeFileName(Path.Combine(ZekaFPDirPath, "YSCashZeka.inp"));

                currentBill.SaveToFile(newFileName);
                res.FileName = newFileName;
                res.TotalSum = totalSum;
                res.IsOK = true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return res;
        }

        #endregion

        #region Auxilary functions

        /// <summary>
        /// Both settings come from options.xml. A missing printing mode gives -1, which is cast to
        /// PrintMode without any check.
        /// </summary>
        private void LoadZekaSettings(string optionsPath)
        {
            //Настройките се четат от файла options.xml.

            XmlIniClass localXmlIni = new XmlIniClass(optionsPath + "\\options.xml");

            // Път до директорията за файлове при печатане по BlueTooth
            ZekaFPDirPath = localXmlIni.ReadString("fiskalOptions", "ZekaFPDirPath", "");

            // Начин на печатане
            ZekaPrintMode = (PrintMode)localXmlIni.ReadInt("fiskalOptions", "ZekaPrintingMode", -1);
        }

        #endregion
    }
}
