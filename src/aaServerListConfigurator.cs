/*
 * Keeps a list box in step with an IServersInterface collection and edits that collection from one
 * of two panels: the aaServerConnectionControl panel for ordinary servers, or a
 * name-and-share-path panel for LGH-type servers, chosen by LGHServerMode. Assigning Servers fills
 * the list and subscribes to the collection's add, remove and update events, so changes made
 * through Servers.AddServer or Servers.Remove reach the list box only through OnServerAdded and
 * OnServerRemoved. Button clicks, text edits and selection changes all end in
 * EnableDisableControls, which works out which buttons show and are enabled from the mode, the
 * entered name and the selection. In update-only mode, renames are recorded in
 * m_serverNamesChanged, keyed by each server's name at the time Servers was assigned.
 */
#region Using directives

using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;
using ElleLix.Diagnostics;
using System.Diagnostics;
#endregion

namespace ElleLix.HistClient.UI
{
	/// <summary>
	/// Server list configurator GUI control.
	/// </summary>
	[ProgId("ElleLix.HistClient.UI.aaServerListConfigurator")]
	[ToolboxBitmapAttribute(typeof(aaServerListConfigurator), "Images.ServerListConfigurator.bmp")]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("49DA0685-5087-4a4a-82BB-03062402BD01")]
	[ComVisible(true)]
	public class aaServerListConfigurator : System.Windows.Forms.UserControl, IServerListConfiguratorInterface
	{
		/// <summary>
		/// Shared by all instances; supplies every message and caption string shown by this
		/// control.
		/// </summary>
		static aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");

		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.GroupBox grpServerConnection;
		private System.Windows.Forms.GroupBox grpServerList;
		private System.Windows.Forms.Button btnLogOn;
		private System.Windows.Forms.Button btnLogOff;
		internal System.Windows.Forms.Button btnAdd;
		internal System.Windows.Forms.Button btnUpdate;
		private System.ComponentModel.Container components;
		private IServersInterface m_servers;
		private aaServerConnectionControl serverConnectionControl;
		private System.Windows.Forms.GroupBox grpLGHServer;
		internal System.Windows.Forms.Button btnLGHUpdate;
		internal System.Windows.Forms.Button btnLGHAdd;
		private System.Windows.Forms.TextBox txtLGHServerName;
		private System.Windows.Forms.Label lblLGHUNCPath;
		private System.Windows.Forms.TextBox txtLGHUNCPath;
		private System.Windows.Forms.Label lblLGHServerName;
		/// <summary>
		/// Written through LGHServerMode so that enabling of the two panel groups follows every
		/// change.
		/// </summary>
		private bool m_LGHServerMode = false;
		private System.Windows.Forms.Button btnBrowseUNCPath;
		private System.Windows.Forms.ListBox lstServers;
        /// <summary>
        /// Set only by the constructor; EnableDisableControls then hides Add and disables Remove,
        /// and btnAddUpdate_Click records renames and drops the old entry.
        /// </summary>
        private bool m_bIsUpdateOnly = false;
        // non-blocking mode for the popup eg: apphub - non interactive mode
        private bool m_popupDisabled = false;
        /// <summary>
        /// Stays false until the Load event; serverConnectionControl_OnChanged skips its SSO probe
        /// until then, so changes made while the control is built raise no logon attempts or
        /// prompts.
        /// </summary>
        private bool m_isLoaded = false;

        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        [SecurityPermission(SecurityAction.Assert, ControlThread = true)]
		public aaServerListConfigurator( bool bIsUpdateOnly)
		{
            // Must be set before the EnableDisableControls call at the end of the constructor,
            // which reads it.
            m_bIsUpdateOnly = bIsUpdateOnly;

			// ComponentResourceManager reads CurrentUICulture, so this must run before
			// InitializeComponent applies resources for the localized text to follow the thread's
			// regional culture.
			System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            Load += new EventHandler(this.SetLoaded);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// Each Update button sits exactly on top of its Add button, and Log Off on Log On;
			// EnableDisableControls toggles Visible on each pair so only one shows at a time.
			btnUpdate.Size = btnAdd.Size;
			btnUpdate.Location = btnAdd.Location;
			btnLogOff.Size = btnLogOn.Size;
			btnLogOff.Location = btnLogOn.Location;
			btnLGHUpdate.Size = btnLGHAdd.Size;
			btnLGHUpdate.Location = btnLGHAdd.Location;
			// m_servers is still null here, so both Add buttons start disabled.
			EnableDisableControls();
		}
        // store previous name as key and current value as value
        public System.Collections.Hashtable m_serverNamesChanged;
        private bool rttMode;

        /// <summary>
        /// Parameterless form used by the designer and COM creation; equal to passing false for
        /// update-only.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        [SecurityPermission(SecurityAction.Assert, ControlThread = true)]
		public aaServerListConfigurator() : this(false)
		{
		}

        void SetLoaded(object sender, EventArgs e)
        {
            m_isLoaded = true;
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is only disposed when it was created; child controls are released by the
			// base class.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(aaServerListConfigurator));
			this.btnAdd = new System.Windows.Forms.Button();
			this.grpServerConnection = new System.Windows.Forms.GroupBox();
			this.serverConnectionControl = new aaServerConnectionControl();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.grpServerList = new System.Windows.Forms.GroupBox();
			this.lstServers = new System.Windows.Forms.ListBox();
			this.btnLogOff = new System.Windows.Forms.Button();
			this.btnLogOn = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.grpLGHServer = new System.Windows.Forms.GroupBox();
			this.btnBrowseUNCPath = new System.Windows.Forms.Button();
			this.btnLGHUpdate = new System.Windows.Forms.Button();
			this.btnLGHAdd = new System.Windows.Forms.Button();
			this.txtLGHServerName = new System.Windows.Forms.TextBox();
			this.lblLGHUNCPath = new System.Windows.Forms.Label();
			this.txtLGHUNCPath = new System.Windows.Forms.TextBox();
			this.lblLGHServerName = new System.Windows.Forms.Label();
			this.grpServerConnection.SuspendLayout();
			this.grpServerList.SuspendLayout();
			this.grpLGHServer.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Click += new System.EventHandler(this.btnAddUpdate_Click);
			// 
			// grpServerConnection
			// 
			this.grpServerConnection.Controls.Add(this.serverConnectionControl);
			this.grpServerConnection.Controls.Add(this.btnUpdate);
			this.grpServerConnection.Controls.Add(this.btnAdd);
			this.grpServerConnection.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.grpServerConnection, "grpServerConnection");
			this.grpServerConnection.Name = "grpServerConnection";
			this.grpServerConnection.TabStop = false;
			// 
			// serverConnectionControl
			// 
			resources.ApplyResources(this.serverConnectionControl, "serverConnectionControl");
			this.serverConnectionControl.Name = "serverConnectionControl";
			this.serverConnectionControl.OnChanged += new aaServerConnectionControl.ChangedDelegate(this.serverConnectionControl_OnChanged);
			// 
			// btnUpdate
			// 
			resources.ApplyResources(this.btnUpdate, "btnUpdate");
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Click += new System.EventHandler(this.btnAddUpdate_Click);
			// 
			// grpServerList
			// 
			resources.ApplyResources(this.grpServerList, "grpServerList");
			this.grpServerList.Controls.Add(this.lstServers);
			this.grpServerList.Controls.Add(this.btnLogOff);
			this.grpServerList.Controls.Add(this.btnLogOn);
			this.grpServerList.Controls.Add(this.btnRemove);
			this.grpServerList.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpServerList.Name = "grpServerList";
			this.grpServerList.TabStop = false;
			// 
			// lstServers
			// 
			this.lstServers.DrawMode = DrawMode.OwnerDrawFixed;
			resources.ApplyResources(this.lstServers, "lstServers");
			this.lstServers.Name = "lstServers";
			this.lstServers.ItemHeight = 15;
			this.lstServers.DrawItem += new DrawItemEventHandler(this.lstServers_DrawItem);	
			this.lstServers.SelectedIndexChanged += new System.EventHandler(this.lstServers_SelectedIndexChanged);
			// 
			// btnLogOff
			// 
			resources.ApplyResources(this.btnLogOff, "btnLogOff");
			this.btnLogOff.Name = "btnLogOff";
			this.btnLogOff.Click += new System.EventHandler(this.btnLogOff_Click);
			// 
			// btnLogOn
			// 
			resources.ApplyResources(this.btnLogOn, "btnLogOn");
			this.btnLogOn.Name = "btnLogOn";
			this.btnLogOn.Click += new System.EventHandler(this.btnLogOn_Click);
			// 
			// btnRemove
			// 
			resources.ApplyResources(this.btnRemove, "btnRemove");
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// grpLGHServer
			// 
			this.grpLGHServer.Controls.Add(this.btnBrowseUNCPath);
			this.grpLGHServer.Controls.Add(this.btnLGHUpdate);
			this.grpLGHServer.Controls.Add(this.btnLGHAdd);
			this.grpLGHServer.Controls.Add(this.txtLGHServerName);
			this.grpLGHServer.Controls.Add(this.lblLGHUNCPath);
			this.grpLGHServer.Controls.Add(this.txtLGHUNCPath);
			this.grpLGHServer.Controls.Add(this.lblLGHServerName);
			this.grpLGHServer.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.grpLGHServer, "grpLGHServer");
			this.grpLGHServer.Name = "grpLGHServer";
			this.grpLGHServer.TabStop = false;
			// 
			// btnBrowseUNCPath
			// 
			resources.ApplyResources(this.btnBrowseUNCPath, "btnBrowseUNCPath");
			this.btnBrowseUNCPath.Name = "btnBrowseUNCPath";
			this.btnBrowseUNCPath.UseVisualStyleBackColor = true;
			this.btnBrowseUNCPath.Click += new System.EventHandler(this.btnBrowseUNCPath_Click);
			// 
			// btnLGHUpdate
			// 
			resources.ApplyResources(this.btnLGHUpdate, "btnLGHUpdate");
			this.btnLGHUpdate.Name = "btnLGHUpdate";
			this.btnLGHUpdate.Click += new System.EventHandler(this.btnAddUpdate_Click);
			// 
			// btnLGHAdd
			// 
			resources.ApplyResources(this.btnLGHAdd, "btnLGHAdd");
			this.btnLGHAdd.Name = "btnLGHAdd";
			this.btnLGHAdd.Click += new System.EventHandler(this.btnAddUpdate_Click);
			// 
			// txtLGHServerName
			// 
			this.txtLGHServerName.CharacterCasing = CharacterCasing.Upper;
			resources.ApplyResources(this.txtLGHServerName, "txtLGHServerName");
			this.txtLGHServerName.Name = "txtLGHServerName";
			this.txtLGHServerName.TextChanged += new EventHandler(this.txtLGHServerName_TextChanged);
			// 
			// lblLGHUNCPath
			// 
			resources.ApplyResources(this.lblLGHUNCPath, "lblLGHUNCPath");
			this.lblLGHUNCPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblLGHUNCPath.Name = "lblLGHUNCPath";
			// 
			// txtLGHUNCPath
			// 
			resources.ApplyResources(this.txtLGHUNCPath, "txtLGHUNCPath");
			this.txtLGHUNCPath.Name = "txtLGHUNCPath";
			this.txtLGHUNCPath.TextChanged += new EventHandler(this.txtLGHUNCPath_TextChanged); 
			
			// 
			// lblLGHServerName
			// 
			resources.ApplyResources(this.lblLGHServerName, "lblLGHServerName");
			this.lblLGHServerName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblLGHServerName.Name = "lblLGHServerName";
			// 
			// aaServerListConfigurator
			// 
			this.Controls.Add(this.grpLGHServer);
			this.Controls.Add(this.grpServerList);
			this.Controls.Add(this.grpServerConnection);
			resources.ApplyResources(this, "$this");
			this.Name = "aaServerListConfigurator";
			this.grpServerConnection.ResumeLayout(false);
			this.grpServerList.ResumeLayout(false);
			this.grpLGHServer.ResumeLayout(false);
			this.grpLGHServer.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// m_popupDisabled is held true while the panels are reloaded, so an OnChanged raised by
		/// loading a server does not start the SSO probe and prompt.
		/// </summary>
		private void lstServers_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            //when selection is changed lstServers_SelectedIndexChanged is coming
            m_popupDisabled = true;
			if(SelectedServer != null)
			{
				// Ordinary servers load into the connection panel and clear the LGH fields; LGH
				// servers clear the connection panel and fill the name and path fields instead.
				if(SelectedServer.ServerType != aaServerType.AA_SERVER_TYPE_LGH)
				{
					serverConnectionControl.Server = SelectedServer;
					btnUpdate.Enabled = false;

					LGHServerName = string.Empty;
					LGHUNCPath = string.Empty;
				}
				else
				{
					serverConnectionControl.Server = null;
					btnLGHUpdate.Enabled = false;

					LGHServerName = SelectedServer.ServerName;
					LGHUNCPath = SelectedServer.UNCPath;
				}
			}
			
			EnableDisableControls();

			// Loading the panels fires TextChanged and OnChanged, which enable Update buttons;
			// with a selection all four Add and Update buttons are reset to disabled until the
			// user edits something.
			if (SelectedServer != null)
				btnLGHAdd.Enabled = btnLGHUpdate.Enabled = btnAdd.Enabled = btnUpdate.Enabled = false;
            // allow popup when selection is done
            m_popupDisabled = false;
        }

		/// <summary>
		/// Servers.Remove raises OnServerRemoved, which takes the item out of lstServers and
		/// shrinks SelectedItems; each pass removes the first selected server, so two selected
		/// servers take two passes.
		/// </summary>
		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			while (lstServers.SelectedItems.Count > 0)
			{
				Servers.Remove(SelectedServer);
			}
			serverConnectionControl.ServerName = "";
			LGHServerName = "";
			EnableDisableControls();

			// Nothing is selected and both names are cleared, so no Add or Update applies.
			btnLGHAdd.Enabled = btnLGHUpdate.Enabled = btnAdd.Enabled = btnUpdate.Enabled = false;
		}

		/// <summary>
		/// Occurs when either the Update or Add buttons are pressed.
		/// </summary>
		private void btnAddUpdate_Click(object sender, System.EventArgs e)
		{
			//First determine the server name
			string newServerName = string.Empty;
			// Both panels' buttons share this handler; the name comes from whichever panel
			// LGHServerMode makes active.
			if(LGHServerMode)
				newServerName = LGHServerName;
			else
				newServerName = serverConnectionControl.ServerName;

			//If user entered a non-existent UNC path
			if(LGHServerMode 
				&& !Directory.Exists(LGHUNCPath)
				&& aaSandBox.MessageBox(this.Parent, s_localizer.GetString("aaServerListConfigurator_UNCnotPresent"), 
											s_localizer.GetString("aaServerListConfigurator_FailedToConnect"), 
											MessageBoxButtons.YesNo, 
											MessageBoxIcon.Warning) == DialogResult.No)
				return;


            // Rename tracking: the table maps each server's name when Servers was assigned to its
            // latest name, so a chain of renames keeps its first key.
            if (m_bIsUpdateOnly && lstServers.SelectedItem != null) // if Agent CM 
            {
                // Rename the Datasource name 
                // if the name is presend in m_serverNamesChanged - get the current name and add it

                if (m_serverNamesChanged != null)
                {
                    // string concatenation for fromDataSource.ipaddress
                    // it should be unique 

                    string key = string.Empty;
                    // Finds the original name whose current value equals the selected item's text.
                    // Example: after assignment the table holds {A:A}; renaming A to B gives
                    // {A:B}; renaming B to C matches value B under key A and gives {A:C}.
                    foreach (string fromDataSource in m_serverNamesChanged.Keys)
                    {
                        // Reads the selected item's displayed text, so a selection is expected
                        // whenever this branch runs.
                        if (lstServers.SelectedItem.ToString() == (string)m_serverNamesChanged[fromDataSource])
                        {
                            key = fromDataSource;
                            break;
                        }
                    }

                    // With no matching value, the selected item's own text becomes the key.
                    if (!String.IsNullOrEmpty(key)) 
                            m_serverNamesChanged[key] = newServerName;
                    else
                        m_serverNamesChanged[lstServers.SelectedItem.ToString()] = newServerName;
                }

                // If the server name got changed while editing - remove old entry from lstServerNames
                if (lstServers.SelectedItem.ToString() != newServerName)
                {
                    // The old entry goes, so the new name is not found below and the server is
                    // created afresh under it.
                    Servers.Remove(SelectedServer);
                }

            }
			bool addFlag = false;

			//Check if the server already exists in the server collection
			int serverIndex = lstServers.FindStringExact(newServerName);

			// FindStringExact compares displayed text without regard to case and returns -1 when
			// absent, so typing "srv1" updates an existing "SRV1" instead of adding a second
			// entry.
			if(serverIndex >= 0)
			{//Exists -> update

				IServerInterface existingServer = lstServers.Items[serverIndex] as IServerInterface;

				if(LGHServerMode)
					existingServer.UNCPath = LGHUNCPath;
				else
				{
					// The HTTP choice is passed to aaServerFactory.Create, so a protocol change
					// replaces the object: remove, recreate, copy the panel settings, add again.
					if(serverConnectionControl.UseHTTP != existingServer.UseHttp)
					{//Switch to new protocol
						Servers.Remove(existingServer);
						existingServer = aaServerFactory.Create(newServerName, serverConnectionControl.UseHTTP) as IServerInterface;
						serverConnectionControl.CopyTo(existingServer);
						Servers.AddServer(existingServer);
					}
					else
					{//Update existing one
						serverConnectionControl.CopyTo(existingServer);
						// Wait cursor covers the Update call; a failed update is reported through
						// Trace.Assert, not to the user.
						Cursor c = aaUtilities.SetWaitCursor();
						bool ok = Servers.Update(existingServer);
						aaUtilities.RestoreCursor(c);
						Trace.Assert(ok, "Impossible!", "The server was NOT updated!");
					}
				}
			}
			else
			{//doesn't exist -> add

				// addFlag drives selecting the new entry and setting its SSO flag after the add.
				addFlag = true;

				Cursor c = aaUtilities.SetWaitCursor();

				//Create the server
				IServerInterface s = aaServerFactory.Create(newServerName, serverConnectionControl.UseHTTP) as IServerInterface;
				// LGH servers take only the share path and type; the panel's other settings are
				// not copied, though its UseHTTP still goes to the factory.
				if(LGHServerMode)
				{
					s.UNCPath = LGHUNCPath;
					s.ServerType = aaServerType.AA_SERVER_TYPE_LGH;
				}
				else
				{
                    serverConnectionControl.CopyTo(s);
					s.ServerType = aaServerType.AA_SERVER_TYPE_HCAL;
				}

				//Add it to the server cache
				bool ok = Servers.AddServer(s);

				// Only ordinary servers log on straight after being added; LGH servers are never
				// logged on here.
				if(! LGHServerMode)
				{
					//auto log-in
					LogOn(s);
				}

				// The cursor is restored only after LogOn, so the wait cursor covers both the add
				// and the logon.
				aaUtilities.RestoreCursor(c);
				Trace.Assert(ok, "Impossible!", "The server was NOT added!");
			}

			if(addFlag)
			{
				// Selecting the new entry raises SelectedIndexChanged, which loads it back into
				// the panels.
				lstServers.SetSelected(lstServers.FindStringExact(newServerName), true);

				// Add is only enabled while m_servers is set, so it is non-null here; SSO is
				// switched on exactly when the collection holds an authentication token.
				if (m_servers.GetAuthenticationToken() != null)
				{
					serverConnectionControl.AIMSSOEnabled = true;
					SelectedServer.AIMSSOEnabled = true;
				}
				else
				{
					serverConnectionControl.AIMSSOEnabled = false;
					SelectedServer.AIMSSOEnabled = false;
				}
			}


				// Runs after update and add alike, re-selecting the entry by its (possibly new)
				// name.
				lstServers.SetSelected(lstServers.FindStringExact(newServerName), true);

                // Trace logging only: the SSO and trusted messages are written only for
                // SSO-enabled HTTP connections.
                if (serverConnectionControl.SSOEnabled && serverConnectionControl.UseHTTP)
                {
                    Logger.LogTrace("Liciense mode : opscontrol-connectedexperience enabled..");
                    if (serverConnectionControl.AIMSSOEnabled)
                    {
                        Logger.LogTrace("Server Added Successfully with SSO Login");
                    }
                    else
                    {
                        Logger.LogTrace("Server Added Successfully with Trusted Login");
                    }
                }
            // Leaves all Add and Update buttons disabled until the next edit.
            EnableDisableControls();
			btnLGHAdd.Enabled = btnLGHUpdate.Enabled = btnAdd.Enabled = btnUpdate.Enabled = false;
		}

		/// <summary>
		/// Log On and Log Off are enabled only with a selection; with several selected,
		/// SelectedServer is the first.
		/// </summary>
		private void btnLogOn_Click(object sender, System.EventArgs e)
		{
			LogOn(SelectedServer);
			EnableDisableControls();
		}

		private void btnLogOff_Click(object sender, System.EventArgs e)
		{
			SelectedServer.LogOff();
			EnableDisableControls();
		}

		/// <summary>
		/// Every panel change enables the Update button; the probe below runs only when the AIM
		/// radio button raised the change, SSO is on, popups are not suppressed and Load has fired.
		/// </summary>
		private void serverConnectionControl_OnChanged(object source, System.EventArgs args)
		{
			EnableDisableUpdateButtons();

            // Any source other than a RadioButton yields a null name and skips the probe.
            string name = (source as RadioButton)?.Name;
            if (serverConnectionControl.AIMSSOEnabled && name == "rdoLoginAIM"
                && !m_popupDisabled && m_isLoaded)
			{
                bool logonOK = false;

                // Switch to AIM only if SSO is enabled
                if (SelectedServer != null)
                {
                    // first try with AIM login
                    SelectedServer.AIMSSOEnabled = true;
                    string message;
                    // A trial logon: success means SSO works, so the server is logged off again
                    // and nothing more is done.
                    bool ssoLogonOK = SelectedServer.LogIn(out message, true);
                    SelectedServer.LogOff();

                    // if success no need to check for IL (skipp this sequence)
                    if (ssoLogonOK)
                        return;

                    // perform IL - to check if it succeeds
                    SelectedServer.AIMSSOEnabled = false;

                    // SSO failed, so a second trial without SSO checks whether Windows integrated
                    // login would succeed; it too is logged off at once.
                    logonOK = SelectedServer.LogOn(out message);
                    SelectedServer.LogOff();
                }

                // IntegratedLogin succeeds when AIM fails this displays that IL is success   
                // so if Yes ->user wants to switch to Integrated Login
                if (logonOK && MessageBox.Show("SSO is unavailable. Windows Integrated is available. Would you like to switch?", "Attention!",
											MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // On Yes the panel switches from SSO to a trusted connection; with no
                    // selection logonOK stays false and no prompt appears.
                    serverConnectionControl.AIMSSOEnabled = false;
                    serverConnectionControl.TrustedConnection = true; // forcibly
                }
			}
		}

		/// <summary>
		/// Both LGH text boxes feed the same enabling logic; setting their Text in code also lands
		/// here.
		/// </summary>
		private void txtLGHServerName_TextChanged(object sender, System.EventArgs e)
		{
			EnableDisableUpdateButtons();
		}

		private void txtLGHUNCPath_TextChanged(object sender, System.EventArgs e)
		{
			EnableDisableUpdateButtons();
		}

		/// <summary>
		/// Enables update buttons
		/// </summary>
		private void EnableDisableUpdateButtons()
		{
			// Enables the active panel's Update button; EnableDisableControls may then turn it off
			// again.
			if(LGHServerMode)
				btnLGHUpdate.Enabled = true;
			else
				btnUpdate.Enabled = true;

			EnableDisableControls();
		}

		/// <summary>
		/// The list holds the server objects themselves; their displayed text comes from ToString.
		/// </summary>
		private void OnServerAdded(object sender, aaServerListChangeArgs args)
		{
			lstServers.Items.Add(args.Server);
		}

		/// <summary>
		/// The list needs no change on update; an update for a server not in the list is only
		/// logged.
		/// </summary>
		private void OnServerUpdated(object sender, aaServerListChangeArgs args)
		{
			if(!lstServers.Items.Contains(args.Server))
			{
				Logger.LogTrace("Should never happen!, a server was said to be updated, but was never there to begin with!!!");
			}
		}

		private void OnServerRemoved(object sender, aaServerListChangeArgs args)
		{
			lstServers.Items.Remove(args.Server);
		}

		/// <summary>
		/// The setter detaches from the old collection first so its events stop reaching this
		/// control; removing a new delegate works because delegates compare equal by target and
		/// method.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public IServersInterface Servers
		{
			get
			{
				return m_servers;
			}
			set
			{
				if(m_servers != null)
				{
					m_servers.OnServerAdded -= new ServerListChangeDelegate(OnServerAdded);
					m_servers.OnServerRemoved -= new ServerListChangeDelegate(OnServerRemoved);
					m_servers.OnServerUpdated -= new ServerListChangeDelegate(OnServerUpdated);
				}

				m_servers = value;

				if(m_servers != null)
				{
					// The list is rebuilt in full from the new collection's Items on every
					// assignment.
					lstServers.Items.Clear();
					lstServers.Items.AddRange(m_servers.Items);
					
					m_servers.OnServerAdded += new ServerListChangeDelegate(OnServerAdded);
					m_servers.OnServerRemoved += new ServerListChangeDelegate(OnServerRemoved);
					m_servers.OnServerUpdated += new ServerListChangeDelegate(OnServerUpdated);
					EnableDisableControls();

                    // The rename table is reset with each name mapped to itself. Assigning null
                    // detaches the events but leaves the list and table as they were.
                    m_serverNamesChanged = new Hashtable();
                    foreach (IServerInterface server in m_servers.Items)
                    {
                        // name matches for new row ( same value )
                        m_serverNamesChanged[server.ServerName] = server.ServerName;
                    }
				}
			}
		}

        [
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
        public IServerInterface SelectedServer
        {
            // Null when nothing is selected; with several selected, the first.
            get { return lstServers.SelectedItem as IServerInterface; }
            set { lstServers.SelectedItem = value; }
        }


		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool LGHServerMode
		{
			get
			{
				return m_LGHServerMode;
			}
			set
			{
				m_LGHServerMode = value;
				EnableDisableServerModeControls();
			}
		}

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public string LGHServerName
		{
			get
			{
				// CharacterCasing.Upper on the text box means this always returns trimmed
				// upper-case text.
				return txtLGHServerName.Text.Trim();
			}
			set
			{
				if(value == null)
					throw new ArgumentNullException("value");
				// Setting Text raises TextChanged, which enables the LGH Update button.
				txtLGHServerName.Text = value.Trim();
			}
		}

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public string LGHUNCPath
		{
			get
			{
				return txtLGHUNCPath.Text.Trim();		
			}
			set
			{
				txtLGHUNCPath.Text = value.Trim();
			}
		}


        [Browsable(false)]
        public bool RttMode
        {
            // Kept here and pushed straight into serverConnectionControl.
            get { return rttMode; }
            set { 
                    rttMode = value;
                    serverConnectionControl.RttMode = rttMode;
            }
        }

        /// <summary>
        /// A host can set this to suppress the SSO prompt, but each selection change sets it back
        /// to false.
        /// </summary>
        public bool PopupDisabled { 
            get{
                return m_popupDisabled;
            }
            set{
                m_popupDisabled = value;
            }
        }

        /// <summary>
        /// The same table instance the control edits; null until Servers is first assigned.
        /// </summary>
        public Hashtable ServerNamesChanged
        {
            get
            {
                return m_serverNamesChanged;
            }
        }

		/// <summary>
		/// LGH mode disables the connection group and hides Log On and Log Off; leaving LGH mode
		/// doesn't show them again, which only EnableDisableControls does when a server is
		/// selected.
		/// </summary>
		private void EnableDisableServerModeControls()
		{
			if(m_LGHServerMode)
			{
				grpServerConnection.Enabled = false;
				grpLGHServer.Enabled = true;
				
				btnLogOff.Visible = false;
				btnLogOn.Visible = false;

				txtLGHServerName.Enabled = true;
				lblLGHUNCPath.Enabled = true;
				txtLGHUNCPath.Enabled = true;
				lblLGHServerName.Enabled = true;
				btnBrowseUNCPath.Enabled = true;
			}
			else
			{
				grpServerConnection.Enabled = true;
				grpLGHServer.Enabled = false;
			}
		}

		/// <summary>
		/// Recomputes every button's Visible and Enabled state from mode, entered name, selection
		/// and collection.
		/// </summary>
		private void EnableDisableControls()
		{
			bool selectedServerIsLGH = false;
			if(SelectedServer != null && SelectedServer.ServerType == aaServerType.AA_SERVER_TYPE_LGH)
				selectedServerIsLGH = true;


			string srvrName = string.Empty;
			if(LGHServerMode)
				srvrName = LGHServerName;
			else
				srvrName = serverConnectionControl.ServerName;

			// All three need at least one selected server.
			btnLogOn.Enabled = btnLogOff.Enabled = btnRemove.Enabled = (lstServers.SelectedItems.Count > 0);

			if(LGHServerMode)
				btnLGHAdd.Enabled = (srvrName.Length > 0 && m_servers != null);
			else
				btnAdd.Enabled = (srvrName.Length > 0 && m_servers != null);

			bool serverFound = false;
			// True when the server found by name matches the active mode's type and false when it
			// doesn't; only a mismatch disables Update below.
			bool serverTypeMatchesMode = true;
			if(m_servers != null)
			{
				// Found by the active panel's name, so the Update/Add swap reflects what is typed,
				// not what is selected.
				IServerInterface s = m_servers.GetServer(srvrName);
				if(s != null)
				{
					serverFound = true;
					if(
						(LGHServerMode && s.ServerType == aaServerType.AA_SERVER_TYPE_LGH)
						||
						(!LGHServerMode && s.ServerType != aaServerType.AA_SERVER_TYPE_LGH)
						)
						serverTypeMatchesMode = true;
					else
						serverTypeMatchesMode = false;
				}
			}

			if(LGHServerMode)
			{
				btnLGHUpdate.Visible = serverFound;
				btnLGHAdd.Visible = !serverFound;
			}
			else
			{
				btnUpdate.Visible = serverFound;
				btnAdd.Visible = !serverFound;
			}

			if(serverFound && !serverTypeMatchesMode)
				btnLGHUpdate.Enabled = btnUpdate.Enabled = false;


			// The inner assignment shows Log Off exactly when the first selected server is logged
			// on, and Log On otherwise.
			if(btnLogOn.Enabled && !LGHServerMode)
				btnLogOn.Visible = !(btnLogOff.Visible = LoggedOn(lstServers.SelectedIndex));

			// LGH servers don't log on or off, and are never updated through the connection panel.
			if(selectedServerIsLGH)
				btnLogOff.Enabled = btnLogOn.Enabled = btnUpdate.Enabled = false;

			EnableDisableServerModeControls();

			if (m_bIsUpdateOnly)
			{
				btnAdd.Visible = false;
				btnRemove.Enabled = false;
			}

			// Repaints so the italic and gray styling follows logon and mode changes.
			lstServers.Invalidate();
		}

		/// <summary>
		/// Index must be valid; it is only called while a selection exists.
		/// </summary>
		private bool LoggedOn(int index)
		{
			return ((IServerInterface)lstServers.Items[index]).LoggedOn;
		}


    /// <summary>
    /// The panel's current SSO and managed-connection settings are copied onto the server before
    /// logging on, so Log On uses the panel's flags rather than the stored ones.
    /// </summary>
    private void LogOn(IServerInterface s)
    {
      //Log-in
      Cursor c = aaUtilities.SetWaitCursor();
      s.AIMSSOEnabled = serverConnectionControl.AIMSSOEnabled;
      s.IsManagedConnection = serverConnectionControl.IsManagedConnection;
      string reason;
      bool success = s.LogOn(out reason);
      aaUtilities.RestoreCursor(c);
      c = null;
      if (!success)
      {
        // Exact, case-sensitive match on the reason text; this case also logs the server off and
        // refreshes the buttons.
        if ("Invalid TenantId" == reason)
        {
                    aaSandBox.ShowMessage(s_localizer.GetString("DisplayMessageforInvalidTenant"));
                    s.LogOff();
                    EnableDisableControls();
        }
        else if (s.AIMSSOEnabled)
        {
          aaSandBox.MessageBox(this.Parent, reason, s_localizer.GetString("Melnovo_Connect"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        else
        {
          aaSandBox.MessageBox(this.Parent, reason, s_localizer.GetString("aaServerListConfigurator_FailedToConnect"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
    }

		/// <summary>
		/// COM registration hooks run by the registration tool, handing the type to aaCOMInterop.
		/// </summary>
		[ComRegisterFunction]
		static void ComRegister(Type t)
		{
			aaCOMInterop.ComRegister(t, true);
		}

		[ComUnregisterFunction]
		static void ComUnregister(Type t)
		{
			aaCOMInterop.ComUnregister(t);
		}

		/// <summary>
		/// Function to hide groupbox
		/// </summary>
		public void HideGroupBoxLGHServer()
		{
			// Hides the LGH panel.
			grpLGHServer.Visible = false;
		}

		/// <summary>
		/// Function to return top of groupbox
		/// </summary>
		public int GetGroupBoxLGHServerTop()
		{
			// Lets a host lay out other controls relative to the LGH panel.
			return grpLGHServer.Top;
		}

		/// <summary>
		/// Background and focus are drawn even for index -1, the empty-list case, before returning.
		/// In LGH mode other servers are gray, italic when logged off, and LGH servers normal;
		/// otherwise servers are normal when logged on, italic when off, and LGH servers gray. Each
		/// temporary font and brush is disposed after drawing.
		/// </summary>
		private void lstServers_DrawItem(object sender, DrawItemEventArgs e)
		{
			ListBox list = (ListBox)sender;
			e.DrawBackground();
			e.DrawFocusRectangle();
			if(e.Index < 0)
				return;

			IServerInterface element = (IServerInterface)list.Items[e.Index];

			//LGH server items are painted gray always on the LGH listbox
			//but for the 'Select Other' listbox logged off server items are italics
			if(LGHServerMode)
			{	 	
				if(element.ServerType != aaServerType.AA_SERVER_TYPE_LGH)
				{
					if(element.LoggedOn)
					{
						using(Font f = new Font(e.Font.FontFamily.Name, e.Font.SizeInPoints, FontStyle.Regular))
							e.Graphics.DrawString(element.Name, f, Brushes.Gray, e.Bounds);
					}
					else
					{
						using(Font f = new Font(e.Font.FontFamily.Name, e.Font.SizeInPoints, FontStyle.Italic))
							e.Graphics.DrawString(element.Name, f, Brushes.Gray, e.Bounds);
					}
				}
				else
				{
					using(Brush b = new SolidBrush(e.ForeColor))
						e.Graphics.DrawString(element.Name, e.Font, b, e.Bounds);
				}
			}
			else
			{
				if(element.ServerType != aaServerType.AA_SERVER_TYPE_LGH)
				{
					if(element.LoggedOn)
					{
						using(Brush b = new SolidBrush(e.ForeColor))
							e.Graphics.DrawString(element.Name, e.Font, b, e.Bounds);
					}
					else
					{
						using(Font f = new Font(e.Font.FontFamily.Name, e.Font.SizeInPoints, FontStyle.Italic))
						{
							using(Brush b = new SolidBrush(e.ForeColor))
								e.Graphics.DrawString(element.Name, f, b, e.Bounds);
						}
					}
				}
				else
				{
					using(Font f = new Font(e.Font.FontFamily.Name, e.Font.SizeInPoints, FontStyle.Regular))
						e.Graphics.DrawString(element.Name, f, Brushes.Gray, e.Bounds);

				}
			}
		}

		/// <summary>
		/// Only an OK result writes the path; setting the text raises TextChanged and so enables
		/// the LGH Update button.
		/// </summary>
		private void btnBrowseUNCPath_Click(object sender, System.EventArgs e)
		{
			using(FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				dlg.Description = s_localizer.GetString("aaServerListConfigurator_browserDesc");
				dlg.ShowNewFolderButton = false;
				if(dlg.ShowDialog() == DialogResult.OK)
				{
					txtLGHUNCPath.Text = dlg.SelectedPath;
				}
			}
		}
	}
}
