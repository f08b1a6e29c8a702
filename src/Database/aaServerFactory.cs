namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// Creates server objects.
    /// </summary>
    public static class aaServerFactory
    {
        /// <summary>
        /// Creates a server of the given name, reached over HTTP when useHttp is true.
        /// </summary>
        public static IServerBase Create(string name, bool useHttp)
        {
            return new aaServer(name, useHttp);
        }
    }
}
