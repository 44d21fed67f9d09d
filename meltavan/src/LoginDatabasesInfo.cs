namespace meltavan
{
    /// <summary>
    /// One database listed in the login database: its code, its name and its path on the server.
    /// </summary>
    public class LoginDatabasesInfo
    {
        public int Code;
        public string Name;
        public string Path;
    }
}
