/*
 * Edits a device name and two server entries (IP, port, login path) for ServerDataManager, and can
 * test both servers through the web service proxy. Switching tabs calls SaveData, which builds a
 * fresh ServerInfo from the boxes into the outgoing panel's Tag, and then loads the other tag into
 * the boxes. The bold label is the only state that says which server is on screen. Saving copies
 * the tags and device name into ServersData, persists them and activates server 1. The check
 * button reads the shown server from the boxes and the hidden one from its tag.
 */
namespace server_opt
{
  using System;
  using System.ComponentModel;
  using System.Text;
  using System.Windows.Forms;
  using System.Drawing;

  using GlobalNS;

  #region ServerSettings
  /// <summary>
  /// Edits two server entries with one shared set of text boxes; panel1.Tag and panel2.Tag hold
  /// each server's ServerInfo, and the bold tab label marks which one the boxes currently show.
  /// </summary>
  public class ServerSettings : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Panel panelDeviceName;
    private System.Windows.Forms.TextBox txtDeviceName;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Panel panelServer1;
    private System.Windows.Forms.TextBox txtServer1IP;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox txtServer1Port;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.TextBox txtServer1Login;
    private System.Windows.Forms.Button button8;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.Button button2;
    /// <summary>
    /// Software input panel; every text box turns it on when focused, and it is turned off on
    /// closing and before a connection check.
    /// </summary>
    private Microsoft.WindowsCE.Forms.InputPanel Keyboard;
    private System.Windows.Forms.Button button3;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label lbServer1;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Label lbServer2;

