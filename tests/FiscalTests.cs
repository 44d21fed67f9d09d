using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LanlaTra;
using Xunit;

namespace tests
{
    /// <summary>
    /// A serial line with the Zeka printer stand-in (stubs/ZekaPrinter) at its far end: socat makes a pty, linked as
    /// COM7 in a fresh folder that also serves as the client's options folder, and runs the stand-in on its other end.
    /// </summary>
    sealed class ZekaLine : IDisposable
    {
        // Mono 6.8 sets DTR/RTS when it opens a port and gives up when the line has no modem signals, as with a pty
        // (ENOTTY); that one call (set_signal) is pointed at a harmless one of the same library.
        [DllImport("__Internal")]
        static extern void mono_dllmap_insert(IntPtr assembly, string dll, string func, string tdll, string tfunc);
        /// <summary>
        /// Runs once, before the first ZekaLine, and the mapping holds for the whole test process,
        /// so every later port open skips the modem-line call.
        /// </summary>
        static ZekaLine() { mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", "set_signal", "libMonoPosixHelper.so", "is_baud_rate_legal"); }

        public readonly string Dir = FiscalTests.NewDir();
        readonly Process socat;

        public ZekaLine(string failing = "", string ackOnly = "")
        {
            string printer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZekaPrinter.exe");
            socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={Dir}/COM7 \"EXEC:mono {printer} {Dir}/printed.txt {failing} {ackOnly}\"") { UseShellExecute = false });
            for (int i = 0; i < 200 && !File.Exists(Dir + "/printed.txt"); i++) System.Threading.Thread.Sleep(50);
        }

        public string[] Printed => File.ReadAllLines(Dir + "/printed.txt");

