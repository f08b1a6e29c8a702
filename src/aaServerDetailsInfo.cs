/*
 * Shows read-only details of a historian server in a fixed dialog. The caller creates the form,
 * which loads its layout and texts from resources in the thread's current culture, and then
 * assigns Server. The Server setter copies each server property into its read-only text box, and a
 * null server or a failing read is reported instead of thrown. On Load the form asks
 * WindowsFunction for a saved position and moves there if one is returned.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Diagnostics;
using System.Resources;
using System.Security.Permissions;
using System.Drawing;

using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;

using ElleLix.Diagnostics;

namespace ElleLix.HistClient.UI
{
    //Server Details Information Dialog
    public class aaServerDetailsInfo : System.Windows.Forms.Form
    {
        #region Constructor
        [PermissionSet(SecurityAction.Demand, Name = "Execution"),
        SecurityPermissionAttribute(SecurityAction.Assert, ControlThread = true)]
        public aaServerDetailsInfo()
        {

            // The UI culture is set to the formatting culture before InitializeComponent because
            // the ResourceManager there looks up texts and layout for CurrentUICulture.
            System.Threading.Thread.CurrentThread.CurrentUICulture =
               System.Threading.Thread.CurrentThread.CurrentCulture;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion

        #region Attributes
        /// <summary>
        /// This button is both AcceptButton and CancelButton, and its DialogResult is Cancel, so
        /// Enter, Esc and a click all close the dialog the same way.
        /// </summary>
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblServerName;
        private System.Windows.Forms.Label lblInSQLVersion;
        private System.Windows.Forms.Label lblPatchLevel;
        private System.Windows.Forms.Label lblBuild;
        private System.Windows.Forms.Label lblMachineName;
        private System.Windows.Forms.Label lblTimeZone;
        private System.Windows.Forms.Label lblSchemaVersion;
        private System.Windows.Forms.Label lblLoginID;
        private System.Windows.Forms.Label lblAccessMethod;
        private System.Windows.Forms.Label lblAuthentication;
        /// <summary>
        /// The text boxes are read-only, borderless and skipped by Tab, and only the Server setter
        /// fills them.
        /// </summary>
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.TextBox txtInSQLVersion;
        private System.Windows.Forms.TextBox txtBuild;
        private System.Windows.Forms.TextBox txtPatchLevel;
        private System.Windows.Forms.TextBox txtSchemeVersion;
        private System.Windows.Forms.TextBox txtMachineName;
        private System.Windows.Forms.TextBox txtTimeZone;
        private System.Windows.Forms.TextBox txtLoginID;
        private System.Windows.Forms.TextBox txtAccessMethod;
        private System.Windows.Forms.TextBox txtAuthentication;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion

        #region Overridden Methods

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (null != components)
                    components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        #region Handle Browsable property of Server

        /// <summary>
        /// Server is write-only and hidden from the designer, so code sets it after construction.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IServerInterface Server
        {
            set
            {
                try
                {
                    // The assignments run in order, so an exception partway through leaves the
                    // earlier boxes filled and the later ones with their resource text. For
                    // example, a value that isn't an IServerBase fails at the first cast, after
                    // the first four boxes are set.
                    if (value != null)
                    {
                        txtServer.Text = value.Name;
                        txtInSQLVersion.Text = value.RevisionNumber;
                        txtPatchLevel.Text = value.PatchLevel;
                        txtSchemeVersion.Text = value.SchemaVersion;
                        txtAccessMethod.Text = ((IServerBase)value).AccessMethod;
                        txtMachineName.Text = value.MachineName;
                        txtAuthentication.Text = ((IServerBase)value).AuthenticationMethod;
                        // The box shows the server's LoginID when the connection is not trusted or
                        // goes over HTTP. With TrustedConnection true and UseHttp false, it shows
                        // Environment.UserName, the account the client runs as.
                        if (value.TrustedConnection == false || value.UseHttp == true)
                        {
                            txtLoginID.Text = value.LoginID;
                        }
                        else
                        {
                            txtLoginID.Text = Environment.UserName;
                        }
                        txtTimeZone.Text = value.TimeZoneRegistryName;
                        txtBuild.Text = value.Build;
                    }
                    else
                    {
                        // A null value changes no box and only raises an assertion.
                        Trace.Assert(false, "Server not SET!");
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged as a warning and swallowed, so a failed property
                    // read does not reach the caller.
                    Logger.LogWarning(string.Format("Invalid Server Details : {0}", ex.Message));
                }
            }
        }
        #endregion
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(aaServerDetailsInfo));
            this.btnOK = new System.Windows.Forms.Button();
            this.lblServerName = new System.Windows.Forms.Label();
            this.lblInSQLVersion = new System.Windows.Forms.Label();
            this.lblPatchLevel = new System.Windows.Forms.Label();
            this.lblBuild = new System.Windows.Forms.Label();
            this.lblMachineName = new System.Windows.Forms.Label();
            this.lblTimeZone = new System.Windows.Forms.Label();
            this.lblSchemaVersion = new System.Windows.Forms.Label();
            this.lblLoginID = new System.Windows.Forms.Label();
            this.lblAccessMethod = new System.Windows.Forms.Label();
            this.lblAuthentication = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.txtInSQLVersion = new System.Windows.Forms.TextBox();
            this.txtBuild = new System.Windows.Forms.TextBox();
            this.txtPatchLevel = new System.Windows.Forms.TextBox();
            this.txtSchemeVersion = new System.Windows.Forms.TextBox();
            this.txtMachineName = new System.Windows.Forms.TextBox();
            this.txtTimeZone = new System.Windows.Forms.TextBox();
            this.txtLoginID = new System.Windows.Forms.TextBox();
            this.txtAccessMethod = new System.Windows.Forms.TextBox();
            this.txtAuthentication = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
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
            // lblServerName
            // 
            this.lblServerName.AccessibleDescription = resources.GetString("lblServerName.AccessibleDescription");
            this.lblServerName.AccessibleName = resources.GetString("lblServerName.AccessibleName");
            this.lblServerName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblServerName.Anchor")));
            this.lblServerName.AutoSize = ((bool)(resources.GetObject("lblServerName.AutoSize")));
            this.lblServerName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblServerName.Dock")));
            this.lblServerName.Enabled = ((bool)(resources.GetObject("lblServerName.Enabled")));
            this.lblServerName.Font = ((System.Drawing.Font)(resources.GetObject("lblServerName.Font")));
            this.lblServerName.Image = ((System.Drawing.Image)(resources.GetObject("lblServerName.Image")));
            this.lblServerName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblServerName.ImageAlign")));
            this.lblServerName.ImageIndex = ((int)(resources.GetObject("lblServerName.ImageIndex")));
            this.lblServerName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblServerName.ImeMode")));
            this.lblServerName.Location = ((System.Drawing.Point)(resources.GetObject("lblServerName.Location")));
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblServerName.RightToLeft")));
            this.lblServerName.Size = ((System.Drawing.Size)(resources.GetObject("lblServerName.Size")));
            this.lblServerName.TabIndex = ((int)(resources.GetObject("lblServerName.TabIndex")));
            this.lblServerName.Text = resources.GetString("lblServerName.Text");
            this.lblServerName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblServerName.TextAlign")));
            this.lblServerName.Visible = ((bool)(resources.GetObject("lblServerName.Visible")));
            // 
            // lblInSQLVersion
            // 
            this.lblInSQLVersion.AccessibleDescription = resources.GetString("lblInSQLVersion.AccessibleDescription");
            this.lblInSQLVersion.AccessibleName = resources.GetString("lblInSQLVersion.AccessibleName");
            this.lblInSQLVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblInSQLVersion.Anchor")));
            this.lblInSQLVersion.AutoSize = ((bool)(resources.GetObject("lblInSQLVersion.AutoSize")));
            this.lblInSQLVersion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblInSQLVersion.Dock")));
            this.lblInSQLVersion.Enabled = ((bool)(resources.GetObject("lblInSQLVersion.Enabled")));
            this.lblInSQLVersion.Font = ((System.Drawing.Font)(resources.GetObject("lblInSQLVersion.Font")));
            this.lblInSQLVersion.Image = ((System.Drawing.Image)(resources.GetObject("lblInSQLVersion.Image")));
            this.lblInSQLVersion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInSQLVersion.ImageAlign")));
            this.lblInSQLVersion.ImageIndex = ((int)(resources.GetObject("lblInSQLVersion.ImageIndex")));
            this.lblInSQLVersion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblInSQLVersion.ImeMode")));
            this.lblInSQLVersion.Location = ((System.Drawing.Point)(resources.GetObject("lblInSQLVersion.Location")));
            this.lblInSQLVersion.Name = "lblInSQLVersion";
            this.lblInSQLVersion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblInSQLVersion.RightToLeft")));
            this.lblInSQLVersion.Size = ((System.Drawing.Size)(resources.GetObject("lblInSQLVersion.Size")));
            this.lblInSQLVersion.TabIndex = ((int)(resources.GetObject("lblInSQLVersion.TabIndex")));
            this.lblInSQLVersion.Text = resources.GetString("lblInSQLVersion.Text");
            this.lblInSQLVersion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblInSQLVersion.TextAlign")));
            this.lblInSQLVersion.Visible = ((bool)(resources.GetObject("lblInSQLVersion.Visible")));
            // 
            // lblPatchLevel
            // 
            this.lblPatchLevel.AccessibleDescription = resources.GetString("lblPatchLevel.AccessibleDescription");
            this.lblPatchLevel.AccessibleName = resources.GetString("lblPatchLevel.AccessibleName");
            this.lblPatchLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPatchLevel.Anchor")));
            this.lblPatchLevel.AutoSize = ((bool)(resources.GetObject("lblPatchLevel.AutoSize")));
            this.lblPatchLevel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPatchLevel.Dock")));
            this.lblPatchLevel.Enabled = ((bool)(resources.GetObject("lblPatchLevel.Enabled")));
            this.lblPatchLevel.Font = ((System.Drawing.Font)(resources.GetObject("lblPatchLevel.Font")));
            this.lblPatchLevel.Image = ((System.Drawing.Image)(resources.GetObject("lblPatchLevel.Image")));
            this.lblPatchLevel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPatchLevel.ImageAlign")));
            this.lblPatchLevel.ImageIndex = ((int)(resources.GetObject("lblPatchLevel.ImageIndex")));
            this.lblPatchLevel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPatchLevel.ImeMode")));
            this.lblPatchLevel.Location = ((System.Drawing.Point)(resources.GetObject("lblPatchLevel.Location")));
            this.lblPatchLevel.Name = "lblPatchLevel";
            this.lblPatchLevel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPatchLevel.RightToLeft")));
            this.lblPatchLevel.Size = ((System.Drawing.Size)(resources.GetObject("lblPatchLevel.Size")));
            this.lblPatchLevel.TabIndex = ((int)(resources.GetObject("lblPatchLevel.TabIndex")));
            this.lblPatchLevel.Text = resources.GetString("lblPatchLevel.Text");
            this.lblPatchLevel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPatchLevel.TextAlign")));
            this.lblPatchLevel.Visible = ((bool)(resources.GetObject("lblPatchLevel.Visible")));
            // 
            // lblBuild
            // 
            this.lblBuild.AccessibleDescription = resources.GetString("lblBuild.AccessibleDescription");
            this.lblBuild.AccessibleName = resources.GetString("lblBuild.AccessibleName");
            this.lblBuild.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblBuild.Anchor")));
            this.lblBuild.AutoSize = ((bool)(resources.GetObject("lblBuild.AutoSize")));
            this.lblBuild.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblBuild.Dock")));
            this.lblBuild.Enabled = ((bool)(resources.GetObject("lblBuild.Enabled")));
            this.lblBuild.Font = ((System.Drawing.Font)(resources.GetObject("lblBuild.Font")));
            this.lblBuild.Image = ((System.Drawing.Image)(resources.GetObject("lblBuild.Image")));
            this.lblBuild.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBuild.ImageAlign")));
            this.lblBuild.ImageIndex = ((int)(resources.GetObject("lblBuild.ImageIndex")));
            this.lblBuild.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblBuild.ImeMode")));
            this.lblBuild.Location = ((System.Drawing.Point)(resources.GetObject("lblBuild.Location")));
            this.lblBuild.Name = "lblBuild";
            this.lblBuild.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBuild.RightToLeft")));
            this.lblBuild.Size = ((System.Drawing.Size)(resources.GetObject("lblBuild.Size")));
            this.lblBuild.TabIndex = ((int)(resources.GetObject("lblBuild.TabIndex")));
            this.lblBuild.Text = resources.GetString("lblBuild.Text");
            this.lblBuild.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBuild.TextAlign")));
            this.lblBuild.Visible = ((bool)(resources.GetObject("lblBuild.Visible")));
            // 
            // lblMachineName
            // 
            this.lblMachineName.AccessibleDescription = resources.GetString("lblMachineName.AccessibleDescription");
            this.lblMachineName.AccessibleName = resources.GetString("lblMachineName.AccessibleName");
            this.lblMachineName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMachineName.Anchor")));
            this.lblMachineName.AutoSize = ((bool)(resources.GetObject("lblMachineName.AutoSize")));
            this.lblMachineName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMachineName.Dock")));
            this.lblMachineName.Enabled = ((bool)(resources.GetObject("lblMachineName.Enabled")));
            this.lblMachineName.Font = ((System.Drawing.Font)(resources.GetObject("lblMachineName.Font")));
            this.lblMachineName.Image = ((System.Drawing.Image)(resources.GetObject("lblMachineName.Image")));
            this.lblMachineName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMachineName.ImageAlign")));
            this.lblMachineName.ImageIndex = ((int)(resources.GetObject("lblMachineName.ImageIndex")));
            this.lblMachineName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMachineName.ImeMode")));
            this.lblMachineName.Location = ((System.Drawing.Point)(resources.GetObject("lblMachineName.Location")));
            this.lblMachineName.Name = "lblMachineName";
            this.lblMachineName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMachineName.RightToLeft")));
            this.lblMachineName.Size = ((System.Drawing.Size)(resources.GetObject("lblMachineName.Size")));
            this.lblMachineName.TabIndex = ((int)(resources.GetObject("lblMachineName.TabIndex")));
            this.lblMachineName.Text = resources.GetString("lblMachineName.Text");
            this.lblMachineName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMachineName.TextAlign")));
            this.lblMachineName.Visible = ((bool)(resources.GetObject("lblMachineName.Visible")));
            // 
            // lblTimeZone
            // 
            this.lblTimeZone.AccessibleDescription = resources.GetString("lblTimeZone.AccessibleDescription");
            this.lblTimeZone.AccessibleName = resources.GetString("lblTimeZone.AccessibleName");
            this.lblTimeZone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblTimeZone.Anchor")));
            this.lblTimeZone.AutoSize = ((bool)(resources.GetObject("lblTimeZone.AutoSize")));
            this.lblTimeZone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblTimeZone.Dock")));
            this.lblTimeZone.Enabled = ((bool)(resources.GetObject("lblTimeZone.Enabled")));
            this.lblTimeZone.Font = ((System.Drawing.Font)(resources.GetObject("lblTimeZone.Font")));
            this.lblTimeZone.Image = ((System.Drawing.Image)(resources.GetObject("lblTimeZone.Image")));
            this.lblTimeZone.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTimeZone.ImageAlign")));
            this.lblTimeZone.ImageIndex = ((int)(resources.GetObject("lblTimeZone.ImageIndex")));
            this.lblTimeZone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblTimeZone.ImeMode")));
            this.lblTimeZone.Location = ((System.Drawing.Point)(resources.GetObject("lblTimeZone.Location")));
            this.lblTimeZone.Name = "lblTimeZone";
            this.lblTimeZone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblTimeZone.RightToLeft")));
            this.lblTimeZone.Size = ((System.Drawing.Size)(resources.GetObject("lblTimeZone.Size")));
            this.lblTimeZone.TabIndex = ((int)(resources.GetObject("lblTimeZone.TabIndex")));
            this.lblTimeZone.Text = resources.GetString("lblTimeZone.Text");
            this.lblTimeZone.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTimeZone.TextAlign")));
            this.lblTimeZone.Visible = ((bool)(resources.GetObject("lblTimeZone.Visible")));
            // 
            // lblSchemaVersion
            // 
            this.lblSchemaVersion.AccessibleDescription = resources.GetString("lblSchemaVersion.AccessibleDescription");
            this.lblSchemaVersion.AccessibleName = resources.GetString("lblSchemaVersion.AccessibleName");
            this.lblSchemaVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSchemaVersion.Anchor")));
            this.lblSchemaVersion.AutoSize = ((bool)(resources.GetObject("lblSchemaVersion.AutoSize")));
            this.lblSchemaVersion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSchemaVersion.Dock")));
            this.lblSchemaVersion.Enabled = ((bool)(resources.GetObject("lblSchemaVersion.Enabled")));
            this.lblSchemaVersion.Font = ((System.Drawing.Font)(resources.GetObject("lblSchemaVersion.Font")));
            this.lblSchemaVersion.Image = ((System.Drawing.Image)(resources.GetObject("lblSchemaVersion.Image")));
            this.lblSchemaVersion.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSchemaVersion.ImageAlign")));
            this.lblSchemaVersion.ImageIndex = ((int)(resources.GetObject("lblSchemaVersion.ImageIndex")));
            this.lblSchemaVersion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSchemaVersion.ImeMode")));
            this.lblSchemaVersion.Location = ((System.Drawing.Point)(resources.GetObject("lblSchemaVersion.Location")));
            this.lblSchemaVersion.Name = "lblSchemaVersion";
            this.lblSchemaVersion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSchemaVersion.RightToLeft")));
            this.lblSchemaVersion.Size = ((System.Drawing.Size)(resources.GetObject("lblSchemaVersion.Size")));
            this.lblSchemaVersion.TabIndex = ((int)(resources.GetObject("lblSchemaVersion.TabIndex")));
            this.lblSchemaVersion.Text = resources.GetString("lblSchemaVersion.Text");
            this.lblSchemaVersion.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSchemaVersion.TextAlign")));
            this.lblSchemaVersion.Visible = ((bool)(resources.GetObject("lblSchemaVersion.Visible")));
            // 
            // lblLoginID
            // 
            this.lblLoginID.AccessibleDescription = resources.GetString("lblLoginID.AccessibleDescription");
            this.lblLoginID.AccessibleName = resources.GetString("lblLoginID.AccessibleName");
            this.lblLoginID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLoginID.Anchor")));
            this.lblLoginID.AutoSize = ((bool)(resources.GetObject("lblLoginID.AutoSize")));
            this.lblLoginID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLoginID.Dock")));
            this.lblLoginID.Enabled = ((bool)(resources.GetObject("lblLoginID.Enabled")));
            this.lblLoginID.Font = ((System.Drawing.Font)(resources.GetObject("lblLoginID.Font")));
            this.lblLoginID.Image = ((System.Drawing.Image)(resources.GetObject("lblLoginID.Image")));
            this.lblLoginID.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLoginID.ImageAlign")));
            this.lblLoginID.ImageIndex = ((int)(resources.GetObject("lblLoginID.ImageIndex")));
            this.lblLoginID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLoginID.ImeMode")));
            this.lblLoginID.Location = ((System.Drawing.Point)(resources.GetObject("lblLoginID.Location")));
            this.lblLoginID.Name = "lblLoginID";
            this.lblLoginID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLoginID.RightToLeft")));
            this.lblLoginID.Size = ((System.Drawing.Size)(resources.GetObject("lblLoginID.Size")));
            this.lblLoginID.TabIndex = ((int)(resources.GetObject("lblLoginID.TabIndex")));
            this.lblLoginID.Text = resources.GetString("lblLoginID.Text");
            this.lblLoginID.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLoginID.TextAlign")));
            this.lblLoginID.Visible = ((bool)(resources.GetObject("lblLoginID.Visible")));
            // 
            // lblAccessMethod
            // 
            this.lblAccessMethod.AccessibleDescription = resources.GetString("lblAccessMethod.AccessibleDescription");
            this.lblAccessMethod.AccessibleName = resources.GetString("lblAccessMethod.AccessibleName");
            this.lblAccessMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAccessMethod.Anchor")));
            this.lblAccessMethod.AutoSize = ((bool)(resources.GetObject("lblAccessMethod.AutoSize")));
            this.lblAccessMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAccessMethod.Dock")));
            this.lblAccessMethod.Enabled = ((bool)(resources.GetObject("lblAccessMethod.Enabled")));
            this.lblAccessMethod.Font = ((System.Drawing.Font)(resources.GetObject("lblAccessMethod.Font")));
            this.lblAccessMethod.Image = ((System.Drawing.Image)(resources.GetObject("lblAccessMethod.Image")));
            this.lblAccessMethod.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAccessMethod.ImageAlign")));
            this.lblAccessMethod.ImageIndex = ((int)(resources.GetObject("lblAccessMethod.ImageIndex")));
            this.lblAccessMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAccessMethod.ImeMode")));
            this.lblAccessMethod.Location = ((System.Drawing.Point)(resources.GetObject("lblAccessMethod.Location")));
            this.lblAccessMethod.Name = "lblAccessMethod";
            this.lblAccessMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAccessMethod.RightToLeft")));
            this.lblAccessMethod.Size = ((System.Drawing.Size)(resources.GetObject("lblAccessMethod.Size")));
            this.lblAccessMethod.TabIndex = ((int)(resources.GetObject("lblAccessMethod.TabIndex")));
            this.lblAccessMethod.Text = resources.GetString("lblAccessMethod.Text");
            this.lblAccessMethod.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAccessMethod.TextAlign")));
            this.lblAccessMethod.Visible = ((bool)(resources.GetObject("lblAccessMethod.Visible")));
            // 
            // lblAuthentication
            // 
            this.lblAuthentication.AccessibleDescription = resources.GetString("lblAuthentication.AccessibleDescription");
            this.lblAuthentication.AccessibleName = resources.GetString("lblAuthentication.AccessibleName");
            this.lblAuthentication.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAuthentication.Anchor")));
            this.lblAuthentication.AutoSize = ((bool)(resources.GetObject("lblAuthentication.AutoSize")));
            this.lblAuthentication.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAuthentication.Dock")));
            this.lblAuthentication.Enabled = ((bool)(resources.GetObject("lblAuthentication.Enabled")));
            this.lblAuthentication.Font = ((System.Drawing.Font)(resources.GetObject("lblAuthentication.Font")));
            this.lblAuthentication.Image = ((System.Drawing.Image)(resources.GetObject("lblAuthentication.Image")));
            this.lblAuthentication.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAuthentication.ImageAlign")));
            this.lblAuthentication.ImageIndex = ((int)(resources.GetObject("lblAuthentication.ImageIndex")));
            this.lblAuthentication.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAuthentication.ImeMode")));
            this.lblAuthentication.Location = ((System.Drawing.Point)(resources.GetObject("lblAuthentication.Location")));
            this.lblAuthentication.Name = "lblAuthentication";
            this.lblAuthentication.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAuthentication.RightToLeft")));
            this.lblAuthentication.Size = ((System.Drawing.Size)(resources.GetObject("lblAuthentication.Size")));
            this.lblAuthentication.TabIndex = ((int)(resources.GetObject("lblAuthentication.TabIndex")));
            this.lblAuthentication.Text = resources.GetString("lblAuthentication.Text");
            this.lblAuthentication.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAuthentication.TextAlign")));
            this.lblAuthentication.Visible = ((bool)(resources.GetObject("lblAuthentication.Visible")));
            // 
            // txtServer
            // 
            this.txtServer.AccessibleDescription = resources.GetString("txtServer.AccessibleDescription");
            this.txtServer.AccessibleName = resources.GetString("txtServer.AccessibleName");
            this.txtServer.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtServer.Anchor")));
            this.txtServer.AutoSize = ((bool)(resources.GetObject("txtServer.AutoSize")));
            this.txtServer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtServer.BackgroundImage")));
            this.txtServer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtServer.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtServer.Dock")));
            this.txtServer.Enabled = ((bool)(resources.GetObject("txtServer.Enabled")));
            this.txtServer.Font = ((System.Drawing.Font)(resources.GetObject("txtServer.Font")));
            this.txtServer.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtServer.ImeMode")));
            this.txtServer.Location = ((System.Drawing.Point)(resources.GetObject("txtServer.Location")));
            this.txtServer.MaxLength = ((int)(resources.GetObject("txtServer.MaxLength")));
            this.txtServer.Multiline = ((bool)(resources.GetObject("txtServer.Multiline")));
            this.txtServer.Name = "txtServer";
            this.txtServer.PasswordChar = ((char)(resources.GetObject("txtServer.PasswordChar")));
            this.txtServer.ReadOnly = true;
            this.txtServer.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtServer.RightToLeft")));
            this.txtServer.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtServer.ScrollBars")));
            this.txtServer.Size = ((System.Drawing.Size)(resources.GetObject("txtServer.Size")));
            this.txtServer.TabIndex = ((int)(resources.GetObject("txtServer.TabIndex")));
            this.txtServer.TabStop = false;
            this.txtServer.Text = resources.GetString("txtServer.Text");
            this.txtServer.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtServer.TextAlign")));
            this.txtServer.Visible = ((bool)(resources.GetObject("txtServer.Visible")));
            this.txtServer.WordWrap = ((bool)(resources.GetObject("txtServer.WordWrap")));
            // 
            // txtInSQLVersion
            // 
            this.txtInSQLVersion.AccessibleDescription = resources.GetString("txtInSQLVersion.AccessibleDescription");
            this.txtInSQLVersion.AccessibleName = resources.GetString("txtInSQLVersion.AccessibleName");
            this.txtInSQLVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtInSQLVersion.Anchor")));
            this.txtInSQLVersion.AutoSize = ((bool)(resources.GetObject("txtInSQLVersion.AutoSize")));
            this.txtInSQLVersion.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtInSQLVersion.BackgroundImage")));
            this.txtInSQLVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInSQLVersion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtInSQLVersion.Dock")));
            this.txtInSQLVersion.Enabled = ((bool)(resources.GetObject("txtInSQLVersion.Enabled")));
            this.txtInSQLVersion.Font = ((System.Drawing.Font)(resources.GetObject("txtInSQLVersion.Font")));
            this.txtInSQLVersion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtInSQLVersion.ImeMode")));
            this.txtInSQLVersion.Location = ((System.Drawing.Point)(resources.GetObject("txtInSQLVersion.Location")));
            this.txtInSQLVersion.MaxLength = ((int)(resources.GetObject("txtInSQLVersion.MaxLength")));
            this.txtInSQLVersion.Multiline = ((bool)(resources.GetObject("txtInSQLVersion.Multiline")));
            this.txtInSQLVersion.Name = "txtInSQLVersion";
            this.txtInSQLVersion.PasswordChar = ((char)(resources.GetObject("txtInSQLVersion.PasswordChar")));
            this.txtInSQLVersion.ReadOnly = true;
            this.txtInSQLVersion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtInSQLVersion.RightToLeft")));
            this.txtInSQLVersion.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtInSQLVersion.ScrollBars")));
            this.txtInSQLVersion.Size = ((System.Drawing.Size)(resources.GetObject("txtInSQLVersion.Size")));
            this.txtInSQLVersion.TabIndex = ((int)(resources.GetObject("txtInSQLVersion.TabIndex")));
            this.txtInSQLVersion.TabStop = false;
            this.txtInSQLVersion.Text = resources.GetString("txtInSQLVersion.Text");
            this.txtInSQLVersion.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtInSQLVersion.TextAlign")));
            this.txtInSQLVersion.Visible = ((bool)(resources.GetObject("txtInSQLVersion.Visible")));
            this.txtInSQLVersion.WordWrap = ((bool)(resources.GetObject("txtInSQLVersion.WordWrap")));
            // 
            // txtBuild
            // 
            this.txtBuild.AccessibleDescription = resources.GetString("txtBuild.AccessibleDescription");
            this.txtBuild.AccessibleName = resources.GetString("txtBuild.AccessibleName");
            this.txtBuild.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtBuild.Anchor")));
            this.txtBuild.AutoSize = ((bool)(resources.GetObject("txtBuild.AutoSize")));
            this.txtBuild.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtBuild.BackgroundImage")));
            this.txtBuild.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBuild.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtBuild.Dock")));
            this.txtBuild.Enabled = ((bool)(resources.GetObject("txtBuild.Enabled")));
            this.txtBuild.Font = ((System.Drawing.Font)(resources.GetObject("txtBuild.Font")));
            this.txtBuild.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtBuild.ImeMode")));
            this.txtBuild.Location = ((System.Drawing.Point)(resources.GetObject("txtBuild.Location")));
            this.txtBuild.MaxLength = ((int)(resources.GetObject("txtBuild.MaxLength")));
            this.txtBuild.Multiline = ((bool)(resources.GetObject("txtBuild.Multiline")));
            this.txtBuild.Name = "txtBuild";
            this.txtBuild.PasswordChar = ((char)(resources.GetObject("txtBuild.PasswordChar")));
            this.txtBuild.ReadOnly = true;
            this.txtBuild.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtBuild.RightToLeft")));
            this.txtBuild.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtBuild.ScrollBars")));
            this.txtBuild.Size = ((System.Drawing.Size)(resources.GetObject("txtBuild.Size")));
            this.txtBuild.TabIndex = ((int)(resources.GetObject("txtBuild.TabIndex")));
            this.txtBuild.TabStop = false;
            this.txtBuild.Text = resources.GetString("txtBuild.Text");
            this.txtBuild.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtBuild.TextAlign")));
            this.txtBuild.Visible = ((bool)(resources.GetObject("txtBuild.Visible")));
            this.txtBuild.WordWrap = ((bool)(resources.GetObject("txtBuild.WordWrap")));
            // 
            // txtPatchLevel
            // 
            this.txtPatchLevel.AccessibleDescription = resources.GetString("txtPatchLevel.AccessibleDescription");
            this.txtPatchLevel.AccessibleName = resources.GetString("txtPatchLevel.AccessibleName");
            this.txtPatchLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPatchLevel.Anchor")));
            this.txtPatchLevel.AutoSize = ((bool)(resources.GetObject("txtPatchLevel.AutoSize")));
            this.txtPatchLevel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPatchLevel.BackgroundImage")));
            this.txtPatchLevel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPatchLevel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPatchLevel.Dock")));
            this.txtPatchLevel.Enabled = ((bool)(resources.GetObject("txtPatchLevel.Enabled")));
            this.txtPatchLevel.Font = ((System.Drawing.Font)(resources.GetObject("txtPatchLevel.Font")));
            this.txtPatchLevel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPatchLevel.ImeMode")));
            this.txtPatchLevel.Location = ((System.Drawing.Point)(resources.GetObject("txtPatchLevel.Location")));
            this.txtPatchLevel.MaxLength = ((int)(resources.GetObject("txtPatchLevel.MaxLength")));
            this.txtPatchLevel.Multiline = ((bool)(resources.GetObject("txtPatchLevel.Multiline")));
            this.txtPatchLevel.Name = "txtPatchLevel";
            this.txtPatchLevel.PasswordChar = ((char)(resources.GetObject("txtPatchLevel.PasswordChar")));
            this.txtPatchLevel.ReadOnly = true;
            this.txtPatchLevel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPatchLevel.RightToLeft")));
            this.txtPatchLevel.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtPatchLevel.ScrollBars")));
            this.txtPatchLevel.Size = ((System.Drawing.Size)(resources.GetObject("txtPatchLevel.Size")));
            this.txtPatchLevel.TabIndex = ((int)(resources.GetObject("txtPatchLevel.TabIndex")));
            this.txtPatchLevel.TabStop = false;
            this.txtPatchLevel.Text = resources.GetString("txtPatchLevel.Text");
            this.txtPatchLevel.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtPatchLevel.TextAlign")));
            this.txtPatchLevel.Visible = ((bool)(resources.GetObject("txtPatchLevel.Visible")));
            this.txtPatchLevel.WordWrap = ((bool)(resources.GetObject("txtPatchLevel.WordWrap")));
            // 
            // txtSchemeVersion
            // 
            this.txtSchemeVersion.AccessibleDescription = resources.GetString("txtSchemeVersion.AccessibleDescription");
            this.txtSchemeVersion.AccessibleName = resources.GetString("txtSchemeVersion.AccessibleName");
            this.txtSchemeVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtSchemeVersion.Anchor")));
            this.txtSchemeVersion.AutoSize = ((bool)(resources.GetObject("txtSchemeVersion.AutoSize")));
            this.txtSchemeVersion.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtSchemeVersion.BackgroundImage")));
            this.txtSchemeVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSchemeVersion.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtSchemeVersion.Dock")));
            this.txtSchemeVersion.Enabled = ((bool)(resources.GetObject("txtSchemeVersion.Enabled")));
            this.txtSchemeVersion.Font = ((System.Drawing.Font)(resources.GetObject("txtSchemeVersion.Font")));
            this.txtSchemeVersion.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtSchemeVersion.ImeMode")));
            this.txtSchemeVersion.Location = ((System.Drawing.Point)(resources.GetObject("txtSchemeVersion.Location")));
            this.txtSchemeVersion.MaxLength = ((int)(resources.GetObject("txtSchemeVersion.MaxLength")));
            this.txtSchemeVersion.Multiline = ((bool)(resources.GetObject("txtSchemeVersion.Multiline")));
            this.txtSchemeVersion.Name = "txtSchemeVersion";
            this.txtSchemeVersion.PasswordChar = ((char)(resources.GetObject("txtSchemeVersion.PasswordChar")));
            this.txtSchemeVersion.ReadOnly = true;
            this.txtSchemeVersion.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtSchemeVersion.RightToLeft")));
            this.txtSchemeVersion.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtSchemeVersion.ScrollBars")));
            this.txtSchemeVersion.Size = ((System.Drawing.Size)(resources.GetObject("txtSchemeVersion.Size")));
            this.txtSchemeVersion.TabIndex = ((int)(resources.GetObject("txtSchemeVersion.TabIndex")));
            this.txtSchemeVersion.TabStop = false;
            this.txtSchemeVersion.Text = resources.GetString("txtSchemeVersion.Text");
            this.txtSchemeVersion.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtSchemeVersion.TextAlign")));
            this.txtSchemeVersion.Visible = ((bool)(resources.GetObject("txtSchemeVersion.Visible")));
            this.txtSchemeVersion.WordWrap = ((bool)(resources.GetObject("txtSchemeVersion.WordWrap")));
            // 
            // txtMachineName
            // 
            this.txtMachineName.AccessibleDescription = resources.GetString("txtMachineName.AccessibleDescription");
            this.txtMachineName.AccessibleName = resources.GetString("txtMachineName.AccessibleName");
            this.txtMachineName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtMachineName.Anchor")));
            this.txtMachineName.AutoSize = ((bool)(resources.GetObject("txtMachineName.AutoSize")));
            this.txtMachineName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtMachineName.BackgroundImage")));
            this.txtMachineName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMachineName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtMachineName.Dock")));
            this.txtMachineName.Enabled = ((bool)(resources.GetObject("txtMachineName.Enabled")));
            this.txtMachineName.Font = ((System.Drawing.Font)(resources.GetObject("txtMachineName.Font")));
            this.txtMachineName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtMachineName.ImeMode")));
            this.txtMachineName.Location = ((System.Drawing.Point)(resources.GetObject("txtMachineName.Location")));
            this.txtMachineName.MaxLength = ((int)(resources.GetObject("txtMachineName.MaxLength")));
            this.txtMachineName.Multiline = ((bool)(resources.GetObject("txtMachineName.Multiline")));
            this.txtMachineName.Name = "txtMachineName";
            this.txtMachineName.PasswordChar = ((char)(resources.GetObject("txtMachineName.PasswordChar")));
            this.txtMachineName.ReadOnly = true;
            this.txtMachineName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtMachineName.RightToLeft")));
            this.txtMachineName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtMachineName.ScrollBars")));
            this.txtMachineName.Size = ((System.Drawing.Size)(resources.GetObject("txtMachineName.Size")));
            this.txtMachineName.TabIndex = ((int)(resources.GetObject("txtMachineName.TabIndex")));
            this.txtMachineName.TabStop = false;
            this.txtMachineName.Text = resources.GetString("txtMachineName.Text");
            this.txtMachineName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtMachineName.TextAlign")));
            this.txtMachineName.Visible = ((bool)(resources.GetObject("txtMachineName.Visible")));
            this.txtMachineName.WordWrap = ((bool)(resources.GetObject("txtMachineName.WordWrap")));
            // 
            // txtTimeZone
            // 
            this.txtTimeZone.AccessibleDescription = resources.GetString("txtTimeZone.AccessibleDescription");
            this.txtTimeZone.AccessibleName = resources.GetString("txtTimeZone.AccessibleName");
            this.txtTimeZone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtTimeZone.Anchor")));
            this.txtTimeZone.AutoSize = ((bool)(resources.GetObject("txtTimeZone.AutoSize")));
            this.txtTimeZone.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtTimeZone.BackgroundImage")));
            this.txtTimeZone.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTimeZone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtTimeZone.Dock")));
            this.txtTimeZone.Enabled = ((bool)(resources.GetObject("txtTimeZone.Enabled")));
            this.txtTimeZone.Font = ((System.Drawing.Font)(resources.GetObject("txtTimeZone.Font")));
            this.txtTimeZone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtTimeZone.ImeMode")));
            this.txtTimeZone.Location = ((System.Drawing.Point)(resources.GetObject("txtTimeZone.Location")));
            this.txtTimeZone.MaxLength = ((int)(resources.GetObject("txtTimeZone.MaxLength")));
            this.txtTimeZone.Multiline = ((bool)(resources.GetObject("txtTimeZone.Multiline")));
            this.txtTimeZone.Name = "txtTimeZone";
            this.txtTimeZone.PasswordChar = ((char)(resources.GetObject("txtTimeZone.PasswordChar")));
            this.txtTimeZone.ReadOnly = true;
            this.txtTimeZone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtTimeZone.RightToLeft")));
            this.txtTimeZone.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtTimeZone.ScrollBars")));
            this.txtTimeZone.Size = ((System.Drawing.Size)(resources.GetObject("txtTimeZone.Size")));
            this.txtTimeZone.TabIndex = ((int)(resources.GetObject("txtTimeZone.TabIndex")));
            this.txtTimeZone.TabStop = false;
            this.txtTimeZone.Text = resources.GetString("txtTimeZone.Text");
            this.txtTimeZone.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtTimeZone.TextAlign")));
            this.txtTimeZone.Visible = ((bool)(resources.GetObject("txtTimeZone.Visible")));
            this.txtTimeZone.WordWrap = ((bool)(resources.GetObject("txtTimeZone.WordWrap")));
            // 
            // txtLoginID
            // 
            this.txtLoginID.AccessibleDescription = resources.GetString("txtLoginID.AccessibleDescription");
            this.txtLoginID.AccessibleName = resources.GetString("txtLoginID.AccessibleName");
            this.txtLoginID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtLoginID.Anchor")));
            this.txtLoginID.AutoSize = ((bool)(resources.GetObject("txtLoginID.AutoSize")));
            this.txtLoginID.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtLoginID.BackgroundImage")));
            this.txtLoginID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLoginID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtLoginID.Dock")));
            this.txtLoginID.Enabled = ((bool)(resources.GetObject("txtLoginID.Enabled")));
            this.txtLoginID.Font = ((System.Drawing.Font)(resources.GetObject("txtLoginID.Font")));
            this.txtLoginID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtLoginID.ImeMode")));
            this.txtLoginID.Location = ((System.Drawing.Point)(resources.GetObject("txtLoginID.Location")));
            this.txtLoginID.MaxLength = ((int)(resources.GetObject("txtLoginID.MaxLength")));
            this.txtLoginID.Multiline = ((bool)(resources.GetObject("txtLoginID.Multiline")));
            this.txtLoginID.Name = "txtLoginID";
            this.txtLoginID.PasswordChar = ((char)(resources.GetObject("txtLoginID.PasswordChar")));
            this.txtLoginID.ReadOnly = true;
            this.txtLoginID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtLoginID.RightToLeft")));
            this.txtLoginID.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtLoginID.ScrollBars")));
            this.txtLoginID.Size = ((System.Drawing.Size)(resources.GetObject("txtLoginID.Size")));
            this.txtLoginID.TabIndex = ((int)(resources.GetObject("txtLoginID.TabIndex")));
            this.txtLoginID.TabStop = false;
            this.txtLoginID.Text = resources.GetString("txtLoginID.Text");
            this.txtLoginID.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtLoginID.TextAlign")));
            this.txtLoginID.Visible = ((bool)(resources.GetObject("txtLoginID.Visible")));
            this.txtLoginID.WordWrap = ((bool)(resources.GetObject("txtLoginID.WordWrap")));
            // 
            // txtAccessMethod
            // 
            this.txtAccessMethod.AccessibleDescription = resources.GetString("txtAccessMethod.AccessibleDescription");
            this.txtAccessMethod.AccessibleName = resources.GetString("txtAccessMethod.AccessibleName");
            this.txtAccessMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtAccessMethod.Anchor")));
            this.txtAccessMethod.AutoSize = ((bool)(resources.GetObject("txtAccessMethod.AutoSize")));
            this.txtAccessMethod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtAccessMethod.BackgroundImage")));
            this.txtAccessMethod.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAccessMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtAccessMethod.Dock")));
            this.txtAccessMethod.Enabled = ((bool)(resources.GetObject("txtAccessMethod.Enabled")));
            this.txtAccessMethod.Font = ((System.Drawing.Font)(resources.GetObject("txtAccessMethod.Font")));
            this.txtAccessMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtAccessMethod.ImeMode")));
            this.txtAccessMethod.Location = ((System.Drawing.Point)(resources.GetObject("txtAccessMethod.Location")));
            this.txtAccessMethod.MaxLength = ((int)(resources.GetObject("txtAccessMethod.MaxLength")));
            this.txtAccessMethod.Multiline = ((bool)(resources.GetObject("txtAccessMethod.Multiline")));
            this.txtAccessMethod.Name = "txtAccessMethod";
            this.txtAccessMethod.PasswordChar = ((char)(resources.GetObject("txtAccessMethod.PasswordChar")));
            this.txtAccessMethod.ReadOnly = true;
            this.txtAccessMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtAccessMethod.RightToLeft")));
            this.txtAccessMethod.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtAccessMethod.ScrollBars")));
            this.txtAccessMethod.Size = ((System.Drawing.Size)(resources.GetObject("txtAccessMethod.Size")));
            this.txtAccessMethod.TabIndex = ((int)(resources.GetObject("txtAccessMethod.TabIndex")));
            this.txtAccessMethod.TabStop = false;
            this.txtAccessMethod.Text = resources.GetString("txtAccessMethod.Text");
            this.txtAccessMethod.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtAccessMethod.TextAlign")));
            this.txtAccessMethod.Visible = ((bool)(resources.GetObject("txtAccessMethod.Visible")));
            this.txtAccessMethod.WordWrap = ((bool)(resources.GetObject("txtAccessMethod.WordWrap")));
            // 
            // txtAuthentication
            // 
            this.txtAuthentication.AccessibleDescription = resources.GetString("txtAuthentication.AccessibleDescription");
            this.txtAuthentication.AccessibleName = resources.GetString("txtAuthentication.AccessibleName");
            this.txtAuthentication.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtAuthentication.Anchor")));
            this.txtAuthentication.AutoSize = ((bool)(resources.GetObject("txtAuthentication.AutoSize")));
            this.txtAuthentication.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtAuthentication.BackgroundImage")));
            this.txtAuthentication.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAuthentication.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtAuthentication.Dock")));
            this.txtAuthentication.Enabled = ((bool)(resources.GetObject("txtAuthentication.Enabled")));
            this.txtAuthentication.Font = ((System.Drawing.Font)(resources.GetObject("txtAuthentication.Font")));
            this.txtAuthentication.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtAuthentication.ImeMode")));
            this.txtAuthentication.Location = ((System.Drawing.Point)(resources.GetObject("txtAuthentication.Location")));
            this.txtAuthentication.MaxLength = ((int)(resources.GetObject("txtAuthentication.MaxLength")));
            this.txtAuthentication.Multiline = ((bool)(resources.GetObject("txtAuthentication.Multiline")));
            this.txtAuthentication.Name = "txtAuthentication";
            this.txtAuthentication.PasswordChar = ((char)(resources.GetObject("txtAuthentication.PasswordChar")));
            this.txtAuthentication.ReadOnly = true;
            this.txtAuthentication.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtAuthentication.RightToLeft")));
            this.txtAuthentication.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtAuthentication.ScrollBars")));
            this.txtAuthentication.Size = ((System.Drawing.Size)(resources.GetObject("txtAuthentication.Size")));
            this.txtAuthentication.TabIndex = ((int)(resources.GetObject("txtAuthentication.TabIndex")));
            this.txtAuthentication.TabStop = false;
            this.txtAuthentication.Text = resources.GetString("txtAuthentication.Text");
            this.txtAuthentication.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtAuthentication.TextAlign")));
            this.txtAuthentication.Visible = ((bool)(resources.GetObject("txtAuthentication.Visible")));
            this.txtAuthentication.WordWrap = ((bool)(resources.GetObject("txtAuthentication.WordWrap")));
            // 
            // aaServerDetailsInfo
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
            this.Controls.Add(this.txtAccessMethod);
            this.Controls.Add(this.txtAuthentication);
            this.Controls.Add(this.txtTimeZone);
            this.Controls.Add(this.txtLoginID);
            this.Controls.Add(this.txtSchemeVersion);
            this.Controls.Add(this.txtMachineName);
            this.Controls.Add(this.txtBuild);
            this.Controls.Add(this.txtPatchLevel);
            this.Controls.Add(this.txtInSQLVersion);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.lblAuthentication);
            this.Controls.Add(this.lblAccessMethod);
            this.Controls.Add(this.lblLoginID);
            this.Controls.Add(this.lblSchemaVersion);
            this.Controls.Add(this.lblTimeZone);
            this.Controls.Add(this.lblMachineName);
            this.Controls.Add(this.lblBuild);
            this.Controls.Add(this.lblPatchLevel);
            this.Controls.Add(this.lblInSQLVersion);
            this.Controls.Add(this.lblServerName);
            this.Controls.Add(this.btnOK);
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
            this.Name = "aaServerDetailsInfo";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Load += new System.EventHandler(this.aaServerDetailsInfo_Load);
            this.ResumeLayout(false);
        }
        #endregion

        private void aaServerDetailsInfo_Load(object sender, EventArgs e)
        {
              int X, Y;
              // A return of 1 means saved coordinates exist, and Manual makes the form take X and
              // Y as given. Any other result keeps the StartPosition from resources.
              if (WindowsFunction.GetFormStartPosition(out X, out Y) == 1)
              {
                  this.StartPosition = FormStartPosition.Manual;
                  this.Location = new Point(X, Y);
              }
        }
    }
}