    protected override void Dispose( bool disposing )
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// lbServer1 gets a bold font here and lbServer2 does not, which makes server 1 the shown
    /// server from the start; each tab wires both the panel and its label to the same click
    /// handler, so a click anywhere on the tab switches.
    /// </summary>
    private void InitializeComponent()
    {
      this.panelDeviceName = new System.Windows.Forms.Panel();
      this.txtDeviceName = new System.Windows.Forms.TextBox();
      this.label7 = new System.Windows.Forms.Label();
      this.panelServer1 = new System.Windows.Forms.Panel();
      this.label8 = new System.Windows.Forms.Label();
      this.txtServer1Login = new System.Windows.Forms.TextBox();
      this.txtServer1Port = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.txtServer1IP = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.button8 = new System.Windows.Forms.Button();
      this.button1 = new System.Windows.Forms.Button();
      this.button2 = new System.Windows.Forms.Button();
      this.Keyboard = new Microsoft.WindowsCE.Forms.InputPanel();
      this.button3 = new System.Windows.Forms.Button();
      this.panel1 = new System.Windows.Forms.Panel();
      this.lbServer1 = new System.Windows.Forms.Label();
      this.panel2 = new System.Windows.Forms.Panel();
      this.lbServer2 = new System.Windows.Forms.Label();
      this.panelDeviceName.SuspendLayout();
      this.panelServer1.SuspendLayout();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelDeviceName
      // 
      this.panelDeviceName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.panelDeviceName.BackColor = System.Drawing.Color.FromArgb( ((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)) );
      this.panelDeviceName.Controls.Add( this.txtDeviceName );
      this.panelDeviceName.Controls.Add( this.label7 );
      this.panelDeviceName.Location = new System.Drawing.Point( 3, 1 );
      this.panelDeviceName.Name = "panelDeviceName";
      this.panelDeviceName.Size = new System.Drawing.Size( 286, 47 );
      // 
      // txtDeviceName
      // 
      this.txtDeviceName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.txtDeviceName.Location = new System.Drawing.Point( 15, 21 );
      this.txtDeviceName.Name = "txtDeviceName";
      this.txtDeviceName.Size = new System.Drawing.Size( 257, 23 );
      this.txtDeviceName.TabIndex = 0;
      this.txtDeviceName.GotFocus += new System.EventHandler( this.txtDeviceName_GotFocus );
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point( 4, 3 );
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size( 154, 20 );
      this.label7.Text = "Име на устройството";
      // 
      // panelServer1
      // 
      this.panelServer1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.panelServer1.BackColor = System.Drawing.Color.FromArgb( ((System.Byte)(192)), ((System.Byte)(224)), ((System.Byte)(255)) );
      this.panelServer1.Controls.Add( this.label8 );
      this.panelServer1.Controls.Add( this.txtServer1Login );
      this.panelServer1.Controls.Add( this.txtServer1Port );
      this.panelServer1.Controls.Add( this.label3 );
      this.panelServer1.Controls.Add( this.txtServer1IP );
      this.panelServer1.Controls.Add( this.label2 );
      this.panelServer1.Location = new System.Drawing.Point( 3, 73 );
      this.panelServer1.Name = "panelServer1";
      this.panelServer1.Size = new System.Drawing.Size( 286, 78 );
      // 
      // label8
      // 
      this.label8.Location = new System.Drawing.Point( 3, 29 );
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size( 190, 16 );
      this.label8.Text = "Път до таблицата login.gdb";
      // 
      // txtServer1Login
      // 
      this.txtServer1Login.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.txtServer1Login.Location = new System.Drawing.Point( 15, 46 );
      this.txtServer1Login.Name = "txtServer1Login";
      this.txtServer1Login.Size = new System.Drawing.Size( 257, 23 );
      this.txtServer1Login.TabIndex = 5;
      this.txtServer1Login.GotFocus += new System.EventHandler( this.txtDeviceName_GotFocus );
      // 
      // txtServer1Port
      // 
      this.txtServer1Port.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.txtServer1Port.Location = new System.Drawing.Point( 227, 4 );
      this.txtServer1Port.Name = "txtServer1Port";
      this.txtServer1Port.Size = new System.Drawing.Size( 45, 23 );
      this.txtServer1Port.TabIndex = 4;
      this.txtServer1Port.GotFocus += new System.EventHandler( this.txtDeviceName_GotFocus );
      // 
      // label3
      // 
      this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.label3.Location = new System.Drawing.Point( 188, 7 );
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size( 42, 20 );
      this.label3.Text = "Порт:";
      // 
      // txtServer1IP
      // 
      this.txtServer1IP.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.txtServer1IP.Location = new System.Drawing.Point( 38, 4 );
      this.txtServer1IP.Name = "txtServer1IP";
      this.txtServer1IP.Size = new System.Drawing.Size( 144, 23 );
      this.txtServer1IP.TabIndex = 0;
      this.txtServer1IP.GotFocus += new System.EventHandler( this.txtDeviceName_GotFocus );
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point( 15, 6 );
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size( 27, 20 );
      this.label2.Text = "IP:";
      // 
      // button8
      // 
      this.button8.BackColor = System.Drawing.Color.FromArgb( ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)) );
      this.button8.Location = new System.Drawing.Point( 4, 157 );
      this.button8.Name = "button8";
      this.button8.Size = new System.Drawing.Size( 101, 54 );
      this.button8.TabIndex = 53;
      this.button8.Text = "Провери";
      this.button8.Click += new System.EventHandler( this.button8_Click );
      // 
      // button1
      // 
      this.button1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.button1.BackColor = System.Drawing.Color.FromArgb( ((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(192)) );
      this.button1.Location = new System.Drawing.Point( 189, 157 );
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size( 101, 26 );
      this.button1.TabIndex = 54;
      this.button1.Text = "Запиши";
      this.button1.Click += new System.EventHandler( this.button1_Click );
      // 
      // button2
      // 
      this.button2.Location = new System.Drawing.Point( 85, 377 );
      this.button2.Name = "button2";
      this.button2.Size = new System.Drawing.Size( 101, 26 );
      this.button2.TabIndex = 58;
      this.button2.Text = "Клавиатура";
      this.button2.Visible = false;
      this.button2.Click += new System.EventHandler( this.button2_Click );
      // 
      // button3
      // 
      this.button3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.button3.BackColor = System.Drawing.Color.FromArgb( ((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(128)) );
      this.button3.Location = new System.Drawing.Point( 189, 185 );
      this.button3.Name = "button3";
      this.button3.Size = new System.Drawing.Size( 101, 26 );
      this.button3.TabIndex = 59;
      this.button3.Text = "Откажи";
      this.button3.Click += new System.EventHandler( this.button3_Click );
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.FromArgb( ((System.Byte)(192)), ((System.Byte)(224)), ((System.Byte)(255)) );
      this.panel1.Controls.Add( this.lbServer1 );
      this.panel1.Location = new System.Drawing.Point( 3, 49 );
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size( 88, 23 );
      this.panel1.Click += new System.EventHandler( this.panel1_Click );
      // 
      // lbServer1
      // 
      this.lbServer1.BackColor = System.Drawing.Color.FromArgb( ((System.Byte)(192)), ((System.Byte)(224)), ((System.Byte)(255)) );
      this.lbServer1.Font = new System.Drawing.Font( "Tahoma", 10F, System.Drawing.FontStyle.Bold );
      this.lbServer1.ForeColor = System.Drawing.Color.Black;
      this.lbServer1.Location = new System.Drawing.Point( 1, 1 );
      this.lbServer1.Name = "lbServer1";
      this.lbServer1.Size = new System.Drawing.Size( 87, 20 );
      this.lbServer1.Text = "Сървър (1)";
      this.lbServer1.Click += new System.EventHandler( this.panel1_Click );
      // 
      // panel2
      // 
      this.panel2.BackColor = System.Drawing.Color.FromArgb( ((System.Byte)(128)), ((System.Byte)(192)), ((System.Byte)(255)) );
      this.panel2.Controls.Add( this.lbServer2 );
      this.panel2.Location = new System.Drawing.Point( 92, 49 );
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size( 87, 23 );
      this.panel2.Click += new System.EventHandler( this.panel2_Click );
      // 
      // lbServer2
      // 
      this.lbServer2.BackColor = System.Drawing.Color.FromArgb( ((System.Byte)(128)), ((System.Byte)(192)), ((System.Byte)(255)) );
      this.lbServer2.ForeColor = System.Drawing.Color.Black;
      this.lbServer2.Location = new System.Drawing.Point( 0, 1 );
      this.lbServer2.Name = "lbServer2";
      this.lbServer2.Size = new System.Drawing.Size( 87, 20 );
      this.lbServer2.Text = "Сървър (2)";
      this.lbServer2.Click += new System.EventHandler( this.panel2_Click );
      // 
      // ServerSettings
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size( 296, 419 );
      this.Controls.Add( this.panel2 );
      this.Controls.Add( this.panel1 );
      this.Controls.Add( this.button3 );
      this.Controls.Add( this.button2 );
      this.Controls.Add( this.button1 );
      this.Controls.Add( this.button8 );
      this.Controls.Add( this.panelDeviceName );
      this.Controls.Add( this.panelServer1 );
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ServerSettings";
      this.Text = "ServerSettings";
      this.Closing += new System.ComponentModel.CancelEventHandler( this.ServerSettings_Closing );
      this.panelDeviceName.ResumeLayout( false );
      this.panelServer1.ResumeLayout( false );
      this.panel1.ResumeLayout( false );
      this.panel2.ResumeLayout( false );
      this.ResumeLayout( false );
    }

    private System.ComponentModel.IContainer components = null;

    // ---- Constructor
    public ServerSettings()
    {
      // Must come first, because the panels whose Tag is set next are created inside it.
      this.InitializeComponent();

      // The tags start as the stored entries and are replaced by new ServerInfo objects on each
      // save, so cancelling leaves ServersData untouched.
      panel1.Tag = ServerDataManager.ServersData.Server1;
      panel2.Tag = ServerDataManager.ServersData.Server2;

      // The device name goes back into ServersData only in button1_Click.
      txtDeviceName.Text = ServerDataManager.ServersData.DeviceName;

      // Server 1 is shown first, matching lbServer1 being bold in the designer.
      LoadServer1Info();
    }

    // ---- Click Events
    private void button2_Click( object sender, System.EventArgs e )
    {
      // button2 is created with Visible false, so this toggle is reachable only if that is
      // changed.
      this.Keyboard.Enabled = !Keyboard.Enabled;
    }

    /// <summary>
    /// Shared by every text box so the input panel opens whenever any field takes focus.
    /// </summary>
    private void txtDeviceName_GotFocus( object sender, System.EventArgs e )
    {
      this.Keyboard.Enabled = true;
    }

    private void button3_Click( object sender, System.EventArgs e )
    {
      // Setting DialogResult closes the modal form; the edited tags are dropped and ServersData
      // keeps its earlier values.
      this.DialogResult = System.Windows.Forms.DialogResult.No;
    }

    private void button1_Click(object sender, EventArgs e)
    {
      // Must run before the tags are copied back, or edits to the visible server would be lost.
      this.SaveData();
      ServerDataManager.ServersData.DeviceName = txtDeviceName.Text;
      ServerDataManager.ServersData.Server1 = (ServerInfo)panel1.Tag;
      ServerDataManager.ServersData.Server2 = (ServerInfo)panel2.Tag;

      // On failure DialogResult is not set, so the form stays open and the user can retry.
      if (!ServerDataManager.SaveServersData(ServerDataManager.ServersData))
        MessageBox.Show("Грешка при запис на данните.");
      else
      {
        // Server 1 is always activated after a successful save, whichever tab was open.
        ServerDataManager.ActivateServer(ActiveServer.Server1);
        // Only reached after a successful write, so OK means ServersData is both updated and
        // persisted.
        this.DialogResult = System.Windows.Forms.DialogResult.OK;
      }
    }

    private void SaveData()
    {
      // Writes the text boxes into whichever server is shown; if neither label is bold nothing is
      // saved.
      if (lbServer1.Font.Style == FontStyle.Bold)
        SaveServer1Info();
      else if (lbServer2.Font.Style == FontStyle.Bold)
        SaveServer2Info();
    }

    private void panel1_Click(object sender, EventArgs e)
    {
      // Clicking the tab already shown does nothing, so the boxes are not reloaded over unsaved
      // edits.
      if (lbServer1.Font.Style == FontStyle.Bold) return;

      // Save the outgoing server before loading, since both share the same text boxes.
      SaveData();
      LoadServer1Info();
      lbServer1.Font = new Font( lbServer1.Font.Name, lbServer1.Font.Size, FontStyle.Bold );
      // Both fonts take lbServer1's size so the two labels stay the same height.
      lbServer2.Font = new Font( lbServer2.Font.Name, lbServer1.Font.Size, FontStyle.Regular );
      // The edit area takes the active tab's colour, e.g. (192,224,255) for server 1 and
      // (128,192,255) for server 2, so the boxes look attached to the chosen tab.
      this.panelServer1.BackColor = panel1.BackColor;
    }

    private void panel2_Click(object sender, EventArgs e)
    {
      if (lbServer2.Font.Style == FontStyle.Bold) return;

      SaveData();
      LoadServer2Info();
      lbServer1.Font = new Font( lbServer1.Font.Name, lbServer1.Font.Size, FontStyle.Regular );
      lbServer2.Font = new Font( lbServer2.Font.Name, lbServer1.Font.Size, FontStyle.Bold );
      // Same recolouring as panel1_Click, using the server 2 tab colour.
      this.panelServer1.BackColor = panel2.BackColor;
    }

    private void LoadServer1Info()
    {
      // A null tag leaves the boxes holding the previous server's values.
      if (panel1.Tag == null) return;

      ServerInfo info = (ServerInfo)panel1.Tag;
      LoadSettings(info);
    }

    private void LoadServer2Info()
    {
      if (panel2.Tag == null) return;

      ServerInfo info = (ServerInfo)panel2.Tag;
      LoadSettings(info);
    }

    /// <summary>
    /// Only the three editable fields are shown; Database is carried over separately by
    /// CollectServerSettings.
    /// </summary>
    private void LoadSettings(ServerInfo info)
    {
      txtServer1IP.Text = info.IP;
      txtServer1Port.Text = info.Port;
      txtServer1Login.Text = info.LoginPath;
    }

    private ServerInfo CollectServerSettings(object tag)
    {
      // The dialog does not edit the working database, so the server's stored one is kept.
      ServerInfo info = new ServerInfo( txtServer1IP.Text, txtServer1Port.Text, txtServer1Login.Text);
      // The tag must already hold a ServerInfo, since its Database is read to fill the new object.
      info.Database = ((ServerInfo)tag).Database;
      return info;
    }

    private void SaveServer1Info()
    {
      // Replaces the tag with a new object instead of changing the stored one, so ServersData
      // keeps its values until button1_Click copies the tags back.
      panel1.Tag = this.CollectServerSettings(panel1.Tag);
    }

    private void SaveServer2Info()
    {
      panel2.Tag = this.CollectServerSettings(panel2.Tag);
    }

    private void ServerSettings_Closing(object sender, CancelEventArgs e)
    {
      // Closes the input panel so it does not stay on screen after the form goes away.
      this.Keyboard.Enabled = false;
    }

    /// <summary>
    /// Used only by GetServerInfo to pick which tab to read.
    /// </summary>
    private enum ServerName { First, Second }

    /// <summary>
    /// The shown server is read from the text boxes, the other from its tag; an empty port becomes
    /// "80". Returns false only for an unknown ServerName.
    /// </summary>
    private bool GetServerInfo(ServerName serv, ref ServerInfo info)
    {
      if (serv == ServerName.First)
      {
        if (lbServer1.Font.Style == FontStyle.Bold)
          info = new ServerInfo(txtServer1IP.Text, (txtServer1Port.Text != string.Empty ? txtServer1Port.Text : "80"), txtServer1Login.Text);
        else
          info = (ServerInfo)panel1.Tag;

        // Also covers the tag path, where a stored entry may have an empty port.
        if (info.Port == "")
          info.Port = "80";

        return true;
      }
      else if (serv == ServerName.Second)
      {
        if (lbServer2.Font.Style == FontStyle.Bold)
          info = new ServerInfo(txtServer1IP.Text, (txtServer1Port.Text != string.Empty ? txtServer1Port.Text : "80"), txtServer1Login.Text);
        else
          info = (ServerInfo)panel2.Tag;

        if (info.Port == "")
          info.Port = "80";

        return true;
      }

      return false;
    }

    /// <summary>
    /// Tests both servers in turn; any exception just leaves that result false, so one failing
    /// server does not stop testing the other.
    /// </summary>
    private void button8_Click(object sender, EventArgs e)
    {
      // The input panel is turned off before the blocking calls below.
      this.Keyboard.Enabled = false;
      bool conn1 = false;
      bool conn2 = false;

      // Copies the visible edits into the tags first so both tests use the current values.
      this.SaveData();

      // The requests run on the UI thread; the finally block restores the default cursor even if a
      // test throws.
      Cursor.Current = Cursors.WaitCursor;

      try
      {
        WebReference.Service service;

        using (service = new server_opt.WebReference.Service())
        {
          // Only a placeholder; GetServerInfo overwrites it through the ref parameter.
          ServerInfo serv = new ServerInfo();

          try
          {
            if (this.GetServerInfo(ServerName.First, ref serv))
            {
              // The port goes straight into the URL; a non-numeric port makes the request throw,
              // which counts as a failed check.
              service.Url = string.Format("http://{0}:{1}/PELNOVIA/Service.asmx", serv.IP, serv.Port);
              // A true return counts as a working connection; a false return or an exception
              // leaves conn1 false.
              conn1 = service.TestConnectionToDB(serv.IP, serv.Port, serv.LoginPath, true);
            }
          }
          catch
          {
          }

          // Reuses the same proxy and re-points its Url, so the second test does not depend on the
          // first succeeding.
          try
          {
            // serv is overwritten here, so the second test never sees the first server's values.
            if (this.GetServerInfo(ServerName.Second, ref serv))
            {
              service.Url = string.Format("http://{0}:{1}/PELNOVIA/Service.asmx", serv.IP, serv.Port);
              conn2 = service.TestConnectionToDB(serv.IP, serv.Port, serv.LoginPath, true);
            }
          }
          catch
          {
          }
        }
      }
      catch
      {
      }
      finally
      {
        // The outer catch covers failures in creating or disposing the proxy; both results then
        // stay false and the report below still appears.
        Cursor.Current = Cursors.Default;
      }

      StringBuilder sb = new StringBuilder("");

      // Each line reports one server; the blank line between them keeps the two results apart in
      // the dialog.
      sb.Append(conn1 ? "Връзката с основният сървър е успешна." : "Връзката с основния сървър не може да бъде направена.");
      sb.Append("\r\n\r\n");
      sb.Append(conn2 ? "Връзката с помощния сървър е успешна." : "Връзката с помощния сървър не може да бъде направена.");

      // ErrorForm shows the report whether the checks passed or failed.
      ErrorForm.ShowError(sb.ToString(), "Проверка на връзката към сървъра");
    }

    /// <summary>
    /// Tests only server 2 and shows any exception instead of swallowing it.
    /// </summary>
    public void TestMe()
    {
      // Unlike button8_Click, SaveData is not called first, so a non-shown server 2 is read from
      // its current tag.
      ServerInfo serv = new ServerInfo();

      using (WebReference.Service service = new server_opt.WebReference.Service())
      {
        try
        {
          if (this.GetServerInfo(ServerName.Second, ref serv))
          {
            service.Url = string.Format("http://{0}:{1}/PELNOVIA/Service.asmx", serv.IP, serv.Port);
            // The returned flag is not read; "OK" appears whenever this call returns without
            // throwing.
            service.TestConnectionToDB(serv.IP, serv.Port, serv.LoginPath, true);
            MessageBox.Show("OK");
          }
        }
        catch (Exception exc)
        {
          // Any exception, including a malformed Url from a bad port, goes to ErrorForm with its
          // details.
          ErrorForm.ShowError(exc, "Test Error");
        }
      }
    }

  } // class ServerSettings 
  #endregion
}
