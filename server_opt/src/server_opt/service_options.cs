/*
 * Lets the user pick the working database for a two-server setup, test the connection and save the
 * choice. The constructor resolves paths next to the executable, creates the web service proxy and
 * enables timer1. The first tick runs SelectServer, which tries the active server and falls back
 * to the other one. It then fills cbDatabases from the server's login database and restores the
 * last choice from a local file. Saving pushes the chosen path into both server records, sends it
 * to the service for each server, starts a companion executable and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.Diagnostics;
using System.Xml.Serialization;
using ysutils;
using System.Text;

using GlobalNS;
using System.IO;

namespace server_opt
{
	using Button = System.Windows.Forms.Button;
	public class service_options : System.Windows.Forms.Form
	{
    #region Integration-Data
    /// <summary>
    /// Path given to the synthetic "other" entry (Code -1) that LoadDatabaseFromLogin appends to
    /// the database list.
    /// </summary>
    private const string DEFAULT_DB_PATH  = @"c:\program files (x86)\garvovik soft\garvovik 6\databases\garvovik6.ys";
    private const string DEFAULT_LOGIN_PATH = @"c:\program files (x86)\garvovik soft\garvovik 6\databases\login.gdb";
    #endregion

    private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Label lbConnectionStatus;
    private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
    private Button button2;
    private System.Windows.Forms.Timer timer1;
    private TextBox txtDbPath;
    private Label label6;
		private IContainer components = null;
    /// <summary>
    /// Assigned once in the constructor. It holds lines of the form "SelectedDB|code" written by
    /// SaveLocalLoginData and read by LoadLocalLoginData.
    /// </summary>
    private readonly string LoginDataInfo = null;
    string ApplicationPath = "";
    string OptionsPath = "";

    /// <summary>
    /// Web service proxy shared by every network call here. Its Url is rebuilt by SetServerURL from
    /// ActiveServerInfo, so it targets whichever server is currently active.
    /// </summary>
    private server_opt.WebReference.Service srv = null;
    public service_options()
		{
			InitializeComponent();
      WindowState = FormWindowState.Maximized;
      // CodeBase gives the executable's folder. The options folder, the login-data file and
      // LanlaTra.exe are all resolved relative to it.
      ApplicationPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
      OptionsPath = ApplicationPath + @"\options";
      LoginDataInfo = ApplicationPath + @"\options\LoginData.ysinfo";
      
      try
      {
        srv = new server_opt.WebReference.Service();
        //--
        ServerDataManager.InitData();
        // The options folder must exist before Service.xml is opened and before SaveLocalLoginData
        // creates its file there.
        if (!System.IO.Directory.Exists(OptionsPath))
          System.IO.Directory.CreateDirectory(OptionsPath);
        
        iniFile = new XmlIniClass(OptionsPath + @"\Service.xml");
        // Server discovery is not done here. LoadMainData only arms the timer, so the network work
        // starts on the first tick after the constructor has returned.
        LoadMainData();
      }
      catch (System.Exception exc)
      {
        ErrorForm.ShowError(exc, "Грешка при свързване");
      }
    }
    XmlIniClass iniFile = null;

    private void LoadMainData()
    {
      try
      {
        timer1.Enabled = true;
      }
      catch (System.Exception exc)
      {
        ErrorForm.ShowError(exc, "Грешка при свързване");
      }
    }
    
    /// <summary>
    /// Order matters: the ini file and device name are written first, then both server records get
    /// the current path, and then the records are persisted before the service is told about them.
    /// </summary>
    public void saveSettings()
    {
      saveDatabaseInfo();
      iniFile.WriteString("Service", "MobileName", ActiveServerInfo.DeviceName);
      iniFile.WriteInt("Service", "work_bd", 0);
      //--------------
      ServerData server_data = new ServerData();
      server_data = ServerDataManager.ServersData;
    
      // Both servers get the same working database, taken from txtDbPath as it stands (the list
      // entry's path or a hand-edited one).
      server_data.Server1.Database = txtDbPath.Text;
      server_data.Server2.Database = txtDbPath.Text;
      ActiveServerInfo.DB = txtDbPath.Text;

      String err = String.Empty;
      try
      {
        // LanlaTra, started next, reads the working database from ServerInfo.ysinfo.
        ServerDataManager.SaveServersData(server_data);
        // The service is called once per server number (1, then 2) with that server's IP,
        // database, login path and device name. A non-empty return string is treated as an error
        // message and stops before the second call.
        err = srv.setOptionsDatbase_New(ServerDataManager.ServersData.Server1.IP,
                                        ServerDataManager.ServersData.Server1.Database,
                                        ServerDataManager.ServersData.Server1.LoginPath,
                                        1,
                                        ServerDataManager.ServersData.DeviceName);
        if (err != String.Empty) 
          throw new Exception(err);
        
       err = srv.setOptionsDatbase_New(ServerDataManager.ServersData.Server2.IP,
                                        ServerDataManager.ServersData.Server2.Database,
                                        ServerDataManager.ServersData.Server2.LoginPath,
                                        2,
                                        ServerDataManager.ServersData.DeviceName);
        if (err != String.Empty)
          throw new Exception(err);
      }
      catch (System.Exception exc)
      {
        // Errors are shown but not rethrown, so button4_Click goes on to start the executable and
        // close even when saving failed.
        ErrorForm.ShowError(exc, "Запис на настройките");
      }
    }

    private void button4_Click(object sender, System.EventArgs e)
    {
        // Saving is refused for short device names: for example "PDA1" (4 characters) stops here,
        // while "PDA01" passes.
        if (ServerDataManager.ServersData.DeviceName.Length < 5)
        {
            MessageBox.Show("Името на устройството неможе да е по-малко от 5 символа!");
            return;
        }
		    Cursor.Current = Cursors.WaitCursor;
			try 
			{
				saveSettings();
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
      // Closing the form also triggers service_options_Closing, which writes the selected list
      // entry to LoginDataInfo.
      Process.Start(Path.Combine(ApplicationPath, "LanlaTra.exe"), "");    
			this.Close();
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

    private string SetServerURL()
    {

      try
      { 
        if (srv == null)
          return "";

        srv.Url = String.Format(@"http://{0}:{1}/PELNOVIA/Service.asmx?{2}",
                                            ActiveServerInfo.IP, 
                                            ActiveServerInfo.Port,
                                            ConnectionDataToQuery());
      }
      catch (System.Exception exc)
      {
        System.Windows.Forms.MessageBox.Show(exc.Message);
      }
      // Every path returns an empty string. Failures are reported in a message box and never reach
      // the caller.
      return "";
    }

    /// <summary>
    /// Builds "dbCode+serverNumber+deviceName". The code is 0 when nothing is selected and -1 for
    /// the "other" entry. The server number is 2 only when Server2 is active, otherwise 1.
    /// </summary>
    private string ConnectionDataToQuery()
    {
      int login_db_code = 0;
      if (cbDatabases == null || cbDatabases.SelectedItem == null)
          login_db_code = 0;
      else
      
        login_db_code = ((LoginDatabasesInfo_Local)cbDatabases.SelectedItem).Code;
    
      int server = ActiveServerInfo.ActevatedServer == ActiveServer.Server2 ? 2 : 1;

        return string.Format("{0}+{1}+{2}", login_db_code,server, ActiveServerInfo.DeviceName);
    }

    /// <summary>
    /// Connection test button. The first call checks the working database in txtDbPath (flag
    /// false), the second checks the login database (flag true). Each result adds its own line to
    /// the message.
    /// </summary>
    private void button1_Click(object sender, System.EventArgs e)
		{
      try
      {
        saveDatabaseInfo();
        //--
        SetServerURL();
        Cursor.Current = Cursors.WaitCursor;
        // The URL must be set before these calls so they reach the active server with the current
        // query string.
        bool yakConn = srv.TestConnectionToDB(ActiveServerInfo.IP, ActiveServerInfo.Port, txtDbPath.Text, false);
        bool loginConn = srv.TestConnectionToDB(ActiveServerInfo.IP, ActiveServerInfo.Port, ActiveServerInfo.LoginDB, true);
        string msg = "";
        if (yakConn)
            msg += "Връзката с базата данни е успешна \n\n";
        else
            msg += "Не може да се осъществи връзка с базата данни  \n\n";

        if (loginConn)
            msg += "Връзката с LOGIN.GDB е успешна";
        else
            msg += "Не може да се осъществи връзка с LOGIN.GDB";

        Cursor.Current = Cursors.Default;
        
        MessageBox.Show("Връзката със сървъра е успешна.  \n\n " + msg);
      }
      catch
      {
        Cursor.Current = Cursors.Default;
        MessageBox.Show("Не може да се осъществи връзка със сървъра !");
      }
		}

    

    private void button2_Click(object sender, EventArgs e)
    {
    }

    private void textBox2_GotFocus(object sender, EventArgs e)
    {
        inputPanel1.Enabled = true;
    }

    private void textBox1_GotFocus(object sender, EventArgs e)
    {
      inputPanel1.Enabled = true;
    }

    /// <summary>
    /// Toggles the on-screen keyboard on and off.
    /// </summary>
    private void button2_Click_2(object sender, EventArgs e)
    {
        if (!inputPanel1.Enabled)
            inputPanel1.Enabled = true;
        else
            inputPanel1.Enabled = false;
    }


    /// <summary>
    /// Finds a reachable server, allowing at most two attempts. It then loads the database list and
    /// initialises the service. It returns false after showing a message if neither attempt
    /// succeeds, if there is no second server, or if the loading fails.
    /// </summary>
    bool SelectServer()
    {
      Cursor.Current = Cursors.WaitCursor;
      bool res = false;
      int cntr = 0;

      cbDatabases.Items.Clear();
      try
      {
        do
        {
          // Rebuilt on every pass because ActivateServer below changes ActiveServerInfo, and the
          // URL must follow the switch.
          SetServerURL();
          try
          {
            // An empty IP counts as a failed attempt, the same as a test that throws or returns
            // false.
            if (ActiveServerInfo.IP == String.Empty)
                throw new Exception("Връзката не може да бъде осъществена.");
            res = srv.TestConnectionToDB(ActiveServerInfo.IP, ActiveServerInfo.Port, ActiveServerInfo.LoginDB, true);
          }
          catch (Exception) //если страницата колабнита - тестоваия метод вика exception а не връше false
          {
            res = false;
          }

          if (!res)
          {
            // With no second server configured, there is nothing to switch to, so the first
            // failure ends the search.
            if (ServerDataManager.ServersData.Server2.IP == String.Empty)
                throw new Exception("Връзката не може да бъде осъществена.");
            
            // On failure the active server flips before the next attempt, and the panel is shown
            // so the user can see which server is being tried.
            if (ActiveServerInfo.ActevatedServer == ActiveServer.Server1)
                ServerDataManager.ActivateServer(ActiveServer.Server2);
            else
                ServerDataManager.ActivateServer(ActiveServer.Server1);

            if (!panelActiveConnection.Visible)
            {
                panelActiveConnection.Visible = true;
                panelActiveConnection.BringToFront();
            }
          }
          else
          {
            panelActiveConnection.Visible = false;
          }

          // The label of the server now active is highlighted in dark red. DoEvents lets the panel
          // repaint, and the one-second pause keeps it readable before the next attempt.
          if (panelActiveConnection.Visible)
          {
            lbServer1.BackColor = Color.FromArgb(192, 192, 255);
            lbServer2.BackColor = Color.FromArgb(192, 192, 255);

            lbServer1.ForeColor = Color.White;
            lbServer2.ForeColor = Color.White;
            if (ActiveServerInfo.ActevatedServer == ActiveServer.Server1)
            {
                lbServer1.BackColor = Color.DarkRed;
                lbServer1.ForeColor = Color.Wheat;
            }
            else if (ActiveServerInfo.ActevatedServer == ActiveServer.Server2)
            {
                lbServer2.BackColor = Color.DarkRed;
                lbServer2.ForeColor = Color.White;
            }

            Application.DoEvents();
            System.Threading.Thread.Sleep(1000);
          }

          // Trace: Server1 fails, so the code switches to Server2 and cntr becomes 1. If Server2
          // also fails, it switches back to Server1, cntr becomes 2 and the method throws. This
          // leaves Server1 active after a double failure.
          if (++cntr == 2 && !res) //само 2 опита
            throw new Exception("Връзката не може да бъде осъществена.");

        } while (!res);


        //достъп до данни
        //захранване на db списъка
        LoadDatabaseFromLogin(ActiveServerInfo.LoginDB);
        //--изпълнение на първият метод - в процедурата има инит на данни
        srv.InitService(ActiveServerInfo.IP, ActiveServerInfo.LoginDB, "", ActiveServerInfo.DeviceName);
      }
      catch (Exception exc)
      {
        MessageBox.Show(exc.Message);
        return false;
      }
      finally
      {
        // Runs on success and on failure, so the panel never stays over the buttons it overlaps.
        panelActiveConnection.Visible = false;
        Cursor.Current = Cursors.Default;
      }

      return true;
    }

    private void timer1_Tick(object sender, System.EventArgs e)
    {
        // Disabled first so the tick acts only once. Re-enabling it through LoadMainData repeats
        // the whole discovery.
        timer1.Enabled = false;

        // If no server is found, lbConnectionStatus stays hidden, because the finally that shows
        // it is never reached.
        if (!SelectServer())
            return;

        Cursor.Current = Cursors.WaitCursor;
        try
        {
            try
            {
                SetServerURL();
            }
            catch (System.Exception exc)
            {
                MessageBox.Show(exc.Message);
            }

            CheckConnectivity();
        }
        catch
        {
            lbConnectionStatus.Text = " Disconnected";
            lbConnectionStatus.BackColor = Color.FromArgb(255, 192, 192);
        }
        finally
        {
            lbConnectionStatus.Visible = true;
            Cursor.Current = Cursors.Default;
        }
    }
    private void saveDatabaseInfo()
    {
    }
    /// <summary>
    /// Clears the list and the path, then fills both again. The parameter is only checked for being
    /// blank; the request itself uses ActiveServerInfo.LoginDB.
    /// </summary>
    private void LoadDatabaseFromLogin(string loginPath)
    {
        if (loginPath.Trim() == string.Empty)
            return;

        server_opt.WebReference.GetLoginDatabases_Return res = null;
        cbDatabases.Items.Clear();
        txtDbPath.Text = string.Empty;

        try
        {
            res = srv.GetLoginDatabases(ActiveServerInfo.IP, ActiveServerInfo.Port, ActiveServerInfo.LoginDB);
            // A non-empty Error from the service aborts filling. The list then stays empty,
            // without even the extra entry.
            if (res.Error != string.Empty)
                throw new Exception(res.Error);

            foreach (server_opt.WebReference.LoginDatabasesInfo loginInfo in res.DatabaseInfo)
            {
                LoginDatabasesInfo_Local ldi = new LoginDatabasesInfo_Local(loginInfo);
                cbDatabases.Items.Add(ldi);
            }

            /**** Втора база данни: Друг   */
            server_opt.WebReference.LoginDatabasesInfo newDB = new server_opt.WebReference.LoginDatabasesInfo();
            // Code -1 marks the hand-editable entry: RefreshDBInfo leaves txtDbPath writable only
            // for it, and ConnectionDataToQuery sends -1.
            newDB.Code = -1;
            newDB.Name = "друг ...";
            newDB.Path = DEFAULT_DB_PATH;
            cbDatabases.Items.Add(new LoginDatabasesInfo_Local(newDB));            
            // The extra entry guarantees at least one item here. The first item is selected, and
            // then the choice saved in LoginDataInfo, if any, overrides it.
            if (cbDatabases.Items.Count > 0)
            {
                cbDatabases.SelectedIndex = 0;
                LoadLocalLoginData();
                RefreshDBInfo();
            }
            
        }
        catch (Exception exc)
        {
            ErrorForm.ShowError(exc, String.Empty);
        }
    }
    private void cbDatabases_SelectedIndexChanged(object sender, EventArgs e)
    {
        RefreshDBInfo();
    }

    /// <summary>
    /// Copies the selected entry's path into txtDbPath. Nothing happens when no entry is selected.
    /// </summary>
    private void RefreshDBInfo()
    {
        if (cbDatabases.SelectedIndex < 0 || cbDatabases.SelectedItem == null)
            return;

        try
        {
            LoginDatabasesInfo_Local dh = (LoginDatabasesInfo_Local)cbDatabases.SelectedItem;

            txtDbPath.Text = dh.Path;
            // Moves the caret to the end so that the tail of a long path is what shows in the
            // narrow box.
            txtDbPath.SelectionStart = txtDbPath.Text.Length;
            txtDbPath.ReadOnly = dh.Code != -1; //за нова работна база -позволено е ръчно редактиране на пътя
        }
        catch (Exception exc)
        {
            MessageBox.Show(exc.Message);
        }
    }

    /// <summary>
    /// Saves the current selection first, so that it can be restored after the settings dialog. On
    /// OK, the timer re-runs discovery against the possibly changed servers.
    /// </summary>
    private void button8_Click(object sender, EventArgs e)
    {
        SaveLocalLoginData();
        Application.DoEvents();
        using (ServerSettings srvForm = new ServerSettings())
        {
            if (srvForm.ShowDialog() == DialogResult.OK)
            {
                txtDbPath.Text = "";
                LoadMainData();
                // Runs at once against the current ActiveServerInfo, before the timer tick has
                // re-run SelectServer.
                CheckConnectivity();
            }
        }
    }

    /// <summary>
    /// Updates the status label only. A false result and an exception both show "Disconnected".
    /// </summary>
    private void CheckConnectivity()
    {
        try
        {
            if (srv.TestConnectionToDB(ActiveServerInfo.IP, ActiveServerInfo.Port, ActiveServerInfo.LoginDB, true))
            {
                lbConnectionStatus.Text = "  Connected";
                lbConnectionStatus.BackColor = Color.FromArgb(192, 255, 192);
            }
            else
            {
               throw new Exception("Connection problem");
            }
        }
        catch
        {
            lbConnectionStatus.Text = " Disconnected";
            lbConnectionStatus.BackColor = Color.FromArgb(255, 192, 192);
        }
    }

    /// <summary>
    /// Reads lines split on '|' and acts only on "SelectedDB". For example, "SelectedDB|3" selects
    /// the entry whose Code is 3. A code that matches no entry leaves the selection unchanged. A
    /// bad number is reported through ErrorForm.
    /// </summary>
    public void LoadLocalLoginData()
    {
        if (!File.Exists(LoginDataInfo))
            return;
        try
        {
            using (StreamReader sr = new StreamReader(LoginDataInfo, Encoding.UTF8))
            {
                while (!sr.EndOfStream)
                {
                    string[] str = sr.ReadLine().Split(new char[] { '|' });

                    switch (str[0])
                    {
                        case "SelectedDB":
                            int login_db_code = int.Parse(str[1]);
                            for (int i = 0; i < cbDatabases.Items.Count; i++)
                            {
                                if (((LoginDatabasesInfo_Local)cbDatabases.Items[i]).Code == login_db_code)
                                {
                                    cbDatabases.SelectedIndex = i;
                                    break;
                                }
                            }
                            break;
                    }
                }
            }
        }
        catch (Exception exc)
        {
            ErrorForm.ShowError(exc, "Грешка при четене на файла");
        }
    }
    
    /// <summary>
    /// Overwrites the file on every call and writes at most one line. With no selection the file
    /// ends up empty. It returns false only when writing the line fails.
    /// </summary>
    public bool SaveLocalLoginData()
    {
        using (StreamWriter sr = new StreamWriter(LoginDataInfo, false, Encoding.UTF8))
        {
            try
            {
                if (cbDatabases.SelectedItem != null)
                {
                    LoginDatabasesInfo_Local dh = (LoginDatabasesInfo_Local)cbDatabases.SelectedItem;
                    sr.WriteLine(String.Format("{0}|{1}", "SelectedDB", dh.Code.ToString()));
                }
            }
            catch (Exception exc)
            {
                ErrorForm.ShowError(exc, "Грешка при запис на файла.");
                return false;
            }
        }
        return true;
    }

    #region Libs
    protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		} 

    #endregion

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.button1 = new System.Windows.Forms.Button();
      this.button3 = new System.Windows.Forms.Button();
      this.button4 = new System.Windows.Forms.Button();
      this.lbConnectionStatus = new System.Windows.Forms.Label();
      this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
      this.button2 = new System.Windows.Forms.Button();
      this.timer1 = new System.Windows.Forms.Timer();
      this.txtDbPath = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.cbDatabases = new System.Windows.Forms.ComboBox();
      this.btnServer = new System.Windows.Forms.Button();
      this.panelActiveConnection = new System.Windows.Forms.Panel();
      this.lbServer2 = new System.Windows.Forms.Label();
      this.lbServer1 = new System.Windows.Forms.Label();
      this.panelActiveConnection.SuspendLayout();
      this.SuspendLayout();
      // 
      // button1
      // 
      this.button1.BackColor = System.Drawing.Color.White;
      this.button1.Location = new System.Drawing.Point(4, 109);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(80, 56);
      this.button1.TabIndex = 0;
      this.button1.Text = "Проверка";
      this.button1.Click += new System.EventHandler(this.button1_Click);
      // 
      // button3
      // 
      this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.button3.Location = new System.Drawing.Point(141, 239);
      this.button3.Name = "button3";
      this.button3.Size = new System.Drawing.Size(72, 22);
      this.button3.TabIndex = 7;
      this.button3.Text = "Изход";
      this.button3.Click += new System.EventHandler(this.button3_Click);
      // 
      // button4
      // 
      this.button4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.button4.Location = new System.Drawing.Point(67, 239);
      this.button4.Name = "button4";
      this.button4.Size = new System.Drawing.Size(72, 22);
      this.button4.TabIndex = 8;
      this.button4.Text = "Запис";
      this.button4.Click += new System.EventHandler(this.button4_Click);
      // 
      // lbConnectionStatus
      // 
      this.lbConnectionStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lbConnectionStatus.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
      this.lbConnectionStatus.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.lbConnectionStatus.Location = new System.Drawing.Point(140, 38);
      this.lbConnectionStatus.Name = "lbConnectionStatus";
      this.lbConnectionStatus.Size = new System.Drawing.Size(72, 15);
      this.lbConnectionStatus.Text = "  Connected";
      this.lbConnectionStatus.Visible = false;
      // 
      // button2
      // 
      this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.button2.BackColor = System.Drawing.Color.White;
      this.button2.Location = new System.Drawing.Point(132, 109);
      this.button2.Name = "button2";
      this.button2.Size = new System.Drawing.Size(80, 22);
      this.button2.TabIndex = 13;
      this.button2.Text = "Клавиатура";
      this.button2.Click += new System.EventHandler(this.button2_Click_2);
      // 
      // timer1
      // 
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // txtDbPath
      // 
      this.txtDbPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.txtDbPath.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.txtDbPath.Location = new System.Drawing.Point(4, 84);
      this.txtDbPath.Name = "txtDbPath";
      this.txtDbPath.Size = new System.Drawing.Size(208, 19);
      this.txtDbPath.TabIndex = 36;
      // 
      // label6
      // 
      this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.label6.Location = new System.Drawing.Point(3, 41);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(137, 12);
      this.label6.Text = "Работна база";
      // 
      // cbDatabases
      // 
      this.cbDatabases.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.cbDatabases.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
      this.cbDatabases.Location = new System.Drawing.Point(4, 56);
      this.cbDatabases.Name = "cbDatabases";
      this.cbDatabases.Size = new System.Drawing.Size(209, 26);
      this.cbDatabases.TabIndex = 44;
      this.cbDatabases.SelectedIndexChanged += new System.EventHandler(this.cbDatabases_SelectedIndexChanged);
      // 
      // btnServer
      // 
      this.btnServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.btnServer.Location = new System.Drawing.Point(4, 3);
      this.btnServer.Name = "btnServer";
      this.btnServer.Size = new System.Drawing.Size(208, 32);
      this.btnServer.TabIndex = 52;
      this.btnServer.Text = "Конфигуриране на сървъра";
      this.btnServer.Click += new System.EventHandler(this.button8_Click);
      // 
      // panelActiveConnection
      // 
      this.panelActiveConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.panelActiveConnection.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
      this.panelActiveConnection.Controls.Add(this.lbServer2);
      this.panelActiveConnection.Controls.Add(this.lbServer1);
      this.panelActiveConnection.Location = new System.Drawing.Point(3, 109);
      this.panelActiveConnection.Name = "panelActiveConnection";
      this.panelActiveConnection.Size = new System.Drawing.Size(209, 72);
      this.panelActiveConnection.Visible = false;
      // 
      // lbServer2
      // 
      this.lbServer2.BackColor = System.Drawing.Color.DarkRed;
      this.lbServer2.Dock = System.Windows.Forms.DockStyle.Top;
      this.lbServer2.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
      this.lbServer2.ForeColor = System.Drawing.Color.White;
      this.lbServer2.Location = new System.Drawing.Point(0, 34);
      this.lbServer2.Name = "lbServer2";
      this.lbServer2.Size = new System.Drawing.Size(209, 34);
      this.lbServer2.Text = "Втори сървър";
      // 
      // lbServer1
      // 
      this.lbServer1.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
      this.lbServer1.Dock = System.Windows.Forms.DockStyle.Top;
      this.lbServer1.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
      this.lbServer1.Location = new System.Drawing.Point(0, 0);
      this.lbServer1.Name = "lbServer1";
      this.lbServer1.Size = new System.Drawing.Size(209, 34);
      this.lbServer1.Text = "Основен сървър";
      // 
      // service_options
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(216, 264);
      this.Controls.Add(this.btnServer);
      this.Controls.Add(this.cbDatabases);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.button2);
      this.Controls.Add(this.lbConnectionStatus);
      this.Controls.Add(this.button4);
      this.Controls.Add(this.button3);
      this.Controls.Add(this.button1);
      this.Controls.Add(this.txtDbPath);
      this.Controls.Add(this.panelActiveConnection);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "service_options";
      this.Text = "Настройка на сървъра";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.service_options_Closing);
      this.panelActiveConnection.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Persists the selection on every close, including Exit and the close after Save.
    /// </summary>
    private void service_options_Closing(object sender, CancelEventArgs e)
    {
        SaveLocalLoginData();
    }
    private System.Windows.Forms.Button btnServer;
    private System.Windows.Forms.Panel panelActiveConnection;
    private System.Windows.Forms.Label lbServer2;
    private System.Windows.Forms.Label lbServer1;
    private System.Windows.Forms.ComboBox cbDatabases;

    private void txtDeviceName_GotFocus(object sender, EventArgs e)
    {

    }
  }
}
