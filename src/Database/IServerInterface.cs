using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Security;

namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// A historian server: its connection settings, its log on state, the properties read from it
    /// and the queries run against it.
    /// </summary>
    public interface IServerInterface
    {
        /// <summary>
        /// Gets the name the server is listed under.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the name of the server machine.
        /// </summary>
        string ServerName { get; }

        /// <summary>
        /// Gets or sets the kind of server.
        /// </summary>
        aaServerType ServerType { get; set; }

        /// <summary>
        /// Gets or sets the share path of an LGH server.
        /// </summary>
        string UNCPath { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the current OS user logs on.
        /// </summary>
        bool TrustedConnection { get; set; }

        /// <summary>
        /// Gets or sets the SQL login.
        /// </summary>
        string LoginID { get; set; }

        /// <summary>
        /// Gets or sets the SQL login's password.
        /// </summary>
        SecureString Password { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the password is kept.
        /// </summary>
        bool RetainPassword { get; set; }

        /// <summary>
        /// Gets or sets the log on timeout in seconds.
        /// </summary>
        int LoginTimeout { get; set; }

        /// <summary>
        /// Gets or sets the query timeout in seconds.
        /// </summary>
        int QueryTimeout { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the server is reached over HTTP.
        /// </summary>
        bool UseHttp { get; set; }

        /// <summary>
        /// Gets the base URL for HTTP access joined with the virtual directory; sets the base URL alone.
        /// </summary>
        string BaseURLAddress { get; set; }

        /// <summary>
        /// Gets or sets the virtual directory for HTTP access.
        /// </summary>
        string VirtualDirectoryName { get; set; }

        /// <summary>
        /// Gets or sets the domain.
        /// </summary>
        string Domain { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether single sign-on is used.
        /// </summary>
        bool AIMSSOEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a managed account is used.
        /// </summary>
        bool IsManagedConnection { get; set; }

        /// <summary>
        /// Gets a value indicating whether the server is logged on.
        /// </summary>
        bool LoggedOn { get; }

        /// <summary>
        /// Logs on with the current settings; on failure reason tells why.
        /// </summary>
        bool LogOn(out string reason);

        /// <summary>
        /// Logs on; with useSSO a sign-in token is needed. On failure message tells why.
        /// </summary>
        bool LogIn(out string message, bool useSSO);

        /// <summary>
        /// Logs off.
        /// </summary>
        void LogOff();

        /// <summary>
        /// Gets the server's version text.
        /// </summary>
        string SystemVersion { get; }

        /// <summary>
        /// Gets the server's revision number.
        /// </summary>
        string RevisionNumber { get; }

        /// <summary>
        /// Gets the server's patch level.
        /// </summary>
        string PatchLevel { get; }

        /// <summary>
        /// Gets the server's schema version.
        /// </summary>
        string SchemaVersion { get; }

        /// <summary>
        /// Gets the server's machine name.
        /// </summary>
        string MachineName { get; }

        /// <summary>
        /// Gets the server's time zone id.
        /// </summary>
        string TimeZoneRegistryName { get; }

        /// <summary>
        /// Gets the server's build.
        /// </summary>
        string Build { get; }

        /// <summary>
        /// Gets or sets a value indicating whether double quotes delimit identifiers (true) or
        /// strings (false) in the statements sent.
        /// </summary>
        bool QuotedIdentifier { get; set; }

        /// <summary>
        /// Counts the tags of the given types (null: every type); the result is indexed by tag
        /// type (1 analog, 2 discrete, 3 string, 5 event).
        /// </summary>
        int[] CountTags(int[] tagTypes);

        /// <summary>
        /// Runs a statement and returns its result.
        /// </summary>
        DataView CreateDataView(string sql);

        /// <summary>
        /// Runs a statement with parameters on a connection of its own and returns its result.
        /// </summary>
        DataView CreateDataViewForWorker(string sql, List<SqlParameter> parameters);
    }
}
