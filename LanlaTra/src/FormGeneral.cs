namespace LanlaTra
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using GlobalNS;
    using LanlaTra.WebReference;

    /// <summary>
    /// The start screen. It connects to the service and database that server_opt saved, signs the
    /// operator in and then offers one button per screen.
    /// </summary>
    public class FormGeneral : Form
    {
        private Global dataModule = new Global();
        private Panel pnlLogin = new Panel();
        private TextBox tbUser = new TextBox();
        private TextBox tbPassword = new TextBox();
        private Button btnLogin = new Button();
        private FlowLayoutPanel pnlScreens = new FlowLayoutPanel();

        public FormGeneral()
        {
            this.Text = "LanlaTra";
            this.WindowState = FormWindowState.Maximized;

            // The URL is built as server_opt builds it: db code + server 1|2 + device name; the service
            // is told the working database kept with the server's settings.
            ServerDataManager.InitData();
            Global.work_db = ServerDataManager.GetWorkDbCode();
            dataModule.PCserialNumber = ActiveServerInfo.DeviceName;
            Global.DataSource = new DataSources(TypeConnection.tpDataService, dataModule);
            try
            {
                Func<string> url = () => String.Format("http://{0}:{1}/PELNOVIA/Service.asmx?{2}+{3}+{4}", ActiveServerInfo.IP, ActiveServerInfo.Port,
                    Global.work_db, ActiveServerInfo.ActevatedServer == ActiveServer.Server2 ? 2 : 1, ActiveServerInfo.DeviceName);
                Global.DataSource.setFullPath(url());
                // As server_opt: when Server1 has no address or does not answer, Server2 (if set) is used.
                try { if (ActiveServerInfo.IP == String.Empty) throw new Exception(); Global.DataSource.HelloWorld(); }
                catch (Exception) { if (ServerDataManager.ServersData.Server2.IP != String.Empty) { ServerDataManager.ActivateServer(ActiveServer.Server2); Global.DataSource.setFullPath(url()); } }
                Global.DataSource.setDataBase(ActiveServerInfo.IP, ActiveServerInfo.DB);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
            Global.UserInfo = new TUserInfo(dataModule);
            dataModule.LoadOptions();
            dataModule.scanner = new MobileScanner(dataModule);
            dataModule.scanner.ScanInit();
            GlobalData.CreateScanner(dataModule.MobileType);

            pnlLogin.Dock = DockStyle.Fill;
            pnlLogin.Controls.Add(new Label { Text = "Оператор", Location = new Point(10, 13), AutoSize = true });
            pnlLogin.Controls.Add(new Label { Text = "Парола", Location = new Point(10, 43), AutoSize = true });
            tbUser.Name = "tbUser";
            tbUser.Location = new Point(90, 10);
            tbPassword.Name = "tbPassword";
            tbPassword.Location = new Point(90, 40);
            tbPassword.PasswordChar = '*';
            btnLogin.Name = "btnLogin";
            btnLogin.Text = "Вход";
            btnLogin.Location = new Point(90, 70);
            btnLogin.Click += new EventHandler(btnLogin_Click);
            pnlLogin.Controls.AddRange(new Control[] { tbUser, tbPassword, btnLogin });
            pnlScreens.Name = "pnlScreens";
            pnlScreens.Dock = DockStyle.Fill;
            pnlScreens.Visible = false;
            AddScreen("Ревизия", () => new fmRevision(dataModule));
            AddScreen("Прехвърляне между складове", () => new fmTransferStocks(dataModule));
            AddScreen("Фискални отчети", () => new fmFiscalReports(dataModule, dataModule.fiskalOptions.typePrinter));
            AddScreen("Фискален принтер", () => new fm_options_fiskal(dataModule));
            AddScreen("Нефискален принтер", () => new fm_options_dospechat_DatecsEP1000(dataModule, 0));
            AddScreen("Приемане на стока", () => new fmPriemaneNaStoka(dataModule));
            AddScreen("Каса", () => new Safe(dataModule));
            this.Controls.Add(pnlScreens);
            this.Controls.Add(pnlLogin);
            this.AcceptButton = btnLogin;
        }

        private void AddScreen(string caption, Func<Form> screen)
        {
            Button btn = new Button { Text = caption, Size = new Size(220, 30) };
            btn.Click += delegate { using (Form f = screen()) f.ShowDialog(); };
            pnlScreens.Controls.Add(btn);
        }

        /// <summary>
        /// The service checks the operator code and password; a refusal shows the service's message,
        /// or the keypad's one when the service gives none.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                TUserInfoUse info = Global.DataSource.login_User(tbUser.Text, tbPassword.Text);
                if (!info.Access)
                {
                    tbPassword.Text = "";
                    MessageBox.Show(info.User_Name != "" ? info.User_Name : "Въведената информация за потребител или парола е невалидна.");
                    return;
                }
                Global.UserInfo.ActualUser = new SUserInfo { USER_IDNUMB = info.User_Idnumb, USER_ID = info.User_id, USER_NAME = info.User_Name, USER_CODE = "", USER_RIGHTS = "", ISOPERATOR = info.User_isOperator };
                Global.UserInfo.isLogin = true;
                // GlobalInfoClass reads the office from the service when first touched, so only now.
                GlobalInfoClass.DataModule = dataModule;
                dataModule.LoadObjectData();
                // Sales and receipts go to the first store the operator may use and its first till.
                TInfoGroup[] stores = Global.DataSource.getAccessStorage(info.User_Idnumb);
                if (stores.Length > 0)
                {
                    dataModule.prodajba_sub_id = stores[0].Idnumb;
                    dataModule.prodajba_sub_name = stores[0].Name;
                }
                kasInfo[] tills = Global.DataSource.getKasInfo(dataModule.prodajba_sub_id);
                if (tills.Length > 0)
                    dataModule.prodajba_kas_idnnumb = tills[0].Stk_idnumb;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            pnlLogin.Visible = false;
            pnlScreens.Visible = true;
        }
    }
}
