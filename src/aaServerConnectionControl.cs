/*
 * A WinForms user control that edits the connection settings for one historian server: the server
 * name, the transport (direct SQL or HTTP with a base URL), the login type, the password and two
 * timeouts. Settings come in through the Server setter from an IServerInterface and go back out
 * through CopyTo. Most getters read straight from the child controls, so the controls hold the
 * state. Every edit handler ends in FireChangedEvent, which raises OnChanged. The radio-button
 * handlers call UpdateSQLLoginControls and UpdateLoginControls, which enable or check login
 * options based on HTTP mode, SSO license mode, aaServersConfigurator flags and the private fields
 * isOnPremise, isManagedAccountSelected and previousChoice. The password is kept in a SecureString
 * that is edited key by key, while the text box shows only asterisks.
 */
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;
using Historian.AIM.Manager.Helper;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

namespace ElleLix.HistClient.UI
{
    [ComVisible(false)]
    [Guid("40333A3F-E38A-419a-8514-D2A36FBC456E")]
    public class aaServerConnectionControl : UserControl
    {
        #region Enums
        /// <summary>
        /// Stored in previousChoice so that Trusted or SQL login can be restored when the transport
        /// switches from HTTP back to SQL. Only eltTrusted and eltSQL are ever assigned, and the
        /// field's default is eltTrusted.
        /// </summary>
        private enum LoginType
        {
            eltTrusted = 0,
            eltSQL = 1,
            eltManaged = 2,
            eltAIM = 3
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the aaServerConnectionControl class.
        /// </summary>
        [SecurityPermission(SecurityAction.Assert, ControlThread = true)]
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        public aaServerConnectionControl()
        {
            // Runs before InitializeComponent so that ApplyResources loads resources for the
            // thread's formatting culture.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            txtLoginID.Text = aaServerConstants.DEFAULTUSERNAME;
            txtPassword.Text = aaServerConstants.DEFAULTPASSWORD;
            rdoLoginTrusted.Checked = aaServerConstants.DEFAULTUSETRUSTEDCONNECTION;

            // Starts on SQL transport with trusted login. Managed and AIM login stay disabled
            // until UpdateLoginControls turns them on for HTTP.
            rdoUseHTTP.Checked = false;
            rdoUseSQL.Checked = true;
            rdoLoginTrusted.Checked = true;
            rdoLoginManaged.Enabled = false;
            rdoLoginAIM.Enabled = false;
            // True only when the license mode is AuthenticationAndGateway. UpdateLoginControls
            // reads this field to decide which HTTP login options to enable.
            IsSSOEnabled = SSOConfigurationHelper.GetLicenseMode() == LicenseModeEnum.AuthenticationAndGateway;
            // With no configured servers and b_AuthToken set, the control opens on HTTP with AIM
            // login. Checking rdoUseHTTP raises rdoUseHttpCheckedChanged, so UpdateLoginControls
            // runs first, and the assignments below then take precedence over its results.
            if (aaServersConfigurator.i_ServerCount == 0 && aaServersConfigurator.b_AuthToken)
            {
                rdoUseHTTP.Checked = true;
                rdoLoginAIM.Checked = true;
                rdoLoginAIM.Enabled = true;
                rdoLoginSQL.Enabled = false;
                rdoLoginTrusted.Enabled = true;
            }
            // Sets the default before any URL is parsed. Reading BaseURL later overwrites this
            // value with the path taken from the URL text.
            VirtualDirectoryName = aaServerConstants.DEFAULTVIRTUALDIRECTORYNAME;
            aaUtilities.HookNumericUpDown(this);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether to enable AIMSSO if available or not
        /// </summary>
        public bool AIMSSOEnabled
        {
            get
            {
                return rdoLoginAIM.Checked;
            }
            set
            {
                rdoLoginAIM.Checked = value;
            }
        }
        /// <summary>
        /// Setting this to true raises rdoLoginManaged_CheckedChanged, which goes through
        /// rdoLoginTypeChanged. That handler sets this property again, but a radio button raises
        /// CheckedChanged only when its value actually changes, so the calls do not loop.
        /// </summary>
        public bool IsManagedConnection
        {
            get
            {
                return rdoLoginManaged.Checked;
            }
            set
            {
                rdoLoginManaged.Checked = value;
            }
        }
        /// <summary>
        /// Changes only the flag that UpdateLoginControls reads, so a new value affects the login
        /// options only after the next transport switch.
        /// </summary>
        public bool SSOEnabled { get { return IsSSOEnabled; } set { IsSSOEnabled = value; } }
        /// <summary>
        /// Gets or sets a string containing the base URL address of the server.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string BaseURL
        {
            get
            {
                string baseURL = txtBaseURL.Text.Trim();
                if (string.IsNullOrWhiteSpace(baseURL)) return string.Empty;

                Uri url;
                if (!Uri.TryCreate(baseURL, UriKind.Absolute, out url)) return baseURL;
                baseURL = url.PathAndQuery;
                if (string.IsNullOrWhiteSpace(baseURL))
                {
                    baseURL = aaServerConstants.DEFAULTVIRTUALDIRECTORYNAME;
                }
                if (baseURL.StartsWith("/", StringComparison.OrdinalIgnoreCase))
                {
                    baseURL = baseURL.Substring(1);
                }
                if (string.IsNullOrWhiteSpace(baseURL)) baseURL = aaServerConstants.DEFAULTVIRTUALDIRECTORYNAME;
                VirtualDirectoryName = baseURL;

                return url.GetLeftPart(UriPartial.Authority);
            }

            set
            {
                // Stores the full URL as given, and the getter splits it again on each read.
                // Changing the text raises OnChanged through TxtBaseUrlTextChanged.
                txtBaseURL.Text = value.Trim();
            }
        }

        /// <summary>
        /// Gets or sets the connection timeout value (in seconds).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ConnectionTimeout
        {
            get
            {
                // The value is cast from the NumericUpDown's decimal. The designer sets a Maximum
                // of 600 and leaves the Minimum at its default of 0, and NumericUpDown throws
                // ArgumentOutOfRangeException when given a value outside that range.
                return (int)nudConnectionTimeout.Value;
            }

            set
            {
                nudConnectionTimeout.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the Domain used for MC interop relaying
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Domain
        {
            get
            {
                // There is no input control for this value, so it lives only in domainName and is
                // trimmed when set.
                return domainName;
            }
            set
            {
                domainName = value.Trim();
            }
        }

        /// <summary>
        /// Gets or sets the login id.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string LoginID
        {
            get
            {
                return txtLoginID.Text.Trim();
            }

            set
            {
                // A null value clears the field rather than throwing.
                txtLoginID.Text = (value != null) ? value.Trim() : string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the login password.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SecureString Password
        {
            // Returns the same SecureString instance that the key handlers edit, so callers see
            // later keystrokes.
            get { return _secureString; }
            set
            {
                // The assigned instance may be read-only. The edit methods call Copy before
                // changing it, so later edits never modify the caller's object.
                _secureString = value;
                // Only the length is shown. Replacing the text raises TxtPasswordTextChanged and
                // therefore OnChanged.
                txtPassword.Text = new string('*', _secureString.Length);
            }
        }

        /// <summary>
        /// Gets or sets the query timeout value (in seconds).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int QueryTimeout
        {
            get
            {
                // Same range and cast as ConnectionTimeout: a maximum of 600 and a default minimum
                // of 0.
                return (int)nudQueryTimeout.Value;
            }

            set
            {
                nudQueryTimeout.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to remember the login password for the session.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RememberPassword
        {
            get
            {
                return chkRememberPassword.Checked;
            }

            set
            {
                chkRememberPassword.Checked = value;
            }
        }

        /// <summary>
        /// True if the user is using a RTT history block ProTool..
        /// </summary>
        [Browsable(false)]
        public bool RttMode
        {
            get
            {
                return rttMode;
            }

            set
            {
                // Only disables the HTTP radio button and does not uncheck it. A control already
                // set to HTTP stays on HTTP.
                rttMode = value;
                rdoUseHTTP.Enabled = !rttMode;
            }
        }

        /// <summary>
        /// Server is the proxy that must implement the IServerInterface interface.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IServerInterface Server
        {
            // The order of assignments matters here. TrustedConnection sets previousChoice before
            // UseHTTP runs UpdateLoginControls, which can restore that choice. BaseURL is assigned
            // before VirtualDirectoryName, so the explicit directory name wins over any path
            // parsed later. AIMSSOEnabled and IsManagedConnection come last, after UseHTTP has
            // enabled their radio buttons.
            set
            {
                if (value != null)
                {
                    ServerName = value.Name;
                    TrustedConnection = value.TrustedConnection;
                    LoginID = value.LoginID;
                    Password = value.Password;
                    RememberPassword = value.RetainPassword;
                    ConnectionTimeout = value.LoginTimeout;
                    QueryTimeout = value.QueryTimeout;
                    UseHTTP = value.UseHttp;
                    BaseURL = value.BaseURLAddress;
                    VirtualDirectoryName = value.VirtualDirectoryName;
                    Domain = value.Domain;
                    AIMSSOEnabled = value.AIMSSOEnabled;
                    IsManagedConnection = value.IsManagedConnection;
                }
                else
                {
                    // Resets the fields to defaults that match the designer's initial values: 5
                    // seconds to connect and 120 to query. AIMSSOEnabled and IsManagedConnection
                    // are left as they are.
                    ServerName = string.Empty;
                    TrustedConnection = aaServerConstants.DEFAULTUSETRUSTEDCONNECTION;
                    LoginID = aaServerConstants.DEFAULTUSERNAME;
                    Password = aaUtilities.StringToSecureConvt(aaServerConstants.DEFAULTPASSWORD);
                    RememberPassword = true;
                    ConnectionTimeout = 5;
                    QueryTimeout = 120;
                    UseHTTP = false;
                    BaseURL = aaServerConstants.DEFAULTBASEURLADDRESS;
                    VirtualDirectoryName = aaServerConstants.DEFAULTVIRTUALDIRECTORYNAME;
                    Domain = string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the server.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ServerName
        {
            get
            {
                // The text box uses CharacterCasing.Upper, so the name is returned in upper case
                // whatever the user typed.
                return txtServerName.Text.Trim();
            }

            set
            {
                txtServerName.Text = value.Trim();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to that the current windows user should be used to login.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TrustedConnection
        {
            get
            {
                return rdoLoginTrusted.Checked;
            }

            // Records the choice in previousChoice so that UpdateLoginControls can restore it when
            // the transport leaves HTTP.
            set
            {
                if (value)
                {
                    previousChoice = LoginType.eltTrusted;
                }
                else
                {
                    previousChoice = LoginType.eltSQL;
                }
                rdoLoginTrusted.Checked = value;
                rdoLoginSQL.Checked = !value;
                // Radio buttons in grpAuthenticationInfo check and uncheck each other. Under HTTP,
                // a false value therefore ends with AIM checked instead of SQL.
                if (UseHTTP)
                {
                    rdoLoginAIM.Checked = !value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the historian server should be accessed using HTTP.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool UseHTTP
        {
            get
            {
                return rdoUseHTTP.Checked;
            }

            set
            {
                // A change in value also raises rdoUseHttpCheckedChanged, which calls
                // UpdateLoginControls as well. The explicit call below makes sure the login
                // options update even when the value does not change.
                rdoUseHTTP.Checked = value;
                UpdateLoginControls(value);
            }
        }

        /// <summary>
        /// Besides direct assignment, this value is overwritten whenever BaseURL is read and when
        /// rdoUseHttpCheckedChanged sees an empty or default URL.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string VirtualDirectoryName { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool ServerNameEnabled
        {
            // Lets code in the same assembly lock the server name while still allowing the other
            // settings to be edited.
            set
            {
                txtServerName.Enabled = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Copies this instance into the specified server.
        /// </summary>
        /// <param name="server">Specified server.</param>
        public void CopyTo(IServerInterface server)
        {
            // The server name is not copied. Because BaseURL is read before VirtualDirectoryName,
            // the path parsed from the URL text is what reaches server.VirtualDirectoryName.
            server.TrustedConnection = TrustedConnection;
            server.LoginID = LoginID;
            server.Password = Password;
            server.RetainPassword = RememberPassword;
            server.LoginTimeout = ConnectionTimeout;
            server.QueryTimeout = QueryTimeout;
            server.UseHttp = UseHTTP;
            server.BaseURLAddress = BaseURL;
            server.VirtualDirectoryName = VirtualDirectoryName;
            server.Domain = Domain;
            server.AIMSSOEnabled = AIMSSOEnabled;
            server.IsManagedConnection = IsManagedConnection;
        }

        #endregion
        #region ChangedDelegate Declaration

        /// <summary>
        /// ChangedDelegate the delelegate that defines the event handler.
        /// This delegate is fired anytime any information in the contol changes.
        /// </summary>
        /// <param name="source">Event source.</param>
        /// <param name="args">Event arguments.</param>
        [ComVisible(false)]
        public delegate void ChangedDelegate(object source, EventArgs args);
        #endregion
        #region OnChanged Event

        /// <summary>
        /// OnChanged property defines the event that's fired when any information in the contol changes.
        /// </summary>
        public event ChangedDelegate OnChanged;
        #endregion
        #region Special Code

        /// <summary>
        /// Clean up any resources being used.
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Drops all subscribers first so that no OnChanged handler runs while child controls
            // are being disposed.
            OnChanged = null;
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Passes on the control that changed as the sender, rather than this user control.
        /// </summary>
        private void FireChangedEvent(object sender, EventArgs e)
        {
            if (OnChanged != null)
            {
                OnChanged(sender, e);
            }
        }

        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(aaServerConnectionControl));
            this.groupTimeouts = new System.Windows.Forms.GroupBox();
            this.nudQueryTimeout = new System.Windows.Forms.NumericUpDown();
            this.nudConnectionTimeout = new System.Windows.Forms.NumericUpDown();
            this.lblQueryTimeout = new System.Windows.Forms.Label();
            this.lblConnectionTimeout = new System.Windows.Forms.Label();
            this.chkRememberPassword = new System.Windows.Forms.CheckBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtServerName = new System.Windows.Forms.TextBox();
            this.txtLoginID = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.lblBaseURL = new System.Windows.Forms.Label();
            this.txtBaseURL = new System.Windows.Forms.TextBox();
            this.grpAuthenticationInfo = new System.Windows.Forms.GroupBox();
            this.rdoLoginManaged = new System.Windows.Forms.RadioButton();
            this.rdoLoginAIM = new System.Windows.Forms.RadioButton();
            this.rdoLoginSQL = new System.Windows.Forms.RadioButton();
            this.rdoLoginTrusted = new System.Windows.Forms.RadioButton();
            this.grpHTTP = new System.Windows.Forms.GroupBox();
            this.rdoUseHTTP = new System.Windows.Forms.RadioButton();
            this.rdoUseSQL = new System.Windows.Forms.RadioButton();
            this.groupTimeouts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudQueryTimeout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudConnectionTimeout)).BeginInit();
            this.grpAuthenticationInfo.SuspendLayout();
            this.grpHTTP.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupTimeouts
            // 
            this.groupTimeouts.Controls.Add(this.nudQueryTimeout);
            this.groupTimeouts.Controls.Add(this.nudConnectionTimeout);
            this.groupTimeouts.Controls.Add(this.lblQueryTimeout);
            this.groupTimeouts.Controls.Add(this.lblConnectionTimeout);
            this.groupTimeouts.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupTimeouts, "groupTimeouts");
            this.groupTimeouts.Name = "groupTimeouts";
            this.groupTimeouts.TabStop = false;
            // 
            // nudQueryTimeout
            // 
            resources.ApplyResources(this.nudQueryTimeout, "nudQueryTimeout");
            this.nudQueryTimeout.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.nudQueryTimeout.Name = "nudQueryTimeout";
            this.nudQueryTimeout.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.nudQueryTimeout.ValueChanged += new System.EventHandler(this.NudQueryTimeoutValueChanged);
            // 
            // nudConnectionTimeout
            // 
            resources.ApplyResources(this.nudConnectionTimeout, "nudConnectionTimeout");
            this.nudConnectionTimeout.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.nudConnectionTimeout.Name = "nudConnectionTimeout";
            this.nudConnectionTimeout.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nudConnectionTimeout.ValueChanged += new System.EventHandler(this.NudConnectionTimeoutValueChanged);
            // 
            // lblQueryTimeout
            // 
            resources.ApplyResources(this.lblQueryTimeout, "lblQueryTimeout");
            this.lblQueryTimeout.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblQueryTimeout.Name = "lblQueryTimeout";
            // 
            // lblConnectionTimeout
            // 
            resources.ApplyResources(this.lblConnectionTimeout, "lblConnectionTimeout");
            this.lblConnectionTimeout.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblConnectionTimeout.Name = "lblConnectionTimeout";
            // 
            // chkRememberPassword
            // 
            this.chkRememberPassword.Checked = true;
            this.chkRememberPassword.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkRememberPassword, "chkRememberPassword");
            this.chkRememberPassword.Name = "chkRememberPassword";
            this.chkRememberPassword.CheckedChanged += new System.EventHandler(this.ChkRememberPasswordCheckedChanged);
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPassword.Name = "lblPassword";
            // 
            // txtServerName
            // 
            this.txtServerName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtServerName, "txtServerName");
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.TextChanged += new System.EventHandler(this.TxtServerNameTextChanged);
            // 
            // txtLoginID
            // 
            resources.ApplyResources(this.txtLoginID, "txtLoginID");
            this.txtLoginID.Name = "txtLoginID";
            this.txtLoginID.TextChanged += new System.EventHandler(this.TxtLoginIdTextChanged);
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.TextChanged += new System.EventHandler(this.TxtPasswordTextChanged);
            this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
            this.txtPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPassword_KeyPress);
            // 
            // lblServer
            // 
            resources.ApplyResources(this.lblServer, "lblServer");
            this.lblServer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblServer.Name = "lblServer";
            // 
            // lblBaseURL
            // 
            resources.ApplyResources(this.lblBaseURL, "lblBaseURL");
            this.lblBaseURL.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblBaseURL.Name = "lblBaseURL";
            // 
            // txtBaseURL
            // 
            resources.ApplyResources(this.txtBaseURL, "txtBaseURL");
            this.txtBaseURL.Name = "txtBaseURL";
            this.txtBaseURL.TextChanged += new System.EventHandler(this.TxtBaseUrlTextChanged);
            this.txtBaseURL.Click += new System.EventHandler(this.TxtBaseUrlClicked);
            // 
            // grpAuthenticationInfo
            // 
            this.grpAuthenticationInfo.Controls.Add(this.rdoLoginManaged);
            this.grpAuthenticationInfo.Controls.Add(this.rdoLoginSQL);
            this.grpAuthenticationInfo.Controls.Add(this.rdoLoginTrusted);
            this.grpAuthenticationInfo.Controls.Add(this.txtPassword);
            this.grpAuthenticationInfo.Controls.Add(this.lblPassword);
            this.grpAuthenticationInfo.Controls.Add(this.txtLoginID);
            this.grpAuthenticationInfo.Controls.Add(this.chkRememberPassword);
            this.grpAuthenticationInfo.Controls.Add(this.rdoLoginAIM);
            this.grpAuthenticationInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.grpAuthenticationInfo, "grpAuthenticationInfo");
            this.grpAuthenticationInfo.Name = "grpAuthenticationInfo";
            this.grpAuthenticationInfo.TabStop = false;
            // 
            // rdoLoginManaged
            // 
            resources.ApplyResources(this.rdoLoginManaged, "rdoLoginManaged");
            this.rdoLoginManaged.Name = "rdoLoginManaged";
            this.rdoLoginManaged.TabStop = true;
            this.rdoLoginManaged.UseVisualStyleBackColor = true;
            this.rdoLoginManaged.CheckedChanged += new System.EventHandler(this.rdoLoginManaged_CheckedChanged);
            // 
            // rdoLoginAIM
            // 
            resources.ApplyResources(this.rdoLoginAIM, "rdoLoginAIM");
            this.rdoLoginAIM.Name = "rdoLoginAIM";
            this.rdoLoginAIM.TabStop = true;
            this.rdoLoginAIM.UseVisualStyleBackColor = true;
            this.rdoLoginAIM.CheckedChanged += new System.EventHandler(this.rdoLoginAim_CheckedChanged);
            // 
            // rdoLoginSQL
            // 
            resources.ApplyResources(this.rdoLoginSQL, "rdoLoginSQL");
            this.rdoLoginSQL.Name = "rdoLoginSQL";
            this.rdoLoginSQL.TabStop = true;
            this.rdoLoginSQL.UseVisualStyleBackColor = true;
            this.rdoLoginSQL.CheckedChanged += new System.EventHandler(this.rdoLoginSQL_CheckedChanged);
            // 
            // rdoLoginTrusted
            // 
            resources.ApplyResources(this.rdoLoginTrusted, "rdoLoginTrusted");
            this.rdoLoginTrusted.Name = "rdoLoginTrusted";
            this.rdoLoginTrusted.TabStop = true;
            this.rdoLoginTrusted.UseVisualStyleBackColor = true;
            this.rdoLoginTrusted.CheckedChanged += new System.EventHandler(this.rdoLoginTrustedCheckedChanged);
            // 
            // grpHTTP
            // 
            this.grpHTTP.Controls.Add(this.rdoUseHTTP);
            this.grpHTTP.Controls.Add(this.rdoUseSQL);
            this.grpHTTP.Controls.Add(this.txtBaseURL);
            this.grpHTTP.Controls.Add(this.lblBaseURL);
            this.grpHTTP.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.grpHTTP, "grpHTTP");
            this.grpHTTP.Name = "grpHTTP";
            this.grpHTTP.TabStop = false;
            // 
            // rdoUseHTTP
            // 
            resources.ApplyResources(this.rdoUseHTTP, "rdoUseHTTP");
            this.rdoUseHTTP.Name = "rdoUseHTTP";
            this.rdoUseHTTP.TabStop = true;
            this.rdoUseHTTP.UseVisualStyleBackColor = true;
            this.rdoUseHTTP.CheckedChanged += new System.EventHandler(this.rdoUseHttpCheckedChanged);
            // 
            // rdoUseSQL
            // 
            resources.ApplyResources(this.rdoUseSQL, "rdoUseSQL");
            this.rdoUseSQL.Name = "rdoUseSQL";
            this.rdoUseSQL.TabStop = true;
            this.rdoUseSQL.UseVisualStyleBackColor = true;
            // 
            // aaServerConnectionControl
            // 
            this.Controls.Add(this.grpHTTP);
            this.Controls.Add(this.grpAuthenticationInfo);
            this.Controls.Add(this.groupTimeouts);
            this.Controls.Add(this.txtServerName);
            this.Controls.Add(this.lblServer);
            resources.ApplyResources(this, "$this");
            this.Name = "aaServerConnectionControl";
            this.groupTimeouts.ResumeLayout(false);
            this.groupTimeouts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudQueryTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudConnectionTimeout)).EndInit();
            this.grpAuthenticationInfo.ResumeLayout(false);
            this.grpAuthenticationInfo.PerformLayout();
            this.grpHTTP.ResumeLayout(false);
            this.grpHTTP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// isOnPremise is true only when HTTP is selected, b_AuthToken is set and Managed login is
        /// not selected. In that case the base URL text is cleared, which raises OnChanged through
        /// TxtBaseUrlTextChanged. UpdateLoginControls reads isOnPremise immediately after this
        /// call.
        /// </summary>
        private void UpdateOnPremiseStatus(string url = null)
        {
            if (url == null)
            {
                url = txtBaseURL.Text;
            }
            if (UseHTTP &&
                aaServersConfigurator.b_AuthToken &&
                !isManagedAccountSelected)
            {
                isOnPremise = true;
                txtBaseURL.Text = string.Empty;
                return;
            }
            isOnPremise = false;
        }

        private void ChkRememberPasswordCheckedChanged(object sender, EventArgs e)
        {
            FireChangedEvent(sender, e);
        }

        #endregion

        /// <summary>
        /// All four login radio handlers share rdoLoginTypeChanged. Switching from one button to
        /// another raises CheckedChanged on both, so that method and OnChanged run twice for each
        /// switch.
        /// </summary>
        private void rdoLoginTrustedCheckedChanged(object sender, EventArgs e)
        {
            rdoLoginTypeChanged(sender, e);
        }

        private void rdoLoginSQL_CheckedChanged(object sender, EventArgs e)
        {
            rdoLoginTypeChanged(sender, e);
        }

        private void rdoLoginManaged_CheckedChanged(object sender, EventArgs e)
        {
            rdoLoginTypeChanged(sender, e);
        }

        private void rdoLoginAim_CheckedChanged(object sender, EventArgs e)
        {
            rdoLoginTypeChanged(sender, e);
        }
        /// <summary>
        /// Refreshes the SQL credential fields and then keeps the base URL consistent with the
        /// chosen login type.
        /// </summary>
        private void rdoLoginTypeChanged(object sender, EventArgs e)
        {
            UpdateSQLLoginControls();

            if (rdoLoginManaged.Checked)
            {
                isManagedAccountSelected = true;

                // Managed login needs an address, so an empty URL is filled with the default base
                // address.
                if (string.IsNullOrEmpty(txtBaseURL.Text))
                {
                    txtBaseURL.Text = aaServerConstants.DEFAULTBASEURLADDRESS;
                }

                IsManagedConnection = true;
            }
            else
            {
                isManagedAccountSelected = false;
                if (aaServersConfigurator.i_ServerCount == 0)
                {
                    txtBaseURL.Text = string.Empty;
                }
                else
                {
                    txtBaseURL.Text = BaseURL;
                }
            }

            FireChangedEvent(sender, e);
        }
        private void UpdateSQLLoginControls()
        {
            // The login ID, password and remember-password controls are editable only for SQL
            // login over direct SQL transport.
            var isEnabled = rdoLoginSQL.Checked && !UseHTTP;
            txtLoginID.Enabled = txtPassword.Enabled = lblPassword.Enabled = chkRememberPassword.Enabled = isEnabled;
        }

        /// <summary>
        /// Decides which login radio buttons are enabled, and sometimes which one is checked, from
        /// the transport, the on-premise state, the SSO license and b_AuthToken.
        /// </summary>
        private void UpdateLoginControls(bool useHTTP)
        {
            UpdateOnPremiseStatus();

            // retain login option while switch between HTTP/SQL
            if (useHTTP)
            {
                // Going to HTTP records the current Trusted or SQL choice. AIM and Managed
                // selections are not recorded, so the earlier value of previousChoice is kept.
                if (rdoLoginTrusted.Checked)
                {
                    previousChoice = LoginType.eltTrusted;
                }
                else if (rdoLoginSQL.Checked)
                {
                    previousChoice = LoginType.eltSQL;
                }
            }
            else
            {
                // Coming back to SQL restores the recorded login type. rdoUseSQL is then checked
                // explicitly, because unchecking rdoUseHTTP does not check its sibling.
                switch (previousChoice)
                {
                    case LoginType.eltTrusted:
                        rdoLoginTrusted.Checked = true;
                        break;
                    case LoginType.eltSQL:
                        rdoLoginSQL.Checked = true;
                        break;
                }
                rdoUseSQL.Checked = true;
            }

            // In the on-premise case, Trusted, Managed and AIM are enabled together. SQL login is
            // disabled and unchecked under HTTP, and enabled and checked otherwise.
            if (isOnPremise)
            {
                rdoLoginTrusted.Enabled = rdoLoginManaged.Enabled = rdoLoginAIM.Enabled = isOnPremise;
                rdoLoginSQL.Enabled = !useHTTP;
                rdoLoginSQL.Checked = !useHTTP;
                return;
            }
            // With an SSO license and b_AuthToken set under HTTP, AIM is checked and Managed, AIM
            // and Trusted are all enabled.
            if (IsSSOEnabled && aaServersConfigurator.b_AuthToken && useHTTP)
            {
                rdoLoginAIM.Checked = rdoLoginManaged.Enabled = rdoLoginAIM.Enabled = rdoLoginTrusted.Enabled = useHTTP;
            }
            else if (IsSSOEnabled && useHTTP)
            {
                rdoLoginManaged.Enabled = rdoLoginTrusted.Enabled = useHTTP;
                rdoLoginAIM.Enabled = useHTTP && aaServersConfigurator.b_AuthToken;
            }
            else if (useHTTP)
            {
                rdoLoginAIM.Enabled = !useHTTP;
                rdoLoginTrusted.Enabled = useHTTP;
                rdoLoginManaged.Enabled = useHTTP;
            }
            else
            {
                rdoLoginAIM.Enabled = useHTTP;
                rdoLoginManaged.Enabled = useHTTP;
                rdoLoginTrusted.Enabled = !useHTTP;
            }
            rdoLoginSQL.Enabled = !useHTTP;
        }

        /// <summary>
        /// Runs when rdoUseHTTP is checked or unchecked. rdoUseSQL has no handler of its own, so
        /// this method covers both transports.
        /// </summary>
        private void rdoUseHttpCheckedChanged(object sender, EventArgs e)
        {
            UpdateSQLLoginControls();

            UpdateLoginControls(rdoUseHTTP.Checked);

            lblBaseURL.Enabled = txtBaseURL.Enabled = rdoUseHTTP.Checked;
            // Is read after UpdateLoginControls, which checks rdoUseSQL when leaving HTTP, so the
            // timeouts group is enabled only for SQL transport.
            groupTimeouts.Enabled = rdoUseSQL.Checked;

            if (rdoUseHTTP.Checked)
            {
                // An empty or default base URL resets the virtual directory to its default, so a
                // name parsed from an earlier URL is not carried over.
                if (string.IsNullOrWhiteSpace(txtBaseURL.Text) ||
                    string.Equals(txtBaseURL.Text, aaServerConstants.DEFAULTBASEURLADDRESS, StringComparison.OrdinalIgnoreCase)
                    )
                {
                    VirtualDirectoryName = aaServerConstants.DEFAULTVIRTUALDIRECTORYNAME;
                }
            }
            FireChangedEvent(sender, e);
        }

        private void NudConnectionTimeoutValueChanged(object sender, EventArgs e)
        {
            FireChangedEvent(sender, e);
        }

        private void NudQueryTimeoutValueChanged(object sender, EventArgs e)
        {
            FireChangedEvent(sender, e);
        }

        private void TxtBaseUrlTextChanged(object sender, EventArgs e)
        {
            FireChangedEvent(sender, e);
        }
        /// <summary>
        /// Once the user clicks the URL box, this flag stays true for the life of the control and
        /// stops TxtServerNameTextChanged from filling in the URL.
        /// </summary>
        private void TxtBaseUrlClicked(object sender, EventArgs e)
        {
            isUrlChanged = true;
        }

        private void TxtLoginIdTextChanged(object sender, EventArgs e)
        {
            FireChangedEvent(sender, e);
        }

        private void TxtPasswordTextChanged(object sender, EventArgs e)
        {
            FireChangedEvent(sender, e);
        }

        /// <summary>
        /// OnChanged is raised first. Filling in the URL then raises it again through
        /// TxtBaseUrlTextChanged.
        /// </summary>
        private void TxtServerNameTextChanged(object sender, EventArgs e)
        {
            FireChangedEvent(sender, e);
            if (rdoLoginAIM.Checked &&
                aaServersConfigurator.i_ServerCount == 0 &&
                !isUrlChanged)
            {
                txtBaseURL.Text = $"https://{txtServerName.Text}:{SSOConfigurationHelper.GetGatewaySecurePort()}";
            }
        }

        #region Private Members

        private IContainer components;
        private CheckBox chkRememberPassword;
        private GroupBox groupTimeouts;
        private GroupBox grpAuthenticationInfo;
        private GroupBox grpHTTP;
        private Label lblBaseURL;
        private Label lblConnectionTimeout;
        private Label lblPassword;
        private Label lblQueryTimeout;
        private Label lblServer;
        private NumericUpDown nudConnectionTimeout;
        private NumericUpDown nudQueryTimeout;
        private bool rttMode;
        private TextBox txtBaseURL;
        private TextBox txtLoginID;
        private TextBox txtPassword;
        private RadioButton rdoUseHTTP;
        private RadioButton rdoUseSQL;
        private RadioButton rdoLoginTrusted;
        private RadioButton rdoLoginSQL;
        private RadioButton rdoLoginManaged;
        private RadioButton rdoLoginAIM;
        private TextBox txtServerName;

        /// <summary>
        /// Set only by UpdateOnPremiseStatus, and read by UpdateLoginControls right after it is
        /// set.
        /// </summary>
        private bool isOnPremise;
        /// <summary>
        /// Mirrors the Managed radio button. It is written in rdoLoginTypeChanged and read by
        /// UpdateOnPremiseStatus.
        /// </summary>
        private bool isManagedAccountSelected;
        private bool isUrlChanged;
        /// <summary>
        /// Filled from the license mode in the constructor, or through SSOConfiguration's
        /// SSOEnabled property.
        /// </summary>
        private bool IsSSOEnabled;
        #endregion

        [NonSerialized]
        private string domainName = string.Empty;

        /// <summary>
        /// Starts as eltTrusted, the enum's zero value, until a transport switch or
        /// TrustedConnection records a choice.
        /// </summary>
        private LoginType previousChoice;

        #region ACE-3298 - To add SecureString support in the password field.

        /// <summary>
        /// Holds the real password. The text box only ever holds one asterisk per character of this
        /// string.
        /// </summary>
        [NonSerialized]
        private SecureString _secureString = new SecureString();

        /// <summary>
        /// Gets the log in password a secure string. Use SecureString instead of plain
        /// string as it prevents sensitive data appearing in RAM (including within the page file).
        /// </summary>
        public SecureString SecureString => _secureString;

        /// <summary>
        /// Handles a typed character. Any selection is replaced first, the string is copied if it
        /// is read-only, and the character is inserted at the caret. For example, with "abc" and
        /// the caret at 1, typing 'x' gives "axbc", the text "****" and the caret at 2.
        /// </summary>
        private void ProcessNewCharacter(char character)
        {
            if (txtPassword.SelectionLength > 0)
            {
                RemoveSelectedCharacters();
            }

            if (_secureString.IsReadOnly())
            {
                _secureString = _secureString.Copy();
            }

            _secureString.InsertAt(txtPassword.SelectionStart, character);
            ResetDisplayCharacters(txtPassword.SelectionStart + 1);
        }

        /// <summary>
        /// Removes characters at SelectionStart once for each selected character, because each
        /// removal shifts the later characters left. For "abcd" with a selection starting at 1 of
        /// length 2, this gives "ad". The selection stays unchanged during the loop, since the text
        /// is not touched until ResetDisplayCharacters runs.
        /// </summary>
        private void RemoveSelectedCharacters()
        {
            if (_secureString.IsReadOnly())
            {
                _secureString = _secureString.Copy();
            }

            for (var i = 0; i < txtPassword.SelectionLength; i++)
            {
                _secureString.RemoveAt(txtPassword.SelectionStart);
            }
        }

        /// <summary>
        /// Setting Text resets the caret, so the caret position is restored afterwards. The text
        /// change also raises OnChanged.
        /// </summary>
        private void ResetDisplayCharacters(int caretPosition)
        {
            txtPassword.Text = new string('*', _secureString.Length);
            txtPassword.SelectionStart = caretPosition;
        }

        /// <summary>
        /// Deletes the selection, or otherwise the character before the caret. For "abc" with the
        /// caret at 2, this gives "ac" with the caret at 1. At position 0 with no selection,
        /// nothing changes.
        /// </summary>
        private void ProcessBackspace()
        {
            if (txtPassword.SelectionLength > 0)
            {
                RemoveSelectedCharacters();
                ResetDisplayCharacters(txtPassword.SelectionStart);
                return;
            }

            if (txtPassword.SelectionStart > 0)
            {
                if (_secureString.IsReadOnly())
                {
                    _secureString = _secureString.Copy();
                }

                _secureString.RemoveAt(txtPassword.SelectionStart - 1);
                ResetDisplayCharacters(txtPassword.SelectionStart - 1);
            }
        }

        /// <summary>
        /// Delete produces no KeyPress, so it is handled here. Escape and Return are also marked
        /// handled, which keeps them from reaching the text box.
        /// </summary>
        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                ProcessDelete();
                e.Handled = true;
            }
            else if (IsIgnorableKey(e.KeyCode))
            {
                e.Handled = true;
            }
        }

        private static bool IsIgnorableKey(Keys key)
        {
            return ((key == Keys.Escape) || (key == Keys.Return));
        }

        /// <summary>
        /// Deletes the selection, or otherwise the character after the caret. At the end of the
        /// text nothing is removed, and the caret stays where it was.
        /// </summary>
        private void ProcessDelete()
        {
            if (txtPassword.SelectionLength > 0)
            {
                RemoveSelectedCharacters();
            }
            else
            {
                if (txtPassword.SelectionStart < txtPassword.Text.Length)
                {
                    if (_secureString.IsReadOnly())
                    {
                        _secureString = _secureString.Copy();
                    }

                    _secureString.RemoveAt(txtPassword.SelectionStart);
                }
            }

            ResetDisplayCharacters(txtPassword.SelectionStart);
        }

        /// <summary>
        /// Marks every key press handled so that the text box never inserts the typed character
        /// itself. The mask changes only through ResetDisplayCharacters. Other control characters
        /// are ignored.
        /// </summary>
        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // backspace
            if (e.KeyChar == 8)
            {
                ProcessBackspace();
            }
            // anything else but Enter, Escape and control key combinations
            else if (!char.IsControl(e.KeyChar))
            {
                ProcessNewCharacter(e.KeyChar);
            }
            e.Handled = true;
        }

        #endregion
    }
}
