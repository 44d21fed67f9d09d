/*
 * Pays a client's open invoices on the Safe screen, then checks the database and the receipt
 * bytes. PosPrinter starts the printer script on a pty once for the class. Each SafeTests instance
 * inserts its own client owing 160 over two invoices, and Start writes the port and copy options
 * before the screen opens. Run hands a queue of steps to Screen, whose Next matches each step to
 * the form it needs and runs it there through BeginInvoke, recording snapshots and message texts
 * in seen. Receipts are read back from the bytes the script stored after printed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace tests
{
    using Button = System.Windows.Forms.Button;

    // The receipt printer stand-in (stubs/pos_printer.sh) on a pseudo-terminal of the tests' own.
    public sealed class PosPrinter : IDisposable
    {
        // Mono 6.8 sets DTR/RTS when it opens a port and gives up on a pty, which has no modem signals (ENOTTY); that
        // one call (set_signal) is pointed at a harmless one of the same library, as the stand-in's mono.config does.
        [DllImport("__Internal")]
        static extern void mono_dllmap_insert(IntPtr assembly, string dll, string func, string tdll, string tfunc);

        /// <summary>
        /// SafeTests.Start reads the length of Device + ".bin" at once, so the start verb must
        /// leave that file in place. The fresh temp folder keeps each fixture's path apart.
        /// </summary>
        public readonly string Device = Path.Combine(Path.GetTempPath(), "lanlatra_" + Guid.NewGuid().ToString("N"), "ttyPOS");

        public PosPrinter()
        {
            // IntPtr.Zero makes the mapping apply to every assembly. It is set before the script
            // starts and before any test opens the port.
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", "set_signal", "libMonoPosixHelper.so", "is_baud_rate_legal");
            Script("start");
        }

        public void Dispose()
        {
            Script("stop");
            Directory.Delete(Path.GetDirectoryName(Device), true);
        }

        void Script(string verb)
        {
            // Waits for the script to exit, so start has finished before the first test and stop
            // has finished before the folder is deleted.
            ProcessStartInfo p = new ProcessStartInfo("bash", Path.Combine(TestEnv.Repo, "stubs", "pos_printer.sh") + " " + verb) { UseShellExecute = false };
            p.EnvironmentVariables["LANLATRA_PRINTER"] = Device;
            Process.Start(p).WaitForExit();
        }
    }

    // The cash desk (Safe), opened from FormGeneral's button in a copy of LanlaTra in its own folder and AppDomain,
    // against the running service and work db, with the receipt printer stand-in on the serial port. Each test makes
    // a client of its own owing two invoices, 100.00 and 60.00. A timer works through the steps while the screen and
    // its dialogs are shown modally and answers message boxes.
    public class SafeTests : ScreenTest, IClassFixture<PosPrinter>
    {
        readonly string Printer;
        /// <summary>
        /// The unique name means "pick" finds only this test's client.
        /// </summary>
        readonly string name = "Каса " + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// A message box as Screen records it, with its "msg " prefix.
        /// </summary>
        readonly string fiscal = "msg Моля, издайте фискален бон!";
        int client, doc1, doc2;
        /// <summary>
        /// Size of the .bin file when the screen opens; Receipt skips everything before it.
        /// </summary>
        long printed;

        public SafeTests(PosPrinter printer)
        {
            Printer = printer.Device;
            // All three ids come from DOC_GEN in one block. The client owes 160 = 100 + 60 on two
            // open invoices (OP_FINISH 0), dated two days and one day back to match Doc(-2, 100)
            // and Doc(-1, 60).
            DataRow ids = TestEnv.Query("EXECUTE BLOCK (NAME VARCHAR(100) = @P0) RETURNS (CLIENT INTEGER, DOC1 INTEGER, DOC2 INTEGER) AS BEGIN" +
                " CLIENT = GEN_ID(DOC_GEN, 1); DOC1 = GEN_ID(DOC_GEN, 1); DOC2 = GEN_ID(DOC_GEN, 1);" +
                " INSERT INTO SELBUY (STK_IDNUMB, SB_ID, SB_FIRMNAME, SB_MONEY, SUB_ID, SB_CLIENTKIND, DELETED) VALUES (:CLIENT, :CLIENT, :NAME, 160, 0, 1, 'N');" +
                " INSERT INTO DOC (STK_IDNUMB, P_DOCTYPE, P_DOCNUMB, P_DOCDATE, P_DATE, STK_IDNUMB_SELBUY, SUB_ID, USER_IDNUMB, P_CASHSUM, P_PAYSUM, OP_FINISH)" +
                "  VALUES (:DOC1, 21, :DOC1, CURRENT_DATE - 2, CURRENT_DATE - 2, :CLIENT, 1, 1, 100, 0, 0);" +
                " INSERT INTO DOC (STK_IDNUMB, P_DOCTYPE, P_DOCNUMB, P_DOCDATE, P_DATE, STK_IDNUMB_SELBUY, SUB_ID, USER_IDNUMB, P_CASHSUM, P_PAYSUM, OP_FINISH)" +
                "  VALUES (:DOC2, 21, :DOC2, CURRENT_DATE - 1, CURRENT_DATE - 1, :CLIENT, 1, 1, 60, 0, 0);" +
                " SUSPEND; END", name).Rows[0];
            client = (int)ids[0]; doc1 = (int)ids[1]; doc2 = (int)ids[2];
        }

        Screen Start(bool askCopies)
        {
            // The options are written after Start<Screen> and before Open, so the opened screen
            // sees them.
            Screen screen = Start<Screen>("pda_safe");
            Directory.CreateDirectory(Path.Combine(dir, "Data"));
            new ysutils.XmlIniClass(Path.Combine(dir, "options", "NotFiskalPrinter.ini")).WriteString("general", "COMPort", Printer);
            ysutils.XmlIniClass options = new ysutils.XmlIniClass(Path.Combine(dir, "options", "options.xml"));
            // One copy by default; with askCopies the screen asks instead through NumbOfCopy,
            // which the "copies" step answers.
            options.WriteInt("KasaSettings", "KasOrderCnt", 1);
            options.WriteBool("KasaSettings", "KasOrderAsk", askCopies);
            printed = new FileInfo(Printer + ".bin").Length;
            screen.Open();
            return screen;
        }

        [Fact]
        public void APaymentGoesFromTheScreenToTheDatabaseAndTheReceiptPrinter()
        {
            string[] seen = Start(false).Run("client", "pick " + name, "snap", "pay", "snap", "print", "exit");
            // Before pay the snapshot shows the client, 160.00 and both invoices. After two fiscal
            // messages, the snapshot taken after pay shows the screen reset to "Избери контрагент"
            // and 0.00.
            Assert.Equal(new[] { name + "|160.00|" + Doc(-2, 100, "") + "|" + Doc(-1, 60, ""), fiscal, fiscal, "Избери контрагент|0.00" }, seen);

            // Paying makes one cash order document for the client, marked by KASOVORDERNUMB and
            // carrying the whole 160. SAFEMONEY gets one 160 entry for it, each invoice gets one
            // payment line and OP_FINISH 1, and the balance drops to 0.
            DataTable order = TestEnv.Query("SELECT STK_IDNUMB, P_CASHSUM FROM DOC WHERE STK_IDNUMB_SELBUY = @P0 AND KASOVORDERNUMB IS NOT NULL", client);
            Assert.Equal(1, order.Rows.Count);
            Assert.Equal(160.0, order.Rows[0][1]);
            Assert.Equal(1, TestEnv.Query("SELECT * FROM SAFEMONEY WHERE DOC_IDNUMB = @P0 AND MONEY = 160", order.Rows[0][0]).Rows.Count);
            Assert.Equal(doc1 + " 100 1; " + doc2 + " 60 1", Join(TestEnv.Query("SELECT P.OTLOZENOPLASHTANE_DOC_IDNUMB, P.PAY, D.OP_FINISH FROM PAYOTLOZENOPLASHTANE P" +
                " JOIN DOC D ON D.STK_IDNUMB = P.OTLOZENOPLASHTANE_DOC_IDNUMB WHERE P.DOC_IDNUMB = @P0 ORDER BY 1", order.Rows[0][0])));
            Assert.Equal(0.0, TestEnv.Scalar("SELECT SB_MONEY FROM SELBUY WHERE STK_IDNUMB = @P0", client));

            // The receipt, then "Печат" sends the same bytes again from Data\LastKasDoc.txt.
            string receipt = Receipt();
            // Equal halves mean the repeat matched byte for byte; code page 1251 maps each byte to
            // one character, so halving the characters halves the bytes.
            Assert.Equal(receipt.Substring(0, receipt.Length / 2), receipt.Substring(receipt.Length / 2));
            Assert.StartsWith("\u001bv\u001b@\u001bt\u0006\u001ba\u0001\u001d!\u0010РАЗПИСКА\u001d!\u0000\n\n\u001ba\u0000Платено от:\n\u001bG\u0001" + name + "\u001bG\u0000\n\n"
                + Line("Док. от " + Date(-2), 100, ' ') + "\n" + Line("Док. от " + Date(-1), 60, ' ') + "\n\nПолучил сумата: \nОператор\nДата: "
                + Date(0) + " г.\n\n\u001d!\u0001" + Line("Обща сума", 160, '.') + "\n\u001d!\u0000\u001bd\u0002", receipt);
        }

        [Fact]
        public void TheSumIsSpreadOverTheDocumentsInListOrderAndTheClientComesBack()
        {
            Screen screen = Start(false);
            // "keys 130" replaces the shown 160.00. 130 pays the older invoice's 100 and 30 of the
            // 60, so that line shows -30.00 and doc2 keeps OP_FINISH 0.
            string[] seen = screen.Run("client", "pick " + name, "keys 130", "snap", "pay", "exit");
            Assert.Equal(new[] { name + "|130|" + Doc(-2, 100, "") + "|" + Doc(-1, 60, "-30.00"), fiscal, fiscal }, seen);
            // Filtered by the client's invoices rather than by one cash order, this counts every
            // payment made on them.
            Assert.Equal(doc1 + " 100 1; " + doc2 + " 30 0", Join(TestEnv.Query("SELECT P.OTLOZENOPLASHTANE_DOC_IDNUMB, P.PAY, D.OP_FINISH FROM PAYOTLOZENOPLASHTANE P" +
                " JOIN DOC D ON D.STK_IDNUMB = P.OTLOZENOPLASHTANE_DOC_IDNUMB WHERE D.STK_IDNUMB_SELBUY = @P0 ORDER BY 1", client)));
            // Opened again, the screen shows the last client chosen and what is left to pay; with the sum keyed away to
            // nothing, taking the document off the list leaves the screen open.
            Assert.Equal(new[] { name + "|30.00|" + Doc(-1, 30, ""), name + "|" }, screen.Run("snap", "keys 1", "back", "remove 0", "snap", "exit"));
        }

        [Fact]
        public void AFailedPaymentIsRolledBackAndKeepsTheInput()
        {
            using (FbConnection conn = new FbConnection(new FbConnectionStringBuilder { DataSource = "127.0.0.1", Database = TestEnv.WorkDb, UserID = "SYSDBA", Password = "masterkey", Charset = "WIN1251" }.ToString()))
            {
                // Someone else holds the second invoice: its payment fails after the cash order and the first payment.
                conn.Open();
                FbTransaction other = conn.BeginTransaction();
                // Setting STATUS to itself changes nothing but locks doc2's row until the
                // transaction ends.
                FbCommand hold = new FbCommand("UPDATE DOC SET STATUS = STATUS WHERE STK_IDNUMB = @ID", conn, other);
                hold.Parameters.AddWithValue("@ID", doc2);
                hold.ExecuteNonQuery();
                string[] seen = Start(false).Run("client", "pick " + name, "pay", "snap", "exit");
                // Rolled back only after Run returns, so the lock lasts through the whole payment.
                other.Rollback();
                // With no snapshot before pay, the only one is seen[3], taken after the error and
                // still holding 160.00 and both invoices.
                Assert.Equal(4, seen.Length);
                Assert.StartsWith("msg Грешка при приключване: Грешка при плащане на документ: ", seen[2]);
                Assert.Equal(name + "|160.00|" + Doc(-2, 100, "") + "|" + Doc(-1, 60, ""), seen[3]);
            }
            // Nothing survives the failure: no cash order, no payment line even for doc1, the
            // balance back at 160 and no bytes printed.
            Assert.Equal(0, TestEnv.Query("SELECT * FROM DOC WHERE STK_IDNUMB_SELBUY = @P0 AND KASOVORDERNUMB IS NOT NULL", client).Rows.Count);
            Assert.Equal(0, TestEnv.Query("SELECT * FROM PAYOTLOZENOPLASHTANE WHERE OTLOZENOPLASHTANE_DOC_IDNUMB IN (@P0, @P1)", doc1, doc2).Rows.Count);
            Assert.Equal(160.0, TestEnv.Scalar("SELECT SB_MONEY FROM SELBUY WHERE STK_IDNUMB = @P0", client));
            Assert.Equal("", Receipt());
        }

        [Fact]
        public void TheCopiesAskedForArePrintedOnceEach()
        {
            // "remove 1" drops the second invoice, leaving 100.00; the copies dialog proposes 1
            // and is set to 2.
            string[] seen = Start(true).Run("client", "pick " + name, "remove 1", "snap", "pay", "copies 2", "exit");
            Assert.Equal(new[] { name + "|100.00|" + Doc(-2, 100, ""), fiscal, "copies Брой копя за печат 1" }, seen);
            Assert.Equal(doc1 + " 100", Join(TestEnv.Query("SELECT P.OTLOZENOPLASHTANE_DOC_IDNUMB, P.PAY FROM PAYOTLOZENOPLASHTANE P" +
                " JOIN DOC D ON D.STK_IDNUMB = P.OTLOZENOPLASHTANE_DOC_IDNUMB WHERE D.STK_IDNUMB_SELBUY = @P0", client)));
            string receipt = Receipt();
            // Split yields one more piece than there are matches, so subtracting 1 counts the
            // occurrences.
            Assert.Equal(2, receipt.Split(new[] { "РАЗПИСКА" }, StringSplitOptions.None).Length - 1);
            Assert.Equal(2, receipt.Split(new[] { Line("Обща сума", 100, '.') }, StringSplitOptions.None).Length - 1);
        }

        /// <summary>
        /// Dots in the pattern are literal, so dates read as day.month.year under any culture.
        /// </summary>
        static string Date(int days) { return DateTime.Today.AddDays(days).ToString("dd.MM.yyyy"); }

        static string Doc(int days, double unpaid, string rest)
        {
            return string.Format("Док. от {0}    {1:F2}    {2}", Date(days), unpaid, rest);
        }

        /// <summary>
        /// Pads to 32 characters: "Обща сума" with 160.00 gets 32 - 6 - 9 = 17 fill characters.
        /// </summary>
        static string Line(string text, double sum, char fill)
        {
            string s = sum.ToString("F2", CultureInfo.InvariantCulture);
            return text.PadRight(32 - s.Length, fill) + s;
        }

        // What the printer stand-in received since the test began, once it stops growing.
        string Receipt()
        {
            // Two reads 300 ms apart must agree before the bytes after printed are decoded with
            // code page 1251.
            long size;
            do { size = new FileInfo(Printer + ".bin").Length; Thread.Sleep(300); } while (size != new FileInfo(Printer + ".bin").Length);
            byte[] all = File.ReadAllBytes(Printer + ".bin");
            return Encoding.GetEncoding(1251).GetString(all, (int)printed, all.Length - (int)printed);
        }

        static string Join(DataTable t)
        {
            List<string> rows = new List<string>();
            // Invariant culture keeps decimals with a dot. A doc1 paid 100 and finished gives
            // "doc1 100 1", and rows are joined by "; ".
            foreach (DataRow r in t.Rows) rows.Add(string.Join(" ", Array.ConvertAll(r.ItemArray, v => Convert.ToString(v, CultureInfo.InvariantCulture))));
            return string.Join("; ", rows);
        }

        // Runs inside the test's AppDomain (see ScriptedScreen).
        public class Screen : ScriptedScreen
        {
            /// <summary>
            /// Raised before BeginInvoke and lowered in its finally: 0 with nothing in flight, and
            /// 1 while a Safe step waits on a dialog it opened.
            /// </summary>
            int busy;

            public Screen() : base("Каса") { }

            protected override void Next(object sender, EventArgs e)
            {
                Form top = null;
                // The last visible form in OpenForms counts as the top; nothing happens while only
                // general is shown.
                foreach (Form f in Application.OpenForms) if (f.Visible) top = f;
                if (top == null || top == general) return;
                // Only message boxes have msgbox_text. answered keeps a box that is still visible
                // on a later tick from being recorded twice.
                FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    if (answered.Contains(top)) return;
                    answered.Add(top);
                    seen.Add("msg " + text.GetValue(top));
                    top.DialogResult = DialogResult.OK;
                    return;
                }
                // Closes a form left 30 s without a matching step since the last one, so a stuck
                // script ends.
                if ((DateTime.Now - since).TotalSeconds > 30) { top.Close(); return; }
                // A step on the screen waits until the last one is done; a dialog's step comes while the screen's waits on it.
                if (steps.Count == 0 || busy != (top is LanlaTra.Safe ? 0 : 1)) return;
                // A step is a verb followed by its argument, with spaces inside the argument kept:
                // "pick Каса 1a2b3c4d" gives pick and the full client name.
                string step = steps.Peek(), verb = step.Split(' ')[0], arg = step.Substring(verb.Length).Trim();
                // pick needs SelectClient on top, copies needs NumbOfCopy, and any other verb
                // needs Safe; the step waits in the queue until then.
                string wants = verb == "pick" ? "SelectClient" : verb == "copies" ? "NumbOfCopy" : "Safe";
                if (top.GetType().Name != wants) return;
                steps.Dequeue();
                since = DateTime.Now;
                busy++;
                // An error a step raises is noted: Mono keeps a BeginInvoke'd delegate's exception to itself.
                top.BeginInvoke((MethodInvoker)delegate { try { Do(top, verb, arg); } catch (Exception ex) { seen.Add("error " + ex.Message); } finally { busy--; } });
            }

            void Do(Form form, string verb, string arg)
            {
                switch (verb)
                {
                    case "client": Field<Button>(form, "btnAddClient").PerformClick(); break;
                    case "pick": Field<TextBox>(form, "tbFind").Text = arg; form.AcceptButton.PerformClick(); break;
                    case "keys":
                        // Presses every panel1 button whose text is the character, one character
                        // at a time.
                        foreach (char ch in arg)
                            foreach (Control c in Field<Panel>(form, "panel1").Controls)
                                if (c.Text == ch.ToString()) ((Button)c).PerformClick();
                        break;
                    // button2 removes the document selected by index in lbDocs.
                    case "remove": Field<ListBox>(form, "lbDocs").SelectedIndex = int.Parse(arg); Field<Button>(form, "button2").PerformClick(); break;
                    case "back": Field<Button>(form, "btnBackSpace").PerformClick(); break;
                    case "pay": Field<Button>(form, "btnPay").PerformClick(); break;
                    case "print": Field<Button>(form, "button1").PerformClick(); break;
                    case "exit": Field<Button>(form, "btnCancelAll").PerformClick(); break;
                    case "copies":
                        NumericUpDown copies = Field<NumericUpDown>(form, "nudCopies");
                        // Notes the caption and the proposed count before changing it.
                        seen.Add("copies " + Field<Label>(form, "lblCaption").Text + " " + copies.Value);
                        copies.Value = int.Parse(arg);
                        Field<Button>(form, "button1").PerformClick();
                        break;
                    case "snap":
                        // Client button text, sum text, then each document line, joined by "|".
                        List<string> row = new List<string> { Field<Button>(form, "btnAddClient").Text, Field<TextBox>(form, "txtSum").Text };
                        foreach (object item in Field<ListBox>(form, "lbDocs").Items) row.Add(item.ToString());
                        seen.Add(string.Join("|", row));
                        break;
                }
            }

            static T Field<T>(Form form, string field) where T : class
            {
                // Reads a private field of the form's own type. A wrong name makes GetField return
                // null, and GetValue then throws.
                return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            }
        }
    }
}
