namespace ElleLix.HistClient.Util
{
    /// <summary>
    /// The pen's line style for scripting; each value is the same as that of
    /// System.Drawing.Drawing2D.DashStyle, so the two cast to each other.
    /// </summary>
    public enum aaDashStyle
    {
        /// <summary>A solid line.</summary>
        Solid = 0,

        /// <summary>A line of dashes.</summary>
        Dash = 1,

        /// <summary>A line of dots.</summary>
        Dot = 2,

        /// <summary>A line of dash-dot pairs.</summary>
        DashDot = 3,

        /// <summary>A line of dash-dot-dot triples.</summary>
        DashDotDot = 4,

        /// <summary>A user-defined dash pattern.</summary>
        Custom = 5
    }
}
