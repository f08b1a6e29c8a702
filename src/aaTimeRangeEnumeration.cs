using System.Runtime.InteropServices;

namespace ElleLix.HistClient.UI
{
	/// <summary>
	/// Enumerates time ranges for the date/time control.
	/// </summary>
	[ComVisible(true)]
	public enum aaTimeRangeEnumeration
	{
		/// <summary>
		/// Specify a custom time period
		/// </summary>
		Custom = 0,

		// Relative enumerations
		/// <summary>
		/// 1 minute prior to now
		/// </summary>
		LastMinute = 1,
		/// <summary>
		/// 5 minutes prior to now
		/// </summary>
		Last5Minutes = 2,
		/// <summary>
		/// 10 minutes prior to now
		/// </summary>
		Last10Minutes = 3,
		/// <summary>
		/// 15 minutes prior to now
		/// </summary>
		Last15Minutes = 4,
		/// <summary>
		/// 30 minutes prior to now
		/// </summary>
		Last30Minutes = 5,
		/// <summary>
		/// 1 hour prior to now
		/// </summary>
		LastHour = 6,
		/// <summary>
		/// 2 hours prior to now
		/// </summary>
		Last2Hours = 7,
		/// <summary>
		/// 4 hours prior to now
		/// </summary>
		Last4Hours = 8,
		/// <summary>
		/// 8 hours prior to now
		/// </summary>
		Last8Hours = 9,
		/// <summary>
		/// 12 hours prior to now
		/// </summary>
		Last12Hours = 10,
		/// <summary>
		/// 24 hours prior to now
		/// </summary>
		Last24Hours = 11,
		/// <summary>
		/// 2 days prior to now
		/// </summary>
		Last2Days = 12,
		/// <summary>
		/// 7 days prior to now
		/// </summary>
		LastWeek = 13,
		/// <summary>
		/// 2 weeks prior to now
		/// </summary>
		Last2Weeks = 14,
		/// <summary>
		/// 1 month prior to now
		/// </summary>
		LastMonth = 15,
		/// <summary>
		/// 3 months prior to now
		/// </summary>
		Last3Months = 16,

		// Absolute enumerations
		/// <summary>
		/// Oldest 1 minutes of raw data in history
		/// </summary>
		OneMinute = 17,
		/// <summary>
		/// Oldest 5 minutes of raw data in history
		/// </summary>
		FiveMinutes = 18,
		/// <summary>
		/// Oldest 10 minutes of raw data in history
		/// </summary>
		TenMinutes = 19,
		/// <summary>
		/// Oldest 15 minutes of raw data in history
		/// </summary>
		FifteenMinutes = 20,
		/// <summary>
		/// Oldest 30 minutes of raw data in history
		/// </summary>
		ThirtyMinutes = 21,
		/// <summary>
		/// Oldest hour of raw data in history
		/// </summary>
		OneHour = 22,
		/// <summary>
		/// Oldest 2 hours of raw data in history
		/// </summary>
		TwoHours= 23,
		/// <summary>
		/// Oldest 4 hours of raw data in history
		/// </summary>
		FourHours = 24,
		/// <summary>
		/// Oldest 8 hours of raw data in history
		/// </summary>
		EightHours = 25,
		/// <summary>
		/// Oldest 12 hours of raw data in history
		/// </summary>
		TwelveHours = 26,
		/// <summary>
		/// Oldest 24 hours of raw data in history
		/// </summary>
		TwentyFourHours = 27,
		/// <summary>
		/// Oldest 2 days of raw data in history
		/// </summary>
		TwoDays = 28,
		/// <summary>
		/// Oldest 7 days of raw data in history
		/// </summary>
		OneWeek = 29,
		/// <summary>
		/// Oldest 2 weeks of raw data in history
		/// </summary>
		TwoWeeks = 30,
		/// <summary>
		/// Oldest month of raw data in history
		/// </summary>
		OneMonth = 31,
		/// <summary>
		/// Oldest 3 months of raw data in history
		/// </summary>
		ThreeMonths = 32,
		/// <summary>
		/// Yesterday
		/// </summary>
		Yesterday = 33,
		/// <summary>
		/// Today
		/// </summary>
		CurrentDay = 34,
		/// <summary>
		/// Between 1 and 2 hours ago
		/// </summary>
		PreviousHour = 35,
		/// <summary>
		/// Current hour with respect to now
		/// </summary>
		CurrentHour=36,
		/// <summary>
		/// From the history start to now
		/// </summary>
		FullPeriod = 37
	}

}
