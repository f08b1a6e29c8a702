/*
 * Wraps an aaServerListConfigurator in a fixed dialog that is normally opened through the static
 * EditServersList overloads, all of which end in the five-argument version. That version stores
 * the server count and whether the servers object returns an authentication token in static
 * fields, then builds the form. It hides the second group box when the InTouch history list is
 * off, hands the servers, mode and selected server to the embedded editor, and shows the dialog
 * modally. On load the form may move itself to a position reported by WindowsFunction. On closing
 * it checks which add or update button is live for the current mode and offers to commit that
 * change first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Security.Permissions;
using System.Windows.Forms;

using ElleLix.Diagnostics;
using ElleLix.HistClient.Util;
using ElleLix.HistClient.Database;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// Summary description for aaServersConfigurator.
    /// </summary>
    public class aaServersConfigurator : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so every instance shares these two values; only EditServersList writes them, and
        /// only when servers is non-null, so a null call leaves the previous values in place.
        /// </summary>
        public static int i_ServerCount = 0;
        public static bool b_AuthToken = false;
        private Button btnClose;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private aaServerListConfigurator serverListConfigurator;
        private readonly static aaLocalizer s_localizer  = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");
        /// <summary>
        /// Copied from the embedded editor's mode in EditServersList; the Closing handler uses it
        /// to decide whether the plain or the LGH add and update buttons are checked.
        /// </summary>
        private bool m_LGHServerMode = false;
        /// <summary>
        /// Read by InitializeComponent when it builds the embedded editor, so it only has effect
        /// because the constructor sets it before that call.
        /// </summary>
        private bool m_bIsUpdateOnly = false;

		[SecurityPermission(SecurityAction.Assert, ControlThread=true)]
        [PermissionSet( SecurityAction.Demand, Name="Execution" )]
        public aaServersConfigurator()
            :this(false)
		{
		}
        /// <summary>
        /// Initializes a new instance of the <see cref="T:aaServersConfigurator"/> class.
        /// </summary>
        /// <param name="bIsUpdateOnly">if set to <c>true</c> [b is update only].</param>
		[SecurityPermission(SecurityAction.Assert, ControlThread=true)]
        [PermissionSet( SecurityAction.Demand, Name="Execution" )]
        public aaServersConfigurator(bool bIsUpdateOnly)
		{
            m_bIsUpdateOnly = bIsUpdateOnly;
            // Runs before InitializeComponent so the resources applied there follow the thread's
            // regional culture; the change stays on the calling thread after the form is gone.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture; 
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Gets/Sets the servers of the embedded server list editor.
		/// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IServersInterface Servers
		{
			// No backing field: both accessors forward to the embedded editor, which must already
			// exist, so this cannot be used before InitializeComponent.
			get { return serverListConfigurator.Servers; }

			set { serverListConfigurator.Servers = value; }
		}

		/// <summary>
		/// Gets the serverlist configurator
		/// </summary>
        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public aaServerListConfigurator ServerListConfigurator
		{
			get
			{
				return serverListConfigurator;
			}
		}

        /// <summary>
        /// Defaults to the plain server mode with the InTouch history list turned off.
        /// </summary>
        public static void EditServersList(IServersInterface servers,
            System.Windows.Forms.IWin32Window owner, IServerInterface server)
        {
            EditServersList(servers, owner, server, false, false);
        }

        public static void EditServersList(IServersInterface servers,
            System.Windows.Forms.IWin32Window owner, IServerInterface server,
            bool LGHServerMode, bool enableInTouchHistory)
        {

            // A null token is logged and counts as no token; this is a plain null check, so an
            // empty token object would still count as present.
            if (servers != null)
            {
                if (servers.GetAuthenticationToken() != null)
                {
                    b_AuthToken = true;
                }
                else
                {
                    b_AuthToken = false;
                    Logger.LogTrace("External role provider login token is empty!");
                }
                i_ServerCount = servers.Count;
            }
            // The using block disposes the form once ShowDialog returns, because a modal form is
            // only hidden when it closes.
            using (aaServersConfigurator serversConfigurator = new aaServersConfigurator())
            {
                if (!enableInTouchHistory)
                {
                    // Shrinks the dialog before the servers and mode are handed over, so the
                    // editor starts with its second group box already hidden.
                    AdjustHeightForNonIntouchHistoryList(serversConfigurator);
                }

                serversConfigurator.Servers = servers;
                // Chained assignment: the editor's LGHServerMode and this form's copy both receive
                // the argument.
                serversConfigurator.m_LGHServerMode = serversConfigurator
                        . serverListConfigurator.LGHServerMode = LGHServerMode;
                serversConfigurator.serverListConfigurator.SelectedServer = server;
                serversConfigurator.BringToFront();
                serversConfigurator.serverListConfigurator.RttMode = enableInTouchHistory;
                // The mode suffix is added to the title only when the InTouch history list is
                // shown; otherwise the resource title stays unchanged.
                if (enableInTouchHistory)
                {
                    if (LGHServerMode)
                    {
                        serversConfigurator.Text += s_localizer.GetString(
                                "UI_SerConfg_LGHser");
                    }
                    else
                    {
                        serversConfigurator.Text += s_localizer.GetString(
                                "UI_SerConfg_SQLser");
                    }
                }

                // With no owner, ShowDialog() lets Windows Forms use the active window as the
                // owner.
                if (owner == null)
                {
                    serversConfigurator.ShowDialog();
                }
                else
                {
                    serversConfigurator.ShowDialog(owner);
                }
            }
        }

        public static void EditServersList(
            IServersInterface servers,
            System.Windows.Forms.IWin32Window owner)
        {
            EditServersList(servers, owner, null);
        }

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(aaServersConfigurator));
            this.btnClose = new System.Windows.Forms.Button();
            this.serverListConfigurator = new ElleLix.HistClient.UI.aaServerListConfigurator(m_bIsUpdateOnly);
            this.SuspendLayout();
            //
            // btnClose
            //
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Name = "btnClose";
            //
            // serverListConfigurator
            //
            resources.ApplyResources(this.serverListConfigurator, "serverListConfigurator");
            this.serverListConfigurator.Name = "serverListConfigurator";
            //
            // aaServersConfigurator
            //
            this.AcceptButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.serverListConfigurator);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "aaServersConfigurator";
            this.Load += new System.EventHandler(this.aaServersConfigurator_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.aaServersConfigurator_Closing);
            this.ResumeLayout(false);

        }
		#endregion


        /// <summary>
        /// Suppresses the editor's own popups on every close attempt, even when nothing is pending
        /// or the close is then cancelled.
        /// </summary>
        private void aaServersConfigurator_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //Disable the popup messagebox of the embedded ServerListConfigurator
            serverListConfigurator.PopupDisabled = true;
            //Check if the user tried to exit while there's an uncommitted add
            if (((serverListConfigurator.btnAdd.Enabled && serverListConfigurator.btnAdd.Visible && !m_LGHServerMode)) ||
                ((serverListConfigurator.btnLGHAdd.Enabled && serverListConfigurator.btnLGHAdd.Visible && m_LGHServerMode)))
            {
                //Ask the user whether s/he wants to save the changes before closing
                DialogResult eResult = aaSandBox.MessageBox(this,
                    s_localizer.GetString("aaServerListConfigurator_AddIncomplete"),
                    s_localizer.GetString("aaServerListConfigurator_Confirm"),
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Only Cancel keeps the dialog open; No lets it close and discards the pending
                // add.
                e.Cancel = eResult == DialogResult.Cancel;

                // Yes leaves e.Cancel false and commits the pending add through the mode's own add
                // button before calling Close. The button is chosen by the editor's LGHServerMode,
                // which EditServersList set to the same value as m_LGHServerMode.
                if (eResult == DialogResult.Yes)
                {
                    if (serverListConfigurator.LGHServerMode)
                    {
                        serverListConfigurator.btnLGHAdd.PerformClick();
                    }
                    else
                    {
                        serverListConfigurator.btnAdd.PerformClick();
                    }
                    //If Button Add performance succeeds, program will close automatically,
                    //since all incomplete additions will be committed to server... 
                    Close();
                }
            }
            //Check if the user tried to exit while there's an uncommitted update. 
            else if (((serverListConfigurator.btnUpdate.Enabled && serverListConfigurator.btnUpdate.Visible && !m_LGHServerMode)) || 
                ((serverListConfigurator.btnLGHUpdate.Enabled && serverListConfigurator.btnLGHUpdate.Visible && m_LGHServerMode)))
            {
                //Ask the user whether s/he wants to save the changes before closing
                DialogResult eResult = aaSandBox.MessageBox(this,
                    s_localizer.GetString("aaServerListConfigurator_UpdateIncomplete"),
                    s_localizer.GetString("aaServerListConfigurator_Confirm"),
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // Same three-way choice as for adds; an uncommitted add is checked first, so only
                // one prompt appears per close.
                e.Cancel = eResult == DialogResult.Cancel;

                if (eResult == DialogResult.Yes)
                {
                    if (serverListConfigurator.LGHServerMode)
                    {
                        serverListConfigurator.btnLGHUpdate.PerformClick();
                    }
                    else
                    {
                        serverListConfigurator.btnUpdate.PerformClick();
                    }
                    //If Button Update performance succeeds, program will close automatically,
                    //since all incomplete updates will be committed to server... 
                    Close();
                }
            }
        }

        /// <summary>
        /// If GetFormStartPosition returns 1, the dialog is placed at the returned x and y; any
        /// other result keeps the start position from the resources.
        /// </summary>
        private void aaServersConfigurator_Load(object sender, System.EventArgs e)
        {
            int x, y;
            //Force this dialog stay on the top of the monitor if the mouse is currently in
            //the HistorySQL module.

#pragma warning disable 0618
            if (WindowsFunction.GetFormStartPosition(out x, out y) == 1)
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(x, y);
            }
#pragma warning restore 0618
        }

        /// <summary>
        /// Sets the form's height to the server list editor's top in the form, plus the hidden group
        /// box's top, plus room for three close buttons. For example, with editor top 0, group box
        /// top 250 and a button height of 23, the height becomes 0 + 250 + 69 = 319.
        /// </summary>
        private static void AdjustHeightForNonIntouchHistoryList(aaServersConfigurator configurator)
        {
            configurator.serverListConfigurator.HideGroupBoxLGHServer();
            configurator.Height = configurator.serverListConfigurator.Top
                    + configurator.serverListConfigurator.GetGroupBoxLGHServerTop()
                    + configurator.btnClose.Height * 3;
        }
    }
}
