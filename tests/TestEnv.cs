using System;
using System.Data;
using System.IO;
using FirebirdSql.Data.FirebirdClient;

namespace tests
{
    /// <summary>
    /// Where the tests find the running web service (scripts/service.sh, port LANLATRA_PORT) and the
    /// databases (scripts/db.sh, folder LANLATRA_DATA, default run/db), and a way to read the
    /// working database.
    /// </summary>
    public static class TestEnv
    {
        public static readonly string Repo = FindRepo();
        public static readonly string Port = Environment.GetEnvironmentVariable("LANLATRA_PORT") ?? "8080";
        public static readonly string DataDir = Path.GetFullPath(Environment.GetEnvironmentVariable("LANLATRA_DATA") ?? Path.Combine(Repo, "run", "db"));
        public static readonly string LoginDb = Path.Combine(DataDir, "login.fdb");
        public static readonly string WorkDb = Path.Combine(DataDir, "work.fdb");

        /// <summary>The service URL as server_opt builds it: ?{db code}+{server}+{device}.</summary>
        public static string Url(string device, int dbCode = 1, int server = 1)
        {
            return string.Format("http://127.0.0.1:{0}/PELNOVIA/Service.asmx?{1}+{2}+{3}", Port, dbCode, server, device);
        }

        /// <summary>Runs a SELECT on the working database; parameters are @P0, @P1, ...</summary>
        public static DataTable Query(string sql, params object[] args)
        {
            FbConnectionStringBuilder cs = new FbConnectionStringBuilder
            {
                DataSource = "127.0.0.1", Database = WorkDb, UserID = "SYSDBA", Password = "masterkey", Charset = "WIN1251", Dialect = 3
            };
            using (FbConnection conn = new FbConnection(cs.ToString()))
            using (FbCommand cmd = new FbCommand(sql, conn))
            {
                for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.AddWithValue("@P" + i, args[i]);
                DataTable t = new DataTable();
                new FbDataAdapter(cmd).Fill(t);
                return t;
            }
        }

        public static object Scalar(string sql, params object[] args)
        {
            DataTable t = Query(sql, args);
            return t.Rows.Count == 0 ? null : t.Rows[0][0];
        }

        static string FindRepo()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "LanlaTra.slnx")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }
    }
}
