/*
 * Lists the historian servers from an assigned server collection in a combo box and shows details
 * for the chosen one: version, tag counts by kind, minutes running and the earliest stored block
 * date. Setting Servers binds the combo box and routes both SelectedIndexChanged and TextChanged
 * to a single handler, then runs that handler once so the fields are filled at once. The handler
 * finds the server by case-insensitive name and fills the labels left-aligned. An unknown name or
 * any failure resets every field to a centered dash.
 */
namespace ElleLix.HistClient.UI
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using ElleLix.HistClient.Database;
    using ElleLix.HistClient.Util;
    using ElleLix.Diagnostics;

    /// <summary>
    /// Summary description for aaServerDetails.
    /// </summary>
    public class aaServerDetails : Form
    {
        public aaServerDetails()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // InitializeComponent never assigns components, so this null check is what keeps
                // Dispose from throwing.
                if ( components != null ) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Private Fields
        private Label lblServers;
        private ComboBox cboServers;
        private GroupBox grpTagCount;
        private GroupBox grpRunningTime;
        private Button btnOK;
        private Label lblVersionCaption;
        private Label lblStorageStartDateCaption;
        private Label lblStorageStartDate;
        private Label lblDiscrete;
        private Label lblDiscreteCaption;
        private Label lblAnalogCaption;
        private Label lblEvent;
        private Label lblString;
        private Label lblEventCaption;
        private Label lblStringCaption;
        private Label lblVersion;
        private Label lblTimeRunningCaption;
        private Label lblTimeRunning;
        private Label lblAnalog;
        private Label lblMinutes;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Holds the source of both the combo box items and the name lookup; it is null until
        /// Servers is set, and the handler reads it without checking.
        /// </summary>
        private IServersInterface m_servers;
        #endregion


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(aaServerDetails));
            this.lblServers = new System.Windows.Forms.Label();
            this.cboServers = new System.Windows.Forms.ComboBox();
            this.grpTagCount = new System.Windows.Forms.GroupBox();
            this.grpRunningTime = new System.Windows.Forms.GroupBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblVersionCaption = new System.Windows.Forms.Label();
            this.lblTimeRunningCaption = new System.Windows.Forms.Label();
            this.lblStorageStartDateCaption = new System.Windows.Forms.Label();
            this.lblStorageStartDate = new System.Windows.Forms.Label();
            this.lblTimeRunning = new System.Windows.Forms.Label();
            this.lblDiscrete = new System.Windows.Forms.Label();
            this.lblAnalog = new System.Windows.Forms.Label();
            this.lblDiscreteCaption = new System.Windows.Forms.Label();
            this.lblAnalogCaption = new System.Windows.Forms.Label();
            this.lblEvent = new System.Windows.Forms.Label();
            this.lblString = new System.Windows.Forms.Label();
            this.lblEventCaption = new System.Windows.Forms.Label();
            this.lblStringCaption = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.grpTagCount.SuspendLayout();
            this.grpRunningTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblServers
            // 
            this.lblServers.AccessibleDescription = resources.GetString("lblServers.AccessibleDescription");
            this.lblServers.AccessibleName = resources.GetString("lblServers.AccessibleName");
            this.lblServers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblServers.Anchor")));
            this.lblServers.AutoSize = ((bool)(resources.GetObject("lblServers.AutoSize")));
            this.lblServers.BackColor = System.Drawing.Color.Transparent;
            this.lblServers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblServers.Dock")));
            this.lblServers.Enabled = ((bool)(resources.GetObject("lblServers.Enabled")));
            this.lblServers.Font = ((System.Drawing.Font)(resources.GetObject("lblServers.Font")));
            this.lblServers.Image = ((System.Drawing.Image)(resources.GetObject("lblServers.Image")));
            this.lblServers.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblServers.ImageAlign")));
            this.lblServers.ImageIndex = ((int)(resources.GetObject("lblServers.ImageIndex")));
            this.lblServers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblServers.ImeMode")));
            this.lblServers.Location = ((System.Drawing.Point)(resources.GetObject("lblServers.Location")));
            this.lblServers.Name = "lblServers";
            this.lblServers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblServers.RightToLeft")));
            this.lblServers.Size = ((System.Drawing.Size)(resources.GetObject("lblServers.Size")));
            this.lblServers.TabIndex = ((int)(resources.GetObject("lblServers.TabIndex")));
            this.lblServers.Text = resources.GetString("lblServers.Text");
            this.lblServers.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblServers.TextAlign")));
            this.lblServers.Visible = ((bool)(resources.GetObject("lblServers.Visible")));
            // 
            // cboServers
            // 
            this.cboServers.AccessibleDescription = resources.GetString("cboServers.AccessibleDescription");
            this.cboServers.AccessibleName = resources.GetString("cboServers.AccessibleName");
            this.cboServers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboServers.Anchor")));
            this.cboServers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboServers.BackgroundImage")));
            this.cboServers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboServers.Dock")));
            this.cboServers.Enabled = ((bool)(resources.GetObject("cboServers.Enabled")));
            this.cboServers.Font = ((System.Drawing.Font)(resources.GetObject("cboServers.Font")));
            this.cboServers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboServers.ImeMode")));
            this.cboServers.IntegralHeight = ((bool)(resources.GetObject("cboServers.IntegralHeight")));
            this.cboServers.ItemHeight = ((int)(resources.GetObject("cboServers.ItemHeight")));
            this.cboServers.Location = ((System.Drawing.Point)(resources.GetObject("cboServers.Location")));
            this.cboServers.MaxDropDownItems = ((int)(resources.GetObject("cboServers.MaxDropDownItems")));
            this.cboServers.MaxLength = ((int)(resources.GetObject("cboServers.MaxLength")));
            this.cboServers.Name = "cboServers";
            this.cboServers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboServers.RightToLeft")));
            this.cboServers.Size = ((System.Drawing.Size)(resources.GetObject("cboServers.Size")));
            this.cboServers.TabIndex = ((int)(resources.GetObject("cboServers.TabIndex")));
            this.cboServers.Text = resources.GetString("cboServers.Text");
            this.cboServers.Visible = ((bool)(resources.GetObject("cboServers.Visible")));
            // 
            // grpTagCount
            // 
            this.grpTagCount.AccessibleDescription = resources.GetString("grpTagCount.AccessibleDescription");
            this.grpTagCount.AccessibleName = resources.GetString("grpTagCount.AccessibleName");
            this.grpTagCount.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpTagCount.Anchor")));
            this.grpTagCount.BackColor = System.Drawing.Color.Transparent;
            this.grpTagCount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpTagCount.BackgroundImage")));
            this.grpTagCount.Controls.Add(this.lblEvent);
            this.grpTagCount.Controls.Add(this.lblString);
            this.grpTagCount.Controls.Add(this.lblEventCaption);
            this.grpTagCount.Controls.Add(this.lblStringCaption);
            this.grpTagCount.Controls.Add(this.lblDiscrete);
            this.grpTagCount.Controls.Add(this.lblAnalog);
            this.grpTagCount.Controls.Add(this.lblDiscreteCaption);
            this.grpTagCount.Controls.Add(this.lblAnalogCaption);
            this.grpTagCount.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpTagCount.Dock")));
            this.grpTagCount.Enabled = ((bool)(resources.GetObject("grpTagCount.Enabled")));
            this.grpTagCount.Font = ((System.Drawing.Font)(resources.GetObject("grpTagCount.Font")));
            this.grpTagCount.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpTagCount.ImeMode")));
            this.grpTagCount.Location = ((System.Drawing.Point)(resources.GetObject("grpTagCount.Location")));
            this.grpTagCount.Name = "grpTagCount";
            this.grpTagCount.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpTagCount.RightToLeft")));
            this.grpTagCount.Size = ((System.Drawing.Size)(resources.GetObject("grpTagCount.Size")));
            this.grpTagCount.TabIndex = ((int)(resources.GetObject("grpTagCount.TabIndex")));
            this.grpTagCount.TabStop = false;
            this.grpTagCount.Text = resources.GetString("grpTagCount.Text");
            this.grpTagCount.Visible = ((bool)(resources.GetObject("grpTagCount.Visible")));
            // 
            // grpRunningTime
            // 
            this.grpRunningTime.AccessibleDescription = resources.GetString("grpRunningTime.AccessibleDescription");
            this.grpRunningTime.AccessibleName = resources.GetString("grpRunningTime.AccessibleName");
            this.grpRunningTime.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpRunningTime.Anchor")));
            this.grpRunningTime.BackColor = System.Drawing.Color.Transparent;
            this.grpRunningTime.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpRunningTime.BackgroundImage")));
            this.grpRunningTime.Controls.Add(this.lblMinutes);
            this.grpRunningTime.Controls.Add(this.lblStorageStartDate);
            this.grpRunningTime.Controls.Add(this.lblTimeRunning);
            this.grpRunningTime.Controls.Add(this.lblStorageStartDateCaption);
            this.grpRunningTime.Controls.Add(this.lblTimeRunningCaption);
            this.grpRunningTime.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpRunningTime.Dock")));
            this.grpRunningTime.Enabled = ((bool)(resources.GetObject("grpRunningTime.Enabled")));
            this.grpRunningTime.Font = ((System.Drawing.Font)(resources.GetObject("grpRunningTime.Font")));
            this.grpRunningTime.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpRunningTime.ImeMode")));
            this.grpRunningTime.Location = ((System.Drawing.Point)(resources.GetObject("grpRunningTime.Location")));
            this.grpRunningTime.Name = "grpRunningTime";
            this.grpRunningTime.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpRunningTime.RightToLeft")));
            this.grpRunningTime.Size = ((System.Drawing.Size)(resources.GetObject("grpRunningTime.Size")));
            this.grpRunningTime.TabIndex = ((int)(resources.GetObject("grpRunningTime.TabIndex")));
            this.grpRunningTime.TabStop = false;
            this.grpRunningTime.Text = resources.GetString("grpRunningTime.Text");
            this.grpRunningTime.Visible = ((bool)(resources.GetObject("grpRunningTime.Visible")));
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = resources.GetString("btnOK.AccessibleDescription");
            this.btnOK.AccessibleName = resources.GetString("btnOK.AccessibleName");
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOK.Anchor")));
            this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOK.Dock")));
            this.btnOK.Enabled = ((bool)(resources.GetObject("btnOK.Enabled")));
            this.btnOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOK.FlatStyle")));
            this.btnOK.Font = ((System.Drawing.Font)(resources.GetObject("btnOK.Font")));
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.ImageAlign")));
            this.btnOK.ImageIndex = ((int)(resources.GetObject("btnOK.ImageIndex")));
            this.btnOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOK.ImeMode")));
            this.btnOK.Location = ((System.Drawing.Point)(resources.GetObject("btnOK.Location")));
            this.btnOK.Name = "btnOK";
            this.btnOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOK.RightToLeft")));
            this.btnOK.Size = ((System.Drawing.Size)(resources.GetObject("btnOK.Size")));
            this.btnOK.TabIndex = ((int)(resources.GetObject("btnOK.TabIndex")));
            this.btnOK.Text = resources.GetString("btnOK.Text");
            this.btnOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.TextAlign")));
            this.btnOK.Visible = ((bool)(resources.GetObject("btnOK.Visible")));
            // 
            // lblVersionCaption
            // 
            this.lblVersionCaption.AccessibleDescription = resources.GetString("lblVersionCaption.AccessibleDescription");
            this.lblVersionCaption.AccessibleName = resources.GetString("lblVersionCaption.AccessibleName");
            this.lblVersionCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblVersionCaption.Anchor")));
            this.lblVersionCaption.AutoSize = ((bool)(resources.GetObject("lblVersionCaption.AutoSize")));
            this.lblVersionCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionCaption.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblVersionCaption.Dock")));
            this.lblVersionCaption.Enabled = ((bool)(resources.GetObject("lblVersionCaption.Enabled")));
            this.lblVersionCaption.Font = ((System.Drawing.Font)(resources.GetObject("lblVersionCaption.Font")));
            this.lblVersionCaption.Image = ((System.Drawing.Image)(resources.GetObject("lblVersionCaption.Image")));
            this.lblVersionCaption.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblVersionCaption.ImageAlign")));
            this.lblVersionCaption.ImageIndex = ((int)(resources.GetObject("lblVersionCaption.ImageIndex")));
            this.lblVersionCaption.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblVersionCaption.ImeMode")));
            this.lblVersionCaption.Location = ((System.Drawing.Point)(resources.GetObject("lblVersionCaption.Location")));
            this.lblVersionCaption.Name = "lblVersionCaption";
            this.lblVersionCaption.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblVersionCaption.RightToLeft")));
            this.lblVersionCaption.Size = ((System.Drawing.Size)(resources.GetObject("lblVersionCaption.Size")));
            this.lblVersionCaption.TabIndex = ((int)(resources.GetObject("lblVersionCaption.TabIndex")));
            this.lblVersionCaption.Text = resources.GetString("lblVersionCaption.Text");
            this.lblVersionCaption.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblVersionCaption.TextAlign")));
            this.lblVersionCaption.Visible = ((bool)(resources.GetObject("lblVersionCaption.Visible")));
            // 
            // lblTimeRunningCaption
            // 
            this.lblTimeRunningCaption.AccessibleDescription = resources.GetString("lblTimeRunningCaption.AccessibleDescription");
            this.lblTimeRunningCaption.AccessibleName = resources.GetString("lblTimeRunningCaption.AccessibleName");
            this.lblTimeRunningCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTimeRunningCaption.Anchor")));
            this.lblTimeRunningCaption.AutoSize = ((bool)(resources.GetObject("lblTimeRunningCaption.AutoSize")));
            this.lblTimeRunningCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeRunningCaption.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTimeRunningCaption.Dock")));
            this.lblTimeRunningCaption.Enabled = ((bool)(resources.GetObject("lblTimeRunningCaption.Enabled")));
            this.lblTimeRunningCaption.Font = ((System.Drawing.Font)(resources.GetObject("lblTimeRunningCaption.Font")));
            this.lblTimeRunningCaption.Image = ((System.Drawing.Image)(resources.GetObject("lblTimeRunningCaption.Image")));
            this.lblTimeRunningCaption.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTimeRunningCaption.ImageAlign")));
            this.lblTimeRunningCaption.ImageIndex = ((int)(resources.GetObject("lblTimeRunningCaption.ImageIndex")));
            this.lblTimeRunningCaption.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTimeRunningCaption.ImeMode")));
            this.lblTimeRunningCaption.Location = ((System.Drawing.Point)(resources.GetObject("lblTimeRunningCaption.Location")));
            this.lblTimeRunningCaption.Name = "lblTimeRunningCaption";
            this.lblTimeRunningCaption.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTimeRunningCaption.RightToLeft")));
            this.lblTimeRunningCaption.Size = ((System.Drawing.Size)(resources.GetObject("lblTimeRunningCaption.Size")));
            this.lblTimeRunningCaption.TabIndex = ((int)(resources.GetObject("lblTimeRunningCaption.TabIndex")));
            this.lblTimeRunningCaption.Text = resources.GetString("lblTimeRunningCaption.Text");
            this.lblTimeRunningCaption.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTimeRunningCaption.TextAlign")));
            this.lblTimeRunningCaption.Visible = ((bool)(resources.GetObject("lblTimeRunningCaption.Visible")));
            // 
            // lblStorageStartDateCaption
            // 
            this.lblStorageStartDateCaption.AccessibleDescription = resources.GetString("lblStorageStartDateCaption.AccessibleDescription");
            this.lblStorageStartDateCaption.AccessibleName = resources.GetString("lblStorageStartDateCaption.AccessibleName");
            this.lblStorageStartDateCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblStorageStartDateCaption.Anchor")));
            this.lblStorageStartDateCaption.AutoSize = ((bool)(resources.GetObject("lblStorageStartDateCaption.AutoSize")));
            this.lblStorageStartDateCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblStorageStartDateCaption.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblStorageStartDateCaption.Dock")));
            this.lblStorageStartDateCaption.Enabled = ((bool)(resources.GetObject("lblStorageStartDateCaption.Enabled")));
            this.lblStorageStartDateCaption.Font = ((System.Drawing.Font)(resources.GetObject("lblStorageStartDateCaption.Font")));
            this.lblStorageStartDateCaption.Image = ((System.Drawing.Image)(resources.GetObject("lblStorageStartDateCaption.Image")));
            this.lblStorageStartDateCaption.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStorageStartDateCaption.ImageAlign")));
            this.lblStorageStartDateCaption.ImageIndex = ((int)(resources.GetObject("lblStorageStartDateCaption.ImageIndex")));
            this.lblStorageStartDateCaption.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblStorageStartDateCaption.ImeMode")));
            this.lblStorageStartDateCaption.Location = ((System.Drawing.Point)(resources.GetObject("lblStorageStartDateCaption.Location")));
            this.lblStorageStartDateCaption.Name = "lblStorageStartDateCaption";
            this.lblStorageStartDateCaption.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStorageStartDateCaption.RightToLeft")));
            this.lblStorageStartDateCaption.Size = ((System.Drawing.Size)(resources.GetObject("lblStorageStartDateCaption.Size")));
            this.lblStorageStartDateCaption.TabIndex = ((int)(resources.GetObject("lblStorageStartDateCaption.TabIndex")));
            this.lblStorageStartDateCaption.Text = resources.GetString("lblStorageStartDateCaption.Text");
            this.lblStorageStartDateCaption.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStorageStartDateCaption.TextAlign")));
            this.lblStorageStartDateCaption.Visible = ((bool)(resources.GetObject("lblStorageStartDateCaption.Visible")));
            // 
            // lblStorageStartDate
            // 
            this.lblStorageStartDate.AccessibleDescription = resources.GetString("lblStorageStartDate.AccessibleDescription");
            this.lblStorageStartDate.AccessibleName = resources.GetString("lblStorageStartDate.AccessibleName");
            this.lblStorageStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblStorageStartDate.Anchor")));
            this.lblStorageStartDate.AutoSize = ((bool)(resources.GetObject("lblStorageStartDate.AutoSize")));
            this.lblStorageStartDate.BackColor = System.Drawing.Color.Transparent;
            this.lblStorageStartDate.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblStorageStartDate.Dock")));
            this.lblStorageStartDate.Enabled = ((bool)(resources.GetObject("lblStorageStartDate.Enabled")));
            this.lblStorageStartDate.Font = ((System.Drawing.Font)(resources.GetObject("lblStorageStartDate.Font")));
            this.lblStorageStartDate.Image = ((System.Drawing.Image)(resources.GetObject("lblStorageStartDate.Image")));
            this.lblStorageStartDate.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStorageStartDate.ImageAlign")));
            this.lblStorageStartDate.ImageIndex = ((int)(resources.GetObject("lblStorageStartDate.ImageIndex")));
            this.lblStorageStartDate.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblStorageStartDate.ImeMode")));
            this.lblStorageStartDate.Location = ((System.Drawing.Point)(resources.GetObject("lblStorageStartDate.Location")));
            this.lblStorageStartDate.Name = "lblStorageStartDate";
            this.lblStorageStartDate.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStorageStartDate.RightToLeft")));
            this.lblStorageStartDate.Size = ((System.Drawing.Size)(resources.GetObject("lblStorageStartDate.Size")));
            this.lblStorageStartDate.TabIndex = ((int)(resources.GetObject("lblStorageStartDate.TabIndex")));
            this.lblStorageStartDate.Text = resources.GetString("lblStorageStartDate.Text");
            this.lblStorageStartDate.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStorageStartDate.TextAlign")));
            this.lblStorageStartDate.Visible = ((bool)(resources.GetObject("lblStorageStartDate.Visible")));
            // 
            // lblTimeRunning
            // 
            this.lblTimeRunning.AccessibleDescription = resources.GetString("lblTimeRunning.AccessibleDescription");
            this.lblTimeRunning.AccessibleName = resources.GetString("lblTimeRunning.AccessibleName");
            this.lblTimeRunning.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTimeRunning.Anchor")));
            this.lblTimeRunning.AutoSize = ((bool)(resources.GetObject("lblTimeRunning.AutoSize")));
            this.lblTimeRunning.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeRunning.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTimeRunning.Dock")));
            this.lblTimeRunning.Enabled = ((bool)(resources.GetObject("lblTimeRunning.Enabled")));
            this.lblTimeRunning.Font = ((System.Drawing.Font)(resources.GetObject("lblTimeRunning.Font")));
            this.lblTimeRunning.Image = ((System.Drawing.Image)(resources.GetObject("lblTimeRunning.Image")));
            this.lblTimeRunning.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTimeRunning.ImageAlign")));
            this.lblTimeRunning.ImageIndex = ((int)(resources.GetObject("lblTimeRunning.ImageIndex")));
            this.lblTimeRunning.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTimeRunning.ImeMode")));
            this.lblTimeRunning.Location = ((System.Drawing.Point)(resources.GetObject("lblTimeRunning.Location")));
            this.lblTimeRunning.Name = "lblTimeRunning";
            this.lblTimeRunning.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTimeRunning.RightToLeft")));
            this.lblTimeRunning.Size = ((System.Drawing.Size)(resources.GetObject("lblTimeRunning.Size")));
            this.lblTimeRunning.TabIndex = ((int)(resources.GetObject("lblTimeRunning.TabIndex")));
            this.lblTimeRunning.Text = resources.GetString("lblTimeRunning.Text");
            this.lblTimeRunning.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTimeRunning.TextAlign")));
            this.lblTimeRunning.Visible = ((bool)(resources.GetObject("lblTimeRunning.Visible")));
            // 
            // lblDiscrete
            // 
            this.lblDiscrete.AccessibleDescription = resources.GetString("lblDiscrete.AccessibleDescription");
            this.lblDiscrete.AccessibleName = resources.GetString("lblDiscrete.AccessibleName");
            this.lblDiscrete.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDiscrete.Anchor")));
            this.lblDiscrete.AutoSize = ((bool)(resources.GetObject("lblDiscrete.AutoSize")));
            this.lblDiscrete.BackColor = System.Drawing.Color.Transparent;
            this.lblDiscrete.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDiscrete.Dock")));
            this.lblDiscrete.Enabled = ((bool)(resources.GetObject("lblDiscrete.Enabled")));
            this.lblDiscrete.Font = ((System.Drawing.Font)(resources.GetObject("lblDiscrete.Font")));
            this.lblDiscrete.Image = ((System.Drawing.Image)(resources.GetObject("lblDiscrete.Image")));
            this.lblDiscrete.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDiscrete.ImageAlign")));
            this.lblDiscrete.ImageIndex = ((int)(resources.GetObject("lblDiscrete.ImageIndex")));
            this.lblDiscrete.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDiscrete.ImeMode")));
            this.lblDiscrete.Location = ((System.Drawing.Point)(resources.GetObject("lblDiscrete.Location")));
            this.lblDiscrete.Name = "lblDiscrete";
            this.lblDiscrete.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDiscrete.RightToLeft")));
            this.lblDiscrete.Size = ((System.Drawing.Size)(resources.GetObject("lblDiscrete.Size")));
            this.lblDiscrete.TabIndex = ((int)(resources.GetObject("lblDiscrete.TabIndex")));
            this.lblDiscrete.Text = resources.GetString("lblDiscrete.Text");
            this.lblDiscrete.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDiscrete.TextAlign")));
            this.lblDiscrete.Visible = ((bool)(resources.GetObject("lblDiscrete.Visible")));
            // 
            // lblAnalog
            // 
            this.lblAnalog.AccessibleDescription = resources.GetString("lblAnalog.AccessibleDescription");
            this.lblAnalog.AccessibleName = resources.GetString("lblAnalog.AccessibleName");
            this.lblAnalog.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAnalog.Anchor")));
            this.lblAnalog.AutoSize = ((bool)(resources.GetObject("lblAnalog.AutoSize")));
            this.lblAnalog.BackColor = System.Drawing.Color.Transparent;
            this.lblAnalog.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAnalog.Dock")));
            this.lblAnalog.Enabled = ((bool)(resources.GetObject("lblAnalog.Enabled")));
            this.lblAnalog.Font = ((System.Drawing.Font)(resources.GetObject("lblAnalog.Font")));
            this.lblAnalog.Image = ((System.Drawing.Image)(resources.GetObject("lblAnalog.Image")));
            this.lblAnalog.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAnalog.ImageAlign")));
            this.lblAnalog.ImageIndex = ((int)(resources.GetObject("lblAnalog.ImageIndex")));
            this.lblAnalog.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAnalog.ImeMode")));
            this.lblAnalog.Location = ((System.Drawing.Point)(resources.GetObject("lblAnalog.Location")));
            this.lblAnalog.Name = "lblAnalog";
            this.lblAnalog.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAnalog.RightToLeft")));
            this.lblAnalog.Size = ((System.Drawing.Size)(resources.GetObject("lblAnalog.Size")));
            this.lblAnalog.TabIndex = ((int)(resources.GetObject("lblAnalog.TabIndex")));
            this.lblAnalog.Text = resources.GetString("lblAnalog.Text");
            this.lblAnalog.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAnalog.TextAlign")));
            this.lblAnalog.Visible = ((bool)(resources.GetObject("lblAnalog.Visible")));
            // 
            // lblDiscreteCaption
            // 
            this.lblDiscreteCaption.AccessibleDescription = resources.GetString("lblDiscreteCaption.AccessibleDescription");
            this.lblDiscreteCaption.AccessibleName = resources.GetString("lblDiscreteCaption.AccessibleName");
            this.lblDiscreteCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblDiscreteCaption.Anchor")));
            this.lblDiscreteCaption.AutoSize = ((bool)(resources.GetObject("lblDiscreteCaption.AutoSize")));
            this.lblDiscreteCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblDiscreteCaption.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblDiscreteCaption.Dock")));
            this.lblDiscreteCaption.Enabled = ((bool)(resources.GetObject("lblDiscreteCaption.Enabled")));
            this.lblDiscreteCaption.Font = ((System.Drawing.Font)(resources.GetObject("lblDiscreteCaption.Font")));
            this.lblDiscreteCaption.Image = ((System.Drawing.Image)(resources.GetObject("lblDiscreteCaption.Image")));
            this.lblDiscreteCaption.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDiscreteCaption.ImageAlign")));
            this.lblDiscreteCaption.ImageIndex = ((int)(resources.GetObject("lblDiscreteCaption.ImageIndex")));
            this.lblDiscreteCaption.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblDiscreteCaption.ImeMode")));
            this.lblDiscreteCaption.Location = ((System.Drawing.Point)(resources.GetObject("lblDiscreteCaption.Location")));
            this.lblDiscreteCaption.Name = "lblDiscreteCaption";
            this.lblDiscreteCaption.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblDiscreteCaption.RightToLeft")));
            this.lblDiscreteCaption.Size = ((System.Drawing.Size)(resources.GetObject("lblDiscreteCaption.Size")));
            this.lblDiscreteCaption.TabIndex = ((int)(resources.GetObject("lblDiscreteCaption.TabIndex")));
            this.lblDiscreteCaption.Text = resources.GetString("lblDiscreteCaption.Text");
            this.lblDiscreteCaption.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDiscreteCaption.TextAlign")));
            this.lblDiscreteCaption.Visible = ((bool)(resources.GetObject("lblDiscreteCaption.Visible")));
            // 
            // lblAnalogCaption
            // 
            this.lblAnalogCaption.AccessibleDescription = resources.GetString("lblAnalogCaption.AccessibleDescription");
            this.lblAnalogCaption.AccessibleName = resources.GetString("lblAnalogCaption.AccessibleName");
            this.lblAnalogCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAnalogCaption.Anchor")));
            this.lblAnalogCaption.AutoSize = ((bool)(resources.GetObject("lblAnalogCaption.AutoSize")));
            this.lblAnalogCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblAnalogCaption.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAnalogCaption.Dock")));
            this.lblAnalogCaption.Enabled = ((bool)(resources.GetObject("lblAnalogCaption.Enabled")));
            this.lblAnalogCaption.Font = ((System.Drawing.Font)(resources.GetObject("lblAnalogCaption.Font")));
            this.lblAnalogCaption.Image = ((System.Drawing.Image)(resources.GetObject("lblAnalogCaption.Image")));
            this.lblAnalogCaption.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAnalogCaption.ImageAlign")));
            this.lblAnalogCaption.ImageIndex = ((int)(resources.GetObject("lblAnalogCaption.ImageIndex")));
            this.lblAnalogCaption.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAnalogCaption.ImeMode")));
            this.lblAnalogCaption.Location = ((System.Drawing.Point)(resources.GetObject("lblAnalogCaption.Location")));
            this.lblAnalogCaption.Name = "lblAnalogCaption";
            this.lblAnalogCaption.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAnalogCaption.RightToLeft")));
            this.lblAnalogCaption.Size = ((System.Drawing.Size)(resources.GetObject("lblAnalogCaption.Size")));
            this.lblAnalogCaption.TabIndex = ((int)(resources.GetObject("lblAnalogCaption.TabIndex")));
            this.lblAnalogCaption.Text = resources.GetString("lblAnalogCaption.Text");
            this.lblAnalogCaption.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAnalogCaption.TextAlign")));
            this.lblAnalogCaption.Visible = ((bool)(resources.GetObject("lblAnalogCaption.Visible")));
            // 
            // lblEvent
            // 
            this.lblEvent.AccessibleDescription = resources.GetString("lblEvent.AccessibleDescription");
            this.lblEvent.AccessibleName = resources.GetString("lblEvent.AccessibleName");
            this.lblEvent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblEvent.Anchor")));
            this.lblEvent.AutoSize = ((bool)(resources.GetObject("lblEvent.AutoSize")));
            this.lblEvent.BackColor = System.Drawing.Color.Transparent;
            this.lblEvent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblEvent.Dock")));
            this.lblEvent.Enabled = ((bool)(resources.GetObject("lblEvent.Enabled")));
            this.lblEvent.Font = ((System.Drawing.Font)(resources.GetObject("lblEvent.Font")));
            this.lblEvent.Image = ((System.Drawing.Image)(resources.GetObject("lblEvent.Image")));
            this.lblEvent.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblEvent.ImageAlign")));
            this.lblEvent.ImageIndex = ((int)(resources.GetObject("lblEvent.ImageIndex")));
            this.lblEvent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblEvent.ImeMode")));
            this.lblEvent.Location = ((System.Drawing.Point)(resources.GetObject("lblEvent.Location")));
            this.lblEvent.Name = "lblEvent";
            this.lblEvent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblEvent.RightToLeft")));
            this.lblEvent.Size = ((System.Drawing.Size)(resources.GetObject("lblEvent.Size")));
            this.lblEvent.TabIndex = ((int)(resources.GetObject("lblEvent.TabIndex")));
            this.lblEvent.Text = resources.GetString("lblEvent.Text");
            this.lblEvent.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblEvent.TextAlign")));
            this.lblEvent.Visible = ((bool)(resources.GetObject("lblEvent.Visible")));
            // 
            // lblString
            // 
            this.lblString.AccessibleDescription = resources.GetString("lblString.AccessibleDescription");
            this.lblString.AccessibleName = resources.GetString("lblString.AccessibleName");
            this.lblString.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblString.Anchor")));
            this.lblString.AutoSize = ((bool)(resources.GetObject("lblString.AutoSize")));
            this.lblString.BackColor = System.Drawing.Color.Transparent;
            this.lblString.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblString.Dock")));
            this.lblString.Enabled = ((bool)(resources.GetObject("lblString.Enabled")));
            this.lblString.Font = ((System.Drawing.Font)(resources.GetObject("lblString.Font")));
            this.lblString.Image = ((System.Drawing.Image)(resources.GetObject("lblString.Image")));
            this.lblString.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblString.ImageAlign")));
            this.lblString.ImageIndex = ((int)(resources.GetObject("lblString.ImageIndex")));
            this.lblString.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblString.ImeMode")));
            this.lblString.Location = ((System.Drawing.Point)(resources.GetObject("lblString.Location")));
            this.lblString.Name = "lblString";
            this.lblString.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblString.RightToLeft")));
            this.lblString.Size = ((System.Drawing.Size)(resources.GetObject("lblString.Size")));
            this.lblString.TabIndex = ((int)(resources.GetObject("lblString.TabIndex")));
            this.lblString.Text = resources.GetString("lblString.Text");
            this.lblString.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblString.TextAlign")));
            this.lblString.Visible = ((bool)(resources.GetObject("lblString.Visible")));
            // 
            // lblEventCaption
            // 
            this.lblEventCaption.AccessibleDescription = resources.GetString("lblEventCaption.AccessibleDescription");
            this.lblEventCaption.AccessibleName = resources.GetString("lblEventCaption.AccessibleName");
            this.lblEventCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblEventCaption.Anchor")));
            this.lblEventCaption.AutoSize = ((bool)(resources.GetObject("lblEventCaption.AutoSize")));
            this.lblEventCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblEventCaption.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblEventCaption.Dock")));
            this.lblEventCaption.Enabled = ((bool)(resources.GetObject("lblEventCaption.Enabled")));
            this.lblEventCaption.Font = ((System.Drawing.Font)(resources.GetObject("lblEventCaption.Font")));
            this.lblEventCaption.Image = ((System.Drawing.Image)(resources.GetObject("lblEventCaption.Image")));
            this.lblEventCaption.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblEventCaption.ImageAlign")));
            this.lblEventCaption.ImageIndex = ((int)(resources.GetObject("lblEventCaption.ImageIndex")));
            this.lblEventCaption.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblEventCaption.ImeMode")));
            this.lblEventCaption.Location = ((System.Drawing.Point)(resources.GetObject("lblEventCaption.Location")));
            this.lblEventCaption.Name = "lblEventCaption";
            this.lblEventCaption.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblEventCaption.RightToLeft")));
            this.lblEventCaption.Size = ((System.Drawing.Size)(resources.GetObject("lblEventCaption.Size")));
            this.lblEventCaption.TabIndex = ((int)(resources.GetObject("lblEventCaption.TabIndex")));
            this.lblEventCaption.Text = resources.GetString("lblEventCaption.Text");
            this.lblEventCaption.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblEventCaption.TextAlign")));
            this.lblEventCaption.Visible = ((bool)(resources.GetObject("lblEventCaption.Visible")));
            // 
            // lblStringCaption
            // 
            this.lblStringCaption.AccessibleDescription = resources.GetString("lblStringCaption.AccessibleDescription");
            this.lblStringCaption.AccessibleName = resources.GetString("lblStringCaption.AccessibleName");
            this.lblStringCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblStringCaption.Anchor")));
            this.lblStringCaption.AutoSize = ((bool)(resources.GetObject("lblStringCaption.AutoSize")));
            this.lblStringCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblStringCaption.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblStringCaption.Dock")));
            this.lblStringCaption.Enabled = ((bool)(resources.GetObject("lblStringCaption.Enabled")));
            this.lblStringCaption.Font = ((System.Drawing.Font)(resources.GetObject("lblStringCaption.Font")));
            this.lblStringCaption.Image = ((System.Drawing.Image)(resources.GetObject("lblStringCaption.Image")));
            this.lblStringCaption.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStringCaption.ImageAlign")));
            this.lblStringCaption.ImageIndex = ((int)(resources.GetObject("lblStringCaption.ImageIndex")));
            this.lblStringCaption.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblStringCaption.ImeMode")));
            this.lblStringCaption.Location = ((System.Drawing.Point)(resources.GetObject("lblStringCaption.Location")));
            this.lblStringCaption.Name = "lblStringCaption";
            this.lblStringCaption.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStringCaption.RightToLeft")));
            this.lblStringCaption.Size = ((System.Drawing.Size)(resources.GetObject("lblStringCaption.Size")));
            this.lblStringCaption.TabIndex = ((int)(resources.GetObject("lblStringCaption.TabIndex")));
            this.lblStringCaption.Text = resources.GetString("lblStringCaption.Text");
            this.lblStringCaption.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStringCaption.TextAlign")));
            this.lblStringCaption.Visible = ((bool)(resources.GetObject("lblStringCaption.Visible")));
            // 
            // lblVersion
            // 
            this.lblVersion.AccessibleDescription = resources.GetString("lblVersion.AccessibleDescription");
            this.lblVersion.AccessibleName = resources.GetString("lblVersion.AccessibleName");
            this.lblVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblVersion.Anchor")));
            this.lblVersion.AutoSize = ((bool)(resources.GetObject("lblVersion.AutoSize")));
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblVersion.Dock")));
            this.lblVersion.Enabled = ((bool)(resources.GetObject("lblVersion.Enabled")));
            this.lblVersion.Font = ((System.Drawing.Font)(resources.GetObject("lblVersion.Font")));
            this.lblVersion.Image = ((System.Drawing.Image)(resources.GetObject("lblVersion.Image")));
            this.lblVersion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblVersion.ImageAlign")));
            this.lblVersion.ImageIndex = ((int)(resources.GetObject("lblVersion.ImageIndex")));
            this.lblVersion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblVersion.ImeMode")));
            this.lblVersion.Location = ((System.Drawing.Point)(resources.GetObject("lblVersion.Location")));
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblVersion.RightToLeft")));
            this.lblVersion.Size = ((System.Drawing.Size)(resources.GetObject("lblVersion.Size")));
            this.lblVersion.TabIndex = ((int)(resources.GetObject("lblVersion.TabIndex")));
            this.lblVersion.Text = resources.GetString("lblVersion.Text");
            this.lblVersion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblVersion.TextAlign")));
            this.lblVersion.Visible = ((bool)(resources.GetObject("lblVersion.Visible")));
            // 
            // lblMinutes
            // 
            this.lblMinutes.AccessibleDescription = resources.GetString("lblMinutes.AccessibleDescription");
            this.lblMinutes.AccessibleName = resources.GetString("lblMinutes.AccessibleName");
            this.lblMinutes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMinutes.Anchor")));
            this.lblMinutes.AutoSize = ((bool)(resources.GetObject("lblMinutes.AutoSize")));
            this.lblMinutes.BackColor = System.Drawing.Color.Transparent;
            this.lblMinutes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMinutes.Dock")));
            this.lblMinutes.Enabled = ((bool)(resources.GetObject("lblMinutes.Enabled")));
            this.lblMinutes.Font = ((System.Drawing.Font)(resources.GetObject("lblMinutes.Font")));
            this.lblMinutes.Image = ((System.Drawing.Image)(resources.GetObject("lblMinutes.Image")));
            this.lblMinutes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMinutes.ImageAlign")));
            this.lblMinutes.ImageIndex = ((int)(resources.GetObject("lblMinutes.ImageIndex")));
            this.lblMinutes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMinutes.ImeMode")));
            this.lblMinutes.Location = ((System.Drawing.Point)(resources.GetObject("lblMinutes.Location")));
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMinutes.RightToLeft")));
            this.lblMinutes.Size = ((System.Drawing.Size)(resources.GetObject("lblMinutes.Size")));
            this.lblMinutes.TabIndex = ((int)(resources.GetObject("lblMinutes.TabIndex")));
            this.lblMinutes.Text = resources.GetString("lblMinutes.Text");
            this.lblMinutes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMinutes.TextAlign")));
            this.lblMinutes.Visible = ((bool)(resources.GetObject("lblMinutes.Visible")));
            // 
            // aaServerDetails
            // 
            this.AcceptButton = this.btnOK;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.btnOK;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblVersionCaption);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpRunningTime);
            this.Controls.Add(this.grpTagCount);
            this.Controls.Add(this.cboServers);
            this.Controls.Add(this.lblServers);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "aaServerDetails";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.grpTagCount.ResumeLayout(false);
            this.grpRunningTime.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion



        #region Servers
        /// <summary>
        /// Gets or sets the aaServers property.
        /// </summary>
        [BrowsableAttribute(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IServersInterface Servers
        {
            get{return m_servers;}
            set
            {
                // Unhook the handler before rebinding so it is not triggered while the data source changes.
                this.cboServers.SelectedIndexChanged -= new EventHandler(cboServers_SelectedIndexChanged);

                // Must remove this event also in case the server name gets manually changed
                this.cboServers.TextChanged -= new EventHandler(cboServers_SelectedIndexChanged);

                // Assigning null unhooks the handlers but leaves the previous DataSource bound, so
                // the details stop refreshing.
                m_servers = value;
                if (m_servers != null)
                {
                    cboServers.DataSource = m_servers.Items;
                    this.cboServers.SelectedIndexChanged += new EventHandler(cboServers_SelectedIndexChanged);
                    // Typed text goes to the same handler, so a server name entered by hand is
                    // looked up just like a selected one.
                    this.cboServers.TextChanged += new EventHandler(cboServers_SelectedIndexChanged);
                    // Fills the details for the initial selection; the handler ignores its sender
                    // and args, so nulls are fine here.
                    cboServers_SelectedIndexChanged(null, null);
                }
            }
        }

        /// <summary>
        /// Clears out the server details
        /// </summary>
        private void ResetServerDetails()
        {
            // Clear out the server details
            lblVersion.Text = 
            lblAnalog.Text = 
            lblDiscrete.Text = 
            lblEvent.Text = 
            lblString.Text = 
            lblTimeRunning.Text = 
            lblStorageStartDate.Text = "-";
            // Placeholders are centered so they stand apart from real values, which the handler
            // left-aligns.
            lblTimeRunning.TextAlign = 
            lblStorageStartDate.TextAlign = 
            lblVersion.TextAlign = 
            lblAnalog.TextAlign = 
            lblDiscrete.TextAlign = 
            lblEvent.TextAlign = 
            lblString.TextAlign = ContentAlignment.MiddleCenter;
        }

        private void cboServers_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                IServerInterface server = null;

                // Find the selected server in the list of known servers
                foreach (IServerInterface svr in m_servers.Items)
                {
                    // Both names are lowered before comparing, so "HIST01" matches "hist01"; the
                    // first match wins among names that differ only in case.
                    if (cboServers.Text.ToLower().CompareTo(svr.Name.ToLower()) == 0)
                    {
                        server = svr;
                        break;
                    }
                }

                if (server != null)
                {
                    server.QuotedIdentifier = false;

                    // Retrieve the version
                    lblVersion.Text = server.SystemVersion;

                    lblVersion.TextAlign = 
                    lblAnalog.TextAlign = 
                    lblDiscrete.TextAlign = 
                    lblEvent.TextAlign = 
                    lblString.TextAlign = 
                    lblStorageStartDate.TextAlign = 
                    lblTimeRunning.TextAlign = ContentAlignment.MiddleLeft;

                    // Retrieve the count for each type of tag
                    int[] iCounts = server.CountTags(null);
                    // Slots 1, 2, 3 and 5 of the returned array map to analog, discrete, string
                    // and event. An array shorter than six throws, and the catch then resets every
                    // field.
                    lblAnalog.Text = iCounts[1].ToString();
                    lblDiscrete.Text = iCounts[2].ToString();
                    lblString.Text = iCounts[3].ToString();
                    lblEvent.Text = iCounts[5].ToString();

                    // Get the number of minutes the server has been running
                    DataView dvTemp = server.CreateDataView("SELECT 'SysMinutesRun' = Value FROM v_AnalogLive WHERE TagName = 'SysMinutesRun'");
                    // Reads the first column of the first row; an empty result throws and resets
                    // all fields, including the version already shown.
                    lblTimeRunning.Text = dvTemp[0][0].ToString();

                    // Get the time value of the first row of data
                    dvTemp = server.CreateDataView("SELECT 'Start Date' = MIN(FromDate) FROM v_HistoryBlock");
                    // If MIN returns DBNull because there are no blocks, the cast throws and all
                    // fields fall back to dashes.
                    DateTime dtStart = (DateTime) dvTemp[0].Row[0];
                    lblStorageStartDate.Text = dtStart.ToString(aaFormatUtilities.NominalDateTimeFormat);
                }
                else
                {
                    ResetServerDetails();
                }
            }
            catch (Exception ex)
            {
                // The full exception is logged, then every label is reset so no mix of fresh and
                // stale values remains.
                Logger.LogError(ex.ToString());

                ResetServerDetails();
            }
        }

        #endregion

    }
}
