using System;
using System.Runtime.InteropServices;

using ElleLix.HistClient.Util;

namespace ElleLix.HistClient.UI
{
	/// <summary>
	/// Interface for the PenPropertiesClass to allow scripting.
	/// </summary>
	[Guid("24B5694E-EA1D-47cf-8B84-D78B2FDC6FAD")]
	[InterfaceType( ComInterfaceType.InterfaceIsDual)]
    public interface IPenPropertiesInterface
	{
		/// <summary>
		/// Contains a System.Drawing.Color.
		/// </summary>
		System.Drawing.Color Color{ get; set; }

		/// <summary>
		/// An integer from 0 to 10 which represents the stroke width of the pen.
		/// </summary>
		int Width{get; set;}

		/// <summary>
		/// Describes the style of the pen, as defined in aaDashStyle.
		/// </summary>
		aaDashStyle Style{get; set;}
	}
}
