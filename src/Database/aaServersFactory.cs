namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// Creates server lists.
    /// </summary>
    public static class aaServersFactory
    {
        private static aaServers s_shared;

        /// <summary>
        /// Returns the one list shared in this process when shared is true, else a new empty list.
        /// </summary>
        public static IServersInterface Create(bool shared)
        {
            if (!shared)
            {
                return new aaServers();
            }
            if (s_shared == null)
            {
                s_shared = new aaServers();
            }
            return s_shared;
        }
    }
}
