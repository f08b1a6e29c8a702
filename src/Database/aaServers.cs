using System;
using System.Collections.Generic;

namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// A list of servers, unique by name (any case), that reports additions, removals, updates
    /// and its members logging on or off.
    /// </summary>
    public class aaServers : IServersInterface
    {
        private readonly List<IServerInterface> m_servers = new List<IServerInterface>();

        public event ServerListChangeDelegate OnServerAdded;
        public event ServerListChangeDelegate OnServerRemoved;
        public event ServerListChangeDelegate OnServerUpdated;
        public event ServerStateChangeDelegate OnServerStateChange;

        public IServerInterface[] Items
        {
            get { return m_servers.ToArray(); }
        }

        public int Count
        {
            get { return m_servers.Count; }
        }

        public bool AddServer(IServerInterface server)
        {
            if (server == null || GetServer(server.Name) != null)
            {
                return false;
            }
            m_servers.Add(server);
            aaServer own = server as aaServer;
            if (own != null)
            {
                own.StateChanged += Server_StateChanged;
            }
            if (OnServerAdded != null)
            {
                OnServerAdded(this, new aaServerListChangeArgs(server));
            }
            return true;
        }

        public bool Remove(IServerInterface server)
        {
            if (!m_servers.Remove(server))
            {
                return false;
            }
            aaServer own = server as aaServer;
            if (own != null)
            {
                own.StateChanged -= Server_StateChanged;
            }
            if (OnServerRemoved != null)
            {
                OnServerRemoved(this, new aaServerListChangeArgs(server));
            }
            return true;
        }

        public bool Update(IServerInterface server)
        {
            if (!m_servers.Contains(server))
            {
                return false;
            }
            if (OnServerUpdated != null)
            {
                OnServerUpdated(this, new aaServerListChangeArgs(server));
            }
            return true;
        }

        public IServerInterface GetServer(string name)
        {
            return m_servers.Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// No sign-in service runs for this client, so there is never a token.
        /// </summary>
        public object GetAuthenticationToken()
        {
            return null;
        }

        private void Server_StateChanged(object sender, EventArgs e)
        {
            if (OnServerStateChange != null)
            {
                OnServerStateChange(this, new aaServerStateChangeArgs((IServerInterface)sender));
            }
        }
    }
}
