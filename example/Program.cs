/*
 * The library's example: one window that hosts each control of ElleLix.HistClient.UI on a tab
 * and opens each dialog from a button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElleLix.HistClient.Database;

namespace ElleLix.HistClient.UI.Example
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new ExampleForm());
        }
    }

    class ExampleForm : Form
    {
        private readonly TabControl m_tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel m_buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        private readonly IServersInterface m_servers;

        public ExampleForm()
        {
            // The historian stand-in's server (stubs/HistorianStandIn), logged on with its SQL login.
            m_servers = aaServersFactory.Create(false);
            IServerInterface server = (IServerInterface)aaServerFactory.Create("localhost", false);
            server.TrustedConnection = false;
            server.LoginID = "historian";
            server.Password = Util.aaUtilities.StringToSecureConvt("standin");
            string reason;
            server.LogOn(out reason);
            m_servers.AddServer(server);

            Text = "ElleLix.HistClient.UI example";
            Size = new Size(900, 650);
            Controls.Add(m_tabs);
            Controls.Add(m_buttons);

            AddPage("Resolution", new aaResolutionPicker());
            AddPage("Time offset", new aaTimeOffsetControl());
            foreach (ApplicationType type in Enum.GetValues(typeof(ApplicationType)))
            {
                AddButton("About " + type, () => new HCAboutDialog(type).ShowDialog(this));
            }
            ExpressionValidator.CurrentServer = server;
            FlowLayoutPanel check = new FlowLayoutPanel { AutoSize = true };
            TextBox expression = new TextBox { Text = "ReactorTemp > 50 AND ReactorLevel < 80", Width = 400 };
            Label verdict = new Label { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
            Button validate = new Button { Text = "Validate", AutoSize = true };
            validate.Click += delegate { verdict.Text = new ExpressionValidator().Validate(this, expression.Text) ? "Valid" : "Not valid"; };
            check.Controls.AddRange(new Control[] { expression, validate, verdict });
            AddPage("Expression check", check);
            AddPage("Server connection", new aaServerConnectionControl { Server = server });
            AddButton("Servers...", () => aaServersConfigurator.EditServersList(m_servers, this, server, false, false));
            AddButton("History servers...", () => aaServersConfigurator.EditServersList(m_servers, this, null, true, true));
            foreach (aaUserNotification notice in Enum.GetValues(typeof(aaUserNotification)))
            {
                AddButton("Notify " + notice, delegate
                {
                    object data = null;
                    bool handled = aaServerNotifications.NotifyUser(this, server, notice, "The server reports: " + notice + ".", ref data);
                    MessageBox.Show(this, "NotifyUser returned " + handled + (data != null ? "; new server object for " + data : ""));
                });
            }
        }

        private void AddPage(string title, Control control)
        {
            TabPage page = new TabPage(title);
            control.Location = new Point(8, 8);
            page.Controls.Add(control);
            m_tabs.TabPages.Add(page);
        }

        private void AddButton(string text, Action action)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += delegate { action(); };
            m_buttons.Controls.Add(button);
        }
    }
}
