using System.Windows.Forms;

namespace ElleLix.HistClient.UI
{
	/// <summary>
	/// Event handler for subitem changes in the ListView tag selector
	/// </summary>
	public delegate void SubItemChangedEventHandler( object sender, SubItemChangedEventArgs e);
}
