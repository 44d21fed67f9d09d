/*
 * Sends lines from a text file to a printer on a serial port as framed packets. The constructor
 * picks port and baud from a settings file chosen by TPrintMode and pads the printer code to six
 * characters. ProcessItems and ProcessNonFiscalItems open the port, load the file's lines into
 * FSTRValues and drain stale input, then call the matching single-item method for each line. Each
 * single-item method first needs SendPing to get its byte echoed, then writes 0x02, a length byte,
 * a sequence byte, the payload, two check bytes and 0x0A. GetECRCode and both Process methods
 * close the port in finally blocks.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Data.Common;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using ysutils;

using LanlaTra.WebReference;
namespace LanlaTra
{
    public class Zeka
    {
        private string fDataFileName;
        private SerialPort fSerialConnect;
        private string fPrinterCode;

        /// <summary>
        /// Filled by the Process methods and only ever appended to, so calling one again on the
        /// same instance resends the earlier lines as well. Each entry's index is its packet
        /// sequence number.
        /// </summary>
        private ArrayList FSTRValues;

        /// <summary>
        /// Fiscal mode reads fiskalOptions ZekaCOMPort and ZekaBaudrate from options.xml, and POS
        /// mode reads general COMPort and Baudrate from NotFiskalPrinter.ini, both defaulting to
        /// COM1 and 9600. Any other mode leaves both strings empty. The port is only configured
        /// here, not opened.
        /// </summary>
        public Zeka(string InDataFileName, int InComPort, string InPrinterCode, string OptionPath, TPrintMode PrintMode)
        {
            string FilePath = "";
            string ComPortString = "";
            string BaudRateString = "";
            if (PrintMode == TPrintMode.pmFiscal)
            {
                FilePath = OptionPath + "\\options.xml";
                XmlIniClass ups = new XmlIniClass(FilePath);
                ComPortString = ups.ReadString("fiskalOptions", "ZekaCOMPort", "COM1");
                BaudRateString = ups.ReadString("fiskalOptions", "ZekaBaudrate", "9600");
            }
            else if (PrintMode == TPrintMode.pmPOS)
            {
                FilePath = OptionPath + "\\NotFiskalPrinter.ini";
                XmlIniClass ups = new XmlIniClass(FilePath);
                ComPortString = ups.ReadString("general", "COMPort", "COM1");
                BaudRateString = ups.ReadString("general", "Baudrate", "9600");
            }

            fDataFileName = InDataFileName;
            fPrinterCode = InPrinterCode;            
            while (fPrinterCode.Length < 6) { fPrinterCode = "0" + fPrinterCode; };
            fSerialConnect = new SerialPort();

            FSTRValues = new ArrayList();

            fSerialConnect.PortName = ComPortString;
            try
            {
                // A non-numeric baud string is replaced by an exception carrying a user message.
                fSerialConnect.BaudRate = Int32.Parse(BaudRateString);
            }
            catch
            {                
                throw new Exception("Невалидна скорост на печат. Моля отидете в настройки на фискалния печат и коригирайте скоростта на печат.");                    
            }            
            fSerialConnect.DataBits = 8;
            fSerialConnect.WriteBufferSize = 2048;
            fSerialConnect.ReadBufferSize = 2048;
            fSerialConnect.Parity = Parity.None;
            fSerialConnect.StopBits = System.IO.Ports.StopBits.One;
            // Reads time out after 500 ms until a Process method sets 100 ms, which then stays for
            // the instance.
            fSerialConnect.ReadTimeout = 500;
            fSerialConnect.WriteTimeout = 500;
            
        }

        /// <summary>
        /// Maps the two-character hex text of a digit character to that digit: "35" gives "5". Any
        /// other text gives "0".
        /// </summary>
        private string TransferCode(string HexValue)
        {
            if ((HexValue == "30") | (HexValue == "31") | (HexValue == "32") | (HexValue == "33") | (HexValue == "34") | (HexValue == "35") | (HexValue == "36") | (HexValue == "37") | (HexValue == "38") | (HexValue == "39"))
                return HexValue.Substring(1, 1);
            else return "0";
        }

        /// <summary>
        /// Gets the single byte for the character from encodewin1251 and moves values above 191
        /// down by 64, so 200 becomes 136; values up to 191 pass through. The same value is both
        /// sent and folded into the check byte, so the two always agree.
        /// </summary>
        public int ASCIIToDec(char ASCIIChar)
        {
            byte B1 = encodewin1251.encode_win1251.GetByte_one(Convert.ToString(ASCIIChar));

            int r = Convert.ToInt32(B1);
            if (r > 191) r = r - 64;
            return r;
        }

        /// <summary>
        /// Builds uppercase hex by repeated division by 16: 171 gives "AB", 6 gives "06" after
        /// padding, and 300 gives the three-digit "12C". Zero gives "" because the loop never runs,
        /// so a zero reply byte adds only "x" to the reply text built by the send methods. A
        /// negative input makes Convert.ToByte throw.
        /// </summary>
        public string DecToHex(int DEcValue)
        {
            string result = "";
            while (DEcValue != 0)
            {
                result = GetSymbol(Convert.ToByte(DEcValue % 16)) + result;
                DEcValue = DEcValue / 16;
            }

            if (result.Length == 1) return "0" + result; else return result;
        }

        /// <summary>
        /// Returns the hex digit for 0 to 15 and "" for anything larger.
        /// </summary>
        public string GetSymbol(byte Input)
        {
            if (Input < 10) return Input.ToString();
            else
            {
                if (Input == 10) return "A";
                else
                    if (Input == 11) return "B";
                else
                        if (Input == 12) return "C";
                    else
                            if (Input == 13) return "D";
                        else
                                if (Input == 14) return "E";
                            else
                                    if (Input == 15) return "F";
                                else return "";
            }
        }

        /// <summary>
        /// Sends a fixed four-byte query and reads the reply: digit bytes, each followed by a zero
        /// byte. Only a result longer than six characters gives a code, taken from characters 1 to
        /// 6. Every other case returns "". The port is always closed on exit.
        /// </summary>
        public string GetECRCode()
        {
            string result = "";
            byte x = 0;
            // There is no catch, so a failed open or a read timeout propagates to the caller after
            // the finally block closes the port.
            try
            {
                if (!fSerialConnect.IsOpen) fSerialConnect.Open();
                if (fSerialConnect.IsOpen)
                {
                    byte[] buff = new byte[4];
                    buff[0] = 0xAA;
                    buff[1] = 0x3F;
                    buff[2] = 0x0D;
                    buff[3] = 0x0A;
                    fSerialConnect.Write(buff, 0, 4);

                    result = "";
                    // The first byte is read before the loop. Each loop test reads the following
                    // byte and continues only while it is zero, turning the previous byte into a
                    // digit by subtracting 48.
                    x = Convert.ToByte(fSerialConnect.ReadByte());
                    while (fSerialConnect.ReadByte() == 0)
                    {
                        int x1 = Convert.ToInt32(x);
                        int y = x1 - 48;
                        result += y.ToString();
                        x = Convert.ToByte(fSerialConnect.ReadByte());
                    }
                    if (result.Length > 6)
                    {
                        try
                        {
                            // Skips the first digit, so "12345678" gives "234567".
                            return result.Substring(1, 6);
                        }
                        catch
                        {
                            return "";
                        }
                    }
                }
                return "";
            }
            finally
            {
                if (fSerialConnect.IsOpen) fSerialConnect.Close();
            }
        }

        /// <summary>
        /// Loads every non-empty line of the file into FSTRValues, then sends them in order.
        /// Sending stops at the first line that does not return 1 (no echo, or the printer reports
        /// an error). The method returns 1 on every path that ends normally.
        /// </summary>
        public int ProcessItems()
        {
            string allResult = "";
            int ContinueRead = 1;
            // A missing file shows a message and returns 1 without opening the port.
            if (!System.IO.File.Exists(fDataFileName))
            {
                MessageBox.Show("Файлът не е намерен");
                return 1;
            }
            try
            {
                if (!fSerialConnect.IsOpen) fSerialConnect.Open();
                if (fSerialConnect.IsOpen)
                {

                    string TempString = "";

                    System.IO.StreamReader ParseFile;

                    try
                    {
                        // Lines are decoded as UTF-7 and empty lines are skipped, so no FSTRValues
                        // entry is empty.
                        ParseFile = new System.IO.StreamReader(fDataFileName, System.Text.Encoding.UTF7);
                        while (TempString != null)
                        {
                            TempString = ParseFile.ReadLine();
                            if ((TempString != null) && (TempString != ""))
                            {
                                FSTRValues.Add(TempString);
                            }
                        }
                        ParseFile.Close();
                        // Adds one extra entry, "0" followed by the character with code 42. Its
                        // character at index 1 is neither "2" nor "q", so ProcessSingleItem sends
                        // it like any other line.
                        FSTRValues.Add("0" + Convert.ToChar(42));
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Грешка при отварянето на файла");
                        // The port is already open here, and the finally block still closes it.
                        return 1;
                    }

                    int ReadByt = 0;
                    // Reads and drops bytes until a read times out and throws, so leftover input
                    // is not taken for a reply. The 100 ms timeout stays in effect for the sends.
                    fSerialConnect.ReadTimeout = 100;
                    try
                    {
                        while (ReadByt >= 0) ReadByt = fSerialConnect.ReadByte();
                    }
                    catch { }

                    // Once a single-item call returns anything but 1, the remaining items are
                    // skipped.
                    for (int i = 0; i < FSTRValues.Count; i++)
                    {
                        if (ContinueRead == 1)
                            ContinueRead = ProcessSingleItem(i, ref allResult);
                    }
                }
                // Also reached when the port did not open or sending stopped early, so this value
                // does not tell a stopped run from a complete one.
                return 1;
            }
            finally
            {
                fSerialConnect.Close();
            }
        }

        /// <summary>
        /// Same flow as ProcessItems but using ProcessSingleNonFiscalItem, and no extra entry is
        /// appended after the file's lines.
        /// </summary>
        public int ProcessNonFiscalItems()
        {
            string allResult = "";
            int ContinueRead = 1;
            if (!System.IO.File.Exists(fDataFileName))
            {
                MessageBox.Show("Файлът не е намерен");
                return 1;
            }

            try
            {
                if (!fSerialConnect.IsOpen) fSerialConnect.Open();
                if (fSerialConnect.IsOpen)
                {
                    string TempString = "";

                    System.IO.StreamReader ParseFile;

                    try
                    {
                        ParseFile = new System.IO.StreamReader(fDataFileName, System.Text.Encoding.UTF7);
                        while (TempString != null)
                        {
                            TempString = ParseFile.ReadLine();
                            if ((TempString != null) && (TempString != ""))
                            {
                                FSTRValues.Add(TempString);
                            }
                        }
                        ParseFile.Close();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Грешка при отварянето на файла");
                        return 1;
                    }

                    int ReadByt = 0;
                    fSerialConnect.ReadTimeout = 100;
                    try
                    {
                        while (ReadByt >= 0) ReadByt = fSerialConnect.ReadByte();
                    }
                    catch { }

                    for (int i = 0; i < FSTRValues.Count; i++)
                    {
                        if (ContinueRead == 1)
                            ContinueRead = ProcessSingleNonFiscalItem(i, ref allResult);
                    }
                }
                return 1;
            }
            finally
            {
                fSerialConnect.Close();
            }
        }

        /// <summary>
        /// Has no skip cases. It returns 0 only when the ping gets no echo; otherwise the reply is
        /// read and dropped and the result is 1. ProcessNonFiscalItems therefore stops only on a
        /// missing echo.
        /// </summary>
        private int ProcessSingleNonFiscalItem(int ItemNumb, ref string AllResult)
        {
            int Result = 0;

            byte ByteResult = Convert.ToByte(SendPing(0x05));
            if (ByteResult == 0) return 0;

            string str = (string)FSTRValues[ItemNumb];
            str = "0" + Convert.ToChar(0x37) + str;

            string ECRCommand = str.Substring(1, 1);

            // The "0" added above is cut off here, leaving the 0x37 character followed by the line
            // as the payload.
            str = str.Substring(1, str.Length - 1);

            // The length byte is the payload length plus 34 and the sequence byte is the index
            // plus 32. Convert.ToByte throws once a payload passes 221 characters or the index
            // passes 223.
            int tmpLen = str.Length + 2 + 32;
            int tmpNum = (ItemNumb) + 32;
            // The check byte starts as length XOR sequence, then XORs in every payload byte. For
            // example, a 3-character payload at index 0 starts from 37 XOR 32 = 5.
            byte CodeB = (byte)(tmpLen ^ tmpNum);
            char[] toChar = new char[str.Length];
            toChar = str.ToCharArray();
            for (int i = 0; i < str.Length; i++)
            {
                CodeB = Convert.ToByte(CodeB ^ ASCIIToDec(toChar[i]));
            }
            // Each nibble of the check byte is sent ORed with 0x30, so 0x5A goes out as 0x35 then
            // 0x3A.
            byte Beta = Convert.ToByte(CodeB >> 4 | 0x30);
            byte Alfa = Convert.ToByte(CodeB & 0x0F | 0x30);

            byte[] buf = new byte[1];

            buf[0] = 0x02;
            fSerialConnect.Write(buf, 0, 1);
            System.Threading.Thread.Sleep(0);

            buf[0] = Convert.ToByte(tmpLen);
            fSerialConnect.Write(buf, 0, 1);
            System.Threading.Thread.Sleep(0);

            buf[0] = Convert.ToByte(tmpNum);
            fSerialConnect.Write(buf, 0, 1);
            System.Threading.Thread.Sleep(0);
            for (int i = 0; i < str.Length; i++)
            {
                char Werta = Convert.ToChar(str.Substring(i, 1));
                byte Werta2 = Convert.ToByte(ASCIIToDec(Werta));
                buf[0] = Werta2;
                fSerialConnect.Write(buf, 0, 1);
                System.Threading.Thread.Sleep(0);
            }

            buf[0] = Beta;
            fSerialConnect.Write(buf, 0, 1);
            System.Threading.Thread.Sleep(0);

            buf[0] = Alfa;
            fSerialConnect.Write(buf, 0, 1);
            System.Threading.Thread.Sleep(0);

            buf[0] = 0x0A;
            fSerialConnect.Write(buf, 0, 1);
            System.Threading.Thread.Sleep(0);


            string TempStr = "";
            try
            {
                fSerialConnect.ReadTimeout = 100;
                // A byte is never negative, so the loop ends only when a read times out after 100
                // ms and throws.
                while (ByteResult >= 0)
                {
                    ByteResult = Convert.ToByte(fSerialConnect.ReadByte());
                    TempStr = TempStr + "x" + DecToHex(ByteResult);
                }
            }
            catch { }

            Result = 1;
            return Result;
        }

        /// <summary>
        /// Writes the byte up to 11 times, and after each write reads until the same byte comes
        /// back or a read times out. It returns the command on the first echo and 0 after 11
        /// misses, dropping other bytes read in between. Timing follows the port's current
        /// ReadTimeout.
        /// </summary>
        public int SendPing(int PingCommand)
        {
            byte result;

            byte[] buf = new byte[1];
            buf[0] = Convert.ToByte(PingCommand);

            for (int i = 0; i < 11; i++)
            {
                result = 0;
                fSerialConnect.Write(buf, 0, 1);

                try
                {
                }
                catch (Exception EX)
                {
                    MessageBox.Show(EX.Message + " error send " + PingCommand.ToString() + " - result - " + result.ToString());
                }
                while (result != PingCommand)
                {
                    try
                    {
                        result = Convert.ToByte(fSerialConnect.ReadByte());
                    }
                    catch
                    {
                        break;
                    }
                }

                if (result == PingCommand)
                {
                    return PingCommand;
                }
            }

            return 0;
        }

        /// <summary>
        /// Only a result of 1 lets ProcessItems continue. 0 means no ping echo or no 0x06 byte in
        /// the reply, and 2, 31, 33 or 34 stop the run. Lines whose second character is "2" or "q"
        /// return 1 after the ping without sending anything.
        /// </summary>
        public int ProcessSingleItem(int ItemNumb, ref string AllResult)
        {
            int Result = 0;

            byte ByteResult = Convert.ToByte(SendPing(0x05));
            if (ByteResult == 0) return 0;

            string str = (string)FSTRValues[ItemNumb];

            // Needs at least two characters; on a one-character line Substring throws, and nothing
            // in this method catches it.
            string ECRCommand = str.Substring(1, 1);

            if (ECRCommand == "2") return 1; // Зареждане
            else if (ECRCommand == 'q'.ToString()) return 1; //Ако командата е MSSQL
            else
            {

                bool CheckForLoyalty;
                // Lines whose second character is "5" get the special result rule at the end.
                if (str.Length >= 2) CheckForLoyalty = (str.Substring(1, 1) == '5'.ToString()); else CheckForLoyalty = false;

                // Only the first character is dropped, and the rest is framed exactly as in
                // ProcessSingleNonFiscalItem.
                str = str.Substring(1, str.Length - 1);

                int tmpLen = str.Length + 2 + 32;
                int tmpNum = (ItemNumb) + 32;
                byte CodeB = (byte)(tmpLen ^ tmpNum);

                char[] toChar = new char[str.Length];
                toChar = str.ToCharArray();
                for (int i = 0; i < str.Length; i++)
                {
                    CodeB = Convert.ToByte(CodeB ^ ASCIIToDec(toChar[i]));
                }
                byte Beta = Convert.ToByte(CodeB >> 4 | 0x30);
                byte Alfa = Convert.ToByte(CodeB & 0x0F | 0x30);

                byte[] buf = new byte[1];

                buf[0] = 0x02;
                fSerialConnect.Write(buf, 0, 1);
                System.Threading.Thread.Sleep(0);

                buf[0] = Convert.ToByte(tmpLen);
                fSerialConnect.Write(buf, 0, 1);
                System.Threading.Thread.Sleep(0);

                buf[0] = Convert.ToByte(tmpNum);
                fSerialConnect.Write(buf, 0, 1);
                System.Threading.Thread.Sleep(0);
                for (int i = 0; i < str.Length; i++)
                {
                    char Werta = Convert.ToChar(str.Substring(i, 1));
                    byte Werta2 = Convert.ToByte(ASCIIToDec(Werta));
                    buf[0] = Werta2;
                    fSerialConnect.Write(buf, 0, 1);
                    System.Threading.Thread.Sleep(0);
                }

                buf[0] = Beta;
                fSerialConnect.Write(buf, 0, 1);
                System.Threading.Thread.Sleep(0);

                buf[0] = Alfa;
                fSerialConnect.Write(buf, 0, 1);
                System.Threading.Thread.Sleep(0);

                buf[0] = 0x0A;
                fSerialConnect.Write(buf, 0, 1);
                System.Threading.Thread.Sleep(0);


                string TempStr = "";
                try
                {
                    fSerialConnect.ReadTimeout = 100;
                    while (ByteResult >= 0)
                    {
                        ByteResult = Convert.ToByte(fSerialConnect.ReadByte());
                        // Each byte adds "x" and two hex digits, so the reply 06 30 31 30 reads
                        // "x06x30x31x30".
                        TempStr = TempStr + "x" + DecToHex(ByteResult);
                    }
                }
                catch { }


                bool LoyaltyCardFail = false; //Ако има грешка при разпознаване на ЛЛСА карта

                // The 0x06 byte may be anywhere in the reply; without it Result stays 0.
                if (TempStr.IndexOf("x06") > -1) Result = 1;

                
                // A reply of fewer than four bytes has no status bytes to read.
                if (Result == 1 && TempStr.Length >= 12)
                {
                    string byteA, byteB;
                    // Position 7 holds the hex of the third reply byte and position 10 the fourth.
                    byteA = TempStr.Substring(7, 2);
                    byteB = TempStr.Substring(10, 2);
                    // The checks run in order and a later match wins: byteA "31" with byteB "33"
                    // gives 33, while byteA "34" beats byteB "33". Status "30","30" keeps 1 and
                    // only marks the loyalty failure.
                    if (byteA == "31") Result = 31; //Scan error                                
                    if (byteB == "33") Result = 33; // Writing NRAM
                    if (byteA == "34") Result = 34; // Printer error                                
                    if ((byteA + byteB) == "3030") LoyaltyCardFail = true;
                }

                // For a "5" line every outcome becomes 2 except the "3030" status, which keeps 1.
                // ProcessItems therefore stops after such a line unless that status came back.
                if (CheckForLoyalty)
                {
                    if (LoyaltyCardFail) Result = Result;
                    else
                        Result = 2;
                }

                return Result;
            }
        }
    }
}
