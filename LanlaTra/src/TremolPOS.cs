/*
 * Sends the lines of a text file, byte by byte, to a serial device. The constructor reads the port
 * name and baud rate from NotFiskalPrinter.ini under OptionPath, defaulting to COM1 and 9600, and
 * configures 8 data bits, no parity, one stop bit and 10-second timeouts. ProcessNonFiscalItems
 * then opens the port and loads every non-empty line into FSTRValues. It drains any pending input,
 * writes each stored line through ProcessSingleNonFiscalItem, and closes the port in a finally
 * block.
 */
namespace LanlaTra {
    using System;
    using System.Collections;
    using System.IO;
    using System.IO.Ports;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public class TremolPOS
    {
        private string fDataFileName;
        private SerialPort fSerialConnect;
        /// <summary>
        /// Lines stay in this list after a run. Each call to ProcessNonFiscalItems appends the
        /// file's lines and then sends the whole list from index 0.
        /// </summary>
        private ArrayList FSTRValues;

        public TremolPOS(string InDataFileName, string OptionPath)
        {
            string path = "";
            string portName = "";
            string baudrate = "";

            path = OptionPath + @"\NotFiskalPrinter.ini";
            ysutils.XmlIniClass iniFile = new ysutils.XmlIniClass(path);

            // Get the values
            portName = iniFile.ReadString("general", "COMPort", "COM1");
            baudrate = iniFile.ReadString("general", "Baudrate", "9600");
            fDataFileName = InDataFileName;
            fSerialConnect = new SerialPort();
            FSTRValues = new ArrayList();
            fSerialConnect.PortName = portName;
            // A non-numeric Baudrate makes Int32.Parse throw, and a value the SerialPort setter
            // rejects, such as 0, also throws. Both land in this catch and become one exception
            // with a user-facing message.
            try
            {
                fSerialConnect.BaudRate = Int32.Parse(baudrate);
            }
            catch
            {
                throw new Exception("Невалидна скорост на печат. Моля отидете в настройки на фискалния печат и коригирайте скоростта на печат.");
            }
            fSerialConnect.DataBits = 8;
            fSerialConnect.WriteBufferSize = 2048;
            fSerialConnect.ReadBufferSize = 2048;
            fSerialConnect.Parity = Parity.None;
            fSerialConnect.StopBits = StopBits.One;
            fSerialConnect.ReadTimeout = 10000;
            fSerialConnect.WriteTimeout = 10000;
        }

        /// <summary>
        /// Returns the character's code unchanged, except for codes 176 through 191, which are
        /// raised by 48 (176 becomes 224, 191 becomes 239). The caller passes the result to
        /// Convert.ToByte, so any code above 255 throws OverflowException.
        /// </summary>
        public static int GetByte_one(char ch)
        {
            int ch_numb = 0;
            ch_numb = Convert.ToInt32(ch);
            if (ch_numb == 176) return 224;
            else if (ch_numb == 177) return 225;
            else if (ch_numb == 178) return 226;
            else if (ch_numb == 179) return 227;
            else if (ch_numb == 180) return 228;
            else if (ch_numb == 181) return 229;
            else if (ch_numb == 182) return 230;
            else if (ch_numb == 183) return 231;
            else if (ch_numb == 184) return 232;
            else if (ch_numb == 185) return 233;
            else if (ch_numb == 186) return 234;
            else if (ch_numb == 187) return 235;
            else if (ch_numb == 188) return 236;
            else if (ch_numb == 189) return 237;
            else if (ch_numb == 190) return 238;
            else if (ch_numb == 191) return 239;
            return ch_numb;
        }

        public int ProcessNonFiscalItems()
        {
            string AllResult = "";
            int Status = 1;
            int n;
            int intByteRead;
            // A missing file shows a message and returns before the port is opened.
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
                    //1. зареждане в таблицата
                    string l1 = "";
                    StreamReader srfilereader;
                    try
                    {
                        // The file is decoded as UTF-7. ReadLine strips line terminators, so the
                        // LF appended to each stored line is the only separator the device
                        // receives, and blank lines are dropped entirely.
                        srfilereader = new StreamReader(fDataFileName, System.Text.Encoding.UTF7);
                        while (l1 != null)
                        {
                            l1 = srfilereader.ReadLine();
                            if (l1 != null && l1 != "") FSTRValues.Add(l1 + Convert.ToChar(0x0A));
                        }
                        srfilereader.Close();
                    }
                    catch (System.Exception er)
                    {
                        System.Windows.Forms.MessageBox.Show("Грешка при отварянето на файла");
                        return 1;
                    }
                    //изчакай ако в порта има нещо докато дойдеш на този ред
                    //са останали данни не знам какво
                    intByteRead = 0;
                    // Drains leftover input with a 100 ms timeout. The loop ends when ReadByte
                    // throws TimeoutException after 100 ms of silence, which the empty catch
                    // absorbs. The lowered timeout stays in effect for the rest of the run.
                    fSerialConnect.ReadTimeout = 100;
                    try
                    {
                        while (!(intByteRead < 0)) intByteRead = fSerialConnect.ReadByte();
                    }
                    catch
                    {
                    }

                    //2. процес на всеки запис
                    for (n = 0; n < FSTRValues.Count; n++)
                    {
                        // Once one item returns a status other than 1, the remaining items are
                        // skipped.
                        if (Status == 1) Status = ProcessSingleNonFiscalItem(n, ref AllResult);
                    }
                }
                return 1;
            }
            finally
            {
                // Runs whether Open, the file read or a write threw, so the port is released on
                // every exit.
                fSerialConnect.Close();
            }
        }

        private int ProcessSingleNonFiscalItem(int ItemNumb, ref string AllResult)
        {
            int Status = 0;
            string ItemToSend = (String)FSTRValues[ItemNumb];
            byte[] SomeBytes = new byte[1];
            for (int I = 0; I < ItemToSend.Length; I++)
            {
                // Each UTF-16 code unit is sent as exactly one byte after GetByte_one's mapping,
                // with no framing or acknowledgement read back.
                char Ch = Convert.ToChar(ItemToSend.Substring(I, 1));
                SomeBytes[0] = Convert.ToByte(GetByte_one(Ch));
                fSerialConnect.Write(SomeBytes, 0, 1);
                Thread.Sleep(0);
            }
            Status = 1;
            return Status;
        }
    }
}
