using ElleLix.HistClient.Database;

namespace ElleLix.HistClient.UI.Tests
{
    /// <summary>
    /// Servers on the historian stand-in (stubs/HistorianStandIn, registered in App.config) for
    /// the tests: server localhost, SQL login historian / standin.
    /// </summary>
    static class StandInServer
    {
        /// <summary>A new server object for localhost with the SQL login and this password, not logged on.</summary>
        public static IServerInterface NotLoggedOn(string password = "standin")
        {
            IServerInterface server = (IServerInterface)aaServerFactory.Create("localhost", false);
            server.TrustedConnection = false;
            server.LoginID = "historian";
            server.Password = Util.aaUtilities.StringToSecureConvt(password);
            return server;
        }

        /// <summary>A new server object for localhost with the SQL login, logged on.</summary>
        public static IServerInterface LoggedOn()
        {
            IServerInterface server = NotLoggedOn();
            string reason;
            if (!server.LogOn(out reason))
                throw new System.InvalidOperationException("The stand-in server refused the log on: " + reason);
            return server;
        }

        /// <summary>A new server list holding one LoggedOn() server.</summary>
        public static IServersInterface Servers()
        {
            IServersInterface servers = aaServersFactory.Create(false);
            servers.AddServer(LoggedOn());
            return servers;
        }
    }
}
