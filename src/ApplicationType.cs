/*
 * Numbers the client's trend, query, workbook and report host kinds.
 */
namespace ElleLix.HistClient.UI
{
	public enum ApplicationType
	{
		TrendControl= 0,
		QueryControl=1,
		TrendApplication = 2,
		QueryApplication=3,
		WorkbookApplication=4,
		ReportApplication=5,
        
	}
}
