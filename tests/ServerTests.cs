using ElleLix.HistClient.Database;
using Xunit;

namespace ElleLix.HistClient.UI.Tests
{
    public class ServerTests
    {
        [Fact]
        public void LogOnReadsTheServerAndRefusesAWrongPassword()
        {
            IServerInterface server = StandInServer.LoggedOn();
            Assert.True(server.LoggedOn);
            Assert.Equal("20.1.000", server.SystemVersion);
            Assert.Equal("HISTSRV01", server.MachineName);
            Assert.Equal("Europe/Berlin", server.TimeZoneRegistryName);
            Assert.True(((IServerBase)server).IsVersion10Pt2OrHigher);

            IServerInterface wrong = (IServerInterface)aaServerFactory.Create("localhost", false);
            wrong.TrustedConnection = false;
            wrong.LoginID = "historian";
            wrong.Password = Util.aaUtilities.StringToSecureConvt("guess");
            string reason;
            Assert.False(wrong.LogOn(out reason));
            Assert.False(wrong.LoggedOn);
            Assert.Equal("Login failed for user 'historian'.", reason);
        }
    }
}
