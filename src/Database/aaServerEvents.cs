using System;

namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// Handles a change of a server list.
    /// </summary>
    public delegate void ServerListChangeDelegate(object sender, aaServerListChangeArgs args);

    /// <summary>
    /// Handles a server logging on or off.
    /// </summary>
    public delegate void ServerStateChangeDelegate(object sender, aaServerStateChangeArgs args);

    /// <summary>
    /// The server added to, removed from or updated in a list.
    /// </summary>
    public class aaServerListChangeArgs : EventArgs
    {
        public aaServerListChangeArgs(IServerInterface server)
        {
            Server = server;
        }

        public IServerInterface Server { get; private set; }
    }

    /// <summary>
    /// The server that logged on or off.
    /// </summary>
    public class aaServerStateChangeArgs : EventArgs
    {
        public aaServerStateChangeArgs(IServerInterface server)
        {
            Server = server;
        }

        public IServerInterface Server { get; private set; }
    }
}
