/*
 * The library's example: one window that hosts each control of ElleLix.HistClient.UI on a tab
 * and opens each dialog from a button.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using ElleLix.HistClient.Database;

namespace ElleLix.HistClient.UI.Example
{
    /// <summary>
    /// Starts the example: turns on visual styles, then runs the form below until it closes.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for COM-based parts such as common
        /// dialogs and drag and drop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Must run before any control is created, so that the controls use the themed look.
            Application.EnableVisualStyles();
            Application.Run(new ExampleForm());
        }
    }

    class ExampleForm : Form
    {
        /// <summary>
        /// Added to Controls before the button bar. Docking is laid out from the last-added control
        /// first, so the top bar takes its strip and the tabs fill the rest.
        /// </summary>
        private readonly TabControl m_tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly FlowLayoutPanel m_buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        private readonly IServersInterface m_servers;

        public ExampleForm()
        {
            // The historian stand-in's server (stubs/HistorianStandIn), logged on with its SQL login.
            m_servers = aaServersFactory.Create(false);
            // This server uses a SQL login rather than the current Windows user, and is logged on
            // before it is added to the list. Everything below shares it.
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

            AddPage("Resolution", new aaResolutionPicker { Resolution = 90061001, Width = 160, TextAlign = HorizontalAlignment.Left });
            AddPage("Time offset", new aaTimeOffsetControl(aaDateModeEnumeration.Absolute) { Width = 200 });
            // Makes one About button per enum value. Each loop pass has its own copy of the type,
            // so every lambda opens the dialog for its own value.
            foreach (ApplicationType type in Enum.GetValues(typeof(ApplicationType)))
            {
                AddButton("About " + type, () => new HCAboutDialog(type).ShowDialog(this));
            }
            aaPenEditor pen = new aaPenEditor { PenProperties = new aaPenProperties(Color.Red, 4, System.Drawing.Drawing2D.DashStyle.Dash) };
            AddPage("Pen", pen);
            AddButton("Pen to XML and back", () =>
            {
                // Writes the editor's pen as a PEN child of PENS, then reads it back into a
                // one-element array that matches the single pen written. The editor then shows
                // what came back from the XML, and the message box shows the XML itself.
                var doc = new System.Xml.XmlDocument();
                var pens = (System.Xml.XmlElement)doc.AppendChild(doc.CreateElement("PENS"));
                aaPenProperties.CreateXml(doc, pens, "PEN", new[] { pen.PenProperties });
                var read = new aaPenProperties[1];
                aaPenProperties.PopulateFromXml(pens, "PEN", read);
                pen.PenProperties = read[0];
                MessageBox.Show(this, doc.OuterXml, "Pen XML");
            });
            // CurrentServer is static, so it is set once here, before the Validate button that
            // uses the validator exists.
            ExpressionValidator.CurrentServer = server;
            FlowLayoutPanel check = new FlowLayoutPanel { AutoSize = true };
            TextBox expression = new TextBox { Text = "ReactorTemp > 50 AND ReactorLevel < 80", Width = 400 };
            Label verdict = new Label { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
            Button validate = new Button { Text = "Validate", AutoSize = true };
            // Each click builds a new validator and shows its boolean result as text.
            validate.Click += delegate { verdict.Text = new ExpressionValidator().Validate(this, expression.Text) ? "Valid" : "Not valid"; };
            check.Controls.AddRange(new Control[] { expression, validate, verdict });
            AddPage("Expression check", check);
            AddButton("Server details", () => new aaServerDetails { Servers = m_servers }.ShowDialog(this));
            AddButton("Server information", () => new aaServerDetailsInfo { Server = server }.ShowDialog(this));
            AddPage("Time offset (relative)", new aaTimeOffsetControl(aaDateModeEnumeration.Relative) { Width = 200 });
            var report = new aaHistClientReportRunner();
            AddButton("Run report", () => MessageBox.Show(this, report.Run() ? "Done" : report.ErrDescription, "Report runner"));
            var workbook = new aaHistClientWorkbookRunner();
            AddButton("Run workbook", () => MessageBox.Show(this, workbook.Run() ? "Done" : workbook.ErrDescription, "Workbook runner"));
            AddPage("Time zone", new TimeZonePicker.aaTimeZonePicker { Servers = m_servers, TimeZone = null });
            // Server is set in the initializer, so it is in place before PopulateControls and
            // SetDefaults run. Items[0] is the first server in the list.
            aaRetrievalTabControl retrieval = new aaRetrievalTabControl { Server = (IServerBase)m_servers.Items[0] };
            AddPage("Retrieval options", retrieval);
            retrieval.PopulateControls(false);
            retrieval.SetDefaults();
            AddPage("Server connection", new aaServerConnectionControl { Server = server });
            // The two list editors differ only in their arguments: this one passes the logged-on
            // server and false, false; the next passes null and true, true.
            AddButton("Servers...", () => aaServersConfigurator.EditServersList(m_servers, this, server, false, false));
            AddButton("History servers...", () => aaServersConfigurator.EditServersList(m_servers, this, null, true, true));
            foreach (aaUserNotification notice in Enum.GetValues(typeof(aaUserNotification)))
            {
                AddButton("Notify " + notice, delegate
                {
                    // Passed by ref and starting as null, so the message mentions a server object
                    // only when NotifyUser put one there.
                    object data = null;
                    bool handled = aaServerNotifications.NotifyUser(this, server, notice, "The server reports: " + notice + ".", ref data);
                    MessageBox.Show(this, "NotifyUser returned " + handled + (data != null ? "; new server object for " + data : ""));
                });
            }
            AddButton("COM registration", () =>
            {
                // As the registration tool does: each COM class's registration hook, handed its type.
                string keys = "";
                // Looks at every type in the library's assembly and invokes the first static
                // method marked with ComRegisterFunctionAttribute, passing that type, as COM
                // registration does.
                foreach (Type t in typeof(aaPenProperties).Assembly.GetTypes())
                {
                    var hook = t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.IsDefined(typeof(ComRegisterFunctionAttribute)));
                    hook?.Invoke(null, new object[] { t });
                    string key = @"CLSID\{" + t.GUID.ToString().ToUpperInvariant() + "}";
                    // Only types with a hook are listed, each with the default value of its CLSID
                    // key in braces form with the GUID in upper case.
                    keys += hook == null ? "" : @"HKCR\" + key + " = " + Registry.ClassesRoot.OpenSubKey(key).GetValue(null) + "\n";
                }
                MessageBox.Show(this, keys, "COM registration");
            });
            AddPage("Editable list", EditableList());
        }

        /// <summary>
        /// A list whose cells are edited in place by a TextBox (click a cell; Enter keeps, Escape
        /// restores; blank text is refused and removes a new row), rows dragged onto another row
        /// move there, and a header click shows the sort glyph.
        /// </summary>
        private Control EditableList()
        {
            Panel panel = new Panel { Size = new Size(560, 280) };
            // With DeleteRowOnValidationFailure, an edit that the handler below refuses removes
            // the row, which is how a new blank row disappears.
            aaEditableListView list = new aaEditableListView { View = View.Details, Bounds = new Rectangle(0, 0, 440, 180), AllowRowDragAndDrop = true, DeleteRowOnValidationFailure = true };
            // Kept hidden and added to the panel; StartEditing is handed it each time a cell is
            // edited.
            TextBox editor = new TextBox { Visible = false };
            Label status = new Label { Bounds = new Rectangle(0, 220, 560, 40) };
            Button add = new Button { Text = "Add row", Bounds = new Rectangle(0, 188, 90, 26) };
            list.Columns.Add("Tag", 140);
            list.Columns.Add("Description", 200);
            list.Columns.Add("Unit", 80);
            foreach (string[] row in new[] { new[] { "Reactor.Temp", "Reactor temperature", "degC" }, new[] { "Reactor.Level", "Tank level", "%" }, new[] { "Pump.Speed", "Feed pump speed", "rpm" } })
            {
                list.Items.Add(new ListViewItem(row));
            }
            // MouseDown records the item and column under the pointer in m_curItem and
            // m_curSubInx, which the MouseUp handler then reads, so editing starts on the cell
            // that was pressed.
            list.MouseDown += (s, e) => list.CaptureItemAt(e.X, e.Y);
            list.MouseUp += (s, e) => list.StartEditing(editor, list.m_curItem, list.m_curSubInx, 0);
            // Trims the value through the ref parameter, so "  degC " is stored as "degC". Text
            // that is empty after trimming is refused.
            list.ValidateControlValue += (ref string value) => (value = value.Trim()).Length > 0;
            list.SubItemchanged += (s, e) => status.Text = "Row " + e.Row + ", column " + e.Column + " is now \"" + list.Items[e.Row].SubItems[e.Column].Text + "\"";
            list.MoveRow += (to, from) =>
            {
                // Removes the row before inserting it. With three rows, a move from 0 to 2 puts
                // the first row last.
                ListViewItem item = list.Items[from];
                list.Items.RemoveAt(from);
                list.Items.Insert(to, item);
                status.Text = "Row " + from + " moved to " + to;
            };
            int sorted = -1;
            SortOrder order = SortOrder.None;
            list.ColumnClick += (s, e) =>
            {
                // A second click on the ascending column flips it to descending; any other click
                // sorts its column ascending. Only the glyph is shown; the rows are not reordered.
                order = e.Column == sorted && order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
                // The last argument is the previously glyphed column, so its glyph can go, or -1
                // when it is the same column. Clicking column 1 twice, then column 0, passes -1,
                // -1 and then 1.
                Sortglyph.ShowSortGlyph(e.Column, list, order, sorted == e.Column ? -1 : sorted);
                sorted = e.Column;
                status.Text = "Sort glyph: column " + e.Column + " " + order;
            };
            // Adds a blank row and opens its first cell. Leaving it blank deletes the row again.
            add.Click += (s, e) => list.StartEditing(editor, list.Items.Add(new ListViewItem(new[] { "", "", "" })), 0, 0);
            Button scroll = new Button { Text = "Scroll right", Bounds = new Rectangle(96, 188, 90, 26) };
            // Reports the horizontal scroll position read back after the scroll request.
            scroll.Click += (s, e) => { list.Scroll(120, 0); status.Text = "Scroll(120, 0) sent; GetHScrollPos() = " + list.GetHScrollPos(); };
            panel.Controls.AddRange(new Control[] { editor, list, add, scroll, status });
            return panel;
        }

        private void AddPage(string title, Control control)
        {
            TabPage page = new TabPage(title);
            // Every control sits 8 pixels in from the corner of its own tab page.
            control.Location = new Point(8, 8);
            page.Controls.Add(control);
            m_tabs.TabPages.Add(page);
        }

        private void AddButton(string text, Action action)
        {
            Button button = new Button { Text = text, AutoSize = true };
            // Each button runs its action on every click; a dialog opened by it is modal to this
            // form.
            button.Click += delegate { action(); };
            m_buttons.Controls.Add(button);
        }
    }
}
