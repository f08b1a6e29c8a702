/*
 * Lets the user pick a time zone and shows the zone that results. The combo box holds a
 * client-zone text entry at index 0, followed by the bound server interface's time zones. Binding
 * through Servers fills the combo box and subscribes to server list and state events. Those
 * events, and any change of selection, rebuild the list view: one row for the application's zone,
 * one for the client's, and one per server, each with daylight-saving start and end for the
 * current year. A selection change then raises OnTimeZoneChanged, and double-clicking a row
 * selects that row's zone in the combo box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Threading;

using ElleLix.Diagnostics;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;

namespace ElleLix.HistClient.UI.TimeZonePicker
{
	/// <summary>
	/// The UserControl for selecting a TimeZone on a form. Optionally, binding the
	/// control with an IServersInterface to make the current TimeZone for that
	/// server.
	/// </summary>
	/// <seealso cref="aaTimeZone"/>
	public class aaTimeZonePicker : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Shared by all instances and used for trace messages, the client entry text and the list
        /// row labels.
        /// </summary>
        private static aaLocalizer s_localizer =
            aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");
		private System.Windows.Forms.ComboBox cbTimeZones;
		private System.Windows.Forms.ListView lvTimeZones;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Label lblCurrentTimeZone;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Kept as fields so the Servers setter can detach exactly the delegate instances it
		/// attached.
		/// </summary>
		private IServersInterface m_servers;
		private ServerListChangeDelegate m_serverListChangeDelegate;
		private ServerStateChangeDelegate m_serverStateChangeDelegate;

		[System.Security.Permissions.PermissionSet(
			System.Security.Permissions.SecurityAction.Demand, Name="Execution")]
		[System.Security.Permissions.SecurityPermission(
			System.Security.Permissions.SecurityAction.Assert, ControlThread = true)]
		public aaTimeZonePicker()
		{
            // ElleLix class constructors expect (and set) the current
            // UI culture to that of the current (non-UI) culture.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Force the background to transparent so that any form backcolor is transferred down
			// to the control.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = System.Drawing.Color.Transparent;

            m_serverListChangeDelegate +=
                new ServerListChangeDelegate(OnServerListChange);
            m_serverStateChangeDelegate +=
                new ServerStateChangeDelegate(OnServerStateChange);
		}

		#region Component Designer generated code
        /// <summary>
        /// Overridden dispose.  This clears the onTimeZoneChanged delegate and detaches from the servers.
        /// </summary>
        /// <param name="disposing">True to dispose of managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Clears every subscriber, so no selection change after this point reaches outside
            // handlers.
            OnTimeZoneChanged = null;

            if (disposing)
            {
                Servers = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(aaTimeZonePicker));
			this.cbTimeZones = new System.Windows.Forms.ComboBox();
			this.lvTimeZones = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.lblCurrentTimeZone = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cbTimeZones
			// 
			this.cbTimeZones.AccessibleDescription = resources.GetString("cbTimeZones.AccessibleDescription");
			this.cbTimeZones.AccessibleName = resources.GetString("cbTimeZones.AccessibleName");
			this.cbTimeZones.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbTimeZones.Anchor")));
			this.cbTimeZones.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbTimeZones.BackgroundImage")));
			this.cbTimeZones.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbTimeZones.Dock")));
			this.cbTimeZones.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTimeZones.Enabled = ((bool)(resources.GetObject("cbTimeZones.Enabled")));
			this.cbTimeZones.Font = ((System.Drawing.Font)(resources.GetObject("cbTimeZones.Font")));
			this.cbTimeZones.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbTimeZones.ImeMode")));
			this.cbTimeZones.IntegralHeight = ((bool)(resources.GetObject("cbTimeZones.IntegralHeight")));
			this.cbTimeZones.ItemHeight = ((int)(resources.GetObject("cbTimeZones.ItemHeight")));
			this.cbTimeZones.Location = ((System.Drawing.Point)(resources.GetObject("cbTimeZones.Location")));
			this.cbTimeZones.MaxDropDownItems = ((int)(resources.GetObject("cbTimeZones.MaxDropDownItems")));
			this.cbTimeZones.MaxLength = ((int)(resources.GetObject("cbTimeZones.MaxLength")));
			this.cbTimeZones.Name = "cbTimeZones";
			this.cbTimeZones.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbTimeZones.RightToLeft")));
			this.cbTimeZones.Size = ((System.Drawing.Size)(resources.GetObject("cbTimeZones.Size")));
			this.cbTimeZones.TabIndex = ((int)(resources.GetObject("cbTimeZones.TabIndex")));
			this.cbTimeZones.Text = resources.GetString("cbTimeZones.Text");
			this.cbTimeZones.Visible = ((bool)(resources.GetObject("cbTimeZones.Visible")));
			this.cbTimeZones.SelectedIndexChanged += new System.EventHandler(this.cbTimeZones_SelectedIndexChanged);
			// 
			// lvTimeZones
			// 
			this.lvTimeZones.AccessibleDescription = resources.GetString("lvTimeZones.AccessibleDescription");
			this.lvTimeZones.AccessibleName = resources.GetString("lvTimeZones.AccessibleName");
			this.lvTimeZones.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvTimeZones.Alignment")));
			this.lvTimeZones.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvTimeZones.Anchor")));
			this.lvTimeZones.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvTimeZones.BackgroundImage")));
			this.lvTimeZones.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lvTimeZones.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.columnHeader1,
																						  this.columnHeader2,
																						  this.columnHeader3,
																						  this.columnHeader4});
			this.lvTimeZones.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvTimeZones.Dock")));
			this.lvTimeZones.Enabled = ((bool)(resources.GetObject("lvTimeZones.Enabled")));
			this.lvTimeZones.Font = ((System.Drawing.Font)(resources.GetObject("lvTimeZones.Font")));
			this.lvTimeZones.FullRowSelect = true;
			this.lvTimeZones.GridLines = true;
			this.lvTimeZones.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvTimeZones.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lvTimeZones.ImeMode")));
			this.lvTimeZones.LabelWrap = ((bool)(resources.GetObject("lvTimeZones.LabelWrap")));
			this.lvTimeZones.Location = ((System.Drawing.Point)(resources.GetObject("lvTimeZones.Location")));
			this.lvTimeZones.MultiSelect = false;
			this.lvTimeZones.Name = "lvTimeZones";
			this.lvTimeZones.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvTimeZones.RightToLeft")));
			this.lvTimeZones.Size = ((System.Drawing.Size)(resources.GetObject("lvTimeZones.Size")));
			this.lvTimeZones.TabIndex = ((int)(resources.GetObject("lvTimeZones.TabIndex")));
			this.lvTimeZones.Text = resources.GetString("lvTimeZones.Text");
			this.lvTimeZones.View = System.Windows.Forms.View.Details;
			this.lvTimeZones.Visible = ((bool)(resources.GetObject("lvTimeZones.Visible")));
			this.lvTimeZones.DoubleClick += new System.EventHandler(this.lvTimeZones_DoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = resources.GetString("columnHeader1.Text");
			this.columnHeader1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader1.TextAlign")));
			this.columnHeader1.Width = ((int)(resources.GetObject("columnHeader1.Width")));
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = resources.GetString("columnHeader2.Text");
			this.columnHeader2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader2.TextAlign")));
			this.columnHeader2.Width = ((int)(resources.GetObject("columnHeader2.Width")));
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = resources.GetString("columnHeader3.Text");
			this.columnHeader3.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader3.TextAlign")));
			this.columnHeader3.Width = ((int)(resources.GetObject("columnHeader3.Width")));
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = resources.GetString("columnHeader4.Text");
			this.columnHeader4.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader4.TextAlign")));
			this.columnHeader4.Width = ((int)(resources.GetObject("columnHeader4.Width")));
			// 
			// lblCurrentTimeZone
			// 
			this.lblCurrentTimeZone.AccessibleDescription = resources.GetString("lblCurrentTimeZone.AccessibleDescription");
			this.lblCurrentTimeZone.AccessibleName = resources.GetString("lblCurrentTimeZone.AccessibleName");
			this.lblCurrentTimeZone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCurrentTimeZone.Anchor")));
			this.lblCurrentTimeZone.AutoSize = ((bool)(resources.GetObject("lblCurrentTimeZone.AutoSize")));
			this.lblCurrentTimeZone.BackColor = System.Drawing.Color.Transparent;
			this.lblCurrentTimeZone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCurrentTimeZone.Dock")));
			this.lblCurrentTimeZone.Enabled = ((bool)(resources.GetObject("lblCurrentTimeZone.Enabled")));
			this.lblCurrentTimeZone.Font = ((System.Drawing.Font)(resources.GetObject("lblCurrentTimeZone.Font")));
			this.lblCurrentTimeZone.Image = ((System.Drawing.Image)(resources.GetObject("lblCurrentTimeZone.Image")));
			this.lblCurrentTimeZone.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCurrentTimeZone.ImageAlign")));
			this.lblCurrentTimeZone.ImageIndex = ((int)(resources.GetObject("lblCurrentTimeZone.ImageIndex")));
			this.lblCurrentTimeZone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCurrentTimeZone.ImeMode")));
			this.lblCurrentTimeZone.Location = ((System.Drawing.Point)(resources.GetObject("lblCurrentTimeZone.Location")));
			this.lblCurrentTimeZone.Name = "lblCurrentTimeZone";
			this.lblCurrentTimeZone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCurrentTimeZone.RightToLeft")));
			this.lblCurrentTimeZone.Size = ((System.Drawing.Size)(resources.GetObject("lblCurrentTimeZone.Size")));
			this.lblCurrentTimeZone.TabIndex = ((int)(resources.GetObject("lblCurrentTimeZone.TabIndex")));
			this.lblCurrentTimeZone.Text = resources.GetString("lblCurrentTimeZone.Text");
			this.lblCurrentTimeZone.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCurrentTimeZone.TextAlign")));
			this.lblCurrentTimeZone.Visible = ((bool)(resources.GetObject("lblCurrentTimeZone.Visible")));
			// 
			// aaTimeZonePicker
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.cbTimeZones);
			this.Controls.Add(this.lvTimeZones);
			this.Controls.Add(this.lblCurrentTimeZone);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "aaTimeZonePicker";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets and Sets the ServersInterface collection that is associated with this
		/// control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(
			 DesignerSerializationVisibility.Hidden)]
		public IServersInterface Servers
		{
			get
			{
				// Created lazily on first read. The assignment goes through the setter, so the
				// combo box is filled and the events are attached before the value is returned.
				if (m_servers == null)
				{
                    Logger.LogTrace(s_localizer.GetString("UI_TimeZonePicker_PreMatSerInfo"));
					Servers = aaServersFactory.Create(false);
				}

				return m_servers;
			}
			
			set
			{
				// Detaching from the previous interface stops its events from rebuilding this
				// control after rebinding.
				if (m_servers != null)
				{
					m_servers.OnServerAdded -= m_serverListChangeDelegate;
					m_servers.OnServerRemoved -= m_serverListChangeDelegate;
					m_servers.OnServerUpdated -= m_serverListChangeDelegate;
					m_servers.OnServerStateChange -= m_serverStateChangeDelegate;
				}

				m_servers = value;

				if (m_servers != null)
				{
					// Index 0 becomes the client-zone text entry. The TimeZone getter relies on
					// this position to treat index 0 as "no explicit zone".
					cbTimeZones.Items.Clear();

                    string clientTimeZoneStr =
                        s_localizer.Format("aaTimeZonePicker_ClientTimeZone",
                                           new aaTimeZoneList().LocalTimeZone.DisplayName);

                    cbTimeZones.Items.Add(clientTimeZoneStr);

					// Entries from index 1 onward are cast to aaTimeZone by the TimeZone getter
					// and by PopulateTimeZoneEntities.
					cbTimeZones.Items.AddRange(m_servers.TimeZones.DisplayList);

					m_servers.OnServerAdded += m_serverListChangeDelegate;
					m_servers.OnServerRemoved += m_serverListChangeDelegate;
					m_servers.OnServerUpdated += m_serverListChangeDelegate;
					m_servers.OnServerStateChange += m_serverStateChangeDelegate;
				}
			}
		}

		/// <summary>
		/// Gets and Sets the TimeZone that is selected in this control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(
			 DesignerSerializationVisibility.Hidden)]
		public aaTimeZone TimeZone
		{
			get
			{
				// Index 0 (the client entry) and -1 (no selection) both return null.
				if (cbTimeZones.SelectedIndex <= 0)
					return null;

				return (aaTimeZone)cbTimeZones.SelectedItem;
			}

			set
			{
				// Before Servers is bound the combo box has no entries, so the value is ignored
				// and only a trace is written.
				if (m_servers == null)
				{
					Logger.LogTrace(s_localizer.GetString("UI_TimeZonePicker_sersetInfo"));
					return;
				}

				if (!Disposing)
				{
					// A change of index fires SelectedIndexChanged, which refreshes the list and
					// raises OnTimeZoneChanged. A null value selects the client entry at index 0
					// when it exists.
					if (value != null)
						cbTimeZones.SelectedItem = value;
					else
					{
						if (cbTimeZones.Items.Count > 0)
							cbTimeZones.SelectedIndex = 0;
					}
				}
			}
		}
		#endregion

		#region Public Delegates
		/// <summary>
		/// A delegate that signature for the TimeZoneChanged event.
		/// </summary>
		public delegate void TimeZoneChangedDelegate();
		#endregion

		#region Public Events
		public event TimeZoneChangedDelegate OnTimeZoneChanged;
		#endregion

		#region Private Methods
		private void PopulateTimeZoneEntities()
		{
			// Taken from the local clock. Each row's start and end columns are computed for this
			// year only.
			int year = DateTime.Now.Year;

			lvTimeZones.Items.Clear();

			// When the client entry is chosen or nothing is selected, the application row falls
			// back to the local zone. It then matches the client row.
			lvTimeZones.Items.Add(CreateTimeZoneEntity(
                s_localizer.GetString("aaTimeZonePicker_Application"),
                cbTimeZones.SelectedIndex > 0 ? (aaTimeZone)cbTimeZones.SelectedItem : Servers.TimeZones.LocalTimeZone,
                year));

            lvTimeZones.Items.Add(CreateTimeZoneEntity(
                s_localizer.GetString("aaTimeZonePicker_Client"),
                Servers.TimeZones.LocalTimeZone,
                year));

			// A failed zone lookup is swallowed and tz stays null, so that server's row shows the
			// unavailable text and the other rows are still built.
			foreach (IServerInterface server in Servers.Items)
			{
				aaTimeZone tz = null;
				try
				{
					tz = Servers.TimeZones.GetTimeZoneByRegistryName(server.TimeZoneRegistryName);
				}
				catch {}
				lvTimeZones.Items.Add(CreateTimeZoneEntity(server.Name, tz, year));
			}
		}

		/// <summary>
		/// The zone is stored in Tag so the double-click handler can select it. A null zone gives a
		/// row with only the name and one unavailable column.
		/// </summary>
		private ListViewItem CreateTimeZoneEntity(string name, aaTimeZone zone, int year)
		{
			ListViewItem item = new ListViewItem(name);
			item.Tag = zone;

			if (zone != null)
			{
				item.SubItems.Add(zone.Name);
				item.SubItems.Add(zone.StartForYear(year));
				item.SubItems.Add(zone.EndForYear(year));
			}
			else
				item.SubItems.Add(s_localizer.GetString("aaTimeZonePicker_TimeZoneUnavailable"));

			return item;
		}
		#endregion

		#region Event Handlers
		private void OnServerStateChange(object sender, aaServerStateChangeArgs args)
		{
			// Server state events may arrive off the UI thread. Invoke runs the rebuild on the
			// control's thread and waits for it to finish.
			if (InvokeRequired)
			{
				Action<aaServerStateChangeArgs> impl =
					new Action<aaServerStateChangeArgs>(OnServerStateChangeImpl);
				Invoke(impl, new object[] {args});
			}
			else
			{
				OnServerStateChangeImpl(args);
			}
		}

		private void OnServerStateChangeImpl(aaServerStateChangeArgs args)
		{
			PopulateTimeZoneEntities();
		}

		private void OnServerListChange(object sender, aaServerListChangeArgs args)
		{
			PopulateTimeZoneEntities();
		}

		private void cbTimeZones_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The list view is rebuilt before subscribers are notified.
			PopulateTimeZoneEntities();

			if (OnTimeZoneChanged != null)
				OnTimeZoneChanged();
		}

		private void lvTimeZones_DoubleClick(object sender, System.EventArgs e)
		{
			// Rows whose Tag is null (unavailable zones) are ignored. Setting SelectedItem goes
			// through cbTimeZones_SelectedIndexChanged when the index changes.
			if (lvTimeZones.SelectedItems.Count > 0)
			{
				aaTimeZone zone = lvTimeZones.SelectedItems[0].Tag as aaTimeZone;

				if (zone != null)
					cbTimeZones.SelectedItem = zone;
			}
		}
		#endregion
	}
}
