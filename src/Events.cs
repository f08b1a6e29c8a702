/*
 * Declares parameterless callbacks for repainting, grid scrolling and header tracking, so handlers
 * get no event data.
 */
namespace ElleLix.HistClient.UI
{
	public delegate void PaintEvent();

	//////////////////////////////////////////////////
	// Grid events
	//////////////////////////////////////////////////
	
	public delegate void VScrollEvent();
	public delegate void HScrollEvent();
	public delegate void HeaderBeginTrackEvent();
	public delegate void HeaderMouseUpEvent();

}
