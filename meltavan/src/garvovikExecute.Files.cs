using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using LanlaTra;

namespace meltavan
{
    /// <summary>
    /// Generic data and files: the mobile version, the firm's data, the stations of the login
    /// database (as LanlaTra's DirectFirebirdConnection.InsertStation/UpdateStation) and files for download.
    /// </summary>
    public partial class garvovikExecute
    {
        /// <summary>
        /// The version of the mobile program the server holds: INIFILE Mobile/Version, 0 when unset.
        /// </summary>
        public static int getVersionMobile(string connectionstring)
        {
            DataSet ds = DataClass.SelectSQL("select VALUE_INTEGER from INIFILE where SECTION = 'Mobile' and IDENT = 'Version'", connectionstring);
            if (ds.Tables[0].Rows.Count == 0)
                return 0;
            return new ysDataRow(ds.Tables[0].Rows[0])["VALUE_INTEGER"].AsInt();
        }

        /// <summary>
        /// The firm's data (as LanlaTra's GlobalInfoClass reads it): name, BULSTAT, VAT number, office.
        /// </summary>
        public static DataSet srvGetData(string connectionstring)
        {
            return DataClass.SelectSQL("select OBJ_FIRMNAME, OBJ_FIRMBULSTAT, OBJ_FIRMDANNUMBER, OFFICENUMBER from OBJECTS", connectionstring);
        }

        /// <summary>
        /// Registers a station in the login database: ID from GEN_STATION_ID, CRC 0, TRFLAG null.
        /// "" on success, else the error.
        /// </summary>
        public static string InsertStation(string PC_ID_, string PC_NAME_, string INFORMATION_, string connectionstring)
        {
            return ExecuteStation("insert into STATION (ID, PC_ID, PC_NAME, INFORMATION, CRC, TRFLAG) values (gen_id(GEN_STATION_ID, 1), @PC_ID, @PC_NAME, @INFORMATION, 0, null)",
                PC_ID_, PC_NAME_, INFORMATION_, connectionstring);
        }

        /// <summary>
        /// Changes INFORMATION of the station with this PC_ID and PC_NAME ("" also when none matches).
        /// </summary>
        public static string UpdateStation(string PC_ID_, string PC_NAME_, string INFORMATION_, string connectionstring)
        {
            return ExecuteStation("update STATION set INFORMATION = @INFORMATION where PC_ID = @PC_ID and PC_NAME = @PC_NAME",
                PC_ID_, PC_NAME_, INFORMATION_, connectionstring);
        }

        static string ExecuteStation(string sql, string PC_ID_, string PC_NAME_, string INFORMATION_, string connectionstring)
        {
            try
            {
                ParamInfo[] prms = { new ParamInfo(FbDbType.VarChar, "PC_ID", PC_ID_), new ParamInfo(FbDbType.VarChar, "PC_NAME", PC_NAME_),
                    new ParamInfo(FbDbType.VarChar, "INFORMATION", INFORMATION_) };
                DataClass.ExecuteSQL(sql, new List<ParamInfo>(prms), connectionstring);
                return "";
            }
            catch (Exception e)
            {
                return "грешка - " + e.Message;
            }
        }

        /// <summary>
        /// The bytes of file fileName in the server's folder of files (its name only: no other folder).
        /// </summary>
        public static byte[] getFileFromServer(string fileName, string folder)
        {
            return File.ReadAllBytes(Path.Combine(folder, Path.GetFileName(fileName)));
        }
    }
}
