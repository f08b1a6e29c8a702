using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

using ElleLix.Diagnostics;
using ElleLix.HistClient.Util;

[assembly: CLSCompliant(true)]

namespace ElleLix.HistClient.UI
{
    /// <summary>
    /// A Word-centric implementation of the <see cref="IReportRunner"/> interface to
    /// execute Word/VBA silent reporting for Historian Client.
    /// </summary>
    [Guid("4528A947-F467-42a0-A113-75713262E282")]
    [ProgId("ElleLix.HistClient.UI.aaHistClientReportRunner")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class aaHistClientReportRunner : IReportRunner
    {
        /// <summary>
        /// Runs a silent report based on the SourceFile, OutputFile, and WordVisible settings.
        /// </summary>
        /// <returns>true if the report was run sucessfully. false otherwise, and ErrNumber and ErrDescription are set.</returns>
        [PermissionSet(SecurityAction.Demand, Name = "Execution")]
        public bool Run()
        {
            m_errNumber = 0;
            m_errorDescription = "";

            object wordApp = null;

            new ReflectionPermission(ReflectionPermissionFlag.MemberAccess).Assert();

            try
            {
                Type wordApplicationType = Type.GetTypeFromProgID("Word.Application", true);
                wordApp = Activator.CreateInstance(wordApplicationType);
                object wordVersion = wordApplicationType.InvokeMember(
                    "Version",
                    BindingFlags.GetProperty,
                    null,
                    wordApp,
                    null,
                    System.Globalization.CultureInfo.InvariantCulture);
                wordApplicationType.InvokeMember(
                    "Visible",
                    BindingFlags.SetProperty,
                    null,
                    wordApp,
                    new object[] { WordVisible },
                    System.Globalization.CultureInfo.InvariantCulture);
                wordApplicationType.InvokeMember(
                    "DisplayAlerts",
                    BindingFlags.SetProperty,
                    null,
                    wordApp,
                    new object[] { WordVisible },
                    System.Globalization.CultureInfo.InvariantCulture);

                if (!File.Exists(SourceFile))
                {
                    m_errNumber = -1;
                    m_errorDescription = LOCALIZER.Format("aaHistClientReportRunner_MissingSourceFile", SourceFile);
                    return false;
                }
                else
                {
                    object[] paramArray = new object[13];
                    switch (wordVersion.ToString())
                    {
                        case "10.0":
                            paramArray = new object[15];
                            paramArray[13] = Missing.Value;
                            paramArray[14] = Missing.Value;
                            break;
                        case "11.0":
                            paramArray = new object[16];
                            paramArray[13] = Missing.Value;
                            paramArray[14] = Missing.Value;
                            paramArray[15] = Missing.Value;
                            break;
                    }

                    paramArray[0] = SourceFile;
                    paramArray[1] = Missing.Value;
                    paramArray[2] = true;
                    paramArray[3] = paramArray[4] = paramArray[5] = paramArray[6] =
                        paramArray[7] = paramArray[8] = paramArray[9] = paramArray[10] =
                        paramArray[11] = paramArray[12] = Missing.Value;

                    object documentsObject = wordApplicationType.InvokeMember("Documents", BindingFlags.GetProperty, null, wordApp, null);
                    documentsObject.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, documentsObject, paramArray);

                    //Run macro
                    string retVal = wordApplicationType.InvokeMember(
                        "Run",
                        BindingFlags.InvokeMethod,
                        null,
                        wordApp,
                        new object[] { "RunSilentReport", OutputFile },
                        System.Globalization.CultureInfo.InvariantCulture).ToString();

                    if (retVal.Trim().Length > 0)
                    {
                        m_errNumber = -1;
                        m_errorDescription = retVal;
                    }

                    return retVal.Trim().Length == 0;
                }

            }
            catch (Exception e)
            {
                m_errNumber = -1;
                m_errorDescription = e.Message;
                Logger.LogError("Error running Word: " + e.ToString());
                return false;
            }
            finally
            {
                if (wordApp != null)
                {
                    try
                    {
                        //Quit Word
                        wordApp.GetType().InvokeMember(
                            "Quit",
                            BindingFlags.InvokeMethod,
                            null,
                            wordApp,
                            null,
                            System.Globalization.CultureInfo.InvariantCulture);
                    }
                    catch (Exception ex)
                    {
                        Logger.LogError("Quit :" + ex.ToString());
                    }
                }

                //Since we are releasing an object, need to GC to ensure that Word is fully closed
                GC.Collect();
                GC.WaitForPendingFinalizers();
                System.Threading.Thread.Sleep(10);
                GC.Collect();
                GC.WaitForPendingFinalizers();

                CodeAccessPermission.RevertAssert();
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
        /// The input file to open. It should be a Microsoft Office Document file.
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
        /// Whether to have Word visible or iconified.
        /// </summary>
        public bool WordVisible
        {
            get
            {
                return m_bWordVisible;
            }
            set
            {
                m_bWordVisible = value;
            }
        }

        /// <summary>
        /// Registers the COM Win32 class
        /// </summary>
        [ComRegisterFunction]
        static void ComRegister(Type t)
        {
            HistClient.Util.aaCOMInterop.ComRegister(t, false);
        }

        /// <summary>
        /// Unregisters the COM Win32 class.
        /// </summary>
        [ComUnregisterFunction]
        static void ComUnregister(Type t)
        {
            HistClient.Util.aaCOMInterop.ComUnregister(t);
        }

        private int m_errNumber;												// Error number
        private string m_errorDescription = "";									// Error Description
        private string m_inputFile = "";										// input file
        private string m_outputFile = "";										// Output file path
        private bool m_bWordVisible;											// Whether Word should be visible
        private const string ADDINFILE = "HistClient.dot";						// AddIn File name

        private static aaLocalizer LOCALIZER = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");// the localizer
    }

}
