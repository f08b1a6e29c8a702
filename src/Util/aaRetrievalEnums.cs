namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// How the historian returns values for a time period.
    /// </summary>
    public enum aaRetrievalMode
    {
        /// <summary>Cyclic values, each the stored value closest before the cycle boundary.</summary>
        UseClosestRetrieval,
        /// <summary>The stored values as they are (an application-level mode).</summary>
        Raw,
        /// <summary>Only the changes that exceed the time and value deadbands.</summary>
        Delta,
        /// <summary>The latest values.</summary>
        Snapshot,
        /// <summary>First, last, minimum, maximum and exceptions of each cycle.</summary>
        BestFit,
        /// <summary>Every stored value.</summary>
        Full,
        /// <summary>Cyclic values interpolated at the cycle boundaries.</summary>
        Interpolated,
        /// <summary>The minimum of each cycle.</summary>
        Minimum,
        /// <summary>The maximum of each cycle.</summary>
        Maximum,
        /// <summary>The time-weighted average of each cycle.</summary>
        Average,
        /// <summary>The standard deviation over the period.</summary>
        StdDev,
        /// <summary>The counter increase of each cycle.</summary>
        Counter,
        /// <summary>The times between consecutive entries into a state.</summary>
        RoundTrip,
        /// <summary>The values the data can give for each state.</summary>
        ObtainableValues,
        /// <summary>An item takes the mode set at the application level.</summary>
        AttributeWiseConfiguration,
        /// <summary>The time spent in each state of each cycle.</summary>
        ValueState,
        /// <summary>The integral of each cycle.</summary>
        Integral
    }

    /// <summary>
    /// How the states at the start (first part) and at the end (second part) of the period are
    /// counted: US a state running over the boundary counts whole, ES it is cut at the boundary.
    /// </summary>
    public enum aaStateCalculation
    {
        State_US_US,
        State_US_ES,
        State_ES_US,
        State_ES_ES
    }

    /// <summary>
    /// Whether a cyclic value is stamped with the start or the end of its cycle.
    /// </summary>
    public enum aaTimeStampRules
    {
        Start,
        End
    }

    /// <summary>
    /// Which values by quality take part in calculated results.
    /// </summary>
    public enum aaQualityRules
    {
        /// <summary>Good values only.</summary>
        Good,
        /// <summary>Good and uncertain values.</summary>
        Extended,
        /// <summary>Every value that is not bad, leaving gaps out of the time weighting.</summary>
        Optimistic,
        /// <summary>Counter rollovers counted as good.</summary>
        Counter
    }

    /// <summary>
    /// Which stored versions of the values are returned.
    /// </summary>
    public enum aaRetrievalVersion
    {
        LatestOnly,
        AllTheAvailableVersions
    }

    /// <summary>
    /// How values are interpolated between stored values.
    /// </summary>
    public enum aaInterpolationType
    {
        /// <summary>Linear for analog tags, stair step for the others.</summary>
        Enhanced,
        StairStep,
        Linear
    }

    /// <summary>
    /// The filter applied to analog values.
    /// </summary>
    public enum aaAnalogFilter
    {
        None,
        SigmaFilter,
        DiscreteFilter,
        SnapTo,
        RangeFilter,
        PredictiveFilter
    }

    /// <summary>
    /// The host of the retrieval options: the office add-in or an application adapter.
    /// </summary>
    public enum ExpectedUI
    {
        AddIn,
        AppAdapter
    }
}
