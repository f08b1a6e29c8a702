using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

using ElleLix.HistClient.Util;

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// An Excel-centric implementation of the <see cref="IWorkbookRunner"/> interface to
    /// execute Excel/VBA silent reporting for Historian Client.
    /// </summary>
    [Guid("29132110-801C-4085-9BDA-7407BD5E1A0E")]
    [ProgId("ElleLix.HistClient.UI.aaHistClientWorkbookRunner")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class aaHistClientWorkbookRunner : IWorkbookRunner
    {
        /// <summary>
        /// Runs a silent report based on the SourceFile, OutputFile, and ExcelVisible settings.
        /// </summary>
        /// <returns>true if the report was run sucessfully. false otherwise, and ErrNumber and ErrDescription are set.</returns>
        public bool Run()
        {
            return !string.IsNullOrEmpty(RunReport(SourceFile, OutputFile, "", 1, "", 0, "", 0, "", "", 0));
        }

        /// <summary>
        /// Runs a silent report.
        /// </summary>
        /// <returns>the file path to the report if the report was run sucessfully. Empty string otherwise, and ErrNumber and ErrDescription are set.</returns>
        public string RunReport(string inputFile, string outputFile, string outputPrefix, int outputFormat, string tagString, int NSFolderKey, string nameSpace,
            int dateMode, string startDate, string endDate, int duration)
        {
            return RunReport2(inputFile, outputFile, outputPrefix, outputFormat, tagString, NSFolderKey, nameSpace, dateMode, startDate, endDate, duration, null);
        }

        /// <summary>
        /// Runs a silent report using excel.
        /// </summary>
        /// <returns>the file path to the report if the report was run successfully. Empty string otherwise, and ErrNumber and ErrDescription are set.</returns>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "workbooksObject",
            Justification = "workbooksObject isn't a an IDisposable Object")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "resultObject",
            Justification = "resultObject isn't a an IDisposable Object")]
        public string RunReport2(string inputFile, string outputFile, string outputPrefix, int outputFormat, string tagString, int NSFolderKey, string nameSpace,
            int dateMode, string startDate, string endDate, int duration, string customFilters)
        {
            m_inputFile = inputFile;
            m_outputFile = outputFile;

            m_errNumber = 0;
            m_errorDescription = "";

            // Construct the add-in file path and ensure it exists
            string addInFilePath;
            try
            {
                addInFilePath = Path.Combine(Util.aaUtilities.GetInstallFolder(), ADDINFILE);
                FileIOPermission perm = new FileIOPermission(FileIOPermissionAccess.Read, addInFilePath);
                perm.Assert();

                if (!File.Exists(addInFilePath))
                {
                    m_errNumber = -1;
                    m_errorDescription = LOCALIZER.Format("aaHistClientWorkbookRunner_MissingAddinFile", addInFilePath);
                    return "";
                }
            }
            catch (Exception e)
            {
                m_errNumber = -1;
                m_errorDescription = LOCALIZER.Format("aaHistClientWorkbookRunner_AddinFileError", e.Message);
                return "";
            }
            finally
            {
                CodeAccessPermission.RevertAssert();
            }

            // For the rest of the functionality, we'll assume these privileges
            PermissionSet elevatedPerms = new PermissionSet(PermissionState.None);
            elevatedPerms.AddPermission(new ReflectionPermission(ReflectionPermissionFlag.MemberAccess));
            elevatedPerms.AddPermission(new SecurityPermission(SecurityPermissionFlag.ControlThread));
            elevatedPerms.Assert();

            try
            {
                // Create the application object
                object excelApp = null;
                object workbooksObject = null;
                object version = null;
                object resultObject = null;
                object retVal = null;
                try
                {
                    startDate = ConvertDate(startDate);
                    endDate = ConvertDate(endDate);

                    Type excelApplicationType = Type.GetTypeFromProgID("Excel.Application", true);
                    excelApp = Activator.CreateInstance(excelApplicationType);
                    version = excelApplicationType.InvokeMember(
                        "Version",
                        BindingFlags.GetProperty,
                        null,
                        excelApp,
                        null);
                    excelApplicationType.InvokeMember(
                        "Visible",
                        BindingFlags.SetProperty,
                        null,
                        excelApp,
                        new object[] { ExcelVisible });
                    excelApplicationType.InvokeMember(
                        "DisplayAlerts",
                        BindingFlags.SetProperty,
                        null,
                        excelApp,
                        new object[] { ExcelVisible });

                    object[] paramArray = new object[13];
                    switch (version.ToString())
                    {
                        case "10.0":
                            paramArray = new object[15];
                            paramArray[13] = System.Reflection.Missing.Value;
                            paramArray[14] = System.Reflection.Missing.Value;
                            break;
                        case "11.0":
                            paramArray = new object[15];
                            paramArray[13] = System.Reflection.Missing.Value;
                            paramArray[14] = System.Reflection.Missing.Value;
                            break;
                    }
                    paramArray[0] = addInFilePath;
                    paramArray[1] = true;
                    paramArray[2] = System.Reflection.Missing.Value;
                    paramArray[3] = System.Reflection.Missing.Value;
                    paramArray[4] = false;
                    paramArray[5] = System.Reflection.Missing.Value;
                    paramArray[6] = System.Reflection.Missing.Value;
                    paramArray[7] = System.Reflection.Missing.Value;
                    paramArray[8] = System.Reflection.Missing.Value;
                    paramArray[9] = System.Reflection.Missing.Value;
                    paramArray[10] = System.Reflection.Missing.Value;
                    paramArray[11] = System.Reflection.Missing.Value;
                    paramArray[12] = System.Reflection.Missing.Value;

                    workbooksObject = excelApplicationType.InvokeMember("Workbooks", BindingFlags.GetProperty, null, excelApp, null);
                    resultObject = workbooksObject.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, workbooksObject, paramArray);
                    resultObject.GetType().InvokeMember("RunAutoMacros", BindingFlags.InvokeMethod, null, resultObject, new object[] { 1 });

                    retVal = excelApplicationType.InvokeMember(
                        "Run",
                        BindingFlags.InvokeMethod,
                        null,
                        excelApp,
                        new object[] { "RunReport", inputFile, outputFile, outputPrefix, outputFormat, tagString, NSFolderKey, nameSpace,
                                            dateMode, startDate, endDate, duration, customFilters });

                    if (string.IsNullOrEmpty(retVal.ToString()))
                    {
                        m_errNumber = -1;
                        m_errorDescription = excelApplicationType.InvokeMember("Run", BindingFlags.InvokeMethod, null, excelApp, new object[] { "GetLastError" }).ToString();

                    }

                    return retVal.ToString();
                }
                catch (Exception e)
                {
                    m_errNumber = -1;
                    m_errorDescription = LOCALIZER.Format("aaHistClientWorkbookRunner_ErrorRunningExcel", e.Message);
                    return "";
                }
                finally
                {
                    // Quit Excel
                    if (excelApp != null)
                    {
                        try
                        {
                            excelApp.GetType().InvokeMember(
                                "Quit",
                                BindingFlags.InvokeMethod,
                                null,
                                excelApp,
                                null);
                        }
                        catch (Exception e)
                        {
                            m_errNumber = -1;
                            m_errorDescription = LOCALIZER.Format("aaHistClientWorkbookRunner_ErrorQuittingExcel", e.Message);
                        }
                    }

                    // Since we are releasing an object, need to GC to ensure that Excel is fully closed
                    //Release object because in certain situations excel keeps running in the background.
                    excelApp = null;
                    workbooksObject = null;
                    version = null;
                    resultObject = null;
                    retVal = null;

                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    System.Threading.Thread.Sleep(100);
                    GC.Collect();
                    GC.WaitForPendingFinalizers();

                }
            }
            finally
            {
                CodeAccessPermission.RevertAssert();
            }
        }

        /// <summary>
        /// Convert Invariant Culture date to VBA project Invariant Culture date
        /// </summary>
        /// <param name="date">Date to convert from invariant to vba invariant culture</param>
        /// <returns>the converted date, or the given date if it could not be converted.</returns>
        private string ConvertDate(string date)
        {
            try
            {
                int year = Convert.ToInt32(date.Substring(0, 4));
                int month = Convert.ToInt32(date.Substring(4, 2));
                int day = Convert.ToInt32(date.Substring(6, 2));
                int hour = Convert.ToInt32(date.Substring(9, 2));
                int minute = Convert.ToInt32(date.Substring(12, 2));
                int second = Convert.ToInt32(date.Substring(15, 2));
                int millisecond = Convert.ToInt32(date.Substring(18, 3));

                DateTime convertedDate = new DateTime(year, month, day, hour, minute, second, millisecond);

                return convertedDate.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.CurrentCulture);

            }
            catch (Exception)
            {
                return date;
            }
        }
        /// <summary>
        /// The description of the last error that occurred, or an empty string if there was no error.
        /// </summary>
        public string ErrDescription
        {
            get
            {
                if (m_errorDescription == null)
                {
                    m_errorDescription = "";
                }
                return m_errorDescription;
            }
        }
        /// <summary>
        /// The number of the last error that occurred, or 0 if there was no error.
        /// </summary>
        public int ErrNumber
        {
            get { return m_errNumber; }
        }
        /// <summary>
        /// The input file to open. It should be a Microsoft Office Excel Workbook file.
        /// </summary>
        public string SourceFile
        {
            get
            {
                return m_inputFile;
            }
            set
            {
                if (value != null)
                {
                    m_inputFile = value.Trim();
                }
                else
                {
                    m_inputFile = "";
                }
            }
        }
        /// <summary>
        /// The output folder where the report should be saved.
        /// </summary>
        public string OutputFile
        {
            get
            {
                return m_outputFile;
            }
            set
            {
                if (value != null)
                {
                    m_outputFile = value.Trim();
                }
                else
                {
                    m_outputFile = "";
                }
            }
        }
        /// <summary>
        /// Whether to have Excel visible or iconified.
        /// </summary>
        public bool ExcelVisible
        {
            get
            {
                return m_bExcelVisible;
            }
            set
            {
                m_bExcelVisible = value;
            }
        }

        /// <summary>
        /// Registers the Excel Win32 class
        /// </summary>
        [ComRegisterFunction]
        static void ComRegister(Type t)
        {
            HistClient.Util.aaCOMInterop.ComRegister(t, false);
        }

        /// <summary>
        /// Unregisters the Excel Win32 class.
        /// </summary>
        [ComUnregisterFunction]
        static void ComUnregister(Type t)
        {
            HistClient.Util.aaCOMInterop.ComUnregister(t);
        }

        private int m_errNumber;												// Error number
        private string m_errorDescription = "";									// Error Description
        private string m_inputFile = "";										// input Excel file
        private string m_outputFile = "";										// Output file path
        private bool m_bExcelVisible;											// Whether Excel should be visible
        private const string ADDINFILE = "HistClient.xla";						// AddIn File name

        private static aaLocalizer LOCALIZER = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");// The localizer;
    }
}
