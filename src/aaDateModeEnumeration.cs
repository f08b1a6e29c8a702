using System.Runtime.InteropServices;

namespace ElleLix.HistClient.UI
{
	/// <summary>
	/// Time Mode enumeration for the date/time control.
	/// </summary>
	[ComVisible(true)]
	public enum aaDateModeEnumeration
	{
		/// <summary>
		/// Absolute dates are specified as either specific date/time strings, 
		/// or times of day.
		/// </summary>
		Absolute = 0,

		/// <summary>
		/// Relative dates are specified as number of hours/days/minutes... etc
		/// </summary>
		Relative = 1
	};
}
