/*
 * Each test arms a WinForms timer with When before the call that shows a LanlaTra dialog modally,
 * because that call blocks until the dialog closes and only the dialog's message loop delivers the
 * ticks. The user part then sets controls found by name and presses buttons. Asserts read what the
 * dialog handed back, DataGrid column widths, or XML options written under dir, where g points the
 * dialogs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LanlaTra;
using Xunit;

namespace tests
{
    // The dialogs nothing opens, each through its own entry; a timer answers the modal dialog as a user would.
    public class RemainingTests : IDisposable
    {
        /// <summary>
        /// A fresh folder for each test instance; Dispose removes it with everything the dialogs
        /// wrote into it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "remaining_" + Guid.NewGuid().ToString("N"));
        readonly Global g;

        public RemainingTests()
        {
            Directory.CreateDirectory(dir);
            g = new Global { OptionsPath = dir };
        }

        public void Dispose() { Directory.Delete(dir, true); }

        // Once a T is shown, runs the user's part on it (on the dialog's own message loop).
        static void When<T>(Action<T> user) where T : Form
        {
            // Polls every 50 ms, since the form does not exist yet when When is called.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Visible skips a T that is not yet shown. The timer is stopped before user runs,
                // so the user part runs once even if it opens further modal loops.
                foreach (Form f in Application.OpenForms)
                    if (f is T && f.Visible) { timer.Stop(); timer.Dispose(); user((T)f); return; }
            };
            timer.Start();
        }

        // Answers every message box shown while the timer runs, noting its text.
        static Timer AnswerMessages(List<string> texts)
        {
            // Unlike When, this timer keeps going after a match and answers one box per tick,
            // until the caller disposes the returned timer.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal && f.GetType().Name == "MessageBoxForm" && f.Visible)
                    {
                        // Reads the text by reflection before Close lets the code that showed the
                        // box go on.
                        texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.Close();
                        return;
                    }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Each character c presses the button named btnN plus c, so "0011111" presses btnN0 twice,
        /// then btnN1 five times.
        /// </summary>
        static void Type(Form form, string keys)
        {
            foreach (char c in keys) Click(form, "btnN" + c);
        }

        static T Find<T>(Control form, string name) where T : Control { return (T)form.Controls.Find(name, true)[0]; }
        // A tap focuses the button, then clicks it.
        static void Click(Control form, string name)
        {
            System.Windows.Forms.Button b = Find<System.Windows.Forms.Button>(form, name);
            b.Focus();
            b.PerformClick();
        }

        /// <summary>
        /// Columns map C0, C1, ... with no data bound; a width of 0 reads as a hidden column.
        /// </summary>
        static DataGrid Grid(params int[] widths)
        {
            DataGridTableStyle style = new DataGridTableStyle();
            for (int i = 0; i < widths.Length; i++)
                style.GridColumnStyles.Add(new DataGridTextBoxColumn { MappingName = "C" + i, HeaderText = "Колона " + i, Width = widths[i] });
            DataGrid grid = new DataGrid();
            grid.TableStyles.Add(style);
            return grid;
        }

        static int[] Widths(DataGrid grid)
        {
            GridColumnStylesCollection c = grid.TableStyles[0].GridColumnStyles;
            int[] r = new int[c.Count];
            for (int i = 0; i < r.Length; i++) r[i] = c[i].Width;
            return r;
        }

        [Fact]
        public void DocChooseTakesTheNumberFromItsKeypadAndRemembersTheDocument()
        {
            // With textBox1 focused, the taps on ysButton1 and button5 are expected to key 1 then
            // 2, giving ExitNumber 12.
            moreInfoWizard wizard = new moreInfoWizard();
            // Ids 10 and 20 differ from indexes 0 and 1, so the asserts can tell the chosen id
            // from the remembered index.
            wizard.DocumentInformation.Add(new listTwoItem(10, "Фактура"));
            wizard.DocumentInformation.Add(new listTwoItem(20, "Стокова разписка"));
            When<fmDocChoose>(f =>
            {
                Find<TextBox>(f, "textBox1").Focus();
                Click(f, "ysButton1");
                Click(f, "button5");
                Find<ComboBox>(f, "comboBox1").SelectedIndex = 1;
                Click(f, "button4");
            });
            new fmDocChoose(g, wizard, 1).ShowDialog();
            Assert.Equal(12, wizard.ExitNumber);
            Assert.Equal(20, wizard.selectedDocument);
            Assert.Equal(1, new ysutils.XmlIniClass(dir + "\\options.xml").ReadInt("DocChoose", "document_index", 0));
        }

        [Fact]
        public void ChoiceSmetkaMarksTheBillsInUseAndGivesTheChosenOne()
        {
            // showChoice(7) is expected to find this file for bill 2, colour ysButton1 red and
            // leave the buttons without a file black.
            System.Data.DataSet bill = new System.Data.DataSet();
            bill.Tables.Add().Columns.Add("STK_IDNUMB");
            bill.Tables[0].Rows.Add("1");
            bill.WriteXml(Path.Combine(dir, "SellPriceBuff_7_smetka_2.xml"));
            string cwd = Environment.CurrentDirectory;
            // The dialog is expected to look for the bill files from the working directory, so it
            // is set to dir and restored in finally even when an assert fails.
            Environment.CurrentDirectory = dir;
            try
            {
                fmChoicesmetka choice = new fmChoicesmetka();
                choice.Refresh(3, 3);
                System.Drawing.Color[] colours = null;
                When<fmChoicesmetka>(f =>
                {
                    colours = new[] { Find<Button.YsButton>(f, "ysButton0").StayBackColor, Find<Button.YsButton>(f, "ysButton1").StayBackColor, Find<Button.YsButton>(f, "ysButton2").StayBackColor };
                    Click(f, "ysButton1");
                });
                Assert.Equal(2, choice.showChoice(7));
                Assert.Equal(new[] { System.Drawing.Color.Black, System.Drawing.Color.Red, System.Drawing.Color.Black }, colours);
            }
            finally { Environment.CurrentDirectory = cwd; }
        }

        [Fact]
        public void PartidaGivesTheTypedBatchOnlyWhenConfirmed()
        {
            string partida = "A1";
            When<TDialogPartida>(f => { Find<TextBox>(f, "textBox1").Text = "B-2024"; Click(f, "button1"); });
            // Both halves share partida, so the last assert proves that the cancelled "C" did not
            // overwrite the confirmed value.
            Assert.True(new TDialogPartida("Партида", "Въведете партида").Show("", ref partida, 1, false));
            Assert.Equal("B-2024", partida);
            When<TDialogPartida>(f => { Find<TextBox>(f, "textBox1").Text = "C"; Click(f, "button2"); });
            Assert.False(new TDialogPartida("Партида", "Въведете партида").Show("", ref partida, 1, false));
            Assert.Equal("B-2024", partida);
        }

        [Fact]
        public void FiscalModeChangesOnlyOnChoose()
        {
            // Starts fiscal. button1 with rbNoFiscal checked makes it non-fiscal, while button2
            // with rbFiscal checked leaves it non-fiscal.
            FiscalModeChange mode = new FiscalModeChange(true);
            When<FiscalModeChange>(f => { Find<RadioButton>(f, "rbNoFiscal").Checked = true; Click(f, "button1"); });
            mode.Execute();
            Assert.False(mode.IsFiscal);
            When<FiscalModeChange>(f => { Find<RadioButton>(f, "rbFiscal").Checked = true; Click(f, "button2"); });
            mode.Execute();
            Assert.False(mode.IsFiscal);
        }

        [Fact]
        public void VisualizationHidesAndShowsColumnsWithTheirStoredWidths()
        {
            // Widths 80, 0, 60 show as checked, unchecked, checked. Unchecking item 0 zeroes its
            // width but keeps 80 in Visualization_3.xml, named after the argument 3, and checking
            // item 1 gives it 50.
            DataGrid grid = Grid(80, 0, 60);
            bool[] shown = null;
            When<fmVisualization>(f =>
            {
                ListView list = Find<ListView>(f, "listView1");
                shown = new[] { list.Items[0].Checked, list.Items[1].Checked, list.Items[2].Checked };
                list.Items[0].Checked = false;
                list.Items[1].Checked = true;
                Click(f, "button1");
            });
            new fmVisualization(grid, 3, g).ShowDialog();
            Assert.Equal(new[] { true, false, true }, shown);
            Assert.Equal(new[] { 0, 50, 60 }, Widths(grid));
            Assert.Equal(80, new ysutils.XmlIniClass(dir + "\\Visualization_3.xml").ReadInt("ColumnW", "C0", 0));

            grid.TableStyles[0].GridColumnStyles[2].MappingName = "STK_SELLPRICE";
            When<fmVisualization>(f => { Find<ListView>(f, "listView1").Items[0].Checked = true; Click(f, "button1"); });
            // Under argument 1, item 0 comes back at 50, not at the 80 kept for 3. The column
            // renamed STK_SELLPRICE drops from 60 to 0 although the user part does not touch it.
            new fmVisualization(grid, 1, g).ShowDialog();
            Assert.Equal(new[] { 50, 50, 0 }, Widths(grid));
        }

        [Fact]
        public void VisualizationColumnsShowsCheckedColumnsAt50()
        {
            DataGrid grid = Grid(80, 0, 60);
            // No stored widths here: a checked column becomes 50 even when it was 80.
            When<VisualizationColumns>(f => { Find<ListView>(f, "listView1").Items[2].Checked = false; Click(f, "button1"); });
            new VisualizationColumns(grid).ShowDialog();
            Assert.Equal(new[] { 50, 0, 0 }, Widths(grid));
        }

        [Fact]
        public void AccessCheckLetsAnotherOperatorGrantARightTheUserLacks()
        {
            string device = "pda_access";
            // Tells the service which databases serve pda_access, the device name used in every
            // URL below.
            new server_opt.WebReference.Service { Url = TestEnv.Url(device) }.setOptionsDatbase_New("127.0.0.1", TestEnv.WorkDb, TestEnv.LoginDb, 1, device);
            Global.DataSource = new DataSources(TypeConnection.tpDataService, g);
            Global.DataSource.setFullPath(TestEnv.Url(device));
            Global.UserInfo = new TUserInfo(g);
            Global.UserInfo.ActualUser.USER_IDNUMB = 1;
            AccessCheck check = new AccessCheck(g);

            // No When is armed yet, so HasAccess returns at once, showing nothing, when user 1 has
            // the right.
            Assert.True(check.CheckAccessOnly("Отстъпка"));
            Assert.False(check.CheckAccessOnly("Сторно"));
            Assert.True(check.HasAccess("Отстъпка"));

            // Operator 001 (password 1111) lacks the right too; the administrator 000 (0000) grants it.
            List<string> messages = new List<string>();
            // Runs in one tick: the first btnPay's message box blocks until AnswerMessages closes
            // it, then the administrator's code is keyed.
            When<AccessCheck>(f => { Type(f, "0011111"); Click(f, "btnPay"); Type(f, "0000000"); Click(f, "btnPay"); });
            using (AnswerMessages(messages))
                Assert.True(check.HasAccess("Сторно"));
            Assert.Equal(new[] { "Избраният оператор няма достъп." }, messages);

            // The grant above is not kept: this call shows the dialog again, and cancelling gives
            // false.
            When<AccessCheck>(f => Click(f, "btnCancelAll"));
            Assert.False(check.HasAccess("Сторно"));
        }
    }
}
