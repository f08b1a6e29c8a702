// Stands in for the historian server's ADO.NET provider: the factory that
// DbProviderFactories hands out for the invariant name "HistorianStandIn".
using System.Data.Common;

namespace HistorianStandIn
{
    public sealed class StandInProviderFactory : DbProviderFactory
    {
        public static readonly StandInProviderFactory Instance = new StandInProviderFactory();

        public override DbConnection CreateConnection()
        {
            return new StandInConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new StandInCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new StandInParameter();
        }
    }
}
