using System;
using System.Collections.Generic;
using ElleLix.HistClient.Database;

namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// Gives the items of the retrieval option lists (localized text and enum value) that a server
    /// offers, for the retrieval options' combo boxes.
    /// </summary>
    public static class aaPopulationServer
    {
        private static readonly aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");

        /// <summary>
        /// Gets the retrieval modes: a server before version 9 offers the closest value and delta
        /// retrieval only, later ones (and no server) the cyclic, aggregate and state modes, and a
        /// 10.2 server the obtainable values in the add-in. String history leaves out the modes
        /// that calculate with numbers; at item level an item can take the application's mode.
        /// </summary>
        public static List<aaStringObjectPair> GetRetrievalModes(IServerBase server, bool itemLevel, bool useStringHistory, ExpectedUI ui)
        {
            List<aaRetrievalMode> modes = new List<aaRetrievalMode>();
            if (itemLevel)
            {
                modes.Add(aaRetrievalMode.AttributeWiseConfiguration);
            }
            modes.Add(aaRetrievalMode.UseClosestRetrieval);
            modes.Add(aaRetrievalMode.Delta);
            if (server == null || server.IsVersion9OrHigher)
            {
                aaRetrievalMode[] numeric = { aaRetrievalMode.BestFit, aaRetrievalMode.Interpolated, aaRetrievalMode.Minimum,
                    aaRetrievalMode.Maximum, aaRetrievalMode.Average, aaRetrievalMode.StdDev, aaRetrievalMode.Counter };
                foreach (aaRetrievalMode mode in new aaRetrievalMode[] { aaRetrievalMode.Snapshot, aaRetrievalMode.BestFit, aaRetrievalMode.Full,
                    aaRetrievalMode.Interpolated, aaRetrievalMode.Minimum, aaRetrievalMode.Maximum, aaRetrievalMode.Average, aaRetrievalMode.StdDev,
                    aaRetrievalMode.Counter })
                {
                    if (!useStringHistory || Array.IndexOf(numeric, mode) < 0)
                    {
                        modes.Add(mode);
                    }
                }
                modes.Add(aaRetrievalMode.RoundTrip);
                if (server != null && server.IsVersion10Pt2OrHigher && ui == ExpectedUI.AddIn)
                {
                    modes.Add(aaRetrievalMode.ObtainableValues);
                }
            }
            return Pairs(modes);
        }

        /// <summary>
        /// Gets the state calculations of a server before 10.2: states running over the period's
        /// boundaries count whole.
        /// </summary>
        public static List<aaStringObjectPair> GetStateCalculations(bool itemLevel)
        {
            return Pairs(new aaStateCalculation[] { aaStateCalculation.State_US_US });
        }

        /// <summary>
        /// Gets the state calculations of a 10.2 server: all of them, but a round trip needs a
        /// boundary state cut at least at one end.
        /// </summary>
        public static List<aaStringObjectPair> GetStateCalculations(bool itemLevel, bool isRoundTrip)
        {
            List<aaStateCalculation> calculations = new List<aaStateCalculation>((aaStateCalculation[])Enum.GetValues(typeof(aaStateCalculation)));
            if (isRoundTrip)
            {
                calculations.Remove(aaStateCalculation.State_US_US);
            }
            return Pairs(calculations);
        }

        /// <summary>
        /// Gets the time stamp rules.
        /// </summary>
        public static List<aaStringObjectPair> GetTimeStampRules(bool itemLevel)
        {
            return Pairs(new aaTimeStampRules[] { aaTimeStampRules.Start, aaTimeStampRules.End });
        }

        /// <summary>
        /// Gets the quality rules of a server before 10.2.
        /// </summary>
        public static List<aaStringObjectPair> GetQualityRules(bool itemLevel)
        {
            return GetQualityRules(itemLevel, false, false, false);
        }

        /// <summary>
        /// Gets the quality rules: the optimistic rule with the extended (10.2 add-in) rules, the
        /// counter rule for the counter and integral modes or on a server from 11.6.8000 on.
        /// </summary>
        public static List<aaStringObjectPair> GetQualityRules(bool itemLevel, bool extended, bool counter, bool apolloR2)
        {
            List<aaQualityRules> rules = new List<aaQualityRules> { aaQualityRules.Good, aaQualityRules.Extended };
            if (extended)
            {
                rules.Add(aaQualityRules.Optimistic);
            }
            if (counter || apolloR2)
            {
                rules.Add(aaQualityRules.Counter);
            }
            return Pairs(rules);
        }

        /// <summary>
        /// Gets the analog filters: the snap-to and range filters only where extended (best fit,
        /// delta and full retrieval on a server after 11.6.8000), the predictive filter at item level.
        /// </summary>
        public static List<aaStringObjectPair> GetAnalogFilters(bool itemLevel, bool extended)
        {
            List<aaAnalogFilter> filters = new List<aaAnalogFilter> { aaAnalogFilter.None, aaAnalogFilter.SigmaFilter, aaAnalogFilter.DiscreteFilter };
            if (extended)
            {
                filters.Add(aaAnalogFilter.SnapTo);
                filters.Add(aaAnalogFilter.RangeFilter);
            }
            if (itemLevel)
            {
                filters.Add(aaAnalogFilter.PredictiveFilter);
            }
            return Pairs(filters);
        }

        /// <summary>
        /// Gets the interpolation types.
        /// </summary>
        public static List<aaStringObjectPair> GetInterpolationTypes(bool itemLevel)
        {
            return Pairs(new aaInterpolationType[] { aaInterpolationType.Enhanced, aaInterpolationType.StairStep, aaInterpolationType.Linear });
        }

        /// <summary>
        /// Pairs each value with its text, localized under "type name.member".
        /// </summary>
        private static List<aaStringObjectPair> Pairs<T>(IEnumerable<T> values)
        {
            List<aaStringObjectPair> pairs = new List<aaStringObjectPair>();
            foreach (T value in values)
            {
                pairs.Add(new aaStringObjectPair(s_localizer.GetString(typeof(T).Name + "." + value), value));
            }
            return pairs;
        }
    }
}
