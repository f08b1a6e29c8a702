/*
 * Holds one historian server's connection settings and, once logged on, one open ADO.NET
 * connection that every query except the worker query runs on. LogIn builds a connection string
 * from the settings through OpenConnection, sends SET QUOTED_IDENTIFIER, reads the server's
 * properties from SystemParameter, and only then keeps the connection and raises StateChanged.
 * LogOn must succeed before CountTags, CreateDataView or CreateDataViewForWorker is called;
 * otherwise they throw InvalidOperationException. LogOff disposes the connection and raises
 * StateChanged again. The properties read at log on keep their values after LogOff.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Security;

namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// A historian server reached through ADO.NET. The provider's invariant name comes from the
    /// setting "ElleLix.HistClient.Database.Provider" (default System.Data.SqlClient); the
    /// connection string is built from the server's own settings.
    /// </summary>
    public class aaServer : IServerInterface, IServerBase
    {
        /// <summary>
        /// The appSettings key naming the ADO.NET provider.
        /// </summary>
        public const string ProviderSetting = "ElleLix.HistClient.Database.Provider";

        /// <summary>
        /// Used when the appSettings entry is missing or empty.
        /// </summary>
        private const string DefaultProvider = "System.Data.SqlClient";

        private readonly string m_name;
        /// <summary>
        /// Null means logged off, which is what LoggedOn reports. This object owns the connection
        /// and disposes it in LogOff.
        /// </summary>
        private DbConnection m_connection;
        /// <summary>
        /// Starts as true, so each new connection is sent QUOTED_IDENTIFIER ON until the setter
        /// changes it.
        /// </summary>
        private bool m_quotedIdentifier = true;
        /// <summary>
        /// These fields and the ones below are null until the first successful log on. A parameter
        /// missing on the server becomes an empty string.
        /// </summary>
        private string m_systemVersion;
        private string m_revisionNumber;
        private string m_patchLevel;
        private string m_schemaVersion;
        private string m_machineName;
        private string m_timeZoneRegistryName;
        private string m_build;
        private SecureString m_password;
        private string m_baseURL;

        /// <summary>
        /// Creates a server of the given name with the default connection settings.
        /// </summary>
        public aaServer(string name, bool useHttp)
        {
            m_name = name;
            UseHttp = useHttp;
            ServerType = aaServerType.AA_SERVER_TYPE_HCAL;
            UNCPath = string.Empty;
            TrustedConnection = aaServerConstants.DEFAULTUSETRUSTEDCONNECTION;
            LoginID = aaServerConstants.DEFAULTUSERNAME;
            Password = new SecureString();
            RetainPassword = true;
            LoginTimeout = 5;
            QueryTimeout = 120;
            // Only an HTTP server gets the default base URL; a SQL server starts with an empty
            // one, which the getter returns unchanged.
            BaseURLAddress = useHttp ? aaServerConstants.DEFAULTBASEURLADDRESS : string.Empty;
            VirtualDirectoryName = aaServerConstants.DEFAULTVIRTUALDIRECTORYNAME;
            Domain = string.Empty;
        }

        /// <summary>
        /// Raised when the server logs on or off.
        /// </summary>
        internal event EventHandler StateChanged;

        #region Settings

        public string Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// The same value as Name; there is no separate machine-name setting.
        /// </summary>
        public string ServerName
        {
            get { return m_name; }
        }

        public aaServerType ServerType { get; set; }

        public string UNCPath { get; set; }

        public bool TrustedConnection { get; set; }

        public string LoginID { get; set; }

        /// <summary>
        /// Hands out and keeps copies, so that the server's password changes only through this setter.
        /// </summary>
        public SecureString Password
        {
            get { return m_password.Copy(); }
            set { m_password = value.Copy(); }
        }

        public bool RetainPassword { get; set; }

        public int LoginTimeout { get; set; }

        public int QueryTimeout { get; set; }

        public bool UseHttp { get; set; }

        /// <summary>
        /// Gets the base URL joined with the virtual directory, the address that the connection
        /// control shows and splits again; sets the base URL alone.
        /// </summary>
        public string BaseURLAddress
        {
            get { return string.IsNullOrEmpty(m_baseURL) ? m_baseURL : m_baseURL.TrimEnd('/') + "/" + VirtualDirectoryName; }
            set { m_baseURL = value; }
        }

        public string VirtualDirectoryName { get; set; }

        public string Domain { get; set; }

        public bool AIMSSOEnabled { get; set; }

        public bool IsManagedConnection { get; set; }

        public string AccessMethod
        {
            get { return UseHttp ? "HTTP" : "SQL"; }
        }

        public string AuthenticationMethod
        {
            get
            {
                if (AIMSSOEnabled)
                {
                    return "Single sign-on";
                }
                if (IsManagedConnection)
                {
                    return "Managed account";
                }
                // The checks run in order of precedence: single sign-on wins over a managed
                // account, which wins over the trusted connection flag.
                return TrustedConnection ? "Windows integrated" : "SQL login";
            }
        }

        /// <summary>
        /// Sent to the server as SET QUOTED_IDENTIFIER on this server's connections.
        /// </summary>
        public bool QuotedIdentifier
        {
            get { return m_quotedIdentifier; }
            set
            {
                m_quotedIdentifier = value;
                // Logged off, the value is only stored; LogIn and CreateDataViewForWorker send it
                // to each new connection. Logged on, it is sent at once, because the SET applies
                // per connection session.
                if (m_connection != null)
                {
                    SetQuotedIdentifier(m_connection);
                }
            }
        }

        #endregion

        #region Properties read at log on

        public bool LoggedOn
        {
            get { return m_connection != null; }
        }

        public string SystemVersion
        {
            get { return m_systemVersion; }
        }

        public string RevisionNumber
        {
            get { return m_revisionNumber; }
        }

        public string PatchLevel
        {
            get { return m_patchLevel; }
        }

        public string SchemaVersion
        {
            get { return m_schemaVersion; }
        }

        public string MachineName
        {
            get { return m_machineName; }
        }

        public string TimeZoneRegistryName
        {
            get { return m_timeZoneRegistryName; }
        }

        public string Build
        {
            get { return m_build; }
        }

        /// <summary>
        /// The build number as a version (0.0 before the first log on).
        /// </summary>
        public Version ServerVersion
        {
            get
            {
                Version version;
                // Parses Build, not SystemVersion: "10.2.1234" gives 10.2.1234. A null build
                // before log on, or an empty or unparsable one, gives 0.0, so both version checks
                // below are false.
                return Version.TryParse(m_build, out version) ? version : new Version(0, 0);
            }
        }

        public bool IsVersion9OrHigher
        {
            get { return ServerVersion.Major >= 9; }
        }

        public bool IsVersion10Pt2OrHigher
        {
            // Compares whole versions: 10.2.1234 and 11.0 pass, but 10.1.9 does not.
            get { return ServerVersion >= new Version(10, 2); }
        }

        #endregion

        #region Log on and off

        public bool LogOn(out string reason)
        {
            // Single sign-on follows the server's own setting, so an SSO-enabled server always
            // fails here.
            return LogIn(out reason, AIMSSOEnabled);
        }

        /// <summary>
        /// Opens the server's connection and reads its properties. Single sign-on needs a token
        /// from a sign-in service; none runs for this client, so useSSO fails.
        /// </summary>
        public bool LogIn(out string message, bool useSSO)
        {
            message = string.Empty;
            // Checked before the logged-on test, so asking for SSO returns false even when a
            // connection is already open.
            if (useSSO)
            {
                message = "No sign-in token is available.";
                return false;
            }
            if (m_connection != null)
            {
                // Already logged on: returns true without reconnecting, rereading or raising
                // StateChanged.
                return true;
            }
            DbConnection connection = null;
            try
            {
                connection = OpenConnection();
                SetQuotedIdentifier(connection);
                // Every read must succeed before the connection is kept. A throw on any of them
                // disposes the connection and leaves the server logged off.
                m_systemVersion = ReadSystemParameter(connection, "Version");
                m_build = ReadSystemParameter(connection, "Build");
                m_revisionNumber = ReadSystemParameter(connection, "Revision");
                m_patchLevel = ReadSystemParameter(connection, "PatchLevel");
                m_schemaVersion = ReadSystemParameter(connection, "SchemaVersion");
                m_machineName = ReadSystemParameter(connection, "MachineName");
                m_timeZoneRegistryName = ReadSystemParameter(connection, "TimeZone");
            }
            catch (Exception ex)
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
                message = ex.Message;
                return false;
            }
            // Assigned only after all reads, so LoggedOn never turns true for a half-read server.
            m_connection = connection;
            RaiseStateChanged();
            return true;
        }

        public void LogOff()
        {
            if (m_connection == null)
            {
                // Logging off twice is harmless and raises no second event.
                return;
            }
            m_connection.Dispose();
            m_connection = null;
            RaiseStateChanged();
        }

        #endregion

        #region Queries

        public int[] CountTags(int[] tagTypes)
        {
            // Null counts types 1 to 5 and leaves slot 0 at zero.
            int[] types = tagTypes ?? new int[] { 1, 2, 3, 4, 5 };
            int size = 6;
            foreach (int type in types)
            {
                // The array grows to fit the largest type asked for: {7} gives a length of 8 with
                // the count in counts[7]. Slots of types not asked for stay 0.
                size = Math.Max(size, type + 1);
            }
            int[] counts = new int[size];
            foreach (int type in types)
            {
                // One query per listed type; a type listed twice is counted twice into the same
                // slot.
                using (DbCommand command = CreateCommand(LoggedOnConnection(), "SELECT COUNT(*) FROM Tag WHERE TagType = @type"))
                {
                    AddParameter(command, "@type", type);
                    counts[type] = Convert.ToInt32(command.ExecuteScalar());
                }
            }
            return counts;
        }

        public DataView CreateDataView(string sql)
        {
            using (DbCommand command = CreateCommand(LoggedOnConnection(), sql))
            {
                return Fill(command);
            }
        }

        public DataView CreateDataViewForWorker(string sql, List<SqlParameter> parameters)
        {
            // Only a logged on server runs queries; the worker gets a connection of its own.
            LoggedOnConnection();
            // The connection and the command are disposed on return; the result is already loaded
            // into a DataTable by then.
            using (DbConnection connection = OpenConnection())
            using (DbCommand command = CreateCommand(connection, sql))
            {
                SetQuotedIdentifier(connection);
                if (parameters != null)
                {
                    foreach (SqlParameter parameter in parameters)
                    {
                        DbParameter copy = AddParameter(command, parameter.ParameterName, parameter.Value);
                        // Only the name, value and DbType are carried over, into a parameter of
                        // the configured provider's own type.
                        copy.DbType = parameter.DbType;
                    }
                }
                return Fill(command);
            }
        }

        public override string ToString()
        {
            return m_name;
        }

        #endregion

        #region Private Methods

        private DbConnection OpenConnection()
        {
            string provider = ConfigurationManager.AppSettings[ProviderSetting];
            // DbProviderFactories throws for an invariant name it does not know; LogIn turns that
            // into its failure message.
            DbProviderFactory factory = DbProviderFactories.GetFactory(string.IsNullOrEmpty(provider) ? DefaultProvider : provider);
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder["Data Source"] = UseHttp
                ? BaseURLAddress
                : m_name;
            // HTTP access and trusted connections both use integrated security, so LoginID and
            // Password are ignored for them.
            if (TrustedConnection || UseHttp)
            {
                builder["Integrated Security"] = "True";
            }
            else
            {
                builder["User ID"] = LoginID;
                // The password goes into the connection string as plain text, since the generic
                // builder takes only strings and objects.
                builder["Password"] = PlainPassword();
            }
            // LoginTimeout bounds only the opening; QueryTimeout is set per command in
            // CreateCommand.
            builder["Connect Timeout"] = LoginTimeout;
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = builder.ConnectionString;
            try
            {
                connection.Open();
            }
            catch
            {
                // Disposed here so that a failed Open leaves no connection behind; the caller sees
                // the original exception.
                connection.Dispose();
                throw;
            }
            return connection;
        }

        private string PlainPassword()
        {
            IntPtr text = Marshal.SecureStringToGlobalAllocUnicode(m_password);
            try
            {
                return Marshal.PtrToStringUni(text);
            }
            finally
            {
                // The unmanaged copy is zeroed and freed in every case; the returned managed
                // string is not cleared.
                Marshal.ZeroFreeGlobalAllocUnicode(text);
            }
        }

        private DbConnection LoggedOnConnection()
        {
            if (m_connection == null)
            {
                // Guards every query, so calling one before LogOn or after LogOff fails with the
                // server's name in the message.
                throw new InvalidOperationException(string.Format("The server {0} is not logged on.", m_name));
            }
            return m_connection;
        }

        private DbCommand CreateCommand(DbConnection connection, string sql)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            // Every command, the SET and the system parameter reads included, gets the query
            // timeout.
            command.CommandTimeout = QueryTimeout;
            return command;
        }

        private static DbParameter AddParameter(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            // A null value is sent as DBNull.Value, since a provider parameter whose Value is null
            // is not sent as SQL NULL.
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
            return parameter;
        }

        private DataView Fill(DbCommand command)
        {
            DataTable table = new DataTable();
            using (DbDataReader reader = command.ExecuteReader())
            {
                // Load reads all rows before the reader is disposed, so the returned view needs no
                // open connection.
                table.Load(reader);
            }
            return table.DefaultView;
        }

        private void SetQuotedIdentifier(DbConnection connection)
        {
            using (DbCommand command = CreateCommand(connection, "SET QUOTED_IDENTIFIER " + (m_quotedIdentifier ? "ON" : "OFF")))
            {
                command.ExecuteNonQuery();
            }
        }

        private string ReadSystemParameter(DbConnection connection, string name)
        {
            using (DbCommand command = CreateCommand(connection, "SELECT Value FROM SystemParameter WHERE Name = @name"))
            {
                AddParameter(command, "@name", name);
                object value = command.ExecuteScalar();
                // A missing row gives null from ExecuteScalar and a NULL column gives DBNull; both
                // become an empty string.
                return value == null || value is DBNull ? string.Empty : value.ToString();
            }
        }

        private void RaiseStateChanged()
        {
            // Tested first, so a server with no handler raises nothing.
            if (StateChanged != null)
            {
                StateChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
