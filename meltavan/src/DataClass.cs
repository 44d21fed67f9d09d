/*
 * Runs Firebird SQL through short-lived connections and writes text lines to numbered files. The
 * two select methods return a filled, disconnected DataSet, and ExecuteSQL runs a statement only
 * for its effect. Each method builds its own FbConnection from the given connection string and
 * closes and disposes it in finally, so no connection state is kept between calls. Both
 * parameterised methods turn ParamInfo items into FbParameter objects in the same way.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using FirebirdSql;
using FirebirdSql.Data;
using FirebirdSql.Data.FirebirdClient;

namespace meltavan
{
    public class DataClass
    {
        //Изпълняване на select заявки
        public static DataSet SelectSQL(string query, string ConnectionString)
        {
            FbConnection fbCon = new FbConnection(ConnectionString);

            try
            {
                DataSet ds = new DataSet();
                fbCon.Open();
                // The read runs inside a named ReadCommitted transaction that is committed only
                // after Fill succeeds. If Fill throws, Commit is skipped and the finally block
                // still closes the connection.
                FbTransaction trans = fbCon.BeginTransaction(System.Data.IsolationLevel.ReadCommitted, "ServiceSelected");
                FbCommand com = new FbCommand(query, fbCon, trans);
                FbDataAdapter dataadapter = new FbDataAdapter(com);
                dataadapter.Fill(ds);
                trans.Commit();

                return ds;
            }
            finally
            {
                fbCon.Close();
                fbCon.Dispose();
            }
        }

        public static DataSet SelectSQL_Params(string query, List<ParamInfo> paramInfo, string ConnectionString)
        {
            List<string> parameters = new List<string>();

            FbConnection fbCon = new FbConnection(ConnectionString);

            try
            {
                DataSet ds = new DataSet();
                FbCommand com = new FbCommand(query, fbCon);
                for (int i = 0; i < paramInfo.Count; i++)
                {
                    // Each name is trimmed, upper-cased and prefixed with @, so a ParamInfo named
                    // ' sub_id ' becomes @SUB_ID, and the query text must use that spelling.
                    FbParameter par_STK_ID = new FbParameter("@" + paramInfo[i].paramName.ToUpper().Trim(), paramInfo[i].paramType);
                    par_STK_ID.Value = paramInfo[i].paramValue;
                    com.Parameters.Add(par_STK_ID);
                }

                // The connection is never opened here; the adapter's Fill opens the closed
                // connection itself for the read.
                FbDataAdapter dataadapter = new FbDataAdapter(com);
                // If the first Fill throws, it is tried once more with the same command, and an
                // exception from that second try reaches the caller.
                try
                {
                    dataadapter.Fill(ds);
                }
                catch
                {
                    dataadapter.Fill(ds);
                }

                return ds;
            }
            finally
            {
                fbCon.Close();
                fbCon.Dispose();
            }
        }

        /// <summary>
        /// Метод за запис на текстови файлове.
        /// </summary>
        public static bool saveTxtFile(List<string> data, string Directory, String fileName, String Ext, bool DosCodePage)
        {
            string FullFileName = fileName;

            // Takes the first free number from 1 to 999. With Directory 'out/', fileName 'rep' and
            // Ext '.txt', if rep1.txt exists but rep2.txt does not, the file is out/rep2.txt.
            // Directory is joined by plain concatenation, so it needs its trailing separator.
            for (int i = 1; i < 1000; i++)
            {
                if (!File.Exists(Directory+fileName + i.ToString() + Ext))
                {
                    FullFileName = Directory+fileName+ i.ToString() + Ext;
                    break;
                }
            }

            // CreateNew throws if the path already exists, which can happen when all 999 numbers
            // are taken and the bare fileName is used.
            using (FileStream file = new FileStream(FullFileName, FileMode.CreateNew, FileAccess.Write))
            {
                foreach (String st in data)
                {
                    // Text is written in Windows-1251, or with DosCodePage in the printers' DOS
                    // page. Every line is preceded by CRLF, so the file starts with an empty line
                    // and has no line break at the end.
                    byte[] info = DosCodePage ? encodewin1251.encode_win1251.StrMinus(st) : encodewin1251.encode_win1251.GetByte(st);
                    file.Write(new byte[] { Convert.ToByte(13), Convert.ToByte(10) }, 0, 2);
                    file.Write(info, 0, info.Length);
                }
                file.Close();
            }

            return true;
        }

        public static void ExecuteSQL(string query, List<ParamInfo> paramInfo, string ConnectionString)
        {
            FbConnection fbCon = new FbConnection(ConnectionString);
            try
            {
                fbCon.Open();
                {
                    FbCommand com = new FbCommand(query, fbCon);

                    foreach (ParamInfo par in paramInfo)
                    {
                        FbParameter prm = new FbParameter("@" + par.paramName.ToUpper().Trim(), par.paramType);
                        prm.Value = par.paramValue;
                        com.Parameters.Add(prm);
                    }

                    com.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                // Callers receive a plain Exception that carries only the original message; the
                // original exception type and stack trace are not passed on.
                throw new Exception(e.Message);
            }
            finally
            {
                fbCon.Close();
                fbCon.Dispose();
            }
        }
    }
}
