/*
 * Checks that the server details form and the details info control fill their fields from servers
 * built by StandInServer. Text looks up a control by name anywhere in a form's control tree and
 * returns its Text. The details test also changes the combo text to a name absent from the list
 * and expects dashes in the labels. The info test compares every field at once, then logs on a
 * trusted server and expects the login box to show the Windows user.
 */
using System;
using System.Windows.Forms;
using ElleLix.HistClient.Database;
using Xunit;

namespace ElleLix.HistClient.UI.Tests
{
    public class ServerDetailsTests
    {
        private static string Text(Form form, string name)
        {
            // With searchAllChildren set, Find searches nested containers. Indexing [0] throws if
            // no control has that name.
            return form.Controls.Find(name, true)[0].Text;
        }

        [Fact]
        public void DetailsShowTheStandInServerAndDashesForAnUnknownName()
        {
            using (aaServerDetails details = new aaServerDetails())
            {
                // Setting Servers fills the combo and shows the list's only server, localhost.
                details.Servers = StandInServer.Servers();
                Assert.Equal("localhost", Text(details, "cboServers"));
                Assert.Equal("20.1.000", Text(details, "lblVersion"));
                // Compares the four tag-count labels as one space-joined string: analog, discrete,
                // string, event.
                Assert.Equal("5 3 1 1", string.Join(" ", Text(details, "lblAnalog"), Text(details, "lblDiscrete"),
                    Text(details, "lblString"), Text(details, "lblEvent")));
                Assert.Equal("4326", Text(details, "lblTimeRunning"));
                Assert.Equal("2026-12-15 00:00:00.000", Text(details, "lblStorageStartDate"));

                // A name that is not in the list sets the labels to "-".
                details.Controls.Find("cboServers", true)[0].Text = "nosuchserver";
                Assert.Equal("-", Text(details, "lblVersion"));
                Assert.Equal("-", Text(details, "lblStorageStartDate"));
            }
        }

        [Fact]
        public void InfoShowsTheServerWithItsLoginOrTheTrustedUser()
        {
            using (aaServerDetailsInfo info = new aaServerDetailsInfo())
            {
                info.Server = StandInServer.LoggedOn();
                // The nine fields are joined with "|" so that one failed assertion shows them all.
                Assert.Equal("localhost|20.1.000 (rev 7)|2|20.1.000.1254|20.1.104|HISTSRV01|Europe/Berlin|historian|SQL",
                    string.Join("|", Text(info, "txtServer"), Text(info, "txtInSQLVersion"), Text(info, "txtPatchLevel"),
                        Text(info, "txtBuild"), Text(info, "txtSchemeVersion"), Text(info, "txtMachineName"),
                        Text(info, "txtTimeZone"), Text(info, "txtLoginID"), Text(info, "txtAccessMethod")));

                IServerInterface trusted = (IServerInterface)aaServerFactory.Create("localhost", false);
                trusted.TrustedConnection = true;
                trusted.LoginID = "historian";
                string reason;
                Assert.True(trusted.LogOn(out reason), reason);
                info.Server = trusted;
                Assert.Equal(Environment.UserName, Text(info, "txtLoginID"));
            }
        }
    }
}
