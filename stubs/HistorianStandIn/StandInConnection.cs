// Stands in for a connection to the historian server. Open checks the server name
// and the login against the data file's Server and Login tables: an SQL login needs its
// password; a trusted connection logs on as the current OS user.
using System;
using System.Data;
using System.Data.Common;
using System.IO;

namespace HistorianStandIn
{
    public sealed class StandInConnection : DbConnection
    {
        private static DataSet s_data;
        private ConnectionState m_state = ConnectionState.Closed;
        private string m_dataSource = string.Empty;

        public override string ConnectionString { get; set; }

        public override string Database
        {
            // Always empty here, unlike SqlConnection, whose Database gives the current database.
            get { return string.Empty; }
        }

        public override string DataSource
        {
            get { return m_dataSource; }
        }

        public override string ServerVersion
        {
            // Read from the data file even while closed, whereas SqlConnection throws
            // InvalidOperationException for ServerVersion on a closed connection.
            get { return StandInQuery.Scalar(Data, "SystemParameter", "Name", "Build", "Value") as string; }
        }

        public override ConnectionState State
        {
            get { return m_state; }
        }

        /// <summary>
        /// SET QUOTED_IDENTIFIER of this connection: when false, "..." is a string literal.
        /// </summary>
        internal bool QuotedIdentifier { get; set; } = true;

        /// <summary>
        /// The login this connection is open for.
        /// </summary>
        internal string UserName { get; private set; }

        /// <summary>
        /// The tables of the data file HistorianData.xml, read once from beside this assembly.
        /// </summary>
        internal static DataSet Data
        {
            get
            {
                if (s_data == null)
                {
                    DataSet data = new DataSet();
                    data.Locale = System.Globalization.CultureInfo.InvariantCulture;
                    data.ReadXml(DataFile(), XmlReadMode.ReadSchema);
                    s_data = data;
                }
                return s_data;
            }
        }

        /// <summary>
        /// Opening an already open connection just checks again here, where SqlConnection throws
        /// InvalidOperationException.
        /// </summary>
        public override void Open()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = ConnectionString ?? string.Empty;
            string source = Value(builder, "Data Source");
            Uri url;
            string host = Uri.TryCreate(source, UriKind.Absolute, out url) && url.Scheme.StartsWith("http") ? url.Host : source;
            if (StandInQuery.Scalar(Data, "Server", "Name", host, "Name") == null)
            {
                throw new StandInException(string.Format(
                    "A network-related error occurred while establishing a connection: the server '{0}' was not found or was not accessible.", source));
            }
            if (string.Equals(Value(builder, "Integrated Security"), "True", StringComparison.OrdinalIgnoreCase))
            {
                UserName = Environment.UserName;
            }
            else
            {
                string login = Value(builder, "User ID");
                object password = StandInQuery.Scalar(Data, "Login", "LoginName", login, "Password");
                if (password == null || !string.Equals((string)password, Value(builder, "Password"), StringComparison.Ordinal))
                {
                    throw new StandInException(string.Format("Login failed for user '{0}'.", login));
                }
                UserName = login;
            }
            m_dataSource = source;
            m_state = ConnectionState.Open;
        }

        public override void Close()
        {
            m_state = ConnectionState.Closed;
        }

        /// <summary>
        /// ChangeDatabase and BeginTransaction always throw NotSupportedException here, where
        /// SqlConnection switches database or starts a transaction.
        /// </summary>
        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("The stand-in historian has one database.");
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException("The stand-in historian has no transactions.");
        }

        protected override DbCommand CreateDbCommand()
        {
            return new StandInCommand { Connection = this };
        }

        private static string Value(DbConnectionStringBuilder builder, string key)
        {
            object value;
            return builder.TryGetValue(key, out value) ? Convert.ToString(value) : string.Empty;
        }

        private static string DataFile()
        {
            string name = "HistorianData.xml";
            string beside = Path.Combine(Path.GetDirectoryName(new Uri(typeof(StandInConnection).Assembly.CodeBase).LocalPath), name);
            return File.Exists(beside) ? beside : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }
    }
}
