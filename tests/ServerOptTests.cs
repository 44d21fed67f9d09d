/*
 * Drives server_opt's service_options form through Run, a proxy living in an AppDomain rooted at a
 * temporary copy of the program. Start writes the device and server lines into the copy's options
 * file, puts a stub LanlaTra.exe beside it and has Run open the form, which waits for the form's
 * first server search. Each test then clicks buttons, reads controls, collects the dialogs Run
 * answered and checks the option files the form wrote. Dispose unloads the domain before deleting
 * the folder.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace tests
{
    // server_opt keeps its options next to its exe and its settings in static classes, so each test runs a copy of
    // it from a temporary folder in an AppDomain of its own; the folder goes when the test ends.
    public class ServerOptTests : IDisposable
    {
        /// <summary>
        /// Bin, the folder the tests assembly was loaded from, is where Start copies server_opt and
        /// its libraries from.
        /// </summary>
        static readonly string Bin = Path.GetDirectoryName(new Uri(typeof(ServerOptTests).Assembly.CodeBase).LocalPath);
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a fresh folder and domain.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "server_opt_" + Guid.NewGuid().ToString("N"));
        AppDomain domain;

        static string Server(int n, string ip, string port, string login = null)
        {
            return string.Format("Server{0}|IP|{1}\nServer{0}|Port|{2}\nServer{0}|LoginPath|{3}\n", n, ip, port, login ?? TestEnv.LoginDb);
        }

        Run Start(string device, string servers)
        {
            Directory.CreateDirectory(Path.Combine(dir, "options"));
            // tests.dll is copied too, because the new domain's ApplicationBase is this folder and
            // Run is created from the "tests" assembly found there.
            foreach (string f in new[] { "server_opt.exe", "encodewin1251.dll", "Button.dll", "stubs.dll", "tests.dll" })
                File.Copy(Path.Combine(Bin, f), Path.Combine(dir, f));
            // The servers text follows the device line as given, so a test can append extra lines
            // such as a Database entry.
            File.WriteAllText(Path.Combine(dir, "options", "ServerInfo.ysinfo"), "DeviceName||" + device + "\n" + servers);
            // LanlaTra.exe here only marks that it was started.
            new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(dir, "LanlaTra.exe") },
                "class P { static void Main() { System.IO.File.WriteAllText(System.AppDomain.CurrentDomain.BaseDirectory + \"started\", \"\"); } }");
            domain = AppDomain.CreateDomain(dir, null, new AppDomainSetup { ApplicationBase = dir });
            // Run derives from MarshalByRefObject, so the test holds a proxy and every call on it
            // runs inside the copy's domain.
            Run run = (Run)domain.CreateInstanceAndUnwrap("tests", typeof(Run).FullName);
            // Open returns only after the form's first server search, so the tests can read its
            // result straight away.
            run.Open();
            return run;
        }

        public void Dispose()
        {
            // domain is still null when Start failed before creating it; unloading first ends the
            // copy's forms and timers before their folder is removed.
            if (domain != null) AppDomain.Unload(domain);
            Directory.Delete(dir, true);
        }

        string Option(string file) { return File.ReadAllText(Path.Combine(dir, "options", file)); }

        [Fact]
        public void StartFindsTheServerAndListsTheWorkingDatabases()
        {
            Run run = Start("pda_test", Server(1, "127.0.0.1", TestEnv.Port));
            Assert.Empty(run.Dialogs());
            Assert.Equal("  Connected", run.Status());
            Assert.Equal(new[] { "Работна база", "друг ..." }, run.Items());
            Assert.Equal(TestEnv.WorkDb, run.Text("txtDbPath"));
        }

        [Fact]
        public void CheckTestsTheChosenAndTheLoginDatabase()
        {
            Run run = Start("pda_test", Server(1, "127.0.0.1", TestEnv.Port));
            run.Click("button1");
            // Index 1 is the second combo entry; with it the database check fails while the server
            // and login checks still pass.
            run.Select(1);
            run.Click("button1");
            Assert.Equal(new[] {
                "Връзката със сървъра е успешна.  \n\n Връзката с базата данни е успешна \n\nВръзката с LOGIN.GDB е успешна",
                "Връзката със сървъра е успешна.  \n\n Не може да се осъществи връзка с базата данни  \n\nВръзката с LOGIN.GDB е успешна" }, run.Dialogs());
        }

        [Fact]
        public void SaveWritesTheChoiceTellsTheServerAndStartsLanlaTra()
        {
            Run run = Start("pda_save", Server(1, "127.0.0.1", TestEnv.Port));
            run.Select(1);
            run.SetText("txtDbPath", TestEnv.WorkDb);
            run.Click("button4");
            Assert.Empty(run.Dialogs());
            Assert.True(run.Closed());
            Assert.Contains("<key name=\"MobileName\">pda_save</key>", Option("Service.xml"));
            // After choosing the second entry the form saves -1 as the selected database.
            Assert.Equal("SelectedDB|-1", Option("LoginData.ysinfo").Trim());
            // LanlaTra reads the working database from here.
            Assert.Contains("Server1|Database|" + TestEnv.WorkDb + "\n", Option("ServerInfo.ysinfo").Replace("\r", ""));
            // The server now opens the typed database for this device's "other database" (code -1).
            var srv = new LanlaTra.WebReference.Service { Url = TestEnv.Url("pda_save", -1) };
            Assert.Single(srv.srvGetDataTable("SELECT 1 FROM RDB$DATABASE").Tables[0].Rows);
            // The stub runs as a separate process, so its marker file is polled for up to ten
            // seconds, 100 tries of 100 ms.
            for (int i = 0; i < 100 && !File.Exists(Path.Combine(dir, "started")); i++) Thread.Sleep(100);
            Assert.True(File.Exists(Path.Combine(dir, "started")));
        }

        [Fact]
        public void ServerSettingsTestsAndSavesBothServers()
        {
            Run run = Start("pda_test", Server(1, "127.0.0.1", TestEnv.Port) + "Server1|Database|/kept.fdb\n");
            // The steps run when the ServerSettings dialog opens: after lbServer2 the txtServer1
            // boxes edit server 2, as the saved file shows, button8 tests both servers with port 9
            // not answering, and button1 is clicked last.
            run.OnSettings("txtDeviceName=pda_conf", "lbServer2", "txtServer1IP=127.0.0.1", "txtServer1Port=9", "txtServer1Login=" + TestEnv.LoginDb, "button8", "button1");
            run.Click("btnServer");
            Assert.Equal(new[] { "Връзката с основният сървър е успешна.\r\n\r\nВръзката с помощния сървър не може да бъде направена." }, run.Dialogs());
            // Server 1 keeps its Database line and server 2 gets an empty one; \r and a leading
            // byte-order mark are stripped before comparing.
            Assert.Equal("DeviceName||pda_conf\n" + Server(1, "127.0.0.1", TestEnv.Port) + "Server1|Database|/kept.fdb\n" + Server(2, "127.0.0.1", "9") + "Server2|Database|\n",
                Option("ServerInfo.ysinfo").Replace("\r", "").TrimStart('\uFEFF'));
            Assert.Equal(TestEnv.WorkDb, run.Text("txtDbPath"));
            // The form still shows the connected server and the working database once the dialog
            // is done.
            Assert.Equal("  Connected", run.Status());
        }

        [Theory]
        [InlineData("")]
        [InlineData("127.0.0.1")]
        public void StartFallsBackToServer2(string server1)
        {
            // An empty IP or port 9 makes server 1 fail, so the working database can only come
            // from server 2.
            Run run = Start("pda_test", Server(1, server1, "9") + Server(2, "127.0.0.1", TestEnv.Port));
            Assert.Equal("  Connected", run.Status());
            Assert.Equal(TestEnv.WorkDb, run.Text("txtDbPath"));
        }

        [Fact]
        public void NoServerAnsweringIsReported()
        {
            Run run = Start("pda_test", Server(1, "127.0.0.1", "9") + Server(2, "", ""));
            Assert.Equal(new[] { "Връзката не може да бъде осъществена." }, run.Dialogs());
            // With no server answering, the status label is not shown at all.
            Assert.Equal("(hidden)", run.Status());
        }

        [Fact]
        public void ALoginPathThatIsNoLoginDatabaseIsShownAndLogged()
        {
            // Giving the work database as login path makes the login check fail; its single dialog
            // names DATABASES and the same text is written to the copy's ErrorLog.txt.
            Run run = Start("pda_test", Server(1, "127.0.0.1", TestEnv.Port, TestEnv.WorkDb));
            string error = Assert.Single(run.Dialogs());
            Assert.Contains("DATABASES", error);
            Assert.Contains(error, File.ReadAllText(Path.Combine(dir, "ErrorLog.txt")));
        }

        [Fact]
        public void ADeviceNameUnderFiveCharactersIsRefused()
        {
            // pda1 has four characters, one under the limit, so Save leaves the form open and
            // writes no Service.xml.
            Run run = Start("pda1", Server(1, "127.0.0.1", TestEnv.Port));
            run.Click("button4");
            Assert.Equal(new[] { "Името на устройството неможе да е по-малко от 5 символа!" }, run.Dialogs());
            Assert.False(run.Closed());
            Assert.False(File.Exists(Path.Combine(dir, "options", "Service.xml")));
        }

        // Runs inside the test's AppDomain: opens service_options and answers its modal dialogs, noting their text.
        public class Run : MarshalByRefObject
        {
            Form form;
            readonly List<string> dialogs = new List<string>();
            /// <summary>
            /// Forms already handled, so a dialog still open on a later tick is not answered twice.
            /// </summary>
            readonly ArrayList seen = new ArrayList();
            string[] settings = new string[0];

            public void Open()
            {
                // A Windows Forms timer ticks on the UI thread, also while a modal dialog's own
                // message loop is running.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += Answer;
                timer.Start();
                form = new server_opt.service_options();
                form.Show();
                Settle();
            }

            // "name=text" fills a box of the ServerSettings dialog, "name" clicks it (a button or a tab label).
            public void OnSettings(params string[] steps) { settings = steps; }

            public void Click(string name)
            {
                ((System.Windows.Forms.Button)Find(form, name)).PerformClick();
                Settle();
            }

            public void SetText(string name, string text) { Find(form, name).Text = text; }
            public void Select(int index) { ((ComboBox)Find(form, "cbDatabases")).SelectedIndex = index; }
            public string Text(string name) { return Find(form, name).Text; }
            /// <summary>
            /// Returns "(hidden)" when the label is not shown, as when no server answers.
            /// </summary>
            public string Status() { Control c = Find(form, "lbConnectionStatus"); return c.Visible ? c.Text : "(hidden)"; }
            public string[] Items() { var c = (ComboBox)Find(form, "cbDatabases"); var r = new string[c.Items.Count]; for (int i = 0; i < r.Length; i++) r[i] = c.Items[i].ToString(); return r; }
            public bool Closed() { return form.IsDisposed || !form.Visible; }
            /// <summary>
            /// Returns and clears, so each call sees only the dialogs since the previous one.
            /// </summary>
            public string[] Dialogs() { string[] r = dialogs.ToArray(); dialogs.Clear(); return r; }

            void Answer(object sender, EventArgs e)
            {
                // Iterates a copy because closing a form changes Application.OpenForms during the
                // loop.
                foreach (Form f in new ArrayList(Application.OpenForms))
                {
                    if (!f.Modal || seen.Contains(f)) continue;
                    seen.Add(f);
                    // Filling is queued with BeginInvoke so it runs from the dialog's own message
                    // loop after this tick; dialogs its clicks open are answered by later ticks.
                    if (f is server_opt.ServerSettings) { f.BeginInvoke((MethodInvoker)(() => Fill(f))); continue; }
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Message boxes keep their text in msgbox_text, other modal forms show it in a
                    // txtMessage control; either way the form is closed rather than confirmed.
                    dialogs.Add(text != null ? (string)text.GetValue(f) : Find(f, "txtMessage").Text);
                    f.Close();
                }
            }

            void Fill(Form f)
            {
                foreach (string step in settings)
                {
                    // Splits at the first '=' only, so the text may itself contain '='.
                    string[] kv = step.Split(new[] { '=' }, 2);
                    Control c = Find(f, kv[0]);
                    // Without '=' OnClick is raised through reflection, which works for tab labels
                    // as well as buttons.
                    if (kv.Length == 2) c.Text = kv[1];
                    else typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
                }
            }

            /// <summary>
            /// Searches nested controls and takes the first match, so an unknown name throws.
            /// </summary>
            static Control Find(Control parent, string name) { return parent.Controls.Find(name, true)[0]; }

            // The server search runs in one tick of the form's timer1, which the tick turns off; dialogs it opens are
            // answered inside that tick.
            void Settle()
            {
                // Pumps messages until the tick has turned timer1 off or 30 seconds pass; when
                // timer1 is already off, as after a click that starts no search, it returns at
                // once.
                var timer = (System.Windows.Forms.Timer)form.GetType().GetField("timer1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                for (DateTime end = DateTime.Now.AddSeconds(30); timer.Enabled && DateTime.Now < end; Thread.Sleep(20))
                    Application.DoEvents();
            }
        }
    }
}
