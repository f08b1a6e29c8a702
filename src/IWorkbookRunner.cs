/*
 * Declares a dual COM interface for scripting a workbook report built from the template named by
 * SourceFile, with the spreadsheet application shown or hidden through ExcelVisible. Run returns a
 * bool, and ErrNumber and ErrDescription are read-only, so callers set them through no path here.
 */
using System;
using System.Runtime.InteropServices;

namespace ElleLix.HistClient.UI
{
	/// <summary>
	/// Interface for running a workbook report
	/// </summary>
	[Guid("A12CCDFA-CB65-4fd1-A219-E21115A1756D")]
	[InterfaceType( ComInterfaceType.InterfaceIsDual)]
	public interface IWorkbookRunner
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
		/// Make Excel App Visible/Invisible 
		/// </summary>
		bool ExcelVisible{get; set;}

		/// <summary>
		/// Submit Report Request against template stored in Source File
		/// </summary>
		bool Run();


		/// <summary>
		/// Every option is passed as a plain string or int, so script callers need none of the
		/// client's own types.
		/// </summary>
		string RunReport(string inputFile, string outputFile, string outputPrefix, int outputFormat, string tagvalue, int folderKey, string namespacevalue, int dateMode, string startDate, string endDate, int duration);

        /// <summary>
        /// Takes the same parameters as RunReport, plus a trailing customFilters string.
        /// </summary>
        string RunReport2(string inputFile, string outputFile, string outputPrefix, int outputFormat, string tagvalue, int folderKey, string namespacevalue, int dateMode, string startDate, string endDate, int duration,string customFilters);
	}
}
