/*
 * Decides whether this workstation is registered or still in trial, and stores the result on the
 * shared Global object. checkReg builds an encrypted device ID, then looks for a PC_STRUCT row
 * whose PC_NAME and PC_ID both match. If none matches, it inserts a row with default encrypted
 * trial data. Register then decrypts the INFORMATION block into the data* fields and compares the
 * stored ID with the current one. It recomputes the trial dates, sets RegStatus, RegTextStatus and
 * RegRightDate, and writes the re-encrypted block back through UpdateStation.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace LanlaTra
{
	/// <summary>
	/// Summary description for regclass.
	/// </summary>
	public class regclass
	{
		/// <summary>
		/// PC_ID holds the encrypted device ID, so it is compared with the stored PC_ID as
		/// encrypted text. Information holds the encrypted key=value block read from or written to
		/// PC_STRUCT.INFORMATION.
		/// </summary>
		protected string PC_ID					=	"";
		protected string Information			=	"";

		// ==================================================================
		// Registration (Only For Testing Period)
		// ------------------------------------------------------------------
		protected bool firstLoad = true;
		
		/// <summary>
		/// Decoded values from Information, kept as text. The date fields are OLE Automation day
		/// numbers, and encodeData normalises their decimal comma to a dot.
		/// </summary>
		protected string dataSTATUS = "";
		protected string dataPC_NAME = "";
		protected string dataPC_ID = "";
		protected string dataVERSION = "";
		protected string dataLAST_DATE = "";
		protected string dataUSE = "";
		protected string dataRIGHT_DATE = "";
		protected string dataMAX_DATE = "";
		protected string dataRegister = "";
		protected string dataLEVEL = "";
		protected string dataLastVisit = "";

		// ==================================================================
		
		private Global dataModule	=	null;
		/// <summary>
		/// dataModule supplies the encryption routines and PCserialNumber, and receives the
		/// registration results.
		/// </summary>
		public regclass(Global dataModule_)
		{
			dataModule = dataModule_;
		}


		protected void generate_pcid()
		{
			string ID			= "";

			// PC_ID is set only when the device ID is non-empty.
			ID = api.GetDeviceID();
			if (ID != "")
			{
				PC_ID = dataModule.CriptString(ID);
			}
			else
			{
				Exception Ex =	new Exception("Грешка при идентифициране на устройството");
			}
		}

		public void checkReg()
		{
			generate_pcid();
			
			// Read from PC_STRUCT
			// ----------------------
			DataSet dtRes = Global.DataSource.GetDataTableLogin("Select * from PC_STRUCT WHERE PC_NAME = '" + (dataModule.PCserialNumber ?? "").Replace("'", "''") + "'");
			
			bool insert = true;
			// The query filters on PC_NAME only. A row is reused only if its PC_ID also matches
			// this device; otherwise a new row is inserted.
			foreach (DataRow drowW in dtRes.Tables[0].Rows)
			{
				if (drowW["PC_NAME"].ToString() == dataModule.PCserialNumber &
					drowW["PC_ID"].ToString() == PC_ID)
				{
					Information = drowW["INFORMATION"].ToString();
					insert = false;
					break;
				}
			}
			string result = "";
			if (insert == true)
			{
				// If building or inserting throws, RegStatus is set false, but result stays empty,
				// so Register still runs on the new Information.
				try
				{
					// Генерация на информация по подразбиране
					// ------------------------------------------
					Information = getNewInformation();
					result = Global.DataSource.InsertStation(PC_ID, dataModule.PCserialNumber, Information);
				}
				catch
				{
					dataModule.RegStatus = false;
				}
				// InsertStation returns error text; an empty string means success.
				if (result != "")
				{
					System.Windows.Forms.MessageBox.Show("Грешка при записване на данните " + result);
					dataModule.logFile.Add("Грешка при записване на данните " + result);
					return;
				}
			}
			// Декодиране на регитрационните данни
			// --------------------------------------
			Register();
		}

		private void encodeData(string info)
		{
			// Decrypts the block, splits it into lines and then into key=value pairs.
			string line		=	dataModule.DecriptString_Cyr(info);
			string[] codeLines	= System.Text.RegularExpressions.Regex.Split(line, "\r\n");
			for (int i = 0; i < codeLines.Length; i++)
			{
				// A line without '=', such as the empty one after the final "\r\n", leaves
				// codeLine[0] empty, so no key matches and codeLine[1] is never read. Text after a
				// second '=' is dropped.
				string[] codeLine = System.Text.RegularExpressions.Regex.Split(codeLines[i], "=");
				// Keys are compared in upper case, so "Register" and "lastvisit" written by
				// setRegInformation still match.
				if (codeLine[0].ToUpper() == "STATUS") dataSTATUS = codeLine[1];
				else if (codeLine[0].ToUpper() == "PC_NAME") dataPC_NAME = codeLine[1];
				else if (codeLine[0].ToUpper() == "PC_ID") dataPC_ID = codeLine[1];
				else if (codeLine[0].ToUpper() == "VERSION") dataVERSION = codeLine[1];
				else if (codeLine[0].ToUpper() == "LAST_DATE") dataLAST_DATE = codeLine[1].Replace(',', '.');
				else if (codeLine[0].ToUpper() == "USE") dataUSE = codeLine[1].Replace(',', '.');
				else if (codeLine[0].ToUpper() == "RIGHT_DATE") dataRIGHT_DATE = codeLine[1].Replace(',', '.');
				else if (codeLine[0].ToUpper() == "MAX_DATE") dataMAX_DATE = codeLine[1].Replace(',', '.');
				else if (codeLine[0].ToUpper() == "REGISTER") dataRegister = codeLine[1];
				else if (codeLine[0].ToUpper() == "LEVEL") dataLEVEL = codeLine[1];
				else if (codeLine[0].ToUpper() == "LASTVISIT") dataLastVisit = codeLine[1].Replace(',', '.');
			}
		}

		/// <summary>
		/// Parses with the current culture first, then retries with ',' as the decimal separator.
		/// Empty or unparsable text gives 0.
		/// </summary>
		private double getDate(string s)
		{
			if (s != "")
			{
				try
				{
					return Convert.ToDouble(s);
				}
				catch
				{
					try
					{
						return Convert.ToDouble(s.Replace('.', ','));
					}
					catch
					{
						return 0;
					}
				}
			}
			else
				return 0;

		}
		private void Register()
		{
			// Декодиране на регитрационните данни
			// --------------------------------------
			encodeData(Information);

			double dtLAST_DATE	=	getDate(dataLAST_DATE);
			double dtUSE		=	getDate(dataUSE);
			double dtRIGHT_DATE	=	getDate(dataRIGHT_DATE);
			double dtMAX_DATE	=	getDate(dataMAX_DATE);
			double lastVisit	=	getDate(dataLastVisit);
			
			double useds		= 0f;
			string statuss		= "";

			// Дата на изтичане на теста
			// ---------------------------
			try
			{
				// An out-of-range OA date throws and falls back to the current time.
				dataModule.RegRightDate=	DateTime.FromOADate(dtRIGHT_DATE);
			}
			catch
			{
				dataModule.RegRightDate=	DateTime.Now;
			}

			// Проверка за регистрация
			// -------------------------
			System.Collections.Comparer	myComparer = new System.Collections.Comparer(System.Globalization.CultureInfo.CurrentCulture);
			int					compare, calcu;
			string				stringResult;
			try  
			{
				// Equal IDs give compare 0, and the integer division throws, so the catch marks
				// the station registered. Any other result divides normally and leaves it
				// unregistered.
				compare			=	myComparer.Compare(dataPC_ID, PC_ID);
				calcu			=	65525/compare;
				stringResult	=	System.Convert.ToString(calcu);
				statuss			=	"Нерегистриран";
			}
			catch
			{
				statuss			=	"Регистриран";
			}

			// Проверка на оставащите дни за тест
			// ------------------------------------
			double currDate = DateTime.Now.ToOADate();
			// If LAST_DATE lies in the future, say 45010 against a current 45000, only the first
			// call on this instance lowers USE by one. Otherwise USE becomes RIGHT_DATE minus
			// LAST_DATE, and LAST_DATE moves to now.
			if (dtLAST_DATE > currDate)
			{
				if (firstLoad)
				{
					firstLoad = false;
					useds		= dtUSE - 1;
				}
				else
					useds = dtUSE;
			}
			else if (dtLAST_DATE < dtMAX_DATE & currDate > dtMAX_DATE)
			{
				useds = dtRIGHT_DATE - dtLAST_DATE;
				dtLAST_DATE = currDate;
			}
			else
			{
				useds = dtRIGHT_DATE - dtLAST_DATE;
				dtLAST_DATE = currDate;
			}

			// Example: LAST_DATE 45000.2 and RIGHT_DATE 45000.9 give 45001.2 > 45000.9, so the
			// station is unregistered.
			if (dtLAST_DATE + 1 > dtRIGHT_DATE)
			{
				statuss			=	"Нерегистриран";
			}
			dtUSE = useds;
			dtMAX_DATE = Max(dtMAX_DATE, currDate);
			dataLastVisit = System.Convert.ToString(DateTime.Now.ToOADate());


			// Заделяне на данни в масива
			// ---------------------------
			dataLAST_DATE		=	System.Convert.ToString(dtLAST_DATE);
			dataUSE				=	System.Convert.ToString(dtUSE);
			dataRIGHT_DATE		=	System.Convert.ToString(dtRIGHT_DATE);
			dataMAX_DATE		=	System.Convert.ToString(dtMAX_DATE);
			dataLastVisit		=	System.Convert.ToString(lastVisit);

			// Дали имаме положителна регистрация
			// --------------------------------------
			if (dataSTATUS == "Регистриран" & statuss == "Регистриран")
				dataSTATUS = "Регистриран";
			else
			{
				dataSTATUS = "Нерегистриран";
			}
			// Registered only if the stored STATUS and the computed status are both the registered
			// text.
			dataModule.RegStatus = dataSTATUS == "Регистриран";
			dataModule.RegTextStatus = dataSTATUS;

			
			// Записване на информацията
			// ---------------------------
			setRegInformation();
		}


		/// <summary>
		/// Информация за първоначално регистриране в `PC_STRUCT`.`INFORMATION`
		/// </summary>
		private string getNewInformation()
		{
			// Every date starts at now and USE at 5. RIGHT_DATE equals LAST_DATE, so the LAST_DATE
			// + 1 check in Register marks a new station unregistered.
			string result	= "";
			double dt		= DateTime.Now.ToOADate();
			double cdate	= dt;
			double rdate	= dt;
			double mdate	= dt;
			double trial	= 5;

			string		Inf = "STATUS=Нерегистриран" + "\r\n" +
								"PC_NAME=" + dataModule.PCserialNumber + "\r\n" +
								"PC_ID=" + PC_ID + "\r\n" +
								"VERSION=6.0.0.1" + "\r\n" +
								"LAST_DATE=" + Convert.ToString(dt) + "\r\n" + 
								"USE=" + trial + "\r\n" +
								"RIGHT_DATE=" + Convert.ToString(cdate) + "\r\n" +
								"MAX_DATE=" + Convert.ToString(dt) + "\r\n" +
								"Register=TRIAL" + "\r\n" +
								"LEVEL=LEVEL2" + "\r\n";

			result			= dataModule.CriptString_Cyr(Inf);

			return result;
		}

		private void setRegInformation()
		{
			// Same layout as getNewInformation, plus lastvisit. It is encrypted and written
			// through UpdateStation using PC_ID and the serial number as keys.
			string		Inf = "STATUS=" + dataSTATUS + "\r\n" +
								"PC_NAME=" + dataModule.PCserialNumber + "\r\n" +
								"PC_ID=" + PC_ID + "\r\n" +
								"VERSION=6.0.0.1" + "\r\n" +
								"LAST_DATE=" + dataLAST_DATE + "\r\n" +
								"USE=" + dataUSE + "\r\n" +
								"RIGHT_DATE=" + dataRIGHT_DATE + "\r\n" +
								"MAX_DATE=" + dataMAX_DATE + "\r\n" +
								"Register=TRIAL" + "\r\n" +
								"lastvisit=" + dataLastVisit + "\r\n" +
								"LEVEL=LEVEL2" + "\r\n";

			string result	= dataModule.CriptString_Cyr(Inf);
			string res		= "";

			res				= Global.DataSource.UpdateStation(PC_ID, dataModule.PCserialNumber, result);
		}

		/// <summary>
		/// Returns the larger value, and Value_B when they are equal.
		/// </summary>
		private double Max(double Value, double Value_B)
		{
			if (Value > Value_B) return Value; else return Value_B;
		}
	}
}
