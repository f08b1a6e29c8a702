/*
 * Drives the server connection editor, the server list configurator, the servers dialog and server
 * notifications through their controls, using synthetic key presses, window messages and button
 * clicks instead of setting results directly. The helpers at the top do four jobs. They type
 * characters through OnKeyPress or WndProc, read a SecureString back as text, click a button
 * fetched with Field, and build a shown configurator form. ModalDialogs.Answer is given one
 * handler per window the action is expected to open, in order, so modal message boxes and dialogs
 * get answered. Later queues a step on a timer so that it runs from the message loop of the dialog
 * being shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using ElleLix.HistClient.Database;
using Xunit;
using static ElleLix.HistClient.UI.Tests.Reach;

namespace ElleLix.HistClient.UI.Tests
{
    /// <summary>
    /// Connection control, server list configurator, servers dialog and server notifications,
    /// against the stand-in server.
    /// </summary>
    public class ServerConnectionTests
    {
        /// <summary>
        /// Sends each character to the box's OnKeyPress rather than setting Text, so any KeyPress
        /// handler that filters or masks input decides what is kept, just as with real typing.
        /// </summary>
        static void Type(TextBox box, string text)
        {
            foreach (char c in text)
            {
                // OnKeyPress is protected, so it is reached through Call, naming Control as the
                // type that declares it.
                Call(box, typeof(Control), "OnKeyPress", new KeyPressEventArgs(c));
            }
        }

        /// <summary>Types into a NumericUpDown's own text box as the keyboard does: select all, then WM_CHAR a key.</summary>
        static void Type(NumericUpDown box, string text)
        {
            // Single throws unless the NumericUpDown holds exactly one TextBox child, which is its
            // edit box.
            TextBox edit = box.Controls.OfType<TextBox>().Single();
            // Selecting everything first makes the first typed character replace the shown value
            // instead of being inserted beside it.
            edit.SelectAll();
            foreach (char c in text)
            {
                // Each character is posted as its own WM_CHAR (0x0102) with the character as
                // wParam. Reading edit.Handle creates the window if needed. Because characters
                // arrive one at a time, the control reacts per digit, which is why typing "45"
                // yields two changes further down.
                Call(edit, typeof(Control), "WndProc", Message.Create(edit.Handle, 0x0102, (IntPtr)c, IntPtr.Zero));
            }
        }

        /// <summary>
        /// Copies the SecureString into an unmanaged BSTR and reads it as a managed string. The
        /// BSTR is zeroed and freed in finally even if reading throws. The result is only used to
        /// compare passwords in assertions.
        /// </summary>
        static string Plain(SecureString secure)
        {
            IntPtr p = Marshal.SecureStringToBSTR(secure);
            try { return Marshal.PtrToStringBSTR(p); }
            finally { Marshal.ZeroFreeBSTR(p); }
        }

        /// <summary>
        /// PerformClick raises the button's Click, so the owner's handlers run synchronously before
        /// Click returns.
        /// </summary>
        static void Click(Control owner, string button)
        {
            Field<Button>(owner, button).PerformClick();
        }

        /// <summary>Runs an action from the message loop once the current dialog step is over.</summary>
        static void Later(Action action)
        {
            // A Windows Forms Timer ticks on the UI thread's message loop. While a modal dialog is
            // open, that loop is the dialog's, so the action runs inside the dialog after the
            // current handler has returned.
            var timer = new Timer { Interval = 300 };
            // The timer is disposed before the action runs, so it cannot tick a second time if the
            // action opens another modal loop that keeps pumping messages.
            timer.Tick += delegate { timer.Dispose(); action(); };
            timer.Start();
        }

        /// <summary>A server list configurator shown in a form, editing the given servers.</summary>
        static aaServerListConfigurator ShowList(IServersInterface servers, bool updateOnly = false)
        {
            // Servers is assigned before the control is hosted and shown, so the list has its
            // content when its window is created.
            var list = new aaServerListConfigurator(updateOnly) { Servers = servers };
            var form = new Form { ClientSize = list.Size };
            form.Controls.Add(list);
            // Show returns at once, unlike ShowDialog, leaving a live form whose controls have
            // handles. Callers dispose it through FindForm.
            form.Show();
            return list;
        }

        /// <summary>Types a server name and SQL login into the list's connection panel.</summary>
        static aaServerConnectionControl Enter(aaServerListConfigurator list, string name, string password)
        {
            // Fills the embedded connection control through its properties. TrustedConnection is
            // off and LoginID is fixed to "historian", so only the name and password differ
            // between callers.
            var connection = Field<aaServerConnectionControl>(list, "serverConnectionControl");
            connection.ServerName = name;
            connection.TrustedConnection = false;
            connection.LoginID = "historian";
            // StringToSecureConvt turns the plain text into the SecureString that the Password
            // property takes.
            connection.Password = Util.aaUtilities.StringToSecureConvt(password);
            return connection;
        }

        [Fact]
        public void ConnectionControlLoadsEditsAndCopiesServerSettings()
        {
            // Assigning Server loads the name, login, trust flag and query timeout into the
            // control, as the next asserts check.
            IServerInterface server = StandInServer.LoggedOn();
            var control = new aaServerConnectionControl { Server = server };
            // The third argument makes the comparison ignore case, so the text box may differ from
            // server.Name in letter case only.
            Assert.Equal(server.Name, Field<TextBox>(control, "txtServerName").Text, true);
            Assert.Equal("historian", control.LoginID);
            Assert.False(control.TrustedConnection);
            Assert.Equal(server.QueryTimeout, control.QueryTimeout);

            // SQL login enables login id and password; HTTP enables the base URL and disables SQL login.
            Assert.True(Field<TextBox>(control, "txtLoginID").Enabled && Field<TextBox>(control, "txtPassword").Enabled);
            Assert.False(Field<TextBox>(control, "txtBaseURL").Enabled);
            // Switching to trusted login disables both the login id box and the password box.
            control.TrustedConnection = true;
            Assert.False(Field<TextBox>(control, "txtLoginID").Enabled || Field<TextBox>(control, "txtPassword").Enabled);
            Field<RadioButton>(control, "rdoUseHTTP").Checked = true;
            Assert.True(Field<TextBox>(control, "txtBaseURL").Enabled);
            Assert.False(Field<RadioButton>(control, "rdoLoginSQL").Enabled);
            Field<RadioButton>(control, "rdoUseSQL").Checked = true;
            Field<RadioButton>(control, "rdoLoginSQL").Checked = true;
            Assert.True(Field<TextBox>(control, "txtLoginID").Enabled && Field<TextBox>(control, "txtPassword").Enabled);

            // Typed characters reach Password, not the server until CopyTo; the box shows only stars.
            TextBox password = Field<TextBox>(control, "txtPassword");
            // Selecting all makes the first typed character replace whatever the box already
            // shows.
            password.SelectAll();
            // "\b" is a backspace. "s3cret" loses its "t", and then "!" is appended, giving
            // "s3cre!".
            Type(password, "s3cret\b!");
            Assert.Equal("s3cre!", Plain(control.Password));
            // One star per stored character: six for "s3cre!".
            Assert.Equal("******", password.Text);
            // The server still holds the password set by StandInServer.NotLoggedOn, because
            // nothing is copied before CopyTo.
            Assert.Equal("standin", Plain(server.Password));
            // Carriage return, escape and Ctrl+A (\x01) are control characters. The test expects
            // none of them to alter the password.
            Type(password, "\r\x1b\x01");
            Assert.Equal("s3cre!", Plain(control.Password));

            // Every typed digit of a timeout counts.
            int changes = 0;
            control.OnChanged += delegate { changes++; };
            // With the value selected, "4" replaces it and "5" extends it to 45, giving one
            // OnChanged per digit.
            Type(Field<NumericUpDown>(control, "nudConnectionTimeout"), "45");
            Assert.Equal(45, control.ConnectionTimeout);
            Assert.Equal(2, changes);

            control.LoginID = "other";
            control.QueryTimeout = 300;
            control.CopyTo(server);
            Assert.Equal("other", server.LoginID);
            Assert.Equal(300, server.QueryTimeout);
            Assert.Equal("s3cre!", Plain(server.Password));
            // The control's ConnectionTimeout lands in the server's LoginTimeout.
            Assert.Equal(45, server.LoginTimeout);

            // Delete works on a read-only password too.
            SecureString readOnly = server.Password;
            readOnly.MakeReadOnly();
            control.Password = readOnly;
            // With the caret at 0, Delete removes the first character: "s3cre!" becomes "3cre!".
            password.SelectionStart = 0;
            // Delete arrives as a key-down (WM_KEYDOWN, 0x0100) with the key as wParam, not as a
            // character, so it goes through WndProc instead of Type.
            Call(password, typeof(Control), "WndProc", Message.Create(password.Handle, 0x0100, (IntPtr)Keys.Delete, IntPtr.Zero));
            Assert.Equal("3cre!", Plain(control.Password));

            // An HTTP server keeps its base URL and virtual directory, and connects to both.
            var web = (IServerInterface)aaServerFactory.Create("localhost", true);
            web.BaseURLAddress = "http://localhost:8080";
            web.VirtualDirectoryName = "hist";
            // Loading the server into a fresh control and copying it straight back must leave the
            // base URL and virtual directory unchanged.
            new aaServerConnectionControl { Server = web }.CopyTo(web);
            string reason;
            // The reason from LogOn serves as the assertion message if the log on fails.
            Assert.True(web.LogOn(out reason), reason);
            Assert.Equal("hist", web.VirtualDirectoryName);
            Assert.Equal("http://localhost:8080/hist", Field<System.Data.Common.DbConnection>(web, "m_connection").DataSource);

            // An address typed without a scheme is kept as typed.
            var typed = new aaServerConnectionControl { Server = web };
            Field<TextBox>(typed, "txtBaseURL").Text = "localhost/web";
            typed.CopyTo(web);
            // The typed address and the virtual directory are joined as "localhost/web/hist", and
            // no scheme is added in front.
            Assert.Equal("localhost/web/hist", web.BaseURLAddress);
        }
    
        [Fact]
        public void ServerListAddsLogsOnUpdatesLogsOffAndRemoves()
        {
            var servers = new aaServers();
            aaServerListConfigurator list = ShowList(servers);
            try
            {
                aaServerConnectionControl connection = Enter(list, "localhost", "standin");
                // For a name not yet in the list, Add is shown and enabled.
                Assert.True(Field<Button>(list, "btnAdd").Visible && Field<Button>(list, "btnAdd").Enabled);
                Click(list, "btnAdd");
                IServerInterface added = servers.GetServer("localhost");
                Assert.True(added.LoggedOn);
                Assert.Same(added, list.SelectedServer);
                // Once the server is logged on, Log Off replaces Log On.
                Assert.True(Field<Button>(list, "btnLogOff").Visible && !Field<Button>(list, "btnLogOn").Visible);

                // Editing a field of the selected server swaps Add for an enabled Update.
                connection.QueryTimeout = 300;
                Assert.True(Field<Button>(list, "btnUpdate").Visible && Field<Button>(list, "btnUpdate").Enabled && !Field<Button>(list, "btnAdd").Visible);
                Click(list, "btnUpdate");
                Assert.Equal(300, added.QueryTimeout);
                // After an update, Update stays disabled until the next edit.
                Assert.False(Field<Button>(list, "btnUpdate").Enabled);

                Click(list, "btnLogOff");
                Assert.False(added.LoggedOn);
                Assert.True(Field<Button>(list, "btnLogOn").Visible);
                Click(list, "btnLogOn");
                Assert.True(added.LoggedOn);

                Click(list, "btnRemove");
                // Remove empties both the server collection and the list box.
                Assert.Equal(0, servers.Count);
                Assert.Empty(Field<ListBox>(list, "lstServers").Items);
            }
            finally
            {
                // FindForm returns the host form created in ShowList. Disposing it also disposes
                // the configurator.
                list.FindForm().Dispose();
            }
        }

        [Fact]
        public void ServerListReportsAFailedLogOnAndKeepsTheServerLoggedOff()
        {
            var servers = new aaServers();
            aaServerListConfigurator list = ShowList(servers);
            try
            {
                // The password "guess" is wrong, so the log on that Add triggers is refused.
                Enter(list, "localhost", "guess");
                string said = null;
                // Add opens a modal message box. The handler records its text and presses OK so
                // that the click can return.
                ModalDialogs.Answer(() => Click(list, "btnAdd"), box => { said = ModalDialogs.Text(box); ModalDialogs.Press("OK")(box); });
                Assert.Contains("Failed to connect", said);
                // The message carries the server's own refusal text, the same reason ServerTests
                // expects from LogOn.
                Assert.Contains("Login failed for user 'historian'.", said);
                // A server whose log on failed is still added and selected, but it stays logged
                // off.
                IServerInterface added = servers.GetServer("localhost");
                Assert.False(added.LoggedOn);
                Assert.Same(added, list.SelectedServer);
                Assert.True(Field<Button>(list, "btnLogOn").Visible && !Field<Button>(list, "btnLogOff").Visible);
            }
            finally
            {
                list.FindForm().Dispose();
            }
        }

        [Fact]
        public void HistoryServersNeedAShareAndRenamesAreRecordedInUpdateOnlyMode()
        {
            var servers = new aaServers();
            aaServerListConfigurator list = ShowList(servers);
            aaServerListConfigurator updateOnly = null;
            try
            {
                list.LGHServerMode = true;
                list.LGHServerName = "HISTORY1";
                // The temp folder exists, so this add asks no question.
                list.LGHUNCPath = Path.GetTempPath();
                Click(list, "btnLGHAdd");
                IServerInterface history = servers.GetServer("HISTORY1");
                Assert.Equal(aaServerType.AA_SERVER_TYPE_LGH, history.ServerType);
                Assert.Equal(Path.GetTempPath(), history.UNCPath);
                Assert.False(history.LoggedOn);

                // A missing share asks first; No leaves the list as it was.
                list.LGHServerName = "HISTORY2";
                // A GUID-named subfolder of the temp folder does not exist, which triggers the
                // share question.
                list.LGHUNCPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                string asked = null;
                ModalDialogs.Answer(() => Click(list, "btnLGHAdd"), box => { asked = ModalDialogs.Text(box); ModalDialogs.Press("No")(box); });
                Assert.Contains("The share path does not exist", asked);
                // Answering No leaves only HISTORY1 in the list.
                Assert.Equal(1, servers.Count);

                // A second configurator in update-only mode edits the same server collection.
                updateOnly = ShowList(servers, true);
                updateOnly.LGHServerMode = true;
                // With HISTORY1 selected, a new name renames that server instead of adding
                // another.
                updateOnly.SelectedServer = history;
                updateOnly.LGHServerName = "HISTORY3";
                Click(updateOnly, "btnLGHAdd");
                // ServerNamesChanged maps the old name to the new one.
                Assert.Equal("HISTORY3", updateOnly.ServerNamesChanged["HISTORY1"]);
                Assert.Null(servers.GetServer("HISTORY1"));
                // The rename keeps the share path set when HISTORY1 was added.
                Assert.Equal(Path.GetTempPath(), servers.GetServer("HISTORY3").UNCPath);

                // With no selection, typing an existing name updates that server.
                Field<ListBox>(updateOnly, "lstServers").ClearSelected();
                updateOnly.LGHServerName = "HISTORY3";
                // The test's base directory exists, so the update asks no question.
                updateOnly.LGHUNCPath = AppDomain.CurrentDomain.BaseDirectory;
                Click(updateOnly, "btnLGHUpdate");
                Assert.Equal(AppDomain.CurrentDomain.BaseDirectory, servers.GetServer("HISTORY3").UNCPath);
            }
            finally
            {
                list.FindForm().Dispose();
                updateOnly?.FindForm().Dispose();
            }
        }

        [Fact]
        public void ServersDialogAsksAboutAPendingAddOnClosing()
        {
            // No: closes without adding. Cancel keeps the dialog open; Yes then adds and closes.
            foreach (string[] answers in new[] { new[] { "No" }, new[] { "Cancel", "Yes" } })
            {
                var servers = new aaServers();
                Form dialog = null;
                // Builds one handler per answer. Each checks the question's text and presses its
                // answer.
                var replies = answers.Select(answer => (Action<Form>)(box =>
                {
                    Assert.Contains("The new server has not been added", ModalDialogs.Text(box));
                    ModalDialogs.Press(answer)(box);
                    // Cancel keeps the dialog open, so another Close click is queued. That click
                    // asks again, and the next answer, "Yes", is used.
                    if (answer == "Cancel")
                    {
                        Later(() => Click(dialog, "btnClose"));
                    }
                }));
                // EditServersList blocks while its modal dialog is open. The handlers answer the
                // dialog first, then each question box in turn.
                ModalDialogs.Answer(
                    () => aaServersConfigurator.EditServersList(servers, null, null, false, false),
                    new Action<Form>[] { form =>
                    {
                        dialog = form;
                        var list = ((aaServersConfigurator)form).ServerListConfigurator;
                        // Typing a name without pressing Add leaves a pending add, which is what
                        // makes closing ask.
                        Field<aaServerConnectionControl>(list, "serverConnectionControl").ServerName = "localhost";
                        // The click is queued with Later so it runs from the dialog's own message
                        // loop after this handler returns.
                        Later(() => Click(form, "btnClose"));
                    } }.Concat(replies).ToArray());
                Assert.False(dialog.Visible);
                // The server exists only when the last answer is Yes: none after "No", added after
                // "Cancel" then "Yes".
                Assert.Equal(answers.Last() == "Yes", servers.GetServer("localhost") != null);
            }
        }

        [Fact]
        public void NotificationsReportFloodsAndReconnectOnFailover()
        {
            IServerInterface server = StandInServer.LoggedOn();
            object data = null;
            string said = null;
            bool result = false;
            // ServerFlooded shows a single message box containing the given text, and NotifyUser
            // returns true.
            ModalDialogs.Answer(
                () => result = aaServerNotifications.NotifyUser(null, server, aaUserNotification.ServerFlooded, "Too many requests.", ref data),
                box => { said = ModalDialogs.Text(box); ModalDialogs.Press("OK")(box); });
            Assert.True(result);
            Assert.Contains("Too many requests.", said);

            // Failover: the message, then the connection form with the server's settings and its
            // name fixed; OK hands back a new server with the form's settings, Cancel nothing.
            foreach (string button in new[] { "OK", "Cancel" })
            {
                // data is passed by ref, so it is cleared each round to keep an earlier result
                // from carrying over.
                data = null;
                // A failover shows a message box (answered OK) and then the connection form,
                // answered by the third handler.
                ModalDialogs.Answer(
                    () => result = aaServerNotifications.NotifyUser(null, server, aaUserNotification.FailoverRequested, "Fail over.", ref data),
                    ModalDialogs.Press("OK"),
                    form =>
                    {
                        var connection = ((aaServerConnectionForm)form).ServerConnectionControl;
                        // The server name box is disabled, so only the other settings can change.
                        Assert.False(Field<TextBox>(connection, "txtServerName").Enabled);
                        Assert.Equal("historian", connection.LoginID);
                        // The query timeout is changed in the form to show that the returned
                        // server takes its settings from the form.
                        connection.QueryTimeout = 42;
                        ModalDialogs.Press(button)(form);
                    });
                Assert.Equal(button == "OK", result);
                if (button == "OK")
                {
                    var reconnected = (IServerInterface)data;
                    // OK returns a new server object through data, not the original one.
                    Assert.NotSame(server, reconnected);
                    Assert.Equal(server.Name, reconnected.Name);
                    Assert.Equal(42, reconnected.QueryTimeout);
                    Assert.Equal("historian", reconnected.LoginID);
                }
                else
                {
                    Assert.Null(data);
                }
            }
            // An undefined notification value makes NotifyUser return false. It is called without
            // ModalDialogs.Answer, so no window is expected.
            Assert.False(aaServerNotifications.NotifyUser(null, server, (aaUserNotification)(-1), "?", ref data));
        }
    }
}
