using System;
namespace ElleLix.HistClient.UI 
{
	/// <summary> ReportType is enumeration of supported report types
	/// </summary>
	[Flags]
	public enum aaReportType
	{
		///<summary>
		/// Static is enumeration type which indicates that the Report content has been saved and will be reused
		/// as is without changes.
		/// </summary>
		Static						= 0x01,
		///<summary>
		/// ONDEMAND is an enumeration type which indicates that the Report content has been saved but when accessed
		/// the values for the report will be refreshed.  
		/// </summary>
		OnDemand						= 0x02,
		///<summary>
		/// SCHEDULED is an enumeration type which indicates that the Report content will be refreshed at the time specified
		/// and reoccurrence time without user intervention.  
		/// </summary>
		Scheduled					= 0x04,
	};
}
