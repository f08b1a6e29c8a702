using System;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.UI
{
	/// <summary>
	/// Interface for running a report
	/// </summary>
	[Guid("E46B4E9E-09BF-4f6a-9DB3-80A65992A626")]
	[InterfaceType( ComInterfaceType.InterfaceIsDual)]
	public interface IReportRunner
	{
		/// <summary>
		/// An error description
		/// </summary>
		string ErrDescription{get;}

		/// <summary>
		/// An error number
		/// </summary>
		int ErrNumber{get;}
		
		/// <summary>
		/// Source File name
		/// </summary>
		string SourceFile{get;set;}

		/// <summary>
		/// Output File name
		/// </summary>
		string OutputFile{get;set;}

		/// <summary>
		/// Specifies Whether Word application is Visible or invisible
		/// </summary>
		bool WordVisible{get; set;}


		/// <summary>
		/// Submit Request to execute report
		/// </summary>
		bool Run();
	}
}
