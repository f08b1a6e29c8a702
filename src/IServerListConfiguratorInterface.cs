using System;
using System.Runtime.InteropServices;

using ElleLix.HistClient.Database;

namespace ElleLix.HistClient.UI
{
	/// <summary>
	/// Interface for the ServerConfigurator for other snap-ins, Real Historian Configuration Pane, and scripting.
	/// </summary>
	[Guid("1EFCE3EB-37FD-432c-B3F6-2C89999B5242")]
	[ComVisible(true)]
	[InterfaceType( ComInterfaceType.InterfaceIsDual)]
    public interface IServerListConfiguratorInterface
	{
		/// <summary>
		/// Gets or sets the available SERVERS.
		/// </summary>
		IServersInterface Servers{get; set;}

		/// <summary>
		/// Gets or sets the selected server object.
		/// </summary>
		IServerInterface SelectedServer{get;set;}
	}
}
