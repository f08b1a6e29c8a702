using System;
using System.Collections.Generic;

namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// The system's time zones, in the system's order, and the local one.
    /// </summary>
    public class aaTimeZoneList
    {
        private readonly aaTimeZone[] m_zones;
        private readonly Dictionary<string, aaTimeZone> m_byName = new Dictionary<string, aaTimeZone>();
        private readonly aaTimeZone m_local;

        /// <summary>
        /// Reads the system's time zones.
        /// </summary>
        public aaTimeZoneList()
        {
            List<aaTimeZone> zones = new List<aaTimeZone>();
            foreach (TimeZoneInfo info in TimeZoneInfo.GetSystemTimeZones())
            {
                aaTimeZone zone = new aaTimeZone(info);
                zones.Add(zone);
                m_byName[zone.Name] = zone;
            }
            m_zones = zones.ToArray();

            if (!m_byName.TryGetValue(TimeZoneInfo.Local.Id, out m_local))
                m_local = new aaTimeZone(TimeZoneInfo.Local);
        }

        /// <summary>
        /// The zone this computer runs in.
        /// </summary>
        public aaTimeZone LocalTimeZone
        {
            get { return m_local; }
        }

        /// <summary>
        /// The system's zones, as items for a list or combo box.
        /// </summary>
        public aaTimeZone[] DisplayList
        {
            get { return (aaTimeZone[])m_zones.Clone(); }
        }

        /// <summary>
        /// The zone whose registry name (system id) is given; null when there is none such.
        /// </summary>
        public aaTimeZone GetTimeZoneByRegistryName(string name)
        {
            aaTimeZone zone = null;
            if (name != null)
                m_byName.TryGetValue(name, out zone);
            return zone;
        }
    }
}
