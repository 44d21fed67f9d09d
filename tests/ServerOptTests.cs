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
        static readonly string Bin = Path.GetDirectoryName(new Uri(typeof(ServerOptTests).Assembly.CodeBase).LocalPath);
        readonly string dir = Path.Combine(Path.GetTempPath(), "server_opt_" + Guid.NewGuid().ToString("N"));
        AppDomain domain;

        static string Url { get { return Environment.GetEnvironmentVariable("LANLATRA_PORT") ?? "8080"; } }
        static string LoginDb { get { return TestDb("login.fdb"); } }
        static string TestDb(string name)
        {
            string data = Environment.GetEnvironmentVariable("LANLATRA_DATA") ?? Path.Combine(Bin, "..", "..", "..", "..", "run", "db");
            return Path.GetFullPath(Path.Combine(data, name));
        }

        static string Server(int n, string ip, string port)
        {
            return string.Format("Server{0}|IP|{1}\nServer{0}|Port|{2}\nServer{0}|LoginPath|{3}\n", n, ip, port, LoginDb);
        }

        Run Start(string device, string servers)
        {
            Directory.CreateDirectory(Path.Combine(dir, "options"));
            foreach (string f in new[] { "server_opt.exe", "encodewin1251.dll", "Button.dll", "stubs.dll", "tests.dll" })
                File.Copy(Path.Combine(Bin, f), Path.Combine(dir, f));
            File.WriteAllText(Path.Combine(dir, "options", "ServerInfo.ysinfo"), "DeviceName||" + device + "\n" + servers);
            // LanlaTra.exe here only marks that it was started.
            new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(dir, "LanlaTra.exe") },
                "class P { static void Main() { System.IO.File.WriteAllText(System.AppDomain.CurrentDomain.BaseDirectory + \"started\", \"\"); } }");
            domain = AppDomain.CreateDomain(dir, null, new AppDomainSetup { ApplicationBase = dir });
            Run run = (Run)domain.CreateInstanceAndUnwrap("tests", typeof(Run).FullName);
            run.Open();
            return run;
        }

        public void Dispose()
        {
            if (domain != null) AppDomain.Unload(domain);
            Directory.Delete(dir, true);
        }

        string Option(string file) { return File.ReadAllText(Path.Combine(dir, "options", file)); }

        [Fact]
        public void StartFindsTheServerAndListsTheWorkingDatabases()
        {
            Run run = Start("pda_test", Server(1, "127.0.0.1", Url));
            Assert.Empty(run.Dialogs());
            Assert.Equal("  Connected", run.Text("lbConnectionStatus"));
            Assert.Equal(TestDb("work.fdb"), run.Text("txtDbPath"));
        }

        [Fact]
        public void NoServerAnsweringIsReported()
        {
            Run run = Start("pda_test", Server(1, "127.0.0.1", "9") + Server(2, "", ""));
            Assert.Equal(new[] { "Връзката не може да бъде осъществена." }, run.Dialogs());
            Assert.False(run.Visible("lbConnectionStatus"));
        }

        [Fact]
        public void ADeviceNameUnderFiveCharactersIsRefused()
        {
            Run run = Start("pda1", Server(1, "127.0.0.1", "9"));
            run.Dialogs();
            run.Click("button4");
            Assert.Equal(new[] { "Името на устройството неможе да е по-малко от 5 символа!" }, run.Dialogs());
            Assert.False(File.Exists(Path.Combine(dir, "options", "Service.xml")) && Option("Service.xml").Contains("MobileName"));
            Assert.False(File.Exists(Path.Combine(dir, "started")));
        }

        // Runs inside the test's AppDomain: opens service_options and answers its modal dialogs, noting their text.
        public class Run : MarshalByRefObject
        {
            Form form;
            readonly List<string> dialogs = new List<string>();
            readonly ArrayList seen = new ArrayList();
            string[] settings = new string[0];

            public void Open()
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += Answer;
                timer.Start();
                form = new server_opt.service_options();
                form.Show();
                Pump(() => Find(form, "lbConnectionStatus").Visible || dialogs.Count > 0);
            }

            // "name=text" fills a box of the ServerSettings dialog, "name" clicks it (a button or a tab label).
            public void OnSettings(params string[] steps) { settings = steps; }

            public void Click(string name)
            {
                ((System.Windows.Forms.Button)Find(form, name)).PerformClick();
                Pump(() => false, 300);
            }

            public void Select(int index) { ((ComboBox)Find(form, "cbDatabases")).SelectedIndex = index; }
            public string Text(string name) { return Find(form, name).Text; }
            public bool Visible(string name) { return Find(form, name).Visible; }
            public string[] Items() { var c = (ComboBox)Find(form, "cbDatabases"); var r = new string[c.Items.Count]; for (int i = 0; i < r.Length; i++) r[i] = c.Items[i].ToString(); return r; }
            public bool Closed() { return form.IsDisposed || !form.Visible; }
            public string[] Dialogs() { Pump(() => false, 300); string[] r = dialogs.ToArray(); dialogs.Clear(); return r; }

            void Answer(object sender, EventArgs e)
            {
                foreach (Form f in new ArrayList(Application.OpenForms))
                {
                    if (!f.Modal || seen.Contains(f)) continue;
                    seen.Add(f);
                    if (f is server_opt.ServerSettings) { f.BeginInvoke((MethodInvoker)(() => Fill(f))); continue; }
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    dialogs.Add(text != null ? (string)text.GetValue(f) : Find(f, "txtMessage").Text);
                    f.Close();
                }
            }

            void Fill(Form f)
            {
                foreach (string step in settings)
                {
                    string[] kv = step.Split(new[] { '=' }, 2);
                    Control c = Find(f, kv[0]);
                    if (kv.Length == 2) c.Text = kv[1];
                    else typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
                }
            }

            static Control Find(Control parent, string name) { return parent.Controls.Find(name, true)[0]; }

            static void Pump(Func<bool> done, int ms = 30000)
            {
                DateTime end = DateTime.Now.AddMilliseconds(ms);
                while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
            }
        }
    }
}
