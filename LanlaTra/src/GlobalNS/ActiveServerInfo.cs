namespace GlobalNS {
    /// <summary>
    /// Process-wide state shared by every caller; DeviceName and ActevatedServer start as null, the
    /// rest as empty strings.
    /// </summary>
    static class ActiveServerInfo
    {
        public static string DeviceName;
        public static ActiveServer ActevatedServer;
        public static string IP = "";                                                                              //Server DB IP
        public static string Port = "";                                                                            //Server DB port 
        public static string LoginDB = "";                                                                         //Server DB login name 
        public static string DB = "";                                                                              //Actived Server Name !!! DB instance name on server which is now in use 
    }
}
