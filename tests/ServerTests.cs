/*
 * Checks server log on and log off, and the server list's rules, using servers built by
 * StandInServer. The first test reads server properties after a log on, then expects a wrong
 * password to be refused with a reason. The second test expects the list to reject a name that
 * differs only in case. It also expects state-change and removal events, and none for a server
 * already removed.
 */
using System.Collections.Generic;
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
            // IsVersion10Pt2OrHigher is reached through a cast to IServerBase.
            Assert.True(((IServerBase)server).IsVersion10Pt2OrHigher);

            IServerInterface wrong = StandInServer.NotLoggedOn("guess");
            string reason;
            Assert.False(wrong.LogOn(out reason));
            Assert.False(wrong.LoggedOn);
            Assert.Equal("Login failed for user 'historian'.", reason);
        }

        [Fact]
        public void ServerListKeepsNamesUniqueAndReportsChanges()
        {
            IServersInterface servers = StandInServer.Servers();
            // The server was added as "localhost", so this lookup shows that names match
            // regardless of case.
            IServerInterface server = servers.GetServer("LOCALHOST");
            List<string> events = new List<string>();
            servers.OnServerStateChange += (sender, args) => events.Add((args.Server.LoggedOn ? "on " : "off ") + args.Server.Name);
            servers.OnServerRemoved += (sender, args) => events.Add("removed " + args.Server.Name);

            // AddServer returns false for "LocalHost", a duplicate of "localhost" in a different
            // case.
            Assert.False(servers.AddServer((IServerInterface)aaServerFactory.Create("LocalHost", false)));
            server.LogOff();
            // Queries on a logged-off server throw InvalidOperationException.
            Assert.Throws<System.InvalidOperationException>(() => server.CreateDataView("SELECT TagName FROM Tag"));
            string reason;
            Assert.True(server.LogOn(out reason));
            Assert.True(servers.Remove(server));
            // This LogOff comes after Remove and adds no event: the expected list stops at
            // "removed localhost".
            server.LogOff();
            Assert.Equal(new[] { "off localhost", "on localhost", "removed localhost" }, events);
            Assert.Equal(0, servers.Count);
        }
    }
}
