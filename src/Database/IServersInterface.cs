namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// The servers a client knows, with events for changes of the list and of a server's log on
    /// state.
    /// </summary>
    public interface IServersInterface
    {
        /// <summary>
        /// Gets the servers.
        /// </summary>
        IServerInterface[] Items { get; }

        /// <summary>
        /// Gets the number of servers.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Adds a server; false when one of that name is already there.
        /// </summary>
        bool AddServer(IServerInterface server);

        /// <summary>
        /// Removes a server; false when it is not there.
        /// </summary>
        bool Remove(IServerInterface server);

        /// <summary>
        /// Reports a changed server; false when it is not there.
        /// </summary>
        bool Update(IServerInterface server);

        /// <summary>
        /// Gets the server of the given name (any case), or null.
        /// </summary>
        IServerInterface GetServer(string name);

        /// <summary>
        /// Gets the sign-in token, or null when there is none.
        /// </summary>
        object GetAuthenticationToken();

        /// <summary>
        /// Raised when a server is added.
        /// </summary>
        event ServerListChangeDelegate OnServerAdded;

        /// <summary>
        /// Raised when a server is removed.
        /// </summary>
        event ServerListChangeDelegate OnServerRemoved;

        /// <summary>
        /// Raised when a server is updated.
        /// </summary>
        event ServerListChangeDelegate OnServerUpdated;

        /// <summary>
        /// Raised when a server logs on or off.
        /// </summary>
        event ServerStateChangeDelegate OnServerStateChange;
    }
}
