// Stands in for a command sent to the historian server: the statement is computed
// by StandInQuery over the data file's tables and read back through a DataTableReader.
using System;
using System.Data;
using System.Data.Common;

namespace HistorianStandIn
{
    public sealed class StandInCommand : DbCommand
    {
        private readonly StandInParameterCollection m_parameters = new StandInParameterCollection();

        public override string CommandText { get; set; } = string.Empty;
        /// <summary>
        /// CommandTimeout is never applied here, while SqlCommand stops a statement that runs
        /// longer than it.
        /// </summary>
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbTransaction DbTransaction { get; set; }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return m_parameters; }
        }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new StandInParameter();
        }

        /// <summary>
        /// Gives the SELECT's row count here, and -1 for SET, unlike SqlCommand, which gives -1 for
        /// a SELECT.
        /// </summary>
        public override int ExecuteNonQuery()
        {
            DataTable result = Run();
            return result == null ? -1 : result.Rows.Count;
        }

        public override object ExecuteScalar()
        {
            DataTable result = Run();
            return result == null || result.Rows.Count == 0 || result.Columns.Count == 0 ? null : result.Rows[0][0];
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return new DataTableReader(Run() ?? new DataTable());
        }

        private DataTable Run()
        {
            StandInConnection connection = Connection as StandInConnection;
            if (connection == null || connection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("The command needs an open stand-in connection.");
            }
            return new StandInQuery(connection, CommandText, m_parameters).Run();
        }
    }
}
