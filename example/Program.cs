/*
 * The library's example: one window that hosts each control of ElleLix.HistClient.UI on a tab
 * and opens each dialog from a button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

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

        public ExampleForm()
        {
            Text = "ElleLix.HistClient.UI example";
            Size = new Size(900, 650);
            Controls.Add(m_tabs);
            Controls.Add(m_buttons);

            AddPage("Resolution", new aaResolutionPicker { Resolution = 90061001, Width = 160, TextAlign = HorizontalAlignment.Left });
            AddPage("Time offset", new aaTimeOffsetControl(aaDateModeEnumeration.Absolute) { Width = 200 });
            foreach (ApplicationType type in Enum.GetValues(typeof(ApplicationType)))
            {
                AddButton("About " + type, () => new HCAboutDialog(type).ShowDialog(this));
            }
            AddPage("Time offset (relative)", new aaTimeOffsetControl(aaDateModeEnumeration.Relative) { Width = 200 });
            var report = new aaHistClientReportRunner();
            AddButton("Run report", () => MessageBox.Show(this, report.Run() ? "Done" : report.ErrDescription, "Report runner"));
            var workbook = new aaHistClientWorkbookRunner();
            AddButton("Run workbook", () => MessageBox.Show(this, workbook.Run() ? "Done" : workbook.ErrDescription, "Workbook runner"));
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
