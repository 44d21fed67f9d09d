using System.IO;
using System.Text;
using System.Windows.Forms;
using System;

namespace GlobalNS
{
	// Активни в момента данни за сървъра
	public static class ActiveServerInfo
	{
		public static string DeviceName;
		public static string IP = "";
		public static string Port = "";
		public static string LoginDB = "";
		public static string DB = "";

		public static ActiveServer ActevatedServer;
	}

	#region Структура на данните за един офис сървър
	public struct ServerInfo
	{
		
		private string FIP;
		public string IP
		{
			get { return this.FIP; }
			set { this.FIP = value; }
		}

		private string FPort;
		public string Port
		{
			get { return this.FPort; }
			set { this.FPort = value; }
		}

		private string FLoginPath;
		public string LoginPath
		{
			get { return this.FLoginPath; }
			set { this.FLoginPath = value; }
		}

		private string FDatabase;
		public string Database
		{
			get { return this.FDatabase; }
			set { this.FDatabase = value; }
		}		

		
		/// <summary>
		/// Конструктор на структурата
		/// </summary>
		/// <param name="ip">IP адрес на офис сървъра</param>
		/// <param name="port">Порт на който е останат те сървъра</param>
		/// <param name="loginPath">Пълен път до Login.GDB файла</param>
		public ServerInfo(string ip, string port, string loginPath)
		{
			this.FIP = ip;
			this.FPort = port;
			this.FLoginPath = loginPath;
			this.FDatabase = string.Empty;
		}
	}
	#endregion	
	/// <summary>
	/// Класа съържа данни за инсталираните сървъри 
	/// </summary>
	public class ServerData
	{
		private const string DEFAULT_LOGIN_PATH = "C:\\Program Files (x86)\\Garvovik Soft\\Garvovik 6\\DataBases\\Login.GDB";

		public string DeviceName = null;
		/// <summary>
		/// These must stay fields, because LoadServersData sets data.Server1.IP on the struct in
		/// place, which a property returning the struct would not allow.
		/// </summary>
		public ServerInfo Server1 = new ServerInfo();		
		public ServerInfo Server2 = new ServerInfo();				
		
		/// <summary>
		/// These defaults remain for any key the file lacks: empty IP and port, the default login
		/// path and an empty database.
		/// </summary>
		public ServerData()
		{
			this.DeviceName = "pc_mobile";
            this.Server1 = new ServerInfo("", "", DEFAULT_LOGIN_PATH);
            this.Server2 = new ServerInfo("", "", DEFAULT_LOGIN_PATH);
		}
		
	}
	
	/// <summary>
	/// Static клас предоставя информация и служебни методи на ServerOptions приложението 
	/// </summary>
	public static class ServerDataManager
	{
		private static readonly string ServerDataFilePath = null;
        public static ServerData ServersData = null;
        
		/// <summary>
		/// The path must be set before LoadServersData reads it, and ServersData must be non-null
		/// before ActivateServer reads it. After startup Server1 is active.
		/// </summary>
		static ServerDataManager()
		{
		    ServerDataFilePath = System.IO.Path.GetDirectoryName(new System.Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) + "\\options\\ServerInfo.ysinfo";
		    ServersData = LoadServersData();
            if (ServersData == null)
                ServersData = new ServerData();

            ActivateServer(ActiveServer.Server1);
		}				

