namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// Defaults for a new server's connection settings.
    /// </summary>
    public static class aaServerConstants
    {
        public const string DEFAULTUSERNAME = "";
        public const string DEFAULTPASSWORD = "";
        public const bool DEFAULTUSETRUSTEDCONNECTION = true;
        public const string DEFAULTVIRTUALDIRECTORYNAME = "historian";
        public const string DEFAULTBASEURLADDRESS = "http://localhost";
    }
}
