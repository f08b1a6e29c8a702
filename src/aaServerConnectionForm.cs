/*
 * Modal dialog around an aaServerConnectionControl with OK and Cancel, used to edit one server's
 * connection settings (for example to reconnect after a failover request). The caller hands the
 * server in through Server and, after OK, reads the edited settings from ServerConnectionControl.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// Dialog that edits the connection settings of one server.
    /// </summary>
    public class aaServerConnectionForm : Form
    {
        private readonly static aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");
        private aaServerConnectionControl m_serverConnectionControl;
        private Button m_btnOK;
        private Button m_btnCancel;

        /// <summary>
        /// Initializes a new instance of the aaServerConnectionForm class.
        /// </summary>
        /// <param name="serverNameEnabled">False keeps the server name from being edited.</param>
        public aaServerConnectionForm(bool serverNameEnabled)
        {
            InitializeComponent();
            m_serverConnectionControl.ServerNameEnabled = serverNameEnabled;
        }

        /// <summary>
        /// Sets the server whose settings the dialog shows.
        /// </summary>
        public IServerInterface Server
        {
            set
            {
                m_serverConnectionControl.Server = value;
            }
        }

        /// <summary>
        /// Gets the hosted connection control, which holds the edited settings.
        /// </summary>
        public aaServerConnectionControl ServerConnectionControl
        {
            get
            {
                return m_serverConnectionControl;
            }
        }

        private void InitializeComponent()
        {
            m_serverConnectionControl = new aaServerConnectionControl();
            m_btnOK = new Button();
            m_btnCancel = new Button();
            SuspendLayout();

            m_serverConnectionControl.Location = new Point(8, 8);
            m_serverConnectionControl.Name = "serverConnectionControl";

            int buttonsTop = m_serverConnectionControl.Bottom + 8;
            m_btnCancel.Size = new Size(88, 26);
            m_btnCancel.Location = new Point(m_serverConnectionControl.Right - m_btnCancel.Width, buttonsTop);
            m_btnCancel.Text = "Cancel";
            m_btnCancel.Name = "btnCancel";
            m_btnCancel.DialogResult = DialogResult.Cancel;

            m_btnOK.Size = m_btnCancel.Size;
            m_btnOK.Location = new Point(m_btnCancel.Left - m_btnOK.Width - 8, buttonsTop);
            m_btnOK.Text = "OK";
            m_btnOK.Name = "btnOK";
            m_btnOK.DialogResult = DialogResult.OK;

            AcceptButton = m_btnOK;
            CancelButton = m_btnCancel;
            ClientSize = new Size(m_serverConnectionControl.Right + 8, m_btnOK.Bottom + 8);
            Controls.Add(m_serverConnectionControl);
            Controls.Add(m_btnOK);
            Controls.Add(m_btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = s_localizer.GetString("Melnovo_Connect");
            Name = "aaServerConnectionForm";
            ResumeLayout(false);
        }
    }
}
