using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace tests
{
    // LanlaTra reads server_opt's settings next to its exe and keeps its data module in statics, so each test runs a
    // copy of it from a temporary folder in an AppDomain of its own, against the running service and sample db.
    public class ClientCoreTests : IDisposable
    {
        static readonly string Bin = Path.GetDirectoryName(new Uri(typeof(ClientCoreTests).Assembly.CodeBase).LocalPath);
        readonly string dir = Path.Combine(Path.GetTempPath(), "lanlatra_" + Guid.NewGuid().ToString("N"));
        AppDomain domain;

        Client Start()
        {
            Directory.CreateDirectory(Path.Combine(dir, "options"));
            foreach (string f in Directory.GetFiles(Bin))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            string data = Environment.GetEnvironmentVariable("LANLATRA_DATA") ?? Path.Combine(Bin, "..", "..", "..", "..", "run", "db");
            File.WriteAllText(Path.Combine(dir, "options", "ServerInfo.ysinfo"), "DeviceName||pda_test\nServer1|IP|127.0.0.1\nServer1|Port|"
                + (Environment.GetEnvironmentVariable("LANLATRA_PORT") ?? "8080") + "\nServer1|Database|" + Path.GetFullPath(Path.Combine(data, "work.fdb")) + "\n");
            File.WriteAllText(Path.Combine(dir, "options", "LoginData.ysinfo"), "SelectedDB|1\n");
            domain = AppDomain.CreateDomain(dir, null, new AppDomainSetup { ApplicationBase = dir });
            Client client = (Client)domain.CreateInstanceAndUnwrap("tests", typeof(Client).FullName);
            client.Open();
            return client;
        }

        public void Dispose()
        {
            if (domain != null) AppDomain.Unload(domain);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void TheOperatorSignsInAndGetsTheScreens()
        {
            Client client = Start();
            client.SignIn("1", "1111");
            Assert.Empty(client.Dialogs());
            Assert.Equal("1 Оператор, store 1 Магазин, till 1", client.State());
            Assert.True(client.Visible("pnlScreens"));
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            Client client = Start();
            client.SignIn("1", "1112");
            Assert.Equal(new[] { "Въведената информация за потребител или парола е невалидна." }, client.Dialogs());
            Assert.False(client.Visible("pnlScreens"));
            Assert.Equal("0 , store 0 , till 0", client.State());
        }

        // Runs inside the test's AppDomain: opens FormGeneral and answers its message boxes, noting their text.
        public class Client : MarshalByRefObject
        {
            Form form;
            readonly List<string> dialogs = new List<string>();
            readonly ArrayList seen = new ArrayList();

            public void Open()
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += Answer;
                timer.Start();
                form = new LanlaTra.FormGeneral();
                form.Show();
            }

            public void SignIn(string user, string password)
            {
                Find("tbUser").Text = user;
                Find("tbPassword").Text = password;
                ((System.Windows.Forms.Button)Find("btnLogin")).PerformClick();
            }

            public string State()
            {
                LanlaTra.Global g = (LanlaTra.Global)form.GetType().GetField("dataModule", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                LanlaTra.SUserInfo u = LanlaTra.Global.UserInfo.ActualUser;
                return string.Format("{0} {1}, store {2} {3}, till {4}", u.USER_IDNUMB, u.USER_NAME, g.prodajba_sub_id, g.prodajba_sub_name, g.prodajba_kas_idnnumb);
            }

            public bool Visible(string name) { return Find(name).Visible; }

            public string[] Dialogs()
            {
                DateTime end = DateTime.Now.AddMilliseconds(500);
                while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(20); }
                string[] r = dialogs.ToArray();
                dialogs.Clear();
                return r;
            }

            void Answer(object sender, EventArgs e)
            {
                foreach (Form f in new ArrayList(Application.OpenForms))
                {
                    if (!f.Modal || seen.Contains(f)) continue;
                    seen.Add(f);
                    dialogs.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.Close();
                }
            }

            Control Find(string name) { return form.Controls.Find(name, true)[0]; }
        }
    }
}
