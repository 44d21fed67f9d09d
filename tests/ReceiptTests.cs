/*
 * Runs each test against a fresh receipt screen driven by Screen. Screen's Next callback takes
 * string steps off a queue one at a time and queues each on the front form with BeginInvoke. Steps
 * append snapshots, message-box texts and errors to seen, and the tests compare that list with
 * what Run returns. The full-receipt test also reads back the protocol rows it wrote.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace tests
{
    using Button = System.Windows.Forms.Button;

    // The goods-receipt screen, opened from FormGeneral's button in a copy of LanlaTra in its own folder and AppDomain,
    // against the running service and the sample db (order DOC 5: 24 waters, 10 kg cheese, client 1). A script of steps
    // drives the screen and its dialogs from a timer while they are shown modally; message boxes are answered there.
    public class ReceiptTests : ScreenTest
    {
        Screen Start()
        {
            // The name given here is the one the first test later expects in
            // PRIEMANE_STOKA_PROTOCOL.PC_NAME.
            Screen screen = Start<Screen>("pda_receipt");
            screen.Open();
            return screen;
        }

        [Fact]
        public void AReceiptGoesFromTheScannerToTheDatabase()
        {
            Screen screen = Start();
            // The highest protocol ID before the run limits the later query to rows this test
            // adds. An empty table gives DBNull, which is turned into 0.
            object last = TestEnv.Scalar("SELECT MAX(ID) FROM PRIEMANE_STOKA_PROTOCOL");
            // A line outside the order is added at the bottom and deleted again; deleting or editing
            // with no line current after that leaves the list as it is.
            string[] seen = screen.Run("order", "pick 0", "scan 2800003012509", "ok", "scan 3800000000010", "ok", "scan 3800000000010", "ok",
                "scan 3800000000027", "ok", "delete 2", "yes", "delete", "yes", "edit", "snap",
                "client", "find Втори", "edit 1", "qty 5,5", "snap", "finish", "yes", "snap", "exit");
            // The weight label gives 1.25: characters 7..11 of 2800003012509 are 01250, divided by
            // 1000. The water is scanned twice for 2, and "qty 5,5" later sets it to 5.5. After
            // finish the order button and client label are reset and the grid is empty.
            Assert.Equal(new[] {
                "msg Желаете ли да изтриете реда?",
                "1|Първи клиент ООД|Сирене (на тегло) 1.25/10|Минерална вода 1.5 л 2/24",
                "1|Втори клиент ЕООД|Сирене (на тегло) 1.25/10|Минерална вода 1.5 л 5.5/24",
                "msg Желаете ли да приключите текущия протокол ?",
                "Избери заявка|" }, seen);

            DataTable p = TestEnv.Query("SELECT ID, KONTRAGENT_ID, ORDER_ID, USER_ID, PC_NAME FROM PRIEMANE_STOKA_PROTOCOL WHERE ID > @P0", last is DBNull ? 0 : last);
            Assert.Equal(1, p.Rows.Count);
            // The client is 2 because the "find Втори" step changed it, even though the order was
            // picked with client 1.
            Assert.Equal(new object[] { 2, 5, 1, "pda_receipt" }, new[] { p.Rows[0][1], p.Rows[0][2], p.Rows[0][3], p.Rows[0][4] });
            DataTable lines = TestEnv.Query("SELECT STK_ID, BARCODE, QUANTITY, ORDERED_QUANTITY FROM PRIEMANE_STOKA_PROTOCOL_LINES WHERE PROTOCOL_ID = @P0 ORDER BY STK_ID", p.Rows[0][0]);
            // Lines are sorted by STK_ID. The weighed cheese is stored under its 7-character
            // prefix code, 2800003.
            Assert.Equal("1 3800000000010 5.5 24; 3 2800003 1.25 10", Join(lines));
        }

        [Fact]
        public void CodesOutsideTheOrderAreLookedUpAndUnknownOnesRefused()
        {
            Screen screen = Start();
            Assert.Equal(new[] { "msg Търсената стока не е намерена" }, screen.Run("order", "pick 0", "scan 3800000000027", "ok", "scan 999", "exit"));
            // Opened again, as after a restart, the screen has the order, its client and the line back.
            Assert.Equal(new[] { "1|Първи клиент ООД|Кафе 250 г 1/0" }, screen.Run("snap", "exit"));
        }

        [Fact]
        public void AWeighedLabelGivesItsQuantityTimesTheTypedOne()
        {
            Screen screen = Start();
            string[] seen = screen.Run("type 2*", "scan 2800003012509", "ok", "type 3*5", "scan 3800000000010", "ok", "snap", "exit");
            // The "2*" typed before the label multiplies its 1.25 to give 2.5. The water line
            // shows 3 from the "3*" multiplier.
            Assert.Equal(new[] { "Избери заявка||Сирене (на тегло) 2.5/0|Минерална вода 1.5 л 3/0" }, seen);
        }

        [Fact]
        public void StornoTakesTheScannedQuantityOffTheLine()
        {
            Screen screen = Start();
            string[] seen = screen.Run("type 4*", "scan 3800000000010", "ok", "storno", "scan 3800000000010", "ok", "snap", "exit");
            // Four waters are added, and the storno scan then takes one back off: 4 - 1 = 3.
            Assert.Equal(new[] { "Избери заявка||Минерална вода 1.5 л 3/0" }, seen);
        }

        [Fact]
        public void TheScreenShowsWhenTheRadioLosesItsAccessPoint()
        {
            Screen screen = Start();
            string[] seen = screen.Run("wait", "lost", "wlan off", "wait", "lost", "wlan on", "wait", "lost", "exit");
            Assert.Equal(new[] { "lost False", "lost True", "lost False" }, seen);
        }

        /// <summary>
        /// The invariant culture makes doubles print as 5.5 whatever the machine's culture.
        /// </summary>
        static string Join(DataTable t)
        {
            List<string> rows = new List<string>();
            foreach (DataRow r in t.Rows) rows.Add(string.Join(" ", Array.ConvertAll(r.ItemArray, v => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture))));
            return string.Join("; ", rows);
        }

        // Runs inside the test's AppDomain (see ScriptedScreen).
        public class Screen : ScriptedScreen
        {
            /// <summary>
            /// Set while a step is queued and cleared as soon as it starts, before Do runs. Do may
            /// block inside a modal dialog, and Next must still be able to drive that dialog.
            /// </summary>
            bool pending;
            /// <summary>
            /// The form that OnActivated was last raised on.
            /// </summary>
            Form active;

            public Screen() : base("Приемане на стока") { }

            protected override void Next(object sender, EventArgs e)
            {
                Form top = null;
                // The last visible form in OpenForms is taken as the one in front.
                foreach (Form f in Application.OpenForms) if (f.Visible) top = f;
                // Nothing happens while only the form held in general is up or a step is still
                // queued.
                if (top == null || top == general || pending) return;
                if (top != active)
                {
                    // The screen a dialog comes over is deactivated, the form in front activated.
                    if (active != null && active.Visible) Hand.Raise(active, "OnDeactivate");
                    Hand.Raise(active = top, "OnActivated");
                    return;
                }
                // An empty step means the queue is used up. For "qty 5,5" the verb is "qty" and
                // the arg is "5,5"; for "edit" the arg is "".
                string step = steps.Count > 0 ? steps.Peek() : "";
                string verb = step.Split(' ')[0], arg = step.Length > verb.Length ? step.Substring(verb.Length + 1) : "";
                // A form with a private msgbox_text field is treated as a message box.
                FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    // The timer ticks again before a box closes, so each box is recorded and
                    // answered only once.
                    if (answered.Contains(top)) return;
                    answered.Add(top);
                    seen.Add("msg " + text.GetValue(top));
                    // Only a "yes" step is consumed. Any other box is answered OK and the pending
                    // step stays for the form behind it.
                    if (verb == "yes") steps.Dequeue();
                    top.DialogResult = verb == "yes" ? DialogResult.Yes : DialogResult.OK;
                    return;
                }
                // When the steps run out, or one has waited 30 s for its form, the front form is
                // closed.
                if (step == "" || (DateTime.Now - since).TotalSeconds > 30) { top.Close(); return; }
                if (verb == "wait") { if ((DateTime.Now - since).TotalSeconds > 3.5) { steps.Dequeue(); since = DateTime.Now; } return; }
                bool onScreen = top is LanlaTra.fmPriemaneNaStoka;
                // The dialog verbs pick, find, ok and qty run only on a form other than the
                // receipt screen, and every other verb runs only on the receipt screen. Otherwise
                // the step waits for the right form to come to the front.
                if (onScreen != (verb != "pick" && verb != "find" && verb != "ok" && verb != "qty")) return;
                steps.Dequeue();
                since = DateTime.Now;
                pending = true;
                // An error a step raises is noted: Mono keeps a BeginInvoke'd delegate's exception to itself.
                top.BeginInvoke((MethodInvoker)delegate { pending = false; try { Do(top, verb, arg); } catch (Exception ex) { seen.Add("error " + ex.Message); } });
            }

            void Do(Form form, string verb, string arg)
            {
                TextBox barcode = onForm<TextBox>(form, "tbBarcode");
                switch (verb)
                {
                    case "order": onForm<Button>(form, "btnNewOrder").PerformClick(); break;
                    case "client": onForm<MenuItem>(form, "menuItem3").PerformClick(); break;
                    // With no argument the grid's current row is left as it is before the menu
                    // item is clicked.
                    case "edit": if (arg != "") onForm<DataGrid>(form, "dgAcceptStk").CurrentRowIndex = int.Parse(arg); onForm<MenuItem>(form, "menuItem9").PerformClick(); break;
                    case "delete": if (arg != "") onForm<DataGrid>(form, "dgAcceptStk").CurrentRowIndex = int.Parse(arg); onForm<MenuItem>(form, "menuItem6").PerformClick(); break;
                    case "finish": onForm<Button>(form, "button4").PerformClick(); break;
                    case "exit": onForm<MenuItem>(form, "menuItem1").PerformClick(); break;
                    case "storno": onForm<CheckBox>(form, "cbStorno").Checked = true; break;
                    case "type": barcode.Text = arg; break;
                    case "wlan": Intermec.Communication.WLAN.WLAN80211API_v3.Associated = arg == "on"; break;
                    case "lost": seen.Add("lost " + onForm<Panel>(form, "pConnectionLost").Visible); break;
                    case "scan":
                        // The code reaches the scanner stand-in; the device's trigger key makes the scanner read it.
                        MCSSLibNet.ScannerControl.Feed(arg);
                        // OnKeyDown is protected, so it is invoked on the text box by reflection.
                        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(barcode, new object[] { new KeyEventArgs(Keys.F22) });
                        break;
                    case "snap":
                        // A snapshot is the order button's text, the client label, then "name
                        // quantity/ordered" for each grid row, joined with "|".
                        List<string> rows = new List<string> { onForm<Button>(form, "btnNewOrder").Text, onForm<Label>(form, "lbClientName").Text };
                        foreach (DataRow r in ((DataTable)onForm<DataGrid>(form, "dgAcceptStk").DataSource).Rows)
                            rows.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1}/{2}", r["StockName"], r["StockQuantity"], r["OrderedQuantity"]));
                        seen.Add(string.Join("|", rows));
                        break;
                    // The picked index must exist in the dialog's list; the dialog is then
                    // confirmed through its AcceptButton.
                    case "pick": ((ListBox)Find(form, c => c is ListBox)).SelectedIndex = int.Parse(arg); form.AcceptButton.PerformClick(); break;
                    case "find": Find(form, c => c is TextBox).Text = arg; form.AcceptButton.PerformClick(); break;
                    case "qty": Find(form, c => c.Name == "tbQuantity").Text = arg; form.AcceptButton.PerformClick(); break;
                    case "ok": form.AcceptButton.PerformClick(); break;
                }
            }

            /// <summary>
            /// Returns null for a missing field. A step that then uses it throws, and Next records
            /// the exception as "error ...".
            /// </summary>
            static T onForm<T>(Form form, string field) where T : class
            {
                FieldInfo f = form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
                return f == null ? null : (T)f.GetValue(form);
            }

            /// <summary>
            /// Searches only the direct children of parent and returns the first match, or null
            /// when nothing matches.
            /// </summary>
            static Control Find(Control parent, Predicate<Control> match)
            {
                foreach (Control c in parent.Controls)
                    if (match(c)) return c;
                return null;
            }
        }
    }
}
