/*
 * Prints a payment receipt on the non-fiscal printer and keeps a copy so the last receipt can be
 * printed again. The constructor builds a POS_Printer_Class for the configured port and speed.
 * PrintSafeDocument asks that object for command strings, stores them in a file as lines of
 * decimal bytes, then connects and sends them for the requested number of copies. PrintLastSafeDoc
 * reads that file back and sends one copy. Errors are shown in message boxes rather than thrown to
 * the caller, and the printer is disconnected in a finally block after each print.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Reflection;

namespace LanlaTra
{
    class POS_Documents
    {
        /// <summary>
        /// Stays null if the constructor fails; both print methods then show a message instead of
        /// printing.
        /// </summary>
        private POS_Printer_Class posPrinter = null;
        private Global DataModule = null;
        /// <summary>
        /// Set in the constructor to Data\LastKasDoc.txt beside the executable. Every save and
        /// reprint uses this one file, so each receipt replaces the previous one.
        /// </summary>
        private readonly string LastSafeDocPath = "";

        private POS_PRINTER GetActivePrinter(ref string comName, ref int speed)
        {
            // The printer model is always POS_MPT2; only the port and baud rate come from the
            // NotFiskalPrinter settings, passed back through the ref parameters.
            comName = DataModule.NotFiskalPrinter.COMPort;
            speed = DataModule.NotFiskalPrinter.Baudrate;
            return new POS_MPT2();
        }

        public POS_Documents(Global dataModule)
        {
            try
            {
                DataModule = dataModule;
                string comName = "";
                // Overwritten by GetActivePrinter with the configured baud rate before it is used.
                int speed = 9200;
                // CodeBase is a URI-style path (its LocalPath is the file's), and Data must already
                // exist or every save of the last receipt fails.
                LastSafeDocPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) + @"\Data\LastKasDoc.txt";
                posPrinter = new POS_Printer_Class(GetActivePrinter(ref comName, ref speed), comName, speed);
            }
            catch (Exception e)
            {
                // The error is only shown: posPrinter stays null and the object is still created.
                MessageBox.Show(e.Message);
            }
        }

        #region SafeDocument
        public void PrintSafeDocument(List<SafeDocumentInfo> info, string clientName, string operatorName, int copies)
        {
            try
            {
                // Checked first so that a failed constructor shows up as a readable message
                // instead of a null dereference.
                if (posPrinter == null) throw new Exception("Принтерът не е инициализиран успешно.");
                double totalSum = 0.00;
                List<string> commandList = new List<string>();
                // Each call returns a command string rather than printing anything; nothing
                // reaches the printer until PrintDocument sends the list.
                commandList.Add(posPrinter.SetPrintPosition(TextPosition.tpCenter));
                commandList.Add(posPrinter.SetTextSize(false, true));
                commandList.Add(posPrinter.PrintText("РАЗПИСКА"));
                commandList.Add(posPrinter.SetTextSize(false, false));
                commandList.Add(posPrinter.AddNewLine());
                commandList.Add(posPrinter.AddNewLine());
                commandList.Add(posPrinter.SetPrintPosition(TextPosition.tpLeft));
                commandList.Add(posPrinter.PrintText("Платено от:"));
                commandList.Add(posPrinter.AddNewLine());
                commandList.Add(posPrinter.TextDoubleStrike(OptionStatus.Activate));
                commandList.Add(posPrinter.PrintText(clientName));
                commandList.Add(posPrinter.TextDoubleStrike(OptionStatus.Deactivate));
                commandList.Add(posPrinter.AddNewLine());
                commandList.Add(posPrinter.AddNewLine());

                // One line per document, with the date on the left and the amount right-aligned by
                // FormatTextForPrint using spaces.
                for (int i = 0; i < info.Count; i++)
                {
                    commandList.Add(posPrinter.PrintText(FormatTextForPrint(
                        String.Format("Док. от {0:dd.MM.yyyy}", info[i].DocDate), info[i].Payed, " ")));
                    commandList.Add(posPrinter.AddNewLine());
                    // Each payment is rounded to cents before it is added, so the total is built
                    // from cent values; for example 10.50, 4.25 and 5 give 19.75.
                    totalSum += Math.Round(info[i].Payed, 2);
                }
                
                commandList.Add(posPrinter.AddNewLine());
                commandList.Add(posPrinter.PrintText(String.Format("Получил сумата: ")));
                commandList.Add(posPrinter.AddNewLine());

                commandList.Add(posPrinter.PrintText(operatorName));
                commandList.Add(posPrinter.AddNewLine());

                commandList.Add(posPrinter.PrintText(String.Format("Дата: {0:dd.MM.yyyy} г.", DateTime.Now)));
                commandList.Add(posPrinter.AddNewLine());
                commandList.Add(posPrinter.AddNewLine());

                commandList.Add(posPrinter.SetTextSize(true, false));
                commandList.Add(posPrinter.PrintText(FormatTextForPrint(String.Format("Обща сума"),
                    totalSum, ".")));
                commandList.Add(posPrinter.AddNewLine());
                commandList.Add(posPrinter.SetTextSize(false, false));

                commandList.Add(posPrinter.PrintDocument());

                // Saved before connecting, so the receipt can still be reprinted if connecting or
                // printing fails.
                SerializationCustomFile(commandList);

                posPrinter.Connect();
                PrintDocument(commandList, copies);
                SerializationCustomFile(commandList);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                // Runs on every path, including a failed Connect.
                if (posPrinter != null) posPrinter.Disconnect();
            }
        }

        private void SerializationCustomFile(List<string> commandList)
        {
            StreamWriter twClasses = null;
            try
            {
                twClasses = new StreamWriter(LastSafeDocPath);

                foreach (string command in commandList)
                {
                    // Each command is turned into bytes with the printer's encoding and written as
                    // decimal values, each followed by '|', one command per line; for example,
                    // bytes 27 and 64 become 27|64|. The StreamWriter replaces the earlier file.
                    byte[] commandBytes = posPrinter.classEncoding.GetBytes(command);
                    string output = "";
                    for (int i = 0; i < commandBytes.Length; i++)
                    {
                        output += "" + commandBytes[i] + "|";
                    }
                    twClasses.WriteLine(output);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                if (twClasses != null) twClasses.Close();
            }
        }

        private List<string> DeSerializationCustomFile()
        {
            StreamReader twClasses = null;
            List<string> commandList = new List<string>();
            try
            {
                if (!File.Exists(LastSafeDocPath))
                    throw new Exception("Не е открит, файл за печат.");

                twClasses = new StreamReader(LastSafeDocPath, posPrinter.classEncoding);

                while (!twClasses.EndOfStream)
                {
                    // The trailing '|' leaves an empty last element after Split, hence Length - 1;
                    // an empty line gives a zero-length command.
                    string[] bytes = twClasses.ReadLine().Split('|');
                    byte[] commandBytes = new byte[bytes.Length - 1];
                    for (int i =0;i<bytes.Length - 1;i++)
                    {
                        commandBytes[i] = byte.Parse(bytes[i]);
                    }
                    // Decoded with the same printer encoding that was used for writing, so the
                    // strings come back as they were built.
                    commandList.Add(posPrinter.classEncoding.GetString(commandBytes, 0, commandBytes.Length));
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                if (twClasses != null) twClasses.Close();
            }
            // Never null: a missing file or an unparsable number is shown as a message, and
            // whatever lines were read before it are returned.
            return commandList;
        }
        private void SerializeLastDocument(List<string> myList)
        {

            MessageBox.Show(LastSafeDocPath);
            XmlWriter twClasses = null;
            try
            {
                
                // Writes the list as XML to the same path as the byte-line format, so the file
                // holds whichever format was written last.
                twClasses = XmlWriter.Create(LastSafeDocPath);

                XmlSerializer twClassSerializer1 = new XmlSerializer(typeof(List<string>));
                twClassSerializer1.Serialize(twClasses, myList);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                if (twClasses != null) twClasses.Close();
            }
        }
        private List<string> DeserializeLastDoc()
        {
            List<string> list = null;
            MessageBox.Show(LastSafeDocPath);
            XmlReader twClasses = null;
            try
            {

                if (!File.Exists(LastSafeDocPath))
                    throw new Exception("Не е открит, файл за печат.");

                twClasses = XmlReader.Create(LastSafeDocPath);

              XmlSerializer twClassSerializer1 = new XmlSerializer(typeof(List<string>));
              list = (List<string>)twClassSerializer1.Deserialize(twClasses);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                if (twClasses != null) twClasses.Close();
            }
            // Null when the file is missing or its XML cannot be read.
            return list;
        }
        #endregion SafeDocument

        public void PrintLastSafeDoc()
        {
            List<string> commandList = null;
            try
            {
                commandList = DeSerializationCustomFile();

                // DeSerializationCustomFile returns an empty list rather than null when the file
                // is missing, so the printer is still connected and sent no lines.
                if (posPrinter == null || commandList == null) return;
                posPrinter.Connect();

                PrintDocument(commandList, 1);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                if (posPrinter != null) posPrinter.Disconnect();
            }
        }
        private void PrintDocument(List<string> commandList, int copies)
        {
            try
            {
                // The whole list is sent once per copy, in order; a copies value of zero or less
                // sends nothing.
                for (int j = 0; j < copies; j++)
                {
                    for (int i = 0; i < commandList.Count; i++)
                    {
                        posPrinter.PrintLine(commandList[i]);
                    }
                }
            }
            catch
            {
                // Rethrows unchanged, so the calling method shows the message and still
                // disconnects in its finally block.
                throw;
            }
        }
        private string FormatTextForPrint(string text, double price, string fillChar)
        {
            string result = text;
            // The line width in characters comes from the printer model.
            int symbolsAtLine = posPrinter.PrinterObject.GetSymbolsPerLine();
            // The en-US culture keeps '.' as the decimal separator whatever the device culture is,
            // and F2 always gives two decimals.
            string priceFormat = price.ToString("F2",System.Globalization.CultureInfo.CreateSpecificCulture("en-US").NumberFormat);

            int priceSymbolsCount = priceFormat.Length;
            // Pads with fillChar up to the price's column. Example: with 32 columns, the text
            // 'Обща сума' (9 characters) and the price 19.75 ('19.75', 5 characters), it adds 18
            // dots and then the price, 32 characters in all. Text that already reaches that column
            // is returned without the price.
            if (result.Length < symbolsAtLine - priceSymbolsCount)
            {
                for (int i = result.Length; i < symbolsAtLine - priceSymbolsCount; i++)
                    result += fillChar;

                result += priceFormat;
            }
            return result;
        }
    }
}