        public void Dispose()
        {
            // socat is waited for before the folder holding its pty link and log is deleted.
            socat.Kill();
            socat.WaitForExit();
            Directory.Delete(Dir, true);
        }
    }

    public class FiscalTests
    {
        public static string NewDir()
        {
            // The "N" form gives 32 hex digits without hyphens, so each call yields a distinct
            // folder name.
            string dir = Path.Combine(Path.GetTempPath(), "fiscal" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // The data module as the program makes it, on the given options folder.
        static Global Module(string dir)
        {
            Global dm = new Global();
            // Set before LoadOptions so the options come from this folder.
            dm.OptionsPath = dir;
            dm.LoadOptions();
            return dm;
        }

        /// <summary>
        /// Controls is looked up by control Name; PerformClick runs the click handler
        /// synchronously, including any ShowDialog it opens.
        /// </summary>
        static void Click(Control form, string button) => ((System.Windows.Forms.Button)form.Controls[button]).PerformClick();

        // Runs act on the dialog of type T once it shows; the ShowDialog that opens it returns when act closes it.
        static Timer WhenShown<T>(Action<T> act) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread, and it still ticks while a modal
            // dialog pumps messages, which is what lets it reach that dialog.
            Timer timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                // Only modal forms match, so with T = Form the report or options form shown with
                // Show is never picked.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal);
                if (form == null) return;
                // Disposed before act so that a tick arriving while act pumps messages cannot run
                // act a second time.
                timer.Dispose();
                act(form);
            };
            timer.Start();
            // Returned so a caller can dispose it with using when the dialog may never show.
            return timer;
        }

        static string[] PrintReport(ZekaLine line, string button)
        {
            ysutils.XmlIniClass ini = new ysutils.XmlIniClass(line.Dir + "\\options.xml");
            // The port is the pty link and pmBluetooth is the mode in which the report goes out
            // over that port.
            ini.WriteString("fiskalOptions", "ZekaCOMPort", line.Dir + "/COM7");
            ini.WriteInt("fiskalOptions", "ZekaPrintingMode", (int)PrintMode.pmBluetooth);
            ini.WriteString("fiskalOptions", "ZekaFPDirPath", line.Dir + "/");
            // The form is shown non-modally; the click prints before it returns, so the log is
            // complete once the using block ends.
            using (fmFiscalReports form = new fmFiscalReports(Module(line.Dir), TPrinterModel.pmZekaFP))
            {
                form.Show();
                Click(form, button);
            }
            // No .inp file may be left in the folder after the report was sent over the line.
            Assert.Empty(Directory.GetFiles(line.Dir, "*.inp"));
            return line.Printed;
        }

        [Theory]
        [InlineData("btXReport", "|X")]
        [InlineData("btZReport", "|Z")]
        [InlineData("btECLReport", "|E")]
        public void ReportGoesToTheZekaPrinterAndOpensTheDrawer(string button, string command)
        {
            // The log must hold the report command, then "*", which the test name takes as opening
            // the drawer.
            using (ZekaLine line = new ZekaLine())
                Assert.Equal(new[] { command, "*" }, PrintReport(line, button));
        }

        [Fact]
        public void PrinterErrorStopsTheLinesAfterIt()
        {
            // Every command starting with "|" gets status 30 34 30, so after the report's error
            // the "*" line is never sent.
            using (ZekaLine line = new ZekaLine("|"))
                Assert.Equal(new[] { "|X" }, PrintReport(line, "btXReport"));
        }

        [Fact]
        public void AnAckWithoutStatusBytesStillGoesOn()
        {
            // The report command gets a bare 06 with no status bytes, and the client must still
            // send "*".
            using (ZekaLine line = new ZekaLine("#", "|"))   // "#" fails no command; an empty argument would drop out
                Assert.Equal(new[] { "|X", "*" }, PrintReport(line, "btXReport"));
        }

        [Fact]
        public void InNetworkModeTheServiceWritesTheReportForItsDriver()
        {
            string dir = NewDir();
            ysutils.XmlIniClass ini = new ysutils.XmlIniClass(dir + "\\options.xml");
            ini.WriteInt("fiskalOptions", "ZekaPrintingMode", (int)PrintMode.pmNetwork);
            ini.WriteString("fiskalOptions", "ZekaFPDirPath", dir + "/");
            Global dm = Module(dir);
            // Global.DataSource is static; it is set to null again below so later tests do not use
            // this service.
            Global.DataSource = new DataSources(TypeConnection.tpDataService, dm);
            Global.DataSource.setFullPath(TestEnv.Url("pda_test"));
            using (WhenShown<Form>(box => box.Close())) // Zeka then finds no local file to send, and says so
            using (fmFiscalReports form = new fmFiscalReports(dm, TPrinterModel.pmZekaFP))
            {
                form.Show();
                Click(form, "btZReport");
            }
            Global.DataSource = null;
            // Exactly one YSCASHZEKA*.inp must exist; it holds an empty first line, then "0|Z".
            Assert.Equal(new[] { "", "0|Z" }, File.ReadAllLines(Directory.GetFiles(dir, "YSCASHZEKA*.inp").Single()));
        }

        // Chooses the model in fm_options_fiskal and sets it up in the model's own dialog.
        static void SetUpFiscalPrinter<T>(string dir, TPrinterModel model, Action<T> setUp) where T : Form
        {
            using (fm_options_fiskal form = new fm_options_fiskal(Module(dir)))
            {
                form.Show();
                ComboBox models = (ComboBox)form.Controls["comboBox3"];
                // Picks the combo item whose Model matches, which opens nothing yet; button5 below
                // opens the model's dialog.
                models.SelectedItem = models.Items.Cast<TPrinterItem>().First(p => p.Model == (int)model);
                // Registered before button5 is clicked, because that click blocks while the
                // model's dialog is open.
                WhenShown<T>(dialog =>
                {
                    ((ComboBox)dialog.Controls["cbPrintMode"]).SelectedIndex = (int)PrintMode.pmBluetooth;
                    dialog.Controls["tbDirPath"].Text = dir;
                    setUp(dialog);
                    // button1 closes the model dialog; button1 on the outer form below is what the
                    // later asserts show the chosen model was saved by.
                    Click(dialog, "button1");
                });
                Click(form, "button5");
                Click(form, "button1");
            }
        }

        static void SetPort(string port, string baudrate)
        {
            // Called inside a model dialog's callback, just before btPrinterSettings opens
            // fmPrinterSettings modally.
            WhenShown<fmPrinterSettings>(settings =>
            {
                settings.Controls["tbCOMPort"].Text = port;
                settings.Controls["tbBaudrate"].Text = baudrate;
                Click(settings, "btSave");
            });
        }

        [Fact]
        public void ZekaSettingsAreWhatTheReportCodeReads()
        {
            string dir = NewDir();
            SetUpFiscalPrinter<fm_options_fiskal_zeka01>(dir, TPrinterModel.pmZekaFP, zeka =>
            {
                ((CheckBox)zeka.Controls["chbPrintDuplicate"]).Checked = true;
                ((CheckBox)zeka.Controls["chbRoundPrices"]).Checked = false;
                // Typed as a bare number; the assert below expects it stored as "COM7".
                SetPort("7", "19200");
                Click(zeka, "btPrinterSettings");
            });
            Assert.Equal(TPrinterModel.pmZekaFP, Module(dir).fiskalOptions.typePrinter);
            // Read straight from options.xml, apart from the static fields the printer class
            // loads.
            ysutils.XmlIniClass ini = new ysutils.XmlIniClass(dir + "\\options.xml");   // the keys Zeka opens its port with
            Assert.Equal("COM7", ini.ReadString("fiskalOptions", "ZekaCOMPort", ""));
            Assert.Equal(19200, ini.ReadInt("fiskalOptions", "ZekaBaudrate", 0));
            new ZekaCreateFile().LoadZekaFPData(dir + "\\options.xml");
            Assert.Equal(PrintMode.pmBluetooth, ZekaCreateFile.ZekaPrintMode);
            // The folder was typed without a separator and reads back with "\\" appended.
            Assert.Equal(dir + "\\", ZekaCreateFile.ZekaFPDirPath);
            Assert.True(ZekaCreateFile.ZekaFPCopy);
            Assert.False(ZekaCreateFile.ZekaFPRoundPrices);
        }

        [Fact]
        public void DatecsSettingsAreSavedWithTheirPort()
        {
            string dir = NewDir();
            SetUpFiscalPrinter<fm_options_fiskal_datexFP1000>(dir, TPrinterModel.pmDatecsFP1000, datecs =>
            {
                ((CheckBox)datecs.Controls["chbPrintDuplicate"]).Checked = true;
                // Typed with its prefix, and stored as typed, "COM3".
                SetPort("COM3", "115200");
                Click(datecs, "btPrinterSettings");
            });
            Assert.Equal(TPrinterModel.pmDatecsFP1000, Module(dir).fiskalOptions.typePrinter);
            new DatecsFP1000Class().LoadDatecsFP1000Data(dir + "\\options.xml");
            Assert.Equal(PrintMode.pmBluetooth, DatecsFP1000Class.DatecsFP1000PrintingMode);
            Assert.Equal(dir + "\\", DatecsFP1000Class.DatecsFP1000DirPath);
            Assert.True(DatecsFP1000Class.DatecsFP1000PrintDuplicate);
            ysutils.XmlIniClass ini = new ysutils.XmlIniClass(dir + "\\options.xml");
            Assert.Equal("COM3", ini.ReadString("fiskalOptions", "DatecsFP1000COMPort", ""));
            Assert.Equal(115200, ini.ReadInt("fiskalOptions", "DatecsFP1000Baudrate", 0));
        }

        [Fact]
        public void ISL3811SettingsAreReadBack()
        {
            string dir = NewDir();
            SetUpFiscalPrinter<fm_options_fiskal_ISL3811>(dir, TPrinterModel.pmISL3811,
                isl => ((CheckBox)isl.Controls["chbPrintNonFiscal"]).Checked = true);
            Assert.Equal(TPrinterModel.pmISL3811, Module(dir).fiskalOptions.typePrinter);
            new ISL3811().LoadISL3811Data(dir + "\\options.xml");
            Assert.Equal(PrintMode.pmBluetooth, ISL3811.ISL3811PrintingMode);
            Assert.Equal(dir + "\\", ISL3811.ISL3811DirPath);
            Assert.True(ISL3811.ISL3811PrintNonFiscal);
            Assert.False(ISL3811.ISL3811PrintDuplicate);
        }

        [Fact]
        public void ISL3811ReceiptsGoIntoTheSetFolderWithSalesAndThreeDecimals()
        {
            string dir = NewDir();
            ysutils.XmlIniClass ini = new ysutils.XmlIniClass(dir + "\\options.xml");
            ini.WriteInt("fiskalOptions", "ISL3811PrintingMode", (int)PrintMode.pmBluetooth);
            ini.WriteString("fiskalOptions", "ISL3811DirPath", dir);   // typed without the closing backslash
            TStockList list = new TStockList(null);
            // Sum acts as the unit price here: 1.25 × 9.12 = 11.40, printed with three decimals as
            // "1.250 x 9.12    11.40 Б".
            list.Add(new TStockItem { StkName = "Сирене", Quantity = 1.25, Sum = 9.12, DDSGroupID = 'Б' });
            list.Add(new TStockItem { StkName = "Аванс", Quantity = 1, Sum = -5, DDSGroupID = 'Б' });   // an advance note ends with the advance
            // 6.40 is 11.40 less the 5 advance.
            TExtraKasaData extra = new TExtraKasaData { UserName = "Оператор", PaySum = 6.40, CashSum = 6.40 };
            // The non-fiscal receipt goes to YSCashfile1.inp and the fiscal one to
            // YSCashfile2.inp, both in windows-1251, inside dir even though it was stored without
            // a closing backslash.
            Assert.True(ISL3811.ExecuteISL3811NonFiscalPrint(list, extra, dir, null));
            Assert.True(ISL3811.ExecuteISL3811FiscalPrint(list, extra, dir, null));
            System.Text.Encoding win1251 = System.Text.Encoding.GetEncoding(1251);
            Assert.Contains(File.ReadAllLines(Path.Combine(dir, "YSCashfile1.inp"), win1251), l => l.Contains("1.250 x 9.12    11.40 Б"));
            // The total line's figure ends in 0640, the 6.40 paid in hundredths.
            Assert.Contains(File.ReadAllLines(Path.Combine(dir, "YSCashfile2.inp"), win1251), l => l.StartsWith("41120000100000000640Обща сума"));
        }

        [Fact]
        public void ReceiptPrinterSettingsAreSavedAndReadBack()
        {
            string dir = NewDir();
            using (fm_options_dospechat_DatecsEP1000 form = new fm_options_dospechat_DatecsEP1000(Module(dir), 0))
            {
                form.Show();
                // A blank-row count that is no number is kept as typed by the arrows and refused on saving.
                form.Controls["tbEmptyRows"].Text = "x";
                // btUp leaves the non-numeric text as typed; btSave then shows a message box,
                // which the timer closes, and the form stays open.
                Click(form, "btUp");
                using (WhenShown<Form>(box => box.Close()))
                    Click(form, "btSave");
                Assert.True(form.Visible);
                form.Controls["tbEmptyRows"].Text = "3";
                ((ComboBox)form.Controls["cbBandType"]).SelectedIndex = (int)typePrint.tpWide;
                ((ComboBox)form.Controls["cbPrintMode"]).SelectedIndex = (int)PrintMode.pmBluetooth;
                // The print folder, typed without a separator and read back with "\\" appended.
                form.Controls["textBox2"].Text = dir;
                // "5" is stored as "COM5", as the assert below expects.
                SetPort("5", "38400");
                Click(form, "btPrinterSettings");
                Click(form, "btSave");
            }
            // A fresh module reloads options.xml, so these values come from the saved file and not
            // from the form.
            NotFiskalPrinter back = Module(dir).NotFiskalPrinter;
            Assert.Equal("COM5", back.COMPort);
            Assert.Equal(38400, back.Baudrate);
            Assert.Equal(3, back.EmptyEndRow);
            Assert.Equal(typePrint.tpWide, back.TypePrinting);
            Assert.Equal(PrintMode.pmBluetooth, back.PrintingMode);
            Assert.Equal(dir + "\\", back.FolderPrint);
        }
    }
}
