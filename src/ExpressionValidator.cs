/*
 * Checks a history expression by running a parameterized count query against the shared static
 * CurrentServer. Success means only that the query raised no exception. Any exception is logged
 * and shown to the user as a localized warning, and the method returns false.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using ElleLix.HistClient.Database;
using ElleLix.HistClient.Util;
using ElleLix.Diagnostics;



namespace ElleLix.HistClient.UI
{
    // this class is created to validate a history expression against the current server
    public class ExpressionValidator
    {
        /// <summary>
        /// Must be set before Validate is called; if it is null, the call throws inside the try and
        /// Validate returns false with a warning.
        /// </summary>
        public static IServerInterface CurrentServer { set; get; }

        public aaLocalizer s_localizer = aaLocalizer.GetLocalizer("ElleLix.HistClient.UI.Localization");

        public bool Validate(Control window, string expression)
        {
            try
            {
                string sql = "SELECT COUNT(1) FROM History WHERE wwExpression = @expression";

                List<SqlParameter> parameters = new List<SqlParameter>();
                parameters.Add(new SqlParameter("@expression", expression));

                // The query result is not inspected, so Validate returns true whenever this call
                // completes without throwing.
                CurrentServer.CreateDataViewForWorker(sql, parameters);

            }
            catch (Exception ex)
            {
               
                Logger.LogInfo("Exception Message: " + ex.Message);

                aaSandBox.MessageBox(window,
                                     s_localizer.GetString("Warning_Msg_Expression"),
                                     s_localizer.GetString("DisplayMessageforFailedAddingExpression"),
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Warning);
                return false;
            }

            return true;

        }
    }
}
