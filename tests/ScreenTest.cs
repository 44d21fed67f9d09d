using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace tests
{
    // LanlaTra keeps its options next to its exe and its data module in statics: each test runs a copy of it from a
    // temporary folder (also the current folder, where the screens keep their buffer files) in an AppDomain of its
    // own, against the running service and the sample database. Hand drives a screen opened with the data module; the
    // receipt and cash desk tests drive theirs, opened from FormGeneral's buttons, with their own scripts.
    public abstract class ScreenTest : IDisposable
    {
        static readonly string Bin = Path.GetDirectoryName(new Uri(typeof(ScreenTest).Assembly.CodeBase).LocalPath);
        protected readonly string dir = Path.Combine(Path.GetTempPath(), "lanlatra_" + Guid.NewGuid().ToString("N"));
        readonly string cwd = Environment.CurrentDirectory;
        AppDomain domain;

        /// <summary>Lays the copy out with server_opt's settings for the device and makes a T in its AppDomain.</summary>
        protected T Start<T>(string device) where T : MarshalByRefObject
        {
            Directory.CreateDirectory(Path.Combine(dir, "options"));
            foreach (string f in Directory.GetFiles(Bin))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            File.WriteAllText(Path.Combine(dir, "options", "ServerInfo.ysinfo"), "DeviceName||" + device + "\nServer1|IP|127.0.0.1\nServer1|Port|"
                + TestEnv.Port + "\nServer1|Database|" + TestEnv.WorkDb + "\n");
            File.WriteAllText(Path.Combine(dir, "options", "LoginData.ysinfo"), "SelectedDB|1\n");
            Environment.CurrentDirectory = dir;
            domain = AppDomain.CreateDomain(dir, null, new AppDomainSetup { ApplicationBase = dir });
            return (T)domain.CreateInstanceAndUnwrap("tests", typeof(T).FullName);
        }

        /// <summary>Operator 1 signs in and the screen opens.</summary>
        protected Hand Open(string screen)
        {
            Hand hand = Start<Hand>("pda_" + screen);
            hand.SignIn("1", "1111");
            hand.Open(screen);
            return hand;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = cwd;
            if (domain != null) AppDomain.Unload(domain);
            Directory.Delete(dir, true);
        }

        protected static double Stock(int stock, int store)
        {
            return Convert.ToDouble(TestEnv.Scalar("SELECT STK_QUANTITY FROM STKOBJ WHERE STK_COD = @P0 AND SUB_ID = @P1", stock, store));
        }
    }

    // Runs in the test's AppDomain: FormGeneral signs the operator in and a screen opens with its data module. Message
    // boxes are answered "Yes" and noted, a quantity dialog gets the next queued quantity, the touch picker picks the
    // queued goods ("group/name"), choosing its groups first when it has none, the on-screen keyboard gets the queued
    // keys and a search dialog, once it lists its goods (noted), confirms the queued code.
    // Runs inside the test's AppDomain: signs operator 1 in on FormGeneral, then opens a screen from its button and
    // works through the steps, each when the form it acts on is the one in front (Next, driven by a timer).
    public abstract class ScriptedScreen : MarshalByRefObject
    {
        protected Form general;
        protected readonly Queue<string> steps = new Queue<string>();
        protected readonly List<string> seen = new List<string>();
        protected readonly ArrayList answered = new ArrayList();
        protected DateTime since;
        readonly string button;

        protected ScriptedScreen(string button) { this.button = button; }

        public void Open()
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += Next;
            timer.Start();
            general = new LanlaTra.FormGeneral();
            general.Show();
            general.Controls.Find("tbUser", true)[0].Text = "1";
            general.Controls.Find("tbPassword", true)[0].Text = "1111";
            ((System.Windows.Forms.Button)general.Controls.Find("btnLogin", true)[0]).PerformClick();
        }

        public string[] Run(params string[] script)
        {
            seen.Clear();
            foreach (string s in script) steps.Enqueue(s);
            since = DateTime.Now;
            foreach (Control c in general.Controls.Find("pnlScreens", true)[0].Controls)
                if (c.Text == button) ((System.Windows.Forms.Button)c).PerformClick();
            return seen.ToArray();
        }

        protected abstract void Next(object sender, EventArgs e);
    }

    public class Hand : MarshalByRefObject
    {
        Form general;
        LanlaTra.Global dm;
        string screenName;
        Form screen;
        readonly List<string> dialogs = new List<string>();
        readonly Queue<string> quantities = new Queue<string>();
        readonly ArrayList seen = new ArrayList();
        string[] picks = new string[0];
        string keys = "", found = "";

        public void SignIn(string user, string password)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += Answer;
            timer.Start();
            general = new LanlaTra.FormGeneral();
            general.Show();
            general.Controls.Find("tbUser", true)[0].Text = user;
            general.Controls.Find("tbPassword", true)[0].Text = password;
            ((System.Windows.Forms.Button)general.Controls.Find("btnLogin", true)[0]).PerformClick();
            dm = (LanlaTra.Global)Get(general, "dataModule");
        }

        public bool ChangePassword(string password) { return LanlaTra.Global.UserInfo.ChangePassword(password); }

        public bool SignsIn(string user, string password) { return LanlaTra.Global.DataSource.login_User(user, password).Access; }

        /// <summary>"operator, store, till" as the sign-in left them.</summary>
        public string State()
        {
            LanlaTra.SUserInfo u = LanlaTra.Global.UserInfo.ActualUser;
            return string.Format("{0} {1}, store {2} {3}, till {4}", u.USER_IDNUMB, u.USER_NAME, dm.prodajba_sub_id, dm.prodajba_sub_name, dm.prodajba_kas_idnnumb);
        }

        /// <summary>The captions of FormGeneral's screen buttons, when they are shown.</summary>
        public string[] Screens()
        {
            Control panel = general.Controls.Find("pnlScreens", true)[0];
            return panel.Visible ? panel.Controls.Cast<Control>().Select(c => c.Text).ToArray() : new string[0];
        }

        /// <summary>Opens the screen (closing the one open).</summary>
        public void Open(string screenType)
        {
            screenName = screenType;
            Reopen();
        }

        /// <summary>Closes the screen and opens it anew, as after a restart.</summary>
        public void Reopen()
        {
            if (screen != null) { Raise(screen, "OnDeactivate"); screen.Close(); }
            screen = (Form)Activator.CreateInstance(typeof(LanlaTra.Global).Assembly.GetType("LanlaTra." + screenName), dm);
            screen.Show();
            Raise(screen, "OnActivated");
            Wait();
            dialogs.Clear();
        }

        public void Menu(string item) { ((MenuItem)Get(screen, item)).PerformClick(); Wait(); }
        public void Click(string button) { ((System.Windows.Forms.Button)Get(screen, button)).PerformClick(); Wait(); }
        public void Quantities(params string[] q) { foreach (string s in q) quantities.Enqueue(s); }
        public void Touch(params string[] goods) { picks = goods; Click("button21"); }
        public void Keyboard(string typed) { keys = typed; }
        public void Found(string code) { found = code; }
        /// <summary>Types the text and asks for the goods whose codes begin with it.</summary>
        public void Search(string text) { Box.Text = text; Click("button21"); }

        public void Type(string text)
        {
            Box.Text = text;
            Key("OnKeyDown", Keys.Return);
            Key("OnKeyUp", Keys.Return);
        }

        public void Scan(string code)
        {
            MCSSLibNet.ScannerControl.Feed(code);
            Key("OnKeyDown", dm.scanner.KeyActivateScanner());
            Key("OnKeyUp", dm.scanner.KeyActivateScanner());
        }

        /// <summary>The screen's list, one "id|code|name|values..." line per row.</summary>
        public string[] Rows()
        {
            DataTable t = (DataTable)((DataGrid)Get(screen, "dgSellBuff")).DataSource;
            return t.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray();
        }

        public string[] Stores(string combo)
        {
            return ((ComboBox)Get(screen, combo)).Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        public string Chosen(string combo) { return ((ComboBox)Get(screen, combo)).Text; }

        public void Choose(string combo, string store)
        {
            ComboBox c = (ComboBox)Get(screen, combo);
            c.SelectedIndex = Stores(combo).ToList().IndexOf(store);
            Wait();
        }

        public string[] Dialogs()
        {
            Wait();
            string[] r = dialogs.ToArray();
            dialogs.Clear();
            return r;
        }

        TextBox Box { get { return (TextBox)Get(screen, "tbBarcode"); } }

        void Key(string method, Keys key)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Box, new object[] { new KeyEventArgs(key) });
            Wait();
        }

        static void Wait()
        {
            for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        static object Get(object o, string field)
        {
            return o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        // Xvfb has no window manager to activate a shown screen, so the events are raised as it would.
        internal static void Raise(Control c, string method)
        {
            c.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        void Answer(object sender, EventArgs e)
        {
            foreach (Form f in new ArrayList(Application.OpenForms))
            {
                if (!f.Modal || seen.Contains(f) || (f is LanlaTra.Stockssearch || f is LanlaTra.Stockssearch_from_barcode) && Grid(f).DataSource == null) continue;
                seen.Add(f);
                if (f is LanlaTra.fmTouch_Revision)
                {
                    f.Controls.Find("tbQuantity", true)[0].Text = quantities.Dequeue();
                    f.DialogResult = DialogResult.OK;
                }
                else if (f is LanlaTra.fmTouchScreen)
                    f.BeginInvoke((MethodInvoker)delegate { Pick(f); });
                else if (f is LanlaTra.fmkeyboard)
                {
                    foreach (char c in keys)
                        Raise(((Control)Get(f, "pnKeys")).Controls.Cast<Control>().First(k => k.Text == c.ToString()), "OnClick");
                    f.DialogResult = DialogResult.OK;
                }
                else if (f is LanlaTra.Stockssearch || f is LanlaTra.Stockssearch_from_barcode)
                {
                    string[] codes = ((DataTable)Grid(f).DataSource).Rows.Cast<DataRow>().Select(r => r["Code"].ToString()).ToArray();
                    dialogs.Add(f.Text + ": " + string.Join(" ", codes.OrderBy(c => c)));
                    // Confirms the code when it is listed, else cancels.
                    int row = Array.IndexOf(codes, found);
                    if (row >= 0) Grid(f).CurrentRowIndex = row;
                    Raise((Control)Get(f, row >= 0 ? "button2" : "button3"), "OnClick");
                }
                else if (f.GetType().Name == "MessageBoxForm")
                {
                    dialogs.Add((string)Get(f, "msgbox_text"));
                    f.DialogResult = DialogResult.Yes;
                }
            }
        }

        static DataGrid Grid(Form search) { return (DataGrid)Get(search, "dataGrid1"); }

        void Pick(Form touch)
        {
            LanlaTra.Touch_struct groups = (LanlaTra.Touch_struct)Get(touch, "touchStruct");
            if (groups.General_group.Count == 0)
            {
                Raise((System.Windows.Forms.Button)Get(touch, "btGroups"), "OnClick");
                CheckedListBox list = (CheckedListBox)Get(touch, "clbGroups");
                for (int i = 0; i < list.Items.Count; i++) list.SetItemChecked(i, true);
                Raise((System.Windows.Forms.Button)Get(touch, "btGroups"), "OnClick");
            }
            ListBox items = (ListBox)Get(touch, "lbItems");
            foreach (string pick in picks)
            {
                foreach (string name in pick.Split('/'))
                {
                    items.SelectedIndex = items.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf(name);
                    Raise(items, "OnClick");
                }
                Raise((System.Windows.Forms.Button)Get(touch, "btBack"), "OnClick");
            }
            touch.DialogResult = DialogResult.OK;
        }
    }
}