		/// <summary>
		/// Зарежда необходимите данни за работа с приложението
		/// </summary>
		public static void InitData()
		{
			// Calling this runs the static constructor if the class was not touched yet, and that
			// loads the file.
			if (ServerDataFilePath == null)
				return;			
		}
        
		
		/// <summary>
        /// Зарежда данни от файла със данни.
		/// Файла трябва да е във формат ред по ред , значение по значение, разделено с '|'
		/// Редовете с които трябва да съвпада са следните :
		/// 1. DeviceName|<празно място>|<стойност на уникалния идентификатор на компютъра>
		/// 2. Server1|<празнто място>|<IP адреса на първия онфсървър>
		/// 3. Server1|<празнто място>|<Порта на първия офис сървър 
		/// 4. Server1|<празнто място>|<Пътя до базата за login Login.GDB>
		/// 5. Server1|<празнто място>|<Работната база>
		/// 6. Server2|<празнто място>|<IP адреса на втория онфсървър>
		/// 7. Server2|<празнто място>|<Порта на втория офис сървър 
		/// 8. Server2|<празнто място>|<Пътя до базата за login Login.GDB>
		/// 9. Server2|<празнто място>|<Работната база>
		/// Примерно съдържание на файла може да е следното :
		///		DeviceName|<празно място>|<device_01>
		///		Server1|IP|<192.168.0.200>
		///		Server1|Port|<8098>
		///		Server1|LoginPath|<C:\DataBases\Login.GDB>
		///		Server2|IP|<192.168.0.200>
		///		Server2|Port|<8098>
		///		Server2|LoginPath|<C:\DataBases\Login.GDB
		/// </summary>
		/// <returns>Вашта с данните</returns>
		public static ServerData LoadServersData()
		{
			// A missing file gives null, not defaults; the static constructor replaces null with a
			// new ServerData.
			if (!System.IO.File.Exists(ServerDataFilePath))
			{
				return null;
			}
		    
			ServerData data = new ServerData();
            
			try
			{
			    string[] splittArr;
				using (StreamReader sr = new StreamReader(ServerDataFilePath, Encoding.UTF8))
				{
					while (!sr.EndOfStream)
					{
						 // Lines are key|subkey|value. Unknown keys and empty lines are skipped, a
						 // repeated key keeps its last value, and a value containing '|' keeps
						 // only its first part. A line too short for the index used throws and
						 // ends the read there.
						 splittArr = sr.ReadLine().Split(new char[] { '|'});
						switch (splittArr[0])
						{
							case "DeviceName"	: {data.DeviceName = splittArr[2]; break; }
							case "Server1"		:
								{
									switch (splittArr[1])
									{
										case "IP"			:	{data.Server1.IP = splittArr[2]; break;}
										case "Port"			:	{data.Server1.Port = splittArr[2]; break;}
										case "LoginPath"	:	{data.Server1.LoginPath = splittArr[2]; break;}
										case "Database"     :	{data.Server1.Database = splittArr[2]; break;}
									}
									break;
								}
							case "Server2"		:
								{
									switch (splittArr[1])
									{
										case "IP"			:	{data.Server2.IP = splittArr[2];break;}
										case "Port"			:	{data.Server2.Port = splittArr[2];break;}
										case "LoginPath"	:	{data.Server2.LoginPath = splittArr[2];break;}
										case "Database"     :	{data.Server2.Database = splittArr[2];break;}
									}
									break;
								}
						}						
					}
				}			
			}
			catch (Exception exg)
			{
				// Values read before the error are kept and still returned.
				System.Windows.Forms.MessageBox.Show(exg.Message);
			}
		    // An empty or absent port falls back to 80.
		    if (data.Server1.Port == "") data.Server1.Port = "80";
            if (data.Server2.Port == "") data.Server2.Port = "80";

		    return data;			
		}
		
		
		/// <summary>
		/// Метода който връща последнито избраната база от потребителят
		/// </summary>
		/// <returns>DB code</returns>
		public static int GetWorkDbCode()
		{
			// Returns the number from the first SelectedDB|n line, so "SelectedDB|3" gives 3.
			// Returns -1 if the file or the line is missing or the number cannot be parsed; a
			// parse failure also shows a message.
			string FilePath = System.IO.Path.GetDirectoryName(new System.Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) + "\\options\\LoginData.ysinfo";
			if (!System.IO.File.Exists(FilePath))
				return -1;
			
			try
			{
				using (StreamReader sr = new StreamReader(FilePath, Encoding.UTF8))
				{
					while (!sr.EndOfStream)
					{
					    string[] arr = sr.ReadLine().Split(new char[] { '|' });
						switch (arr[0])
						{
						    case "SelectedDB":
						        return int.Parse(arr[1]);
						}						
					}
					
				}
			}
			catch (Exception exg)
			{
				System.Windows.Forms.MessageBox.Show(exg.Message, "Грешка при четене на файла");					
			}					
			return -1;
		}
		
