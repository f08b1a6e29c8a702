using System;
using System.Globalization;

using ElleLix.HistClient.Util;

namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// One time zone of the system, with its daylight-saving start and end for a given year.
    /// Two instances are equal when they stand for the same system zone.
    /// </summary>
    public class aaTimeZone
    {
        private static aaLocalizer s_localizer =
            aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");
        private readonly TimeZoneInfo m_zone;

        /// <summary>
        /// Wraps a system time zone.
        /// </summary>
        public aaTimeZone(TimeZoneInfo zone)
        {
            m_zone = zone;
        }

        /// <summary>
        /// The zone's registry name (its system id), as servers report it.
        /// </summary>
        public string Name
        {
            get { return m_zone.Id; }
        }

        /// <summary>
        /// The zone's standard offset from UTC followed by its name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                TimeSpan offset = m_zone.BaseUtcOffset;
                return string.Format(CultureInfo.InvariantCulture, "(UTC{0}{1:hh\\:mm}) {2}",
                                     offset < TimeSpan.Zero ? "-" : "+", offset, m_zone.Id);
            }
        }

        /// <summary>
        /// When daylight saving starts in the given year, as the zone's clock reads it just
        /// before the change; a text saying there is none when it does not start that year.
        /// </summary>
        public string StartForYear(int year)
        {
            return TransitionText(year, true);
        }

        /// <summary>
        /// When daylight saving ends in the given year, as the zone's clock reads it just before
        /// the change; a text saying there is none when it does not end that year.
        /// </summary>
        public string EndForYear(int year)
        {
            return TransitionText(year, false);
        }

        /// <summary>
        /// Finds the first change into (or out of) daylight saving in the year, a day at a time
        /// and then to the minute, and gives the zone's local time before that change.
        /// </summary>
        private string TransitionText(int year, bool toDaylight)
        {
            DateTime yearStart = new DateTime(year, 1, 1, 0, 0, 0, DateTimeKind.Utc) - m_zone.BaseUtcOffset;
            DateTime yearEnd = yearStart.AddYears(1);
            bool before = m_zone.IsDaylightSavingTime(yearStart);

            for (DateTime day = yearStart; day < yearEnd; day = day.AddDays(1))
            {
                bool after = m_zone.IsDaylightSavingTime(day.AddDays(1));
                if (after != before && after == toDaylight)
                {
                    // The change lies within this day: find its first minute.
                    int low = 0;
                    int high = 24 * 60;
                    while (high - low > 1)
                    {
                        int middle = (low + high) / 2;
                        if (m_zone.IsDaylightSavingTime(day.AddMinutes(middle)) == before)
                            low = middle;
                        else
                            high = middle;
                    }

                    DateTime local = day.AddMinutes(high) + m_zone.GetUtcOffset(day.AddMinutes(low));
                    return local.ToString("g", CultureInfo.CurrentCulture);
                }
                before = after;
            }

            return s_localizer.GetString("aaTimeZone_NoDaylightSaving");
        }

        /// <summary>
        /// The text the combo box shows.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }

        public override bool Equals(object obj)
        {
            aaTimeZone other = obj as aaTimeZone;
            return other != null && other.Name == Name;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
    }
}
