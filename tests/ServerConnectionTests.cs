using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using ElleLix.HistClient.Database;
using Xunit;

namespace ElleLix.HistClient.UI.Tests
{
    /// <summary>
    /// Connection control, server list configurator, servers dialog and server notifications,
    /// against the stand-in server.
    /// </summary>
    public class ServerConnectionTests
    {
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        static void Type(TextBox box, string text)
        {
            MethodInfo onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (char c in text)
            {
                onKeyPress.Invoke(box, new object[] { new KeyPressEventArgs(c) });
            }
        }

        static string Plain(SecureString secure)
        {
            IntPtr p = Marshal.SecureStringToBSTR(secure);
            try { return Marshal.PtrToStringBSTR(p); }
            finally { Marshal.ZeroFreeBSTR(p); }
        }

        static IServersInterface NoServers()
        {
            IServersInterface servers = StandInServer.Servers();
            foreach (IServerInterface s in servers.Items.Cast<IServerInterface>().ToList())
            {
                servers.Remove(s);
            }
            return servers;
        }

        [Fact]
        public void ConnectionControlLoadsEditsAndCopiesServerSettings()
        {
            IServerInterface server = StandInServer.LoggedOn();
            var control = new aaServerConnectionControl { Server = server };
            Assert.Equal(server.Name, Field<TextBox>(control, "txtServerName").Text, true);
            Assert.Equal("historian", control.LoginID);
            Assert.False(control.TrustedConnection);
            Assert.Equal(server.QueryTimeout, control.QueryTimeout);

            // SQL login enables login id and password; HTTP enables the base URL and disables SQL login.
            Assert.True(Field<TextBox>(control, "txtLoginID").Enabled && Field<TextBox>(control, "txtPassword").Enabled);
            Assert.False(Field<TextBox>(control, "txtBaseURL").Enabled);
            control.TrustedConnection = true;
            Assert.False(Field<TextBox>(control, "txtLoginID").Enabled || Field<TextBox>(control, "txtPassword").Enabled);
            Field<RadioButton>(control, "rdoUseHTTP").Checked = true;
            Assert.True(Field<TextBox>(control, "txtBaseURL").Enabled);
            Assert.False(Field<RadioButton>(control, "rdoLoginSQL").Enabled);
            Field<RadioButton>(control, "rdoUseSQL").Checked = true;
            Field<RadioButton>(control, "rdoLoginSQL").Checked = true;
            Assert.True(Field<TextBox>(control, "txtLoginID").Enabled && Field<TextBox>(control, "txtPassword").Enabled);

            // Typed characters reach Password; the box shows only stars.
            TextBox password = Field<TextBox>(control, "txtPassword");
            control.Password = new SecureString();
            Type(password, "s3cret\b!");
            Assert.Equal("s3cre!", Plain(control.Password));
            Assert.Equal("******", password.Text);

            control.LoginID = "other";
            control.QueryTimeout = 300;
            control.CopyTo(server);
            Assert.Equal("other", server.LoginID);
            Assert.Equal(300, server.QueryTimeout);
            Assert.Equal("s3cre!", Plain(server.Password));
        }
    }
}
