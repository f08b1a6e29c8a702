// Stands in for the historian server: the error its provider raises (as SqlException would).
using System.Data.Common;

namespace HistorianStandIn
{
    public sealed class StandInException : DbException
    {
        public StandInException(string message) : base(message)
        {
        }
    }
}
