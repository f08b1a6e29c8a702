/*
 * Caches one localizer per resource base name in a static dictionary. Each localizer wraps a
 * ResourceManager over this library's assembly, and lookups follow the thread's current UI
 * culture. A missing key yields an empty string rather than null.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Resources;

namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// Gives the localized strings of one resource base name, in the thread's current UI culture.
    /// There is one localizer per base name.
    /// </summary>
    public class aaLocalizer
    {
        private static readonly Dictionary<string, aaLocalizer> s_localizers = new Dictionary<string, aaLocalizer>();
        private readonly ResourceManager m_resources;

        private aaLocalizer(string baseName)
        {
            m_resources = new ResourceManager(baseName, typeof(aaLocalizer).Assembly);
        }

        public static aaLocalizer GetLocalizer(string baseName)
        {
            // The lock makes the lookup and the add a single step, so concurrent callers asking
            // for one name share a single instance.
            lock (s_localizers)
            {
                aaLocalizer localizer;
                if (!s_localizers.TryGetValue(baseName, out localizer))
                {
                    localizer = new aaLocalizer(baseName);
                    s_localizers.Add(baseName, localizer);
                }
                return localizer;
            }
        }

        public string GetString(string key)
        {
            // Callers never receive null. With an unknown key, Format therefore returns empty text
            // and ignores its arguments.
            return m_resources.GetString(key) ?? string.Empty;
        }

        public string Format(string key, params object[] args)
        {
            return string.Format(CultureInfo.CurrentCulture, GetString(key), args);
        }
    }
}