		/// <summary>
		/// Записва данните за сървърите във файла със данни.
		/// </summary>
		/// <param name="data">Данните за сървърите</param>
		public static bool SaveServersData(ServerData data)
		{
	
			if (data == null)
				return false;
				
			// This overwrites the whole file. Errors while opening it are outside the try and
			// reach the caller; only errors from the writes below show a message and return false.
			using (StreamWriter sw = new StreamWriter(ServerDataFilePath, false, System.Text.Encoding.UTF8))
			{
				try
				{
					// The keys here must match the switch cases in LoadServersData, or the value
					// is ignored on reload.
					sw.WriteLine(string.Format("{0}|{1}|{2}", "DeviceName", "", data.DeviceName));
					sw.WriteLine(string.Format("{0}|{1}|{2}", "Server1", "IP",data.Server1.IP));
					sw.WriteLine(string.Format("{0}|{1}|{2}", "Server1", "Port",data.Server1.Port));
					sw.WriteLine(string.Format("{0}|{1}|{2}", "Server1", "LoginPath", data.Server1.LoginPath));
					sw.WriteLine(string.Format("{0}|{1}|{2}", "Server1", "Database", data.Server1.Database));
					sw.WriteLine(string.Format("{0}|{1}|{2}", "Server2", "IP",data.Server2.IP));
					sw.WriteLine(string.Format("{0}|{1}|{2}", "Server2", "Port",data.Server2.Port));
					sw.WriteLine(string.Format("{0}|{1}|{2}", "Server2", "LoginPath", data.Server2.LoginPath));
					sw.WriteLine(string.Format("{0}|{1}|{2}", "Server2", "Database", data.Server2.Database));
				}
				catch (Exception exg)
				{
					System.Windows.Forms.MessageBox.Show(exg.Message);					
					return false;
				}
			}		
			
			return true;
			
		}
		
		/// <summary>
		/// Метода който се използва за активиране на сървър.
        /// Закачва всичко необходимо на ActiveServerInfo
        /// </summary>
		public static void ActivateServer(ActiveServer aServer)
		{
            ActiveServerInfo.DeviceName = ServersData.DeviceName;
			// Any value other than Server1 and Server2 changes only DeviceName and leaves the
			// previous server fields.
			if (aServer == ActiveServer.Server1)
			{
				// These are copies, so later changes to ServersData do not reach ActiveServerInfo
				// until this method is called again.
				ActiveServerInfo.IP = ServersData.Server1.IP;
				ActiveServerInfo.Port = ServersData.Server1.Port;
				ActiveServerInfo.LoginDB = ServersData.Server1.LoginPath;
				ActiveServerInfo.DB = ServersData.Server1.Database;
				ActiveServerInfo.ActevatedServer = ActiveServer.Server1;
			}
			else if (aServer == ActiveServer.Server2)
			{
				ActiveServerInfo.IP = ServersData.Server2.IP;
				ActiveServerInfo.Port = ServersData.Server2.Port;
				ActiveServerInfo.LoginDB = ServersData.Server2.LoginPath;
				ActiveServerInfo.DB = ServersData.Server2.Database;
				ActiveServerInfo.ActevatedServer = ActiveServer.Server2;
			}

            if (ActiveServerInfo.Port == "") ActiveServerInfo.Port = "80";
			
		}
		
		
	}
	
}
